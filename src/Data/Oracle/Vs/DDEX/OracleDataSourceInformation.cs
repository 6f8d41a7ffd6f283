/*
 * Data source information for Oracle connections, with all behavior inherited from its base.
 */
using Microsoft.VisualStudio.Data;

namespace Devart.Data.Oracle.Vs.DDEX
{
  internal class OracleDataSourceInformation : DataSourceInformation
  {
    public OracleDataSourceInformation(DataConnection connection) : base(connection)
    {
    }
  }
}
