using System.ComponentModel.Design;

namespace Devart.Common
{
  public static class IdeFactory
  {
    /// <summary>
    /// Returns the project that the document designed in the host belongs to, or null when the
    /// host offers none.
    /// </summary>
    public static IIdeProject CreateProject(IDesignerHost designerHost)
    {
      EnvDTE.ProjectItem item = designerHost.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
      if (item == null || item.ContainingProject == null)
        return null;
      return new DteProject(item.ContainingProject);
    }

    private class DteProject : IIdeProject
    {
      public readonly EnvDTE.Project Project;

      public DteProject(EnvDTE.Project project)
      {
        Project = project;
      }
    }
  }
}
