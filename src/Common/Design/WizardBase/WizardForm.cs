/*
 * Provides the wizard dialog shell: Back, Next and Cancel buttons anchored bottom-right under a
 * separator line, and a panel that the Wizard parents its pages into. Next is the accept button,
 * so Enter fires whichever page is subscribed to it. Cancel is the form's cancel button, so Escape
 * also closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Devart.Common.Design.WizardBase
{
	/// <summary>
	/// Base class for Data Wizards.
	/// </summary>
	public class WizardForm : Form
	{
		protected Button btBack;
		protected Button btNext;
		protected Button btCancel;
    private Label lbButtonsBorder;
    private Container components = null;
    private Panel container;

    public WizardForm()
		{
			InitializeComponent();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (WizardForm));
      this.btBack = new System.Windows.Forms.Button();
      this.btNext = new System.Windows.Forms.Button();
      this.btCancel = new System.Windows.Forms.Button();
      this.lbButtonsBorder = new System.Windows.Forms.Label();
      this.container = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // btBack
      // 
      this.btBack.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.btBack.Location = new System.Drawing.Point(240, 326);
      this.btBack.Name = "btBack";
      this.btBack.TabIndex = 5;
      this.btBack.Text = "< Back";
      // 
      // btNext
      // 
      this.btNext.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.btNext.Location = new System.Drawing.Point(319, 326);
      this.btNext.Name = "btNext";
      this.btNext.TabIndex = 3;
      this.btNext.Text = "Next >";
      // 
      // btCancel
      // 
      this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(404, 326);
      this.btCancel.Name = "btCancel";
      this.btCancel.TabIndex = 4;
      this.btCancel.Text = "Cancel";
      this.btCancel.Click += new System.EventHandler(this.OnCancelClick);
      // 
      // lbButtonsBorder
      // 
      this.lbButtonsBorder.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | 
        System.Windows.Forms.AnchorStyles.Right);
      this.lbButtonsBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lbButtonsBorder.Location = new System.Drawing.Point(0, 315);
      this.lbButtonsBorder.Name = "lbButtonsBorder";
      this.lbButtonsBorder.Size = new System.Drawing.Size(512, 2);
      this.lbButtonsBorder.TabIndex = 6;
      // 
      // container
      // 
      this.container.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
      this.container.BackColor = System.Drawing.SystemColors.Control;
      this.container.Name = "container";
      this.container.Size = new System.Drawing.Size(489, 315);
      this.container.TabIndex = 7;
      // 
      // WizardForm
      // 
      this.AcceptButton = this.btNext;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(488, 357);
      this.Controls.Add(this.container);
      this.Controls.Add(this.lbButtonsBorder);
      this.Controls.Add(this.btBack);
      this.Controls.Add(this.btNext);
      this.Controls.Add(this.btCancel);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(496, 384);
      this.Name = "WizardForm";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Wizard";
      this.ResumeLayout(false);
    }
		#endregion

    #region Events
    /// <summary>
    /// Closing a modal form ends ShowDialog with the Cancel result.
    /// </summary>
    private void OnCancelClick(object sender, EventArgs e)
    {
      Close();
    }
    #endregion

    #region Properties
    public Button ButtonNext
    {
      get
      {
        return btNext;
      }
    }
    public Button ButtonBack
    {
      get
      {
        return btBack;
      }
    }
    public Button ButtonCancel
    {
      get
      {
        return btCancel;
      }
    }

    /// <summary>
    /// Pages dock to fill this panel, and the panel grows with the form.
    /// </summary>
    public Panel PageContainer
    {
      get
      {
        return container;
      }
    }
    #endregion
  }
}
