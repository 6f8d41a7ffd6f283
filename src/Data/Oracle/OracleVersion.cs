/*
 * Constants for the Oracle provider's assembly version, build and short product name.
 */
namespace Devart.Data.Oracle
{
  internal static class OracleVersion
  {
    public const string ProductAssemblyVersion = "10.3.21.0";
    public const string ProductBuild = "10.3.21";
    public const string ProductShortName = "dotConnect for Oracle";
  }
}
