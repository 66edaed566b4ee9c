// Stand-in for Volo.Abp.EventBus: delivers each event in process to its handlers.
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.EventBus.Distributed;

public interface IDistributedEventHandler<in TEvent>
{
    Task HandleEventAsync(TEvent eventData);
}

public interface IDistributedEventBus
{
    Task PublishAsync<TEvent>(TEvent eventData);
}

public class LocalDistributedEventBus : IDistributedEventBus, ISingletonDependency
{
    private readonly IServiceProvider _serviceProvider;

    public LocalDistributedEventBus(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public async Task PublishAsync<TEvent>(TEvent eventData)
    {
        // Handlers run before this returns, whereas ABP may defer publishing until the unit of
        // work completes.
        foreach (var handler in _serviceProvider.GetServices<IDistributedEventHandler<TEvent>>())
        {
            await handler.HandleEventAsync(eventData);
        }
    }
}
