/*
 * The Oracle add-in helper, which adds nothing to its base class.
 */
using Devart.Common.Vs.DataProvider;

namespace Devart.Data.Oracle.Addin
{
  internal class OracleAddinHelper : DataProviderAddinHelperBase
  {
  }
}
