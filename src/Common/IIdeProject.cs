namespace Devart.Common
{
  /// <summary>
  /// A project of the IDE that a designed document belongs to.
  /// </summary>
  public interface IIdeProject
  {
  }
}
