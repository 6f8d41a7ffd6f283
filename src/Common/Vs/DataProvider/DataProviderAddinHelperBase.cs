using Microsoft.VisualStudio.Shell;

namespace Devart.Common.Vs.DataProvider
{
  public abstract class DataProviderAddinHelperBase
  {
    /// <summary>
    /// Returns the IDE's application object, or null when there is none.
    /// </summary>
    public EnvDTE.DTE GetApplication()
    {
      return AsyncPackage.GetGlobalService(typeof(EnvDTE.DTE)) as EnvDTE.DTE;
    }
  }
}
