using System;
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;

namespace Devart.Data.Oracle.Vs.DDEX
{
  /// <summary>
  /// Creates the provider's DDEX objects that the data tools ask for.
  /// </summary>
  internal class OracleProviderObjectFactory : DataProviderObjectFactory
  {
    public override object CreateObject(Type objType)
    {
      if (objType == typeof(AdoDotNetConnectionSupport))
        return new OracleConnectionSupport();
      if (objType == typeof(DataConnectionUIControl))
        return new OracleConnectionUIControl();
      if (objType == typeof(DataConnectionProperties))
        return new OracleConnectionProperties();
      return null;
    }
  }
}
