/*
 * Connection properties whose base constructor is given "Devart.Data.Oracle".
 */
using Microsoft.VisualStudio.Data;

namespace Devart.Data.Oracle.Vs.DDEX
{
  internal class OracleConnectionProperties : DataConnectionProperties
  {
    public OracleConnectionProperties() : base("Devart.Data.Oracle")
    {
    }
  }
}
