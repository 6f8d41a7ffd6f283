/*
 * A dialog that hosts EditorFrame controls in a panel above its OK and Cancel buttons. Frames must
 * be added through AddFrame before the form loads, because OnLoad asks each frame to fill its
 * controls. OK copies the frames' values back only while Modified is set. Cancel closes the form
 * without copying anything.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Devart.Common.Design
{
  ///<summary>
  /// A form that holds editor frames above its OK and Cancel buttons.
  ///</summary>
  public class ComponentEditorForm : Form
  {
    private Button btOK;
    private Button btCancel;
    private Panel pnFrames;
    private Container components = null;

    /// <summary>
    /// This flag gates the copy in btOK_Click, and it changes only through the Modified setter.
    /// </summary>
    private bool modified = false;

    public ComponentEditorForm()
    {
      this.InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    ///<value>
    /// Set when any frame of the form has been modified.
    ///</value>
    public bool Modified
    {
      get
      {
        return(modified);
      }
      set
      {
        modified = value;
      }
    }

    public void AddFrame(EditorFrame frame)
    {
      pnFrames.Controls.Add(frame);
    }

    protected override void OnLoad(EventArgs e)
    {
      // Only direct EditorFrame children of the panel are filled; other controls are skipped.
      foreach (Control control in pnFrames.Controls)
        if (control is EditorFrame)
          ((EditorFrame)control).FillControls();

      base.OnLoad(e);
    }

    private void InitializeComponent()
    {
      btOK = new Button();
      btCancel = new Button();
      pnFrames = new Panel();
      this.SuspendLayout();
      // 
      // btOK
      // 
      btOK.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
      btOK.Location = new System.Drawing.Point(385, 200);
      btOK.Name = "btOK";
      btOK.Size = new System.Drawing.Size(75, 25);
      btOK.TabIndex = 100;
      btOK.Text = "OK";
      btOK.Click += new System.EventHandler(this.btOK_Click);
      // 
      // btCancel
      // 
      btCancel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
      btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      btCancel.Location = new System.Drawing.Point(466, 200);
      btCancel.Name = "btCancel";
      btCancel.Size = new System.Drawing.Size(75, 25);
      btCancel.TabIndex = 101;
      btCancel.Text = "Cancel";
      // 
      // pnFrames
      // 
      pnFrames.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      pnFrames.Location = new System.Drawing.Point(0, 0);
      pnFrames.Name = "pnFrames";
      pnFrames.Size = new System.Drawing.Size(556, 192);
      pnFrames.TabIndex = 0;
      // 
      // ComponentEditorForm
      // 
      this.AcceptButton = btOK;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.CancelButton = btCancel;
      this.ClientSize = new System.Drawing.Size(556, 234);
      this.Controls.AddRange(new Control[] {
                                             pnFrames,
                                             btOK,
                                             btCancel});
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ComponentEditorForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Component Editor";
      this.ResumeLayout(false);

    }

    private void btOK_Click(object sender, System.EventArgs e)
    {
      if (modified)
        foreach (Control control in pnFrames.Controls)
          if (control is EditorFrame)
            ((EditorFrame)control).GetFromControls();
      // Setting DialogResult closes the modal form. It comes after the copy, so the caller sees
      // the new values.
      this.DialogResult = DialogResult.OK;
    }
  }
}
