/*
 * Supplies the connection-level services that the Visual Studio data tools request for this
 * provider. GetServiceImpl answers each request by service type, creating the view support,
 * identifier resolver, identifier converter and item comparer on first request and returning that
 * instance afterwards, while the object support is one static instance for all connections. The
 * services tied to a connection receive the Site cast to DataConnection, which is null when the
 * Site is of another type.
 */
using System;
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;
using Devart.Data.Oracle;
using Devart.Common.Vs;
using Devart.Common.Vs.DDEX; 

namespace Devart.Data.Oracle.Vs.DDEX
{
  internal class OracleConnectionSupport : ConnectionSupport
  {
    private DataViewSupport m_dataViewSupport;
    /// <summary>
    /// Static, so the first connection that asks for object support creates the instance every
    /// later connection receives.
    /// </summary>
    private static DataObjectSupport ms_dataObjectSupport;
    private DataObjectIdentifierResolver m_dataObjectIdentifierResolver;
    private DataObjectIdentifierConverter m_objectIdentifierConverter;
    private DataObjectItemComparer m_itemComparer;

    public OracleConnectionSupport() : base("Devart.Data.Oracle")
    {
    }

    protected override void InitializeConnectForm(ConnectForm form)
    {
      // The connect dialog gets this object together with a new UI control and property set on
      // every call.
      form.Initialize(this, new OracleConnectionUIControl(), new OracleConnectionProperties());
    }

    protected override object GetServiceImpl(Type serviceType)
    {
      // The view support and the services bound to the connection are cached per instance, while
      // the object support is held in a static field shared by every connection.
      if (serviceType == typeof(DataViewSupport))
      {
        if (this.m_dataViewSupport == null)
          this.m_dataViewSupport = new OracleDataViewSupport();
        return this.m_dataViewSupport;
      }
      if (serviceType == typeof(DataObjectSupport))
      {
        if (OracleConnectionSupport.ms_dataObjectSupport == null)
          OracleConnectionSupport.ms_dataObjectSupport = new OracleDataObjectSupport();
        return OracleConnectionSupport.ms_dataObjectSupport;
      }
      if (serviceType == typeof(DataObjectIdentifierResolver))
      {
        if (this.m_dataObjectIdentifierResolver == null)
          this.m_dataObjectIdentifierResolver = new OracleDataObjectIdentifierResolver(this.Site as DataConnection);
        return this.m_dataObjectIdentifierResolver;
      }
      if (serviceType == typeof(DataObjectIdentifierConverter))
      {
        if (this.m_objectIdentifierConverter == null)
          this.m_objectIdentifierConverter = new OracleDataObjectIdentifierConverter(this.Site as DataConnection);
        return this.m_objectIdentifierConverter;
      }
      if (serviceType == typeof(DataObjectItemComparer))
      {
        if (this.m_itemComparer == null)
          this.m_itemComparer = new OracleDataObjectItemComparer(this.Site as DataConnection);
        return this.m_itemComparer;
      }
      // Any service type not matched above is handled by the base class.
      return base.GetServiceImpl(serviceType);
    }

    protected override DataSourceInformation CreateDataSourceInformation()
    {
      return new OracleDataSourceInformation(this.Site as DataConnection);
    }

    protected override DataObjectIdentifierConverter CreateObjectIdentifierConverter()
    {
      // Unlike the converter cached by GetServiceImpl, this returns a fresh converter
      // for the current Site.
      return new OracleDataObjectIdentifierConverter(this.Site as DataConnection);
    }
  }
}
