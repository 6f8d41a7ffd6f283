using Microsoft.VisualStudio.Data;

namespace Devart.Data.Oracle.Vs.DDEX
{
  /// <summary>
  /// Defined by the XML document embedded beside this class.
  /// </summary>
  internal class OracleDataViewSupport : DataViewSupport
  {
    public OracleDataViewSupport() : base(typeof(OracleDataViewSupport).FullName + ".xml", typeof(OracleDataViewSupport).Assembly)
    {
    }
  }
}
