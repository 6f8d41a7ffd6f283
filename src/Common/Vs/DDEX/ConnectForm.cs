/*
 * A dialog that holds a provider's connection control above OK and Cancel. Initialize must run
 * before the form is shown, because it stores the control and the properties that btOK_Click and
 * ConnectionString use. The properties carry the connection string both ways: they are filled from
 * the connection support, the control shows them, and OK saves the control's fields back. The
 * caller then reads the edited string.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.VisualStudio.Data;

namespace Devart.Common.Vs.DDEX
{
  ///<summary>
  /// The dialog that asks for a connection with the provider's connection control.
  ///</summary>
  public class ConnectForm : Form
  {
    private Button btOK;
    private Button btCancel;
    private Panel pnControl;
    private Container components = null;

    private DataConnectionUIControl control;
    private DataConnectionProperties properties;

    public ConnectForm()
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

    ///<summary>
    /// Fills the properties from the connection string of the connection support and shows them
    /// in the control.
    ///</summary>
    public void Initialize(ConnectionSupport connectionSupport, DataConnectionUIControl control, DataConnectionProperties properties)
    {
      this.control = control;
      this.properties = properties;
      // The string is loaded before LoadProperties, so the control shows the current values.
      properties.ConnectionString = connectionSupport.ConnectionString;
      control.Initialize(properties);
      control.LoadProperties();
      // Docking to fill makes the control resize with the panel.
      control.Dock = DockStyle.Fill;
      pnControl.Controls.Add(control);
    }

    ///<value>
    /// The connection string built in the form.
    ///</value>
    public string ConnectionString
    {
      get
      {
        return(properties.ConnectionString);
      }
    }

    private void InitializeComponent()
    {
      btOK = new Button();
      btCancel = new Button();
      pnControl = new Panel();
      this.SuspendLayout();
      // 
      // btOK
      // 
      btOK.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
      btOK.Location = new System.Drawing.Point(194, 128);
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
      btCancel.Location = new System.Drawing.Point(275, 128);
      btCancel.Name = "btCancel";
      btCancel.Size = new System.Drawing.Size(75, 25);
      btCancel.TabIndex = 101;
      btCancel.Text = "Cancel";
      // 
      // pnControl
      // 
      pnControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      pnControl.Location = new System.Drawing.Point(0, 0);
      pnControl.Name = "pnControl";
      pnControl.Size = new System.Drawing.Size(360, 120);
      pnControl.TabIndex = 0;
      // 
      // ConnectForm
      // 
      this.AcceptButton = btOK;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.CancelButton = btCancel;
      this.ClientSize = new System.Drawing.Size(360, 162);
      this.Controls.AddRange(new Control[] {
                                             pnControl,
                                             btOK,
                                             btCancel});
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ConnectForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Connect";
      this.ResumeLayout(false);

    }

    private void btOK_Click(object sender, System.EventArgs e)
    {
      // The control is saved before the form closes, so ConnectionString reflects the edits.
      // Cancel skips this step, and the properties keep what was loaded.
      control.SaveProperties();
      this.DialogResult = DialogResult.OK;
    }
  }
}
