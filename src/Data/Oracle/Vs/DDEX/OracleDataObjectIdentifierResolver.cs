/*
 * An identifier resolver for Oracle connections that leaves every behavior to its base class.
 */
using Microsoft.VisualStudio.Data;

namespace Devart.Data.Oracle.Vs.DDEX
{
  internal class OracleDataObjectIdentifierResolver : DataObjectIdentifierResolver
  {
    public OracleDataObjectIdentifierResolver(DataConnection connection) : base(connection)
    {
    }
  }
}
