/*
 * Registers a Visual Studio async package for an Oracle data provider. It offers a provider object
 * factory as a service, adds two hidden menu commands, and supplies the name, version and edition
 * strings that the base DataProviderPackage reads. InitializeAsync adds the factory service before
 * it awaits base initialization, then switches to the main thread to register the commands. The
 * add-in helper is created on first use and kept in a static field. The static GetActiveDocument
 * and GetActiveWindow read that field, so they return null until AddinHelper has been read once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.VisualStudio.Shell;
using Devart.Data.Oracle.Vs.DDEX;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Devart.Data.Oracle.Vs;
using Devart.Common.Vs.DataProvider;
using Devart.Data.Oracle.Addin;
using Devart.Common.Vs;

namespace Devart.Data.Oracle.Vs
{
  [ComVisible(true)]
  [PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
  [Guid("7A24CFC5-F408-4574-8B07-078DFE413305")]
  [ProvideMenuResource(1000, 1)]
  [ProvideLoadKey("Standard", "5.00", "dotConnect for Oracle", "Devart", 1006)]
  [ProvideService(typeof(OracleProviderObjectFactory), ServiceName = "dotConnect for Oracle Provider Object Factory")]
  internal class OracleDataProviderPackage : DataProviderPackage
  {
    /// <summary>
    /// This command set GUID is used both for the two commands added in InitializeAsync and as the
    /// value returned by GuidVsPackageCmdSet.
    /// </summary>
    internal static readonly Guid GuidVsPackageCmd = new Guid("3B0D5C3E-6F41-4C86-9E0A-2C7D1F5A8B64");

    /// <summary>
    /// Static, so it is shared by every package instance; only the AddinHelper getter assigns it.
    /// </summary>
    private static DataProviderAddinHelperBase FAddinHelper;

    protected override async Task InitializeAsync(CancellationToken cancellationToken, IProgress<ServiceProgressData> progress)
    {
      ((IAsyncServiceContainer)this).AddService(typeof(OracleProviderObjectFactory), (container, ct, serviceType) =>
        Task.FromResult<object>(serviceType == typeof(OracleProviderObjectFactory) ? new OracleProviderObjectFactory() : null), true);

      await base.InitializeAsync(cancellationToken, progress);

      // The command service is fetched and commands are added only after switching to the main
      // thread.
      await JoinableTaskFactory.SwitchToMainThreadAsync(cancellationToken);
      // If the service is missing or is not an OleMenuCommandService, no commands are registered.
      if (await GetServiceAsync(typeof(IMenuCommandService)) is OleMenuCommandService mcs) {
        // Command IDs 0xA010 and 0xA020 sit in the GuidVsPackageCmd set, and both commands start
        // hidden.
        var exploreSchemaCommand = new MenuCommand(OnExploreSchema, new CommandID(GuidVsPackageCmd, 0xA010));
        exploreSchemaCommand.Visible = false;
        mcs.AddCommand(exploreSchemaCommand);

        var executeUnitTestCommand = new MenuCommand(OnExecuteUnitTest, new CommandID(GuidVsPackageCmd, 0xA020));
        executeUnitTestCommand.Visible = false;
        mcs.AddCommand(executeUnitTestCommand);
      }      
    }

    private void OnExecuteUnitTest(object sender, EventArgs e) { }
    private void OnExploreSchema(object sender, EventArgs e) { }

    protected override DataProviderAddinHelperBase AddinHelper 
    {
      get {
        // The helper is created on the first read and reused after that.
        if (FAddinHelper == null)
          FAddinHelper = new OracleAddinHelper();
        return FAddinHelper;
      }
    }

    protected override string ProviderName => ProductName;
    protected override string ProviderDetails => ProductName + "\r\nCopyright 2002 - 2020 Devart. All rights reserved.\r\nWeb: www.vendor.example/dotconnect/oracle\r\nSupport: support@vendor.example";

    protected override string ProviderID => Devart.Data.Oracle.OracleVersion.ProductAssemblyVersion;
    protected override Guid GuidVsPackageCmdSet => GuidVsPackageCmd;

    internal static string GetActiveDocument()
    {
      // Each link in the chain is checked for null before FullName is read, and GetApplication is
      // called again for each access.
      if (FAddinHelper != null && FAddinHelper.GetApplication() != null && FAddinHelper.GetApplication().ActiveDocument != null)
        return FAddinHelper.GetApplication().ActiveDocument.FullName;
      return null;
    }
    internal static string GetActiveWindow()
    {
      if (FAddinHelper != null && FAddinHelper.GetApplication() != null &&
        FAddinHelper.GetApplication().ActiveWindow != null &&
        FAddinHelper.GetApplication().ActiveWindow.Document != null)
        return FAddinHelper.GetApplication().ActiveWindow.Document.FullName;
      return null;
    }

    protected override string ProductShortName => Devart.Data.Oracle.OracleVersion.ProductShortName;

    protected override string ShortVersion => Devart.Data.Oracle.OracleVersion.ProductBuild.TruncateVersion(2);

    protected override string EditionName => StandardEditionOfficialName;
  }
}
