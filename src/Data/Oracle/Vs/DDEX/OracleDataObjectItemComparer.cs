/*
 * An item comparer for Oracle connections, with all behavior inherited from its base.
 */
using Microsoft.VisualStudio.Data;

namespace Devart.Data.Oracle.Vs.DDEX
{
  internal class OracleDataObjectItemComparer : DataObjectItemComparer
  {
    public OracleDataObjectItemComparer(DataConnection connection) : base(connection)
    {
    }
  }
}
