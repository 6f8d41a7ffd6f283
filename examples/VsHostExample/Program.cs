/*
 * Acts as the IDE for the provider package. It creates the package from its type name, sites it on
 * a plain ServiceContainer and prints the product text. It then takes the object factory from that
 * container, using the service type named by the package's ProvideService attribute. The factory
 * builds the connection support, and the program prints which object each DDEX service request
 * gives and whether a second request returns the same one. With a connection string argument, it
 * calls Open(true), which is the path on which ConnectionSupport shows its connect dialog.
 */
using System;
using System.ComponentModel.Design;
using System.Reflection;
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace VsHostExample
{
  /// <summary>
  /// Does the host's part: loads the provider's package, asks for its DDEX objects and opens a
  /// connection with the connect dialog.
  /// Usage: VsHostExample.exe "Server=...;User Id=...;Password=..."
  /// </summary>
  static class Program
  {
    [STAThread]
    static void Main(string[] args)
    {
      // Passing true makes a missing assembly or type throw here instead of returning null.
      Type packageType = Type.GetType("Devart.Data.Oracle.Vs.OracleDataProviderPackage, Devart.Data.Oracle.Vs", true);
      AsyncPackage package = (AsyncPackage)Activator.CreateInstance(packageType);
      MenuCommandService commands = (MenuCommandService)((IServiceProvider)package).GetService(typeof(IMenuCommandService));
      // The handler is attached before SetSite, so commands the package adds while it initializes
      // are printed too.
      commands.MenuCommandsChanged += (sender, e) =>
        Console.WriteLine("Command added: 0x{0:X}, visible {1}", e.Command.CommandID.ID, e.Command.Visible);

      // The container implements IServiceContainer, so services the package promotes during
      // SetSite land in it; this is why the factory can be found in host below.
      ServiceContainer host = new ServiceContainer();
      package.SetSite(host);

      // The cast throws InvalidCastException if the package does not implement
      // IVsInstalledProduct.
      IVsInstalledProduct product = (IVsInstalledProduct)package;
      string name, details, id;
      product.OfficialName(out name);
      product.ProductDetails(out details);
      product.ProductID(out id);
      Console.WriteLine("Product: {0}\n{1}\nID: {2}", name, details, id);

      // The package needs exactly one ProvideService attribute: with none this throws
      // NullReferenceException, and with several GetCustomAttribute throws
      // AmbiguousMatchException.
      Type factoryType = packageType.GetCustomAttribute<ProvideServiceAttribute>().Service;
      DataProviderObjectFactory factory = (DataProviderObjectFactory)host.GetService(factoryType);
      AdoDotNetConnectionSupport support = (AdoDotNetConnectionSupport)factory.CreateObject(typeof(AdoDotNetConnectionSupport));
      support.Site = new DataConnection();
      Console.WriteLine("Connection support: {0}", support.GetType().FullName);

      foreach (Type serviceType in new[] { typeof(DataViewSupport), typeof(DataObjectSupport), typeof(DataObjectIdentifierResolver),
                                           typeof(DataObjectIdentifierConverter), typeof(DataObjectItemComparer), typeof(DataSourceInformation) })
      {
        object first = support.GetService(serviceType);
        // The == operator compares references, so True means the support returns a cached object
        // for that service type.
        Console.WriteLine("{0}: {1}, same on the second call: {2}", serviceType.Name, first.GetType().Name, first == support.GetService(serviceType));
      }

      if (args.Length > 0)
      {
        support.ConnectionString = args[0];
        if (support.Open(true))
          Console.WriteLine("Connection string: {0}", support.ConnectionString);
        else
          Console.WriteLine("Cancelled");
      }
    }
  }
}
