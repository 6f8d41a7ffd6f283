namespace Devart.Common.Vs
{
  public static class Utils
  {
    /// <summary>
    /// Keeps the leading parts of a dotted version: "10.3.21" with 2 parts gives "10.3".
    /// </summary>
    public static string TruncateVersion(this string version, int parts)
    {
      string[] items = version.Split('.');
      return items.Length <= parts ? version : string.Join(".", items, 0, parts);
    }
  }
}
