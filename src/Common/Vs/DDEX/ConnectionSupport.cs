using System.Windows.Forms;
using Microsoft.VisualStudio.Data.AdoDotNet;

namespace Devart.Common.Vs.DDEX
{
  /// <summary>
  /// Connection support of a provider: prompts for the connection with the provider's connect
  /// dialog before it opens.
  /// </summary>
  public abstract class ConnectionSupport : AdoDotNetConnectionSupport
  {
    protected ConnectionSupport(string providerInvariantName) : base(providerInvariantName)
    {
    }

    protected abstract void InitializeConnectForm(ConnectForm form);

    public override bool Open(bool doPromptCheck)
    {
      if (doPromptCheck)
      {
        using (ConnectForm form = new ConnectForm())
        {
          InitializeConnectForm(form);
          if (form.ShowDialog() != DialogResult.OK)
            return false;
          ConnectionString = form.ConnectionString;
        }
      }
      return base.Open(doPromptCheck);
    }
  }
}
