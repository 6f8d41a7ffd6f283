/*
 * These tests site the provider package on a ServiceContainer and check what it registers, the
 * product text it reports, and the static helpers that find the active document. They also test
 * the provider object factory and the connection support. For the connection support, they check
 * which service objects are shared between supports, cached per connection or made new on each
 * call. Connect queues one dialog step before a prompting Open, so that the connect dialog can be
 * answered. The package keeps static state, so tests that change the FAddinHelper field restore
 * it.
 */
using System;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using Devart.Common.Vs;
using Devart.Data.Oracle.Vs;
using Devart.Data.Oracle.Vs.DDEX;
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;
using Microsoft.VisualStudio.Shell.Interop;
using Moq;
using Xunit;

namespace Tests
{
  public class PackageTests
  {
    /// <summary>
    /// SetSite is the step that loads the package. The tests then query both the package and the
    /// container as service providers.
    /// </summary>
    static OracleDataProviderPackage Load(ServiceContainer host)
    {
      var package = new OracleDataProviderPackage();
      package.SetSite(host);
      return package;
    }

    /// <summary>
    /// GetProperty returns null for an unknown name, so a wrong name fails here with a
    /// NullReferenceException.
    /// </summary>
    static object Protected(object target, string name)
    {
      return target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    [Fact]
    public void LoadingRegistersAndPromotesTheFactoryAndAddsTwoHiddenCommands()
    {
      var host = new ServiceContainer();
      var package = Load(host);

      // The factory must come both from the package and from the host container. This shows it was
      // promoted to the container.
      Assert.IsType<OracleProviderObjectFactory>(((IServiceProvider)package).GetService(typeof(OracleProviderObjectFactory)));
      Assert.IsType<OracleProviderObjectFactory>(host.GetService(typeof(OracleProviderObjectFactory)));
      var commands = (IMenuCommandService)((IServiceProvider)package).GetService(typeof(IMenuCommandService));
      // Both command ids must exist in the menu service but be hidden. FindCommand returning null
      // would fail on .Visible.
      foreach (int id in new[] { 0xA010, 0xA020 })
        Assert.False(commands.FindCommand(new CommandID(OracleDataProviderPackage.GuidVsPackageCmd, id)).Visible);
      Assert.NotNull(typeof(OracleDataProviderPackage).GetField("FAddinHelper", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
    }

    [Fact]
    public void TheInstalledProductDescribesTheProvider()
    {
      var product = (IVsInstalledProduct)Load(new ServiceContainer());
      string name, details, id;
      product.OfficialName(out name);
      product.ProductDetails(out details);
      product.ProductID(out id);

      Assert.Equal("Devart dotConnect for Oracle", name);
      Assert.StartsWith(name + "\r\nCopyright", details);
      Assert.Equal("10.3.21.0", id);
      Assert.Equal("10.3", Protected(product, "ShortVersion"));
      Assert.Equal("Standard", Protected(product, "EditionName"));
    }

    [Fact]
    public void TruncateVersionKeepsTheLeadingParts()
    {
      // Keeping two parts turns three dot-separated parts into two. A string with fewer parts
      // comes back unchanged.
      Assert.Equal("10.3", "10.3.21".TruncateVersion(2));
      Assert.Equal("10", "10".TruncateVersion(2));
    }

    [Fact]
    public void ActiveDocumentAndWindowComeFromTheApplicationObject()
    {
      var dte = new Mock<EnvDTE.DTE>();
      // Moq's recursive setup mocks ActiveDocument and ActiveWindow.Document on the way to
      // FullName.
      dte.Setup(d => d.ActiveDocument.FullName).Returns(@"C:\a.sql");
      dte.Setup(d => d.ActiveWindow.Document.FullName).Returns(@"C:\b.sql");
      var host = new ServiceContainer();
      host.AddService(typeof(EnvDTE.DTE), dte.Object);
      Load(host);

      Assert.Equal(@"C:\a.sql", OracleDataProviderPackage.GetActiveDocument());
      Assert.Equal(@"C:\b.sql", OracleDataProviderPackage.GetActiveWindow());

      // These setups override the earlier ones. A null document must make the getters return null
      // rather than throw.
      dte.Setup(d => d.ActiveDocument).Returns((EnvDTE.Document)null);
      dte.Setup(d => d.ActiveWindow.Document).Returns((EnvDTE.Document)null);
      Assert.Null(OracleDataProviderPackage.GetActiveDocument());
      Assert.Null(OracleDataProviderPackage.GetActiveWindow());
    }

    [Fact]
    public void WithoutAnApplicationObjectOrHelperThereIsNoActiveDocument()
    {
      // With no application object registered, both getters are expected to return null.
      Load(new ServiceContainer());
      Assert.Null(OracleDataProviderPackage.GetActiveDocument());
      Assert.Null(OracleDataProviderPackage.GetActiveWindow());

      var host = new ServiceContainer();
      // DefaultValue.Mock makes every member of the application object return a mock. Clearing
      // FAddinHelper alone is then expected to make GetActiveDocument return null.
      host.AddService(typeof(EnvDTE.DTE), new Mock<EnvDTE.DTE> { DefaultValue = DefaultValue.Mock }.Object);
      Load(host);
      FieldInfo helper = typeof(OracleDataProviderPackage).GetField("FAddinHelper", BindingFlags.Static | BindingFlags.NonPublic);
      object loaded = helper.GetValue(null);
      helper.SetValue(null, null);
      try
      {
        Assert.Null(OracleDataProviderPackage.GetActiveDocument());
      }
      finally
      {
        // The field is static and other tests read it, so the loaded helper is put back even when
        // the assert fails.
        helper.SetValue(null, loaded);
      }
    }
  }

  public class ConnectionTests
  {
    static OracleConnectionSupport Support(DataConnection connection)
    {
      // The connection is the site, and services made by the support read their connection from
      // it.
      return new OracleConnectionSupport { Site = connection };
    }

    [Fact]
    public void TheFactoryCreatesTheProvidersObjects()
    {
      var factory = new OracleProviderObjectFactory();
      Assert.IsType<OracleConnectionSupport>(factory.CreateObject(typeof(AdoDotNetConnectionSupport)));
      Assert.IsType<OracleConnectionUIControl>(factory.CreateObject(typeof(DataConnectionUIControl)));
      Assert.Equal("Devart.Data.Oracle", Assert.IsType<OracleConnectionProperties>(factory.CreateObject(typeof(DataConnectionProperties))).ProviderInvariantName);
      // A type the factory does not map gives null.
      Assert.Null(factory.CreateObject(typeof(DataViewSupport)));
    }

    [Fact]
    public void ServicesAreSharedOrKeptAsTheirRulesSay()
    {
      DataConnection first = new DataConnection(), second = new DataConnection();
      OracleConnectionSupport a = Support(first), b = Support(second);

      // View support is cached per support object, while object support is one instance shared by
      // both supports.
      Assert.IsType<OracleDataViewSupport>(a.GetService(typeof(DataViewSupport)));
      Assert.Same(a.GetService(typeof(DataViewSupport)), a.GetService(typeof(DataViewSupport)));
      Assert.NotSame(a.GetService(typeof(DataViewSupport)), b.GetService(typeof(DataViewSupport)));
      Assert.IsType<OracleDataObjectSupport>(a.GetService(typeof(DataObjectSupport)));
      Assert.Same(a.GetService(typeof(DataObjectSupport)), b.GetService(typeof(DataObjectSupport)));

      Assert.IsType<OracleDataObjectIdentifierResolver>(a.GetService(typeof(DataObjectIdentifierResolver)));
      Assert.IsType<OracleDataObjectIdentifierConverter>(a.GetService(typeof(DataObjectIdentifierConverter)));
      Assert.IsType<OracleDataObjectItemComparer>(a.GetService(typeof(DataObjectItemComparer)));
      // The resolver, converter and comparer are cached per support and bound to that support's
      // own connection.
      foreach (Type bound in new[] { typeof(DataObjectIdentifierResolver), typeof(DataObjectIdentifierConverter), typeof(DataObjectItemComparer) })
      {
        var service = (DataConnectionService)b.GetService(bound);
        Assert.Same(service, b.GetService(bound));
        Assert.Same(second, service.Connection);
        Assert.Same(first, ((DataConnectionService)a.GetService(bound)).Connection);
      }

      var information = Assert.IsType<OracleDataSourceInformation>(b.GetService(typeof(DataSourceInformation)));
      Assert.Same(second, information.Connection);
      // Data source information is made anew on every call. Invoking
      // CreateObjectIdentifierConverter directly also gives a new object each time, so the
      // converter's caching happens in GetService.
      Assert.NotSame(information, b.GetService(typeof(DataSourceInformation)));
      MethodInfo create = typeof(OracleConnectionSupport).GetMethod("CreateObjectIdentifierConverter", BindingFlags.Instance | BindingFlags.NonPublic);
      var converter = Assert.IsType<OracleDataObjectIdentifierConverter>(create.Invoke(b, null));
      Assert.Same(second, converter.Connection);
      Assert.NotSame(converter, create.Invoke(b, null));

      Assert.Null(a.GetService(typeof(string)));
    }

    /// <summary>
    /// Open(true) is expected to show the connect dialog. The queued step edits it and presses the
    /// given button, and the resulting connection string is returned.
    /// </summary>
    static string Connect(string connectionString, string button, Action<Form> edit, out bool opened)
    {
      var support = new OracleConnectionSupport { ConnectionString = connectionString };
      Dialogs.Answer(form => { edit(form); Dialogs.Click(form, button); });
      opened = support.Open(true);
      return support.ConnectionString;
    }

    static TextBox Box(Form form, string name)
    {
      return (TextBox)form.Controls.Find(name, true)[0];
    }

    [Fact]
    public void TheConnectDialogShowsTheConnectionAndOkBuildsTheNewOne()
    {
      string shown = null;
      bool opened;
      string result = Connect("Server=ora;User Id=scott;Password=tiger", "btOK", form =>
      {
        shown = Box(form, "tbServer").Text + "|" + Box(form, "tbUserId").Text + "|" + Box(form, "tbPassword").Text;
        Box(form, "tbServer").Text = "prod";
      }, out opened);

      Assert.Equal("ora|scott|tiger", shown);
      Assert.True(opened);
      // The result is parsed rather than compared as text, so key order and quoting do not matter.
      var built = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = result };
      Assert.Equal("prod", built["Server"]);
      Assert.Equal("scott", built["User Id"]);
      Assert.Equal("tiger", built["Password"]);
    }

    [Fact]
    public void CancelKeepsTheConnectionAndOpenWithoutPromptShowsNothing()
    {
      bool opened;
      Assert.Equal("Server=ora", Connect("Server=ora", "btCancel", form => Box(form, "tbServer").Text = "prod", out opened));
      Assert.False(opened);

      // No step is queued here, so the test relies on Open(false) showing no dialog; a dialog
      // would block.
      var support = new OracleConnectionSupport { ConnectionString = "Server=ora" };
      Assert.True(support.Open(false));
      Assert.Equal("Server=ora", support.ConnectionString);
    }
  }
}
