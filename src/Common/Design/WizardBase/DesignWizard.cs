/*
 * Holds the designer host, IDE project and document name for a wizard started from a designer. It
 * then runs the base wizard's page setup and modal dialog, and pages reach this context through
 * the read-only properties.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using Devart.Common;


namespace Devart.Common.Design.WizardBase
{
	/// <summary>
	/// Base class for wizards run from a designer.
	/// </summary>
	public abstract class DesignWizard : Wizard
	{
    protected IDesignerHost designerHost;
    protected IIdeProject project;
    protected string documentName;

    /// <summary>
    /// Show wizard form.
    /// </summary>
    public virtual DialogResult ShowWizard(IDesignerHost designerHost, IIdeProject project, string documentName)
    {
      this.documentName = documentName;
      this.designerHost = designerHost;
      // An explicit project wins; otherwise one is created from the host. With neither given, the
      // previous project value stays.
      if (project != null)
        this.project = project;
      else if (designerHost != null)
        this.project = IdeFactory.CreateProject(designerHost);
      return ShowWizard();
    }

    public string DocumentName
    {
      get
      {
        return documentName;
      }
    }
    public IDesignerHost DesignerHost
    {
      get
      {
        return designerHost;
      }
    }

    public IIdeProject Project
    {
      get
      {
        return project;
      }
    }
  }
}
