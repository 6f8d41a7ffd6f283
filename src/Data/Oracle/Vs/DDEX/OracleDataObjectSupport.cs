using Microsoft.VisualStudio.Data;

namespace Devart.Data.Oracle.Vs.DDEX
{
  /// <summary>
  /// Defined by the XML document embedded beside this class.
  /// </summary>
  internal class OracleDataObjectSupport : DataObjectSupport
  {
    public OracleDataObjectSupport() : base(typeof(OracleDataObjectSupport).FullName + ".xml", typeof(OracleDataObjectSupport).Assembly)
    {
    }
  }
}
