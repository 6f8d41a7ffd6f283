/*
 * Opens three dialogs of the designer library one after another and prints what each returned. The
 * wizard gets two label pages from ExampleWizard, and its DocumentName is read after it closes.
 * The parameter editor edits a SqlParameter whose Value is printed afterwards. It is given a
 * component sited on RegistrySite, whose only service is a local registry that answers a fixed
 * root. The component editor hosts a NameFrame, whose Value field is read back after the dialog
 * closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Devart.Common.Design;
using Devart.Common.Design.WizardBase;
using Microsoft.VisualStudio.Shell.Interop;

namespace DesignExample
{
  /// <summary>
  /// Shows the designer library's dialogs in turn and prints what each gave back.
  /// </summary>
  static class Program
  {
    /// <summary>
    /// Windows Forms dialogs need the entry thread to run in a single-threaded apartment.
    /// </summary>
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();

      ExampleWizard wizard = new ExampleWizard();
      DialogResult result = wizard.ShowWizard(null, null, "Example.cs");
      Console.WriteLine("Wizard: {0}, document {1}", result, wizard.DocumentName);

      IDataParameter parameter = new SqlParameter("Name", "Scott");
      Component component = new Component();
      // The root has no trailing backslash; ClassHelper.GetDesignerHostRegistryPath adds one, so a
      // caller would get "Software\DesignExample\".
      component.Site = new RegistrySite(component, @"Software\DesignExample");
      using (ParameterValueEditorForm form = new ParameterValueEditorForm(component))
      {
        // The parameter is set before ShowDialog, and parameter.Value is read from this same
        // object after the dialog closes.
        form.Parameter = parameter;
        result = form.ShowDialog();
        Console.WriteLine("Parameter value editor: {0}, value {1}", result, parameter.Value);
      }

      NameFrame frame = new NameFrame();
      using (ComponentEditorForm form = new ComponentEditorForm())
      {
        // The frame must be added before ShowDialog, because the form fills its frames in OnLoad.
        // Value changes only if OK is pressed while the form's Modified flag is set; otherwise it
        // keeps "Initial value".
        form.AddFrame(frame);
        result = form.ShowDialog();
        Console.WriteLine("Component editor: {0}, modified {1}, value {2}", result, form.Modified, frame.Value);
      }
    }
  }

  /// <summary>
  /// A wizard that adds two pages, each showing one label.
  /// </summary>
  class ExampleWizard : DesignWizard
  {
    protected override WizardPageBase AddPages(ArrayList pages)
    {
      base.AddPages(pages);
      pages.Add(CreatePage("Step 1 of 2. Press Next."));
      pages.Add(CreatePage("Step 2 of 2. Press Next to finish."));
      // The start page is whatever sits at index 0. That is the base's first page when
      // base.AddPages added any, and "Step 1 of 2" otherwise.
      return (WizardPageBase)pages[0];
    }

    private WizardPageBase CreatePage(string text)
    {
      WizardPageBase page = new WizardPageBase(this);
      page.Controls.Add(new Label { Text = text, AutoSize = true, Left = 16, Top = 16 });
      return page;
    }
  }

  class NameFrame : EditorFrame
  {
    private TextBox tbValue = new TextBox { Left = 16, Top = 16, Width = 200 };

    /// <summary>
    /// Starts as "Initial value". FillControls copies it into the text box and GetFromControls
    /// copies it back.
    /// </summary>
    public string Value = "Initial value";

    public NameFrame()
    {
      Controls.Add(tbValue);
    }

    public override void FillControls()
    {
      tbValue.Text = Value;
      // The handler is attached after Text is set, so loading the initial text does not mark the
      // frame modified.
      tbValue.TextChanged += (sender, e) => Modified = true;
    }

    public override void GetFromControls()
    {
      Value = tbValue.Text;
    }
  }

  /// <summary>
  /// The site a designer host gives a component; its local registry answers the root under which
  /// the editor keeps its position.
  /// </summary>
  class RegistrySite : ISite, ILocalRegistry2
  {
    private readonly IComponent component;
    private readonly string root;

    public RegistrySite(IComponent component, string root)
    {
      this.component = component;
      this.root = root;
    }

    public IComponent Component => component;
    public IContainer Container => null;
    public bool DesignMode => false;
    public string Name { get; set; }

    /// <summary>
    /// Only the local registry service is answered; every other service type gives null.
    /// </summary>
    public object GetService(Type serviceType) => serviceType == typeof(SLocalRegistry) ? this : null;

    public int GetLocalRegistryRoot(out string pbstrRoot)
    {
      // Returning 0 (S_OK) lets Marshal.ThrowExceptionForHR in ClassHelper pass without throwing.
      pbstrRoot = root;
      return 0;
    }

    /// <summary>
    /// The registry members that create or look up classes all throw NotSupportedException; only
    /// the root lookup works.
    /// </summary>
    public int CreateInstance(Guid clsid, object punkOuter, ref Guid riid, uint dwFlags, out IntPtr ppvObj) => throw new NotSupportedException();
    public int GetTypeLibOfClsid(Guid clsid, out System.Runtime.InteropServices.ComTypes.ITypeLib pptLib) => throw new NotSupportedException();
    public int GetClassObjectOfClsid(ref Guid clsid, uint dwFlags, IntPtr lpReserved, ref Guid riid, IntPtr ppvClassObject) => throw new NotSupportedException();
    /// <summary>
    /// The explicit form supplies the out-parameter signature that ILocalRegistry needs. It sits
    /// beside the public overload above, which takes the pointer by value.
    /// </summary>
    int ILocalRegistry.GetClassObjectOfClsid(ref Guid clsid, uint dwFlags, IntPtr lpReserved, ref Guid riid, out IntPtr ppvClassObject) => throw new NotSupportedException();
  }
}
