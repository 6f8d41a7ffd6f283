using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
#if VS14 || VS15 || VS16 || VS17
using IServiceProvider = System.IServiceProvider;
#else
using Microsoft.VisualStudio.Shell.Interop;
#endif

namespace Devart.Common.Design
{
  public abstract class EditorFrame : UserControl
  {
    private Container components = null;
    private bool m_modified = false;
    private string m_helpKeyword = "";

    public EditorFrame()
    {
      this.InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    public string HelpKeyword
    {
      get
      {
        return m_helpKeyword;
      }

      set
      {
        m_helpKeyword = value;
      }
    }

    public bool Modified
    {
      get
      {
        return m_modified;
      }
      set
      {
        m_modified = value;
        if( ( ParentForm != null ) && ( ParentForm is ComponentEditorForm ) )
          ( (ComponentEditorForm)ParentForm ).Modified |= value;
      }
    }

    protected virtual void InitState()
    {
      if( !DesignMode )
        Dock = DockStyle.Fill;
    }

    public virtual void FillControls() {}
    public virtual void GetFromControls() {}

    protected override bool ProcessTabKey( bool forward )
    {
      bool val = false;

      if( ActiveControl != null )
        val = SelectNextControl( ActiveControl, forward, true, true, false );

      if( !val )
        val = Parent.SelectNextControl( this, forward, true, true, true );

      return val;
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.ClientSize = new System.Drawing.Size(481, 228);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.Name = "EditorFrame";
      this.Text = "EditorFrame";
      this.Load += new System.EventHandler(this.EditorFrame_Load);
      this.Leave += new System.EventHandler(this.EditorFrame_Leave);

    }
    #endregion

    private void EditorFrame_Load(object sender, EventArgs e)
    {
      InitState();
    }

    private void EditorFrame_Leave(object sender, EventArgs e)
    {
      Control activeControl = ActiveControl;
      ActiveControl = null;
      ActiveControl = activeControl;
    }
  }
}
