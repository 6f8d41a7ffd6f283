/*
 * Shows a modal dialog that edits one IDataParameter's Value as text. Assigning Parameter builds
 * the editor control through the overridable CreateEditorControl, sizes it above the buttons and
 * calls LoadValue. OK calls SaveValue and returns DialogResult.OK. Subclasses can replace the
 * control and the load/save pair together, because all three share the editControl field. When the
 * designer host yields a registry path, the window position is kept under the current user's
 * registry key between openings.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;

namespace Devart.Common.Design
{
  ///<summary>
  /// A base form for parameter value editors.
  ///</summary>
  public class ParameterValueEditorForm : Form
  {
    private Button btOK;
    private Button btCancel;
    private Container components = null;

    /// <summary>
    /// Set by CreateEditorControl and read by LoadValue and SaveValue, so an override that builds a
    /// different control must also override both of them.
    /// </summary>
    RichTextBox editControl = null;
    protected IDataParameter parameter = null;

    private object component;
    private bool saveState = true;

    ///<summary>
    /// Creates and initializes an instance of the <see cref="ParameterValueEditorForm"/> class.
    ///</summary>
    ///<param name="component">The component to edit the accosiated parameter property value for.</param>
    public ParameterValueEditorForm(object component)
    {
      this.InitializeComponent();

      this.component = component;

      try
      {
        string keyValue = ClassHelper.GetDesignerHostRegistryPath(component);
        // Position is stored only when the host yields a non-empty registry path. If the lookup
        // throws, state saving is turned off rather than failing the constructor.
        saveState = keyValue.Length > 0;
      }
      catch
      {
        saveState = false;
      }

      // With saving on, the default location is used and the stored position is applied in
      // OnHandleCreated. Otherwise the dialog is centered on its owner.
      if (saveState)
        StartPosition = FormStartPosition.WindowsDefaultLocation;
      else
        StartPosition = FormStartPosition.CenterParent;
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
    /// A parameter whose Value property is modified with the form.
    ///</value>
    public IDataParameter Parameter
    {
      get
      {
        return(parameter);
      }
      set
      {
        parameter = value;
        // A null parameter only clears the field. No control is built and nothing is loaded.
        if (parameter != null) 
        {
          Control editControl = CreateEditorControl();
          editControl.TabIndex = 0;
          editControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom |
                               AnchorStyles.Left | AnchorStyles.Right;
          editControl.Location = new Point(8, 8);
          editControl.Width = Width - 24;
          // Fills the space down to 8 pixels above the OK button. With btOK.Top at 200 and Top at
          // 8, Height is 200 - 8 - 8 = 184, and the four-way anchor keeps it resizing with the
          // form.
          editControl.Height = btOK.Top - editControl.Top - 8;
          Controls.Add(editControl);
          ActiveControl = editControl;

          // Runs after the control exists, because LoadValue writes into editControl.
          LoadValue();
        }
      }
    }

    ///<value>
    /// Indicates whether the form should save it's state to the registry or not.
    ///</value>
    ///<remarks>
    /// Default value is <c>true</c>.
    /// If the property is set to false in the form's constructor the procedure of component designer reloading the designer while it's open
    /// by some other application can result in component designer left unclosed.
    ///</remarks>
    public bool SaveState
    {
      get
      {
        return(saveState);
      }
      set
      {
        // StartPosition is recomputed only on an actual change, using the same rule as the
        // constructor.
        if (value != saveState)
        {
          saveState = value;
          if (saveState)
            StartPosition = FormStartPosition.WindowsDefaultLocation;
          else
            StartPosition = FormStartPosition.CenterParent;
        }
      }
    }

    protected virtual Control CreateEditorControl()
    {
      editControl = new RichTextBox();
      editControl.Multiline = true;
      editControl.WordWrap = false;
      editControl.Text = "";
      return(editControl);
    }

    protected virtual void LoadValue()
    {
      // Null, DBNull and array values show as empty text, since ToString would not give an
      // editable form of them.
      if (parameter.Value == null ||
          parameter.Value == DBNull.Value ||
          parameter.Value.GetType().IsArray)
        editControl.Text = "";
      else
        editControl.Text = parameter.Value.ToString();
    }

    protected virtual void SaveValue()
    {
      // The text is stored as a string, whatever type the value had before.
      parameter.Value = editControl.Text;
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      if (DesignMode)
        return;

      // Uses the same key as the Closed handler, which is the registry path plus the form name.
      if (saveState)
        ClassHelper.SetFormPositionInRegistry(Registry.CurrentUser, ClassHelper.GetDesignerHostRegistryPath(component) + "ParameterValueEditorForm", this);

      base.OnHandleCreated(e);
    }

    private void InitializeComponent()
    {
      btOK = new Button();
      btCancel = new Button();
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
      // ParameterValueEditorForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.CancelButton = btCancel;
      this.ClientSize = new System.Drawing.Size(556, 234);
      this.Controls.AddRange(new Control[] {
                                             btOK,
                                             btCancel});
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(200, 100);
      this.Name = "ParameterValueEditorForm";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.Text = "Parameter Value Editor";
      this.Closed += new System.EventHandler(this.ParameterValueEditorForm_Closed);
      this.ResumeLayout(false);

    }

    private void ParameterValueEditorForm_Closed(object sender, System.EventArgs e)
    {
      // The position is saved even when the dialog was cancelled.
      if (saveState)
        ClassHelper.SaveFormPositionInRegistry(Registry.CurrentUser, ClassHelper.GetDesignerHostRegistryPath(component) + "ParameterValueEditorForm", this);
    }

    private void btOK_Click(object sender, System.EventArgs e)
    {
      try 
      {
        if (parameter != null)
          SaveValue();
        // Setting DialogResult closes the modal dialog. This line is reached only if SaveValue did
        // not throw.
        this.DialogResult = DialogResult.OK;
      }
      catch(Exception ex)
      {
        // On a save error the message is shown and the form stays open, so the text can be
        // corrected.
        MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }
  }
}
