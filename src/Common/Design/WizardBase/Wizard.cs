using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Devart.Common;

namespace Devart.Common.Design.WizardBase
{
	/// <summary>
	/// Wizard - base class for wizards.
	/// </summary>
	public abstract class Wizard
	{
    private ArrayList	  arrPages;
    private WizardForm	wzFrame;

		protected string wizardCaption;
    protected int curPage;

		/// <summary>
		/// AddPages - add pages to the wizard.
		/// </summary>
    /// <param name="pages">collection of wizard pages</param>
    /// <returns>first wizard page</returns>
		protected virtual WizardPageBase AddPages(ArrayList pages)
		{
			// The base version only creates the form and hooks Help. Overrides must return a
			// non-null first page from the list, because ShowWizard activates it without a check.
			Parent = new WizardForm();
			Parent.HelpButtonClicked+=new CancelEventHandler(OnHelp);
			return null;
		}

    /// <summary>
    /// Show wizard form.
    /// </summary>
		public virtual DialogResult ShowWizard()
		{
      arrPages = new ArrayList(8);
      WizardPageBase firstPage = AddPages(arrPages);

			// Pages are moved into the form's page container before the first page is activated.
			foreach(WizardPageBase page in arrPages)
			{
				page.Parent = Parent.PageContainer;
			}

			firstPage.Activate();
			return Parent.ShowDialog();
		}
    
    /// <summary>
    /// Returns the page after the given page.
    /// </summary>
    /// <param name="page">a page of the wizard</param>
    /// <returns>next WizardPage</returns>
		public WizardPageBase GetNextPage(WizardPageBase page)
		{
			// curPage ends at the returned page's index. It stays at the page's own index when it
			// is the last page, and becomes -1 when the page is not in the list.
			curPage=arrPages.IndexOf(page);
			if(curPage!=-1)
				if(arrPages.Count>curPage+1)
					return (WizardPageBase)arrPages[++curPage];
				else
					return null;
			else 
				return null;
		}

    /// <summary>
    /// Returns the page before the given page.
    /// </summary>
    /// <param name="page">a page of the wizard</param>
    /// <returns>previous WizardPage</returns>
		public WizardPageBase GetPrevPage(WizardPageBase page)
		{
			curPage=arrPages.IndexOf(page);
			// The first page and pages missing from the list both have no previous page.
			if(curPage>0)
        return (WizardPageBase)arrPages[--curPage];
			else 
				return null;
		}

    /// <summary>
    /// Show message.
    /// </summary>
    /// <param name="text">message</param>
		public void Message(String text)
		{
			MessageBox.Show(text,wizardCaption,MessageBoxButtons.OK,MessageBoxIcon.Stop);
		}

    /// <summary>
    /// Finish.
    /// </summary>
		public virtual void Finish()
		{
			// Setting DialogResult closes the modal form, so ShowWizard returns OK.
			Parent.DialogResult = DialogResult.OK;
		}

    /// <summary>
    /// Help button lisener.
    /// </summary>
		protected virtual void OnHelp(object sender, CancelEventArgs args)
		{
		}

		public Button ButtonNext
		{
			get
			{
				return wzFrame.ButtonNext;
			}
		}
		public Button ButtonBack
		{
			get
			{
				return wzFrame.ButtonBack;
			}
		}
		public Button ButtonCancel
		{
			get
			{
				return wzFrame.ButtonCancel;
			}
		}
		public WizardForm Parent
		{
			get
			{
				return wzFrame;
			}
			set
			{
				// Replacing the form moves any pages already added into the new form's container.
				wzFrame = value;
				if(arrPages!=null)
				{
					foreach(WizardPageBase page in arrPages)
					{
  						page.Parent = wzFrame.PageContainer;
					}

				}
			}
		}
	}
}
