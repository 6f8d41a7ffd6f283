// Stands in for Visual Studio: the registration attributes of its shell
// (Microsoft.VisualStudio.Shell), kept as plain data.
using System;

namespace Microsoft.VisualStudio.Shell
{
  /// <summary>
  /// These attributes derive from Attribute alone here, unlike Visual Studio, where they are
  /// RegistrationAttribute types that write registry keys.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class PackageRegistrationAttribute : Attribute
  {
    public bool UseManagedResourcesOnly { get; set; }
    public bool AllowsBackgroundLoading { get; set; }
  }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class ProvideMenuResourceAttribute : Attribute
  {
    public ProvideMenuResourceAttribute(short resourceID, short version)
    {
      ResourceID = resourceID;
      Version = version;
    }

    public short ResourceID { get; }
    public short Version { get; }
  }

  [AttributeUsage(AttributeTargets.Class)]
  public sealed class ProvideLoadKeyAttribute : Attribute
  {
    public ProvideLoadKeyAttribute(string minimumEdition, string productVersion, string productName, string companyName, short resourceId)
    {
      MinimumEdition = minimumEdition;
      ProductVersion = productVersion;
      ProductName = productName;
      CompanyName = companyName;
      ResourceId = resourceId;
    }

    public string MinimumEdition { get; }
    public string ProductVersion { get; }
    public string ProductName { get; }
    public string CompanyName { get; }
    public short ResourceId { get; }
  }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class ProvideServiceAttribute : Attribute
  {
    public ProvideServiceAttribute(Type serviceType)
    {
      Service = serviceType;
    }

    public Type Service { get; }
    public string ServiceName { get; set; }
  }
}
