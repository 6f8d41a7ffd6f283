// Stands in for Visual Studio: the part of its shell (Microsoft.VisualStudio.Shell) that loads an
// async package. Only the members the package calls are here.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.VisualStudio.Threading;

namespace Microsoft.VisualStudio.Shell
{
  public delegate Task<object> AsyncServiceCreatorCallback(IAsyncServiceContainer container, CancellationToken cancellationToken, Type serviceType);

  public interface IAsyncServiceContainer
  {
    void AddService(Type serviceType, AsyncServiceCreatorCallback callback, bool promote);
  }

  public class ServiceProgressData
  {
  }

  public class OleMenuCommandService : MenuCommandService
  {
    public OleMenuCommandService(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }
  }

  public abstract class AsyncPackage : IServiceProvider, IAsyncServiceContainer
  {
    private static IServiceProvider globalProvider;

    private readonly Dictionary<Type, AsyncServiceCreatorCallback> services = new Dictionary<Type, AsyncServiceCreatorCallback>();
    private IServiceProvider hostProvider;
    private OleMenuCommandService menuCommandService;

    protected AsyncPackage()
    {
      // This stub creates a new JoinableTaskContext for each package. In Visual Studio, a
      // package's factory comes from the shell's single shared context.
      JoinableTaskFactory = new JoinableTaskContext().Factory;
    }

    public JoinableTaskFactory JoinableTaskFactory { get; }

    /// <summary>
    /// What the host does to load the package: sites it with the host's services and runs its
    /// initialization to the end on the calling thread.
    /// </summary>
    public void SetSite(IServiceProvider hostProvider)
    {
      this.hostProvider = hostProvider;
      globalProvider = hostProvider;
      JoinableTaskFactory.Run(() => InitializeAsync(CancellationToken.None, null));
    }

    public static object GetGlobalService(Type serviceType)
    {
      return globalProvider?.GetService(serviceType);
    }

    protected virtual Task InitializeAsync(CancellationToken cancellationToken, IProgress<ServiceProgressData> progress)
    {
      return Task.CompletedTask;
    }

    public void AddService(Type serviceType, AsyncServiceCreatorCallback callback, bool promote)
    {
      services[serviceType] = callback;
      if (promote)
        (hostProvider as IServiceContainer)?.AddService(serviceType, (container, type) =>
          JoinableTaskFactory.Run(() => callback(this, CancellationToken.None, type)));
    }

    public Task<object> GetServiceAsync(Type serviceType)
    {
      return Task.FromResult(((IServiceProvider)this).GetService(serviceType));
    }

    object IServiceProvider.GetService(Type serviceType)
    {
      if (serviceType == typeof(IMenuCommandService))
        return menuCommandService ?? (menuCommandService = new OleMenuCommandService(this));
      AsyncServiceCreatorCallback callback;
      if (services.TryGetValue(serviceType, out callback))
        return JoinableTaskFactory.Run(() => callback(this, CancellationToken.None, serviceType));
      return hostProvider?.GetService(serviceType);
    }
  }
}
