using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Devart.Common.Vs.DataProvider;

namespace Devart.Common.Vs
{
  /// <summary>
  /// Base of the packages that register a data provider; describes the product to the IDE.
  /// </summary>
  public abstract class DataProviderPackage : AsyncPackage, IVsInstalledProduct
  {
    public const string StandardEditionOfficialName = "Standard";

    private const int E_NOTIMPL = unchecked((int)0x80004001);

    protected abstract DataProviderAddinHelperBase AddinHelper { get; }
    protected abstract string ProviderName { get; }
    protected abstract string ProviderDetails { get; }
    protected abstract string ProviderID { get; }
    protected abstract Guid GuidVsPackageCmdSet { get; }
    protected abstract string ProductShortName { get; }
    protected abstract string ShortVersion { get; }
    protected abstract string EditionName { get; }

    /// <summary>
    /// The company named in the package's load key, then the product's short name.
    /// </summary>
    protected string ProductName
    {
      get
      {
        return GetType().GetCustomAttribute<ProvideLoadKeyAttribute>().CompanyName + " " + ProductShortName;
      }
    }

    protected override Task InitializeAsync(CancellationToken cancellationToken, IProgress<ServiceProgressData> progress)
    {
      // Creates the add-in helper that the static document and window helpers read.
      _ = AddinHelper;
      return base.InitializeAsync(cancellationToken, progress);
    }

    int IVsInstalledProduct.OfficialName(out string pbstrName)
    {
      pbstrName = ProviderName;
      return 0;
    }

    int IVsInstalledProduct.ProductDetails(out string pbstrProductDetails)
    {
      pbstrProductDetails = ProviderDetails;
      return 0;
    }

    int IVsInstalledProduct.ProductID(out string pbstrPID)
    {
      pbstrPID = ProviderID;
      return 0;
    }

    // The package has no splash or logo resource.
    int IVsInstalledProduct.IdBmpSplash(out uint pIdBmp)
    {
      pIdBmp = 0;
      return E_NOTIMPL;
    }

    int IVsInstalledProduct.IdIcoLogoForAboutbox(out uint pIdIco)
    {
      pIdIco = 0;
      return E_NOTIMPL;
    }
  }
}
