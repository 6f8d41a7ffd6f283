/*
 * Edits three connection properties, Server, User Id and Password, in text boxes, with the
 * password masked. LoadProperties fills the boxes from ConnectionProperties, and SaveProperties
 * writes all three keys back. An empty box therefore stores an empty string rather than removing
 * its key.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Data;

namespace Devart.Data.Oracle.Vs.DDEX
{
  /// <summary>
  /// Shows the server, user and password of a connection.
  /// </summary>
  internal class OracleConnectionUIControl : DataConnectionUIControl
  {
    private Label lbServer;
    private Label lbUserId;
    private Label lbPassword;
    private TextBox tbServer;
    private TextBox tbUserId;
    private TextBox tbPassword;

    public OracleConnectionUIControl()
    {
      InitializeComponent();
    }

    public override void LoadProperties()
    {
      tbServer.Text = GetProperty("Server");
      tbUserId.Text = GetProperty("User Id");
      tbPassword.Text = GetProperty("Password");
    }

    public override void SaveProperties()
    {
      ConnectionProperties["Server"] = tbServer.Text;
      ConnectionProperties["User Id"] = tbUserId.Text;
      ConnectionProperties["Password"] = tbPassword.Text;
    }

    private string GetProperty(string key)
    {
      object value;
      // A missing key or a null value gives "". Other values are turned into their text, so a
      // number 5 shows as "5".
      return ConnectionProperties.TryGetValue(key, out value) ? Convert.ToString(value) : "";
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.lbServer = new System.Windows.Forms.Label();
      this.lbUserId = new System.Windows.Forms.Label();
      this.lbPassword = new System.Windows.Forms.Label();
      this.tbServer = new System.Windows.Forms.TextBox();
      this.tbUserId = new System.Windows.Forms.TextBox();
      this.tbPassword = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // lbServer
      // 
      this.lbServer.Location = new System.Drawing.Point(8, 11);
      this.lbServer.Name = "lbServer";
      this.lbServer.Size = new System.Drawing.Size(80, 16);
      this.lbServer.Text = "Server:";
      // 
      // lbUserId
      // 
      this.lbUserId.Location = new System.Drawing.Point(8, 43);
      this.lbUserId.Name = "lbUserId";
      this.lbUserId.Size = new System.Drawing.Size(80, 16);
      this.lbUserId.Text = "User Id:";
      // 
      // lbPassword
      // 
      this.lbPassword.Location = new System.Drawing.Point(8, 75);
      this.lbPassword.Name = "lbPassword";
      this.lbPassword.Size = new System.Drawing.Size(80, 16);
      this.lbPassword.Text = "Password:";
      // 
      // tbServer
      // 
      this.tbServer.Location = new System.Drawing.Point(96, 8);
      this.tbServer.Name = "tbServer";
      this.tbServer.Size = new System.Drawing.Size(248, 21);
      this.tbServer.TabIndex = 0;
      // 
      // tbUserId
      // 
      this.tbUserId.Location = new System.Drawing.Point(96, 40);
      this.tbUserId.Name = "tbUserId";
      this.tbUserId.Size = new System.Drawing.Size(248, 21);
      this.tbUserId.TabIndex = 1;
      // 
      // tbPassword
      // 
      this.tbPassword.Location = new System.Drawing.Point(96, 72);
      this.tbPassword.Name = "tbPassword";
      this.tbPassword.PasswordChar = '*';
      this.tbPassword.Size = new System.Drawing.Size(248, 21);
      this.tbPassword.TabIndex = 2;
      // 
      // OracleConnectionUIControl
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.lbServer,
                                                                  this.lbUserId,
                                                                  this.lbPassword,
                                                                  this.tbServer,
                                                                  this.tbUserId,
                                                                  this.tbPassword});
      this.Name = "OracleConnectionUIControl";
      this.Size = new System.Drawing.Size(352, 104);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
