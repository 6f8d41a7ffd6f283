/*
 * These tests drive the design-time forms through their real modal loops. Each test queues its
 * answers with Dialogs.Answer before it calls ShowDialog or ShowWizard. The queued steps then read
 * or edit controls and press buttons on the newest visible form. The parameter value editor tests
 * check how a value is shown, stored and rejected, and how the form's bounds are saved under a
 * registry path taken from a sited component. The wizard tests move between two pages, make pages
 * refuse a move, and check how the project and host are picked; the editor form tests count when
 * frames are filled and read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Common;
using Devart.Common.Design;
using Devart.Common.Design.WizardBase;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.Win32;
using Moq;
using Xunit;

namespace Tests
{
  public class ParameterValueEditorTests
  {
    /// <summary>
    /// SaveValue always throws, so the error path behind OK can be reached with an ordinary
    /// parameter. No component is passed to the base form.
    /// </summary>
    class FailingEditorForm : ParameterValueEditorForm
    {
      public FailingEditorForm() : base(null) { }
      protected override void SaveValue() { throw new InvalidOperationException("Bad value"); }
    }

    /// <summary>
    /// The site hands out a mocked local-registry service whose GetLocalRegistryRoot succeeds with
    /// 0 and writes the given root to its out argument, because Moq replays the value that path
    /// held at setup time.
    /// </summary>
    static Component SitedComponent(string root)
    {
      string path = root;
      var registry = new Mock<ILocalRegistry2>();
      registry.Setup(r => r.GetLocalRegistryRoot(out path)).Returns(0);
      var site = new Mock<ISite>();
      site.Setup(s => s.GetService(typeof(SLocalRegistry))).Returns(registry.Object);
      return new Component { Site = site.Object };
    }

    /// <summary>
    /// The parameter starts as the integer 42 and is expected to end as the string "43": the form
    /// stores the typed text and does not convert it back.
    /// </summary>
    [Fact]
    public void OkStoresTheTypedTextAsTheValue()
    {
      IDataParameter parameter = new SqlParameter("p", 42);
      string shown = null;
      using (var form = new ParameterValueEditorForm(null) { Parameter = parameter })
      {
        // The answer must be queued first, because ShowDialog blocks until a queued step closes
        // the form.
        Dialogs.Answer(f =>
        {
          // The cast relies on the value's rich text box holding focus when the dialog opens.
          RichTextBox text = (RichTextBox)f.ActiveControl;
          shown = text.Text;
          text.Text = "43";
          Dialogs.Click(f, "btOK");
        });
        Assert.Equal(DialogResult.OK, form.ShowDialog());
      }
      Assert.Equal("42", shown);
      Assert.Equal("43", parameter.Value);
    }

    [Fact]
    public void NullDBNullAndArraysShowAsEmptyTextAndCancelKeepsTheValue()
    {
      // Each of these values is expected to show as empty text: null, DBNull and a one-byte array.
      foreach (object value in new object[] { null, DBNull.Value, new byte[] { 1 } })
      {
        IDataParameter parameter = new SqlParameter { Value = value };
        string shown = null;
        using (var form = new ParameterValueEditorForm(null) { Parameter = parameter })
        {
          Dialogs.Answer(f =>
          {
            shown = f.ActiveControl.Text;
            f.ActiveControl.Text = "typed";
            Dialogs.Click(f, "btCancel");
          });
          Assert.Equal(DialogResult.Cancel, form.ShowDialog());
        }
        Assert.Equal("", shown);
        // Assert.Same checks that Cancel leaves the very same object in place, even after "typed"
        // was entered.
        Assert.Same(value, parameter.Value);
      }
    }

    [Fact]
    public void AnErrorFromSaveValueKeepsTheDialogOpenAndShowsTheMessage()
    {
      string message = null;
      bool stayedOpen = false;
      using (var form = new FailingEditorForm { Parameter = new SqlParameter("p", 1) })
      {
        // The first step presses OK and SaveValue throws. The second step runs on the newest
        // visible form, which should be the message box; if the editor were still on top, message
        // stays null and Contains fails. The third step finds the editor still visible and closes
        // it, which ShowDialog reports as Cancel.
        Dialogs.Answer(
          f => Dialogs.Click(f, "btOK"),
          box => { message = box == form ? null : string.Join(" ", StringFields(box)); box.Close(); },
          f => { stayedOpen = f == form && f.Visible; f.Close(); });
        Assert.Equal(DialogResult.Cancel, form.ShowDialog());
      }
      Assert.Contains("Bad value", message);
      Assert.True(stayedOpen);
    }

    // The message box keeps its text in a field of its own.
    static IEnumerable<object> StringFields(Form box)
    {
      // This reads every private instance string field, which can include strings other than the
      // message, so the caller joins them and only checks that the text is contained.
      return box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
        .Where(field => field.FieldType == typeof(string)).Select(field => field.GetValue(box));
    }

    [Fact]
    public void ThePositionIsSavedUnderTheHostRegistryPathAndRestored()
    {
      // A fresh key name on each run keeps saved bounds from other runs out of the test, and the
      // finally block deletes the whole tree.
      string root = @"Software\DevartTests\" + Guid.NewGuid().ToString("N");
      Component component = SitedComponent(root);
      try
      {
        var bounds = new Rectangle(120, 90, 500, 260);
        using (var form = new ParameterValueEditorForm(component))
        {
          // SaveState is expected to be true here because the site supplies a registry root.
          Assert.True(form.SaveState);
          // Bounds are set after Show, and Close is expected to write them. The second form must
          // then restore exactly the same rectangle when it is shown.
          form.Show();
          form.Bounds = bounds;
          form.Close();
        }
        using (var form = new ParameterValueEditorForm(component))
        {
          form.Show();
          Assert.Equal(bounds, form.Bounds);
          form.Close();
        }
      }
      finally
      {
        Registry.CurrentUser.DeleteSubKeyTree(root);
      }
    }

    [Fact]
    public void WithoutAHostRegistryTheFormCentresAndSavesNothing()
    {
      var site = new Mock<ISite>();
      // Two cases: a component with no site, and a site whose loose mock returns null for every
      // service. Neither gives a registry root.
      foreach (object component in new object[] { new Component(), new Component { Site = site.Object } })
        using (var form = new ParameterValueEditorForm(component))
        {
          Assert.False(form.SaveState);
          Assert.Equal(FormStartPosition.CenterParent, form.StartPosition);
        }
    }

    [Fact]
    public void TheRegistryPathEndsInABackslashAndAFormWithoutSavedBoundsStaysPut()
    {
      // A root with or without a trailing backslash gives the same path, ending in exactly one
      // backslash.
      Assert.Equal(@"Software\A\", ClassHelper.GetDesignerHostRegistryPath(SitedComponent(@"Software\A")));
      Assert.Equal(@"Software\A\", ClassHelper.GetDesignerHostRegistryPath(SitedComponent(@"Software\A\")));

      using (var form = new Form { StartPosition = FormStartPosition.CenterParent, Bounds = new Rectangle(5, 6, 300, 200) })
      {
        // The key name is new, so no saved bounds exist. The form must keep both its start
        // position and its bounds.
        ClassHelper.SetFormPositionInRegistry(Registry.CurrentUser, @"Software\DevartTests\" + Guid.NewGuid().ToString("N"), form);
        Assert.Equal(FormStartPosition.CenterParent, form.StartPosition);
        Assert.Equal(new Rectangle(5, 6, 300, 200), form.Bounds);
      }
    }
  }

  public class WizardTests
  {
    /// <summary>
    /// The flags let a test make a page refuse to be entered or left. When a flag is true, the page
    /// returns the base result.
    /// </summary>
    class Page : WizardPageBase
    {
      public bool AllowActivate = true, AllowDeactivate = true;
      public Page(Wizard wizard) : base(wizard) { }
      protected override bool OnActivate(bool forward) { return AllowActivate && base.OnActivate(forward); }
      protected override bool OnDeactivate(bool forward) { return AllowDeactivate && base.OnDeactivate(forward); }
    }

    class TwoPageWizard : DesignWizard
    {
      public Page First, Second;
      /// <summary>
      /// The base pages are added first and the two test pages after them. The returned First is
      /// the page the wizard starts on.
      /// </summary>
      protected override WizardPageBase AddPages(ArrayList pages)
      {
        base.AddPages(pages);
        pages.Add(First = new Page(this));
        pages.Add(Second = new Page(this));
        return First;
      }
    }

    [Fact]
    public void NextAndBackMoveThroughThePagesAndNextOnTheLastFinishes()
    {
      var wizard = new TwoPageWizard();
      var seen = new List<string>();
      // Each entry lists the visible pages and a "b" when Back is enabled; for example "2b" means
      // the second page is shown and Back works.
      Action<Form> record = f => seen.Add((wizard.First.Visible ? "1" : "") + (wizard.Second.Visible ? "2" : "") + (wizard.ButtonBack.Enabled ? "b" : ""));
      // The four steps are Next, Back, Next, and then Next on the last page, which finishes with
      // OK. The last step records nothing, so seen holds "1", "2b", "1", and Back is disabled on
      // the first page.
      Dialogs.Answer(
        f => { record(f); wizard.ButtonNext.PerformClick(); },
        f => { record(f); wizard.ButtonBack.PerformClick(); },
        f => { record(f); wizard.ButtonNext.PerformClick(); },
        f => wizard.ButtonNext.PerformClick());
      Assert.Equal(DialogResult.OK, wizard.ShowWizard());
      Assert.Equal(new[] { "1", "2b", "1" }, seen);
    }

    [Fact]
    public void APageThatRefusesStopsTheMoveAndCancelReturnsCancel()
    {
      var wizard = new TwoPageWizard();
      var seen = new List<string>();
      // The first step makes page one refuse to be left. The second step finds page one still
      // shown, then makes page two refuse to be entered, and Next again leaves page one in place.
      // Cancel then closes the wizard with Cancel.
      Dialogs.Answer(
        f => { wizard.First.AllowDeactivate = false; wizard.ButtonNext.PerformClick(); },
        f => { seen.Add(wizard.First.Visible + " " + wizard.Second.Visible); wizard.First.AllowDeactivate = true; wizard.Second.AllowActivate = false; wizard.ButtonNext.PerformClick(); },
        f => { seen.Add(wizard.First.Visible + " " + wizard.Second.Visible); wizard.ButtonCancel.PerformClick(); });
      Assert.Equal(DialogResult.Cancel, wizard.ShowWizard());
      Assert.Equal(new[] { "True False", "True False" }, seen);
    }

    [Fact]
    public void ShowWizardTakesTheProjectGivenOrTheHostsOrKeepsThePreviousOne()
    {
      var wizard = new TwoPageWizard();
      var project = new Mock<IIdeProject>().Object;
      var item = new Mock<EnvDTE.ProjectItem>();
      item.Setup(i => i.ContainingProject).Returns(new Mock<EnvDTE.Project>().Object);
      var host = new Mock<IDesignerHost>();
      host.Setup(h => h.GetService(typeof(EnvDTE.ProjectItem))).Returns(item.Object);
      // There are four queued cancels, one for each ShowWizard call below. The calls share one
      // wizard, so later calls depend on state left by earlier ones.
      Dialogs.Answer(f => wizard.ButtonCancel.PerformClick(), f => wizard.ButtonCancel.PerformClick(),
                     f => wizard.ButtonCancel.PerformClick(), f => wizard.ButtonCancel.PerformClick());

      wizard.ShowWizard(host.Object, project, "Form1.cs");
      Assert.Same(project, wizard.Project);
      Assert.Same(host.Object, wizard.DesignerHost);
      Assert.Equal("Form1.cs", wizard.DocumentName);

      // With no project given, the wizard is expected to build one from the host's project item.
      // The result is a different object from the project passed in before.
      wizard.ShowWizard(host.Object, null, "Form1.cs");
      IIdeProject fromHost = wizard.Project;
      Assert.NotNull(fromHost);
      Assert.NotSame(project, fromHost);

      // With neither a host nor a project, the previous project is kept but the designer host is
      // cleared.
      wizard.ShowWizard(null, null, "Form2.cs");
      Assert.Same(fromHost, wizard.Project);
      Assert.Null(wizard.DesignerHost);

      // A loose host mock returns null for the project item service, so no project can be found
      // and Project becomes null.
      wizard.ShowWizard(new Mock<IDesignerHost>().Object, null, "Form3.cs");
      Assert.Null(wizard.Project);
    }
  }

  public class ComponentEditorFormTests
  {
    class ValueFrame : EditorFrame
    {
      /// <summary>
      /// Filled and Got count calls to FillControls and GetFromControls.
      /// </summary>
      public int Filled, Got;
      public override void FillControls() { Filled++; }
      public override void GetFromControls() { Got++; }
    }

    [Fact]
    public void FramesFillOnLoadMarkTheFormModifiedAndAreReadOnOk()
    {
      var frame = new ValueFrame();
      bool docked = false, modifiedAfterClear = false;
      using (var form = new ComponentEditorForm())
      {
        form.AddFrame(frame);
        Dialogs.Answer(f =>
        {
          docked = frame.Dock == DockStyle.Fill;
          // Setting Modified back to false still leaves the form marked as modified, so the form's
          // flag is expected to stay set once a frame reports a change.
          frame.Modified = true;
          frame.Modified = false;
          modifiedAfterClear = form.Modified;
          Dialogs.Click(f, "btOK");
        });
        Assert.Equal(DialogResult.OK, form.ShowDialog());
      }
      Assert.True(docked);
      Assert.True(modifiedAfterClear);
      Assert.Equal(1, frame.Filled);
      Assert.Equal(1, frame.Got);
    }

    [Fact]
    public void OkWithoutChangesAndCancelReadNothing()
    {
      // OK with no change, and Cancel even after a change, must both leave GetFromControls
      // uncalled.
      foreach (string button in new[] { "btOK", "btCancel" })
      {
        var frame = new ValueFrame();
        using (var form = new ComponentEditorForm())
        {
          form.AddFrame(frame);
          Dialogs.Answer(f =>
          {
            if (button == "btCancel")
              frame.Modified = true;
            Dialogs.Click(f, button);
          });
          form.ShowDialog();
        }
        Assert.Equal(0, frame.Got);
      }
    }
  }
}
