using System;
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;
using Devart.Data.Oracle;
using Devart.Common.Vs;
using Devart.Common.Vs.DDEX; 

namespace Devart.Data.Oracle.Vs.DDEX
{
  /// <summary>
  /// Connection support for the provider: builds the connect dialog and hands out the data services
  /// the data tools request.
  /// </summary>
  internal class OracleConnectionSupport : ConnectionSupport
  {
    private DataViewSupport m_dataViewSupport;
    private static DataObjectSupport ms_dataObjectSupport;
    private static DataObjectIdentifierResolver ms_dataObjectIdentifierResolver;
    private static DataObjectIdentifierConverter ms_objectIdentifierConverter;
    private static DataObjectItemComparer ms_itemComparer;

    public OracleConnectionSupport() : base("Devart.Data.Oracle")
    {
    }

    protected override void InitializeConnectForm(ConnectForm form)
    {
      form.Initialize(this, new OracleConnectionUIControl(), new OracleConnectionProperties());
    }

    protected override object GetServiceImpl(Type serviceType)
    {
      // The view support is cached per instance, while the object services below are held in
      // static fields shared by every connection.
      if (serviceType == typeof(DataViewSupport))
      {
        if (this.m_dataViewSupport == null)
          this.m_dataViewSupport = (DataViewSupport) new OracleDataViewSupport();
        return (object) this.m_dataViewSupport;
      }
      if (serviceType == typeof(DataObjectSupport))
      {
        if (OracleConnectionSupport.ms_dataObjectSupport == null)
          OracleConnectionSupport.ms_dataObjectSupport = (DataObjectSupport) new OracleDataObjectSupport();
        return (object) OracleConnectionSupport.ms_dataObjectSupport;
      }
      if (serviceType == typeof(DataObjectIdentifierResolver))
      {
        // Built from the Site of whichever connection asks first; later connections get that same
        // resolver, bound to the first connection.
        if (OracleConnectionSupport.ms_dataObjectIdentifierResolver == null)
          OracleConnectionSupport.ms_dataObjectIdentifierResolver = (DataObjectIdentifierResolver) new OracleDataObjectIdentifierResolver(this.Site as DataConnection);
        return (object) OracleConnectionSupport.ms_dataObjectIdentifierResolver;
      }
      if (serviceType == typeof(DataObjectIdentifierConverter))
      {
        if (OracleConnectionSupport.ms_objectIdentifierConverter == null)
          OracleConnectionSupport.ms_objectIdentifierConverter = (DataObjectIdentifierConverter) new OracleDataObjectIdentifierConverter(this.Site as DataConnection);
        return (object) OracleConnectionSupport.ms_objectIdentifierConverter;
      }
      if (serviceType == typeof(DataObjectItemComparer))
      {
        if (OracleConnectionSupport.ms_itemComparer == null)
          OracleConnectionSupport.ms_itemComparer = (DataObjectItemComparer) new OracleDataObjectItemComparer(this.Site as DataConnection);
        return (object) OracleConnectionSupport.ms_itemComparer;
      }
      // Any service type not matched above falls through to the base class.
      return base.GetServiceImpl(serviceType);
    }

    protected override DataSourceInformation CreateDataSourceInformation()
    {
      // A new source information object is made on each call rather than cached.
      return (DataSourceInformation) new OracleDataSourceInformation(this.Site as DataConnection);
    }

    protected override DataObjectIdentifierConverter CreateObjectIdentifierConverter()
    {
      // Unlike the shared converter handed out by GetServiceImpl, this returns a fresh converter
      // for the current Site.
      return (DataObjectIdentifierConverter) new OracleDataObjectIdentifierConverter(this.Site as DataConnection);
    }
  }
}
