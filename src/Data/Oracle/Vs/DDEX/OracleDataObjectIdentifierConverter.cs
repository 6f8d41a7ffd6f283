/*
 * An identifier converter for Oracle connections that leaves every behavior to its base class.
 */
using Microsoft.VisualStudio.Data;

namespace Devart.Data.Oracle.Vs.DDEX
{
  internal class OracleDataObjectIdentifierConverter : DataObjectIdentifierConverter
  {
    public OracleDataObjectIdentifierConverter(DataConnection connection) : base(connection)
    {
    }
  }
}
