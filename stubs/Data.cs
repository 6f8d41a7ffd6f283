// Stands in for Visual Studio: the classes of its DDEX data framework (Microsoft.VisualStudio.Data)
// that a data provider derives from or hands out. Only the members the provider calls are here.
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.VisualStudio.Data
{
  /// <summary>
  /// A connection of the data tools; the provider's connection support is sited with it.
  /// </summary>
  public class DataConnection
  {
  }

  public abstract class DataProviderObjectFactory
  {
    public abstract object CreateObject(Type objType);
  }

  /// <summary>
  /// Keys and values of a connection string.
  /// </summary>
  public class DataConnectionProperties : DbConnectionStringBuilder
  {
    public DataConnectionProperties(string providerInvariantName)
    {
      ProviderInvariantName = providerInvariantName;
    }

    public string ProviderInvariantName { get; }
  }

  /// <summary>
  /// The control of the connect dialog: shows the connection properties and writes them back.
  /// </summary>
  public class DataConnectionUIControl : UserControl
  {
    public DataConnectionProperties ConnectionProperties { get; private set; }

    public virtual void Initialize(DataConnectionProperties connectionProperties)
    {
      ConnectionProperties = connectionProperties;
    }

    public virtual void LoadProperties()
    {
    }

    public virtual void SaveProperties()
    {
    }
  }

  /// <summary>
  /// A support object defined by an XML document that the provider embeds in its assembly.
  /// </summary>
  public abstract class DataXmlSupport
  {
    protected DataXmlSupport(string resourceName, Assembly assembly)
    {
      using (Stream stream = assembly.GetManifestResourceStream(resourceName))
      {
        if (stream == null)
          throw new ArgumentException("The resource " + resourceName + " is not in " + assembly.GetName().Name + ".");
        new XmlDocument().Load(stream);
      }
    }
  }

  public class DataViewSupport : DataXmlSupport
  {
    public DataViewSupport(string resourceName, Assembly assembly) : base(resourceName, assembly)
    {
    }
  }

  public class DataObjectSupport : DataXmlSupport
  {
    public DataObjectSupport(string resourceName, Assembly assembly) : base(resourceName, assembly)
    {
    }
  }

  /// <summary>
  /// A service that works for one connection.
  /// </summary>
  public abstract class DataConnectionService
  {
    protected DataConnectionService(DataConnection connection)
    {
      Connection = connection;
    }

    public DataConnection Connection { get; }
  }

  public class DataObjectIdentifierResolver : DataConnectionService
  {
    public DataObjectIdentifierResolver(DataConnection connection) : base(connection)
    {
    }
  }

  public class DataObjectIdentifierConverter : DataConnectionService
  {
    public DataObjectIdentifierConverter(DataConnection connection) : base(connection)
    {
    }
  }

  public class DataObjectItemComparer : DataConnectionService
  {
    public DataObjectItemComparer(DataConnection connection) : base(connection)
    {
    }
  }

  public class DataSourceInformation : DataConnectionService
  {
    public DataSourceInformation(DataConnection connection) : base(connection)
    {
    }
  }
}

namespace Microsoft.VisualStudio.Data.AdoDotNet
{
  /// <summary>
  /// Connection support for an ADO.NET provider. No database is behind it here: the provider
  /// itself is not part of this code.
  /// </summary>
  public class AdoDotNetConnectionSupport
  {
    public AdoDotNetConnectionSupport(string providerInvariantName)
    {
    }

    public object Site { get; set; }
    public virtual string ConnectionString { get; set; }

    public object GetService(Type serviceType)
    {
      return GetServiceImpl(serviceType);
    }

    protected virtual object GetServiceImpl(Type serviceType)
    {
      if (serviceType == typeof(DataSourceInformation))
        return CreateDataSourceInformation();
      if (serviceType == typeof(DataObjectIdentifierConverter))
        return CreateObjectIdentifierConverter();
      return null;
    }

    protected virtual DataSourceInformation CreateDataSourceInformation()
    {
      return new DataSourceInformation(Site as DataConnection);
    }

    protected virtual DataObjectIdentifierConverter CreateObjectIdentifierConverter()
    {
      return new DataObjectIdentifierConverter(Site as DataConnection);
    }

    public virtual bool Open(bool doPromptCheck)
    {
      return true;
    }
  }
}
