/*
 * Base for one wizard page that moves itself through the Wizard's page list. Only the active page
 * is subscribed to the shared Next and Back button clicks: OnActivate attaches its handlers and
 * OnDeactivate detaches them. Overrides return false to veto a move. Pages start hidden and fill
 * their container, and only one is shown at a time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.Common;

namespace Devart.Common.Design.WizardBase
{
	/// <summary>
	/// Summary description for WizardPageBase.
	/// </summary>
	public class WizardPageBase : UserControl
	{
    private Wizard wizard;

    protected ToolTip toolTip;
    private System.ComponentModel.IContainer components;

    public WizardPageBase(Wizard wizard)
		{
			this.wizard = wizard;
      InitializeComponent();

      // The page stays hidden until Activate, so pages parented into the same container do not
      // overlap.
      this.Visible = false;
			this.Dock = System.Windows.Forms.DockStyle.Fill;
		}

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.Name = "DataSetWizardBase";
      this.Size = new System.Drawing.Size(492, 321);
    }
    #endregion

    public void Activate()
    {
      OnActivate(true);
      this.Visible = true;
    }

    private void eventBack(object sender, EventArgs e)
    {
      WizardPageBase backPage = wizard.GetPrevPage(this);
      if (backPage == null)
        return;
      // Leaving is decided first. If the target page then refuses, this page re-activates itself
      // to reattach the handlers that OnDeactivate removed.
      if (OnDeactivate(false))
      {
        if (backPage.OnActivate(false))
        {
          Hide();
          backPage.Show();
        }
        else
          OnActivate(true);
      }
    }

    private void eventForward(object sender, EventArgs e)
    {
      System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
      try
      {
        Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        WizardPageBase nextPage = wizard.GetNextPage(this);
        if (nextPage == null)
        {
          // On the last page Next finishes the wizard instead of moving, still subject to this
          // page's veto.
          if (OnDeactivate(true))
            wizard.Finish();
          return;
        }
        if (OnDeactivate(true))
        {
          if (nextPage.OnActivate(true))
          {
            Hide();
            nextPage.Show();
          }
          else
            OnActivate(false);
        }
      }
      finally
      {
        // Restored in finally, so the wait cursor is cleared even if a page hook throws.
        Cursor.Current = oldCursor;
      }
    }

    protected Wizard Wizard
		{
			get
			{
				return wizard;
			}
		}

    protected virtual bool OnActivate(bool forward)
    {
			if (this.wizard != null)
			{
        wizard.ButtonNext.Click += new EventHandler(eventForward);
        wizard.ButtonBack.Click += new EventHandler(eventBack);
				// Back is disabled on the first page, where GetPrevPage returns null.
				wizard.ButtonBack.Enabled = wizard.GetPrevPage(this) != null;
			}
      return true;
    }

    protected virtual bool OnDeactivate(bool forward)
    {
			if (this.wizard != null)
			{
        // Removal works because a new delegate for the same method and target compares equal to
        // the one that was added.
        wizard.ButtonNext.Click -= new EventHandler(eventForward);
        wizard.ButtonBack.Click -= new EventHandler(eventBack);
			}
      return true;
    }
	}
}
