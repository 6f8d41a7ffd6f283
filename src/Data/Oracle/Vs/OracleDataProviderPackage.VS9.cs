/*
 * Registers the provider's package with Visual Studio and supplies the identity strings it shows.
 * Initialize offers a provider object factory as a service created on demand, runs the base
 * initialization, then adds two hidden menu commands when a menu command service is available. A
 * static add-in helper is created lazily by the AddinHelper property, and the two static file-name
 * helpers read the active document or window through it.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Devart.Common.Vs;
using Devart.Common.Vs.DDEX;
using Devart.Common.Addin;
using Devart.Data.Oracle.Vs.DDEX;
using Devart.Common;
using Devart.Data;
using Devart.Data.Oracle;
using Devart.Data.Oracle.Addin;
using dte = EnvDTE;
using global::Devart.Data.Oracle.Vs;

namespace Devart.Data.Oracle.Vs
{
  [Guid("7A24CFC5-F408-4574-8B07-078DFE413305")]
  [ComVisible(true)]
  [PackageRegistrationAttribute(UseManagedResourcesOnly = true)]
  [DefaultRegistryRootAttribute("Microsoft\\VisualStudio\\9.0")]
  [ProvideLoadKeyAttribute("Standard", "5.00", "dotConnect for Oracle", "Devart", 1006)]
  [ProvideServiceAttribute(typeof(OracleProviderObjectFactory), ServiceName = "dotConnect for Oracle Provider Object Factory")]
  [ProvideMenuResourceAttribute(1000, 1)]
  internal class OracleDataProviderPackage : DataProviderPackage
  {
        public OracleDataProviderPackage()
        {
        }

    protected override void Initialize()
    {
      (this as IServiceContainer).AddService(typeof(OracleProviderObjectFactory), new ServiceCreatorCallback(this.CreateService), true);
      base.Initialize();
      // The as cast yields null when no OleMenuCommandService is available, and then no commands
      // are added.
      OleMenuCommandService service = GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
      if (service != null)
      {
        MenuCommand command1 = new MenuCommand(new EventHandler(this.OnOpScriptCommand), new CommandID(GetGuidMenuAndCommands(), 40976));
        command1.Visible = false;
        service.AddCommand(command1);
        MenuCommand command2 = new MenuCommand(new EventHandler(this.OnOpProcFunCommand), new CommandID(GetGuidMenuAndCommands(), 40992));
        command2.Visible = false;
        service.AddCommand(command2);
      }
    }

    private object CreateService(IServiceContainer container, Type serviceType)
    {
      if (serviceType == typeof(OracleProviderObjectFactory))
        return new OracleProviderObjectFactory();
      // Any other requested type gets null, since this callback is registered only for the factory
      // type.
      return null;
    }

    private void OnOpScriptCommand(object sender, EventArgs e)
    {
    }

    private void OnOpProcFunCommand(object sender, EventArgs e)
    {
    }

    protected override AddinHelper AddinHelper
    {
      get
      {
        // Created on first access and kept in a static field, so every package instance shares one
        // helper.
        if (OracleDataProviderPackage.ms_addinHelper == null)
          OracleDataProviderPackage.ms_addinHelper = new OracleAddinHelper();
        return OracleDataProviderPackage.ms_addinHelper;
      }
    }

    protected override string ProviderName
    {
      get
      {
        return "Devart dotConnect for Oracle";
      }
    }

    protected override string ProviderDetails
    {
      get
      {
        return "Devart dotConnect for Oracle\r\nCopyright 2002 - 2020 Devart. All rights reserved.\r\nWeb: www.devart.example/dotconnect/oracle\r\nSupport: support@fenravia.example";
      }
    }

    protected override string ProviderID
    {
      get
      {
        return "10.3.21.0";
      }
    }

    protected override Guid GuidVsPackageCmdSet
    {
      get
      {
        return CommandIds.GuidVsPackageCmdSet;
      }
    }

    internal static string GetQueryBuilderSqlFileName()
    {
      // This method does not create the helper, so it yields a file name only after the
      // AddinHelper property has been read once; each link in the chain is checked and null is
      // returned at the first missing one.
      if (OracleDataProviderPackage.ms_addinHelper != null && OracleDataProviderPackage.ms_addinHelper.GetApplicationObject() != null && OracleDataProviderPackage.ms_addinHelper.GetApplicationObject().ActiveDocument != null)
        return OracleDataProviderPackage.ms_addinHelper.GetApplicationObject().ActiveDocument.FullName;
      return null;
    }

    internal static string GetActiveSQlFileName()
    {
      // Differs from the method above by following the active window's document rather than the
      // active document, returning null when the helper, application object, window or its
      // document is absent.
      if (OracleDataProviderPackage.ms_addinHelper != null && OracleDataProviderPackage.ms_addinHelper.GetApplicationObject() != null && (OracleDataProviderPackage.ms_addinHelper.GetApplicationObject().ActiveWindow != null && OracleDataProviderPackage.ms_addinHelper.GetApplicationObject().ActiveWindow.Document != null))
        return OracleDataProviderPackage.ms_addinHelper.GetApplicationObject().ActiveWindow.Document.FullName;
      return null;
    }

    protected override string ProductShortName
    {
      get
      {
        return "dotConnect for Oracle";
      }
    }

    protected override string ShortVersion
    {
      get
      {
        return Utils.TruncateVersion("10.3.21", 2);
      }
    }

    protected override string EditionName
    {
      get
      {
        return "Standard";
      }
    }
  }
}
