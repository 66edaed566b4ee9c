/*
 * Receives HelmetRecordEto messages from the ABP distributed event bus and forwards each one over
 * SignalR to the group named after its DeviceNo. HelmetHub.Register fills that group with the
 * connections that asked for that value. Stale records and records that fail the coordinate check
 * are dropped without any log entry.
 */
using Zalvotia.Ics.Helmet.Records.Etos;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EventBus.Distributed;

namespace Zalvotia.Ics.Helmet.EventHandlers;

public class HelmetRecordEtoDistributedEventHandler : IDistributedEventHandler<HelmetRecordEto>,
    ITransientDependency
{
    private readonly IHubContext<HelmetHub> _hubContext;
    private readonly ILogger<HelmetRecordEtoDistributedEventHandler> _logger;

    public HelmetRecordEtoDistributedEventHandler(IHubContext<HelmetHub> hubContext,
        ILogger<HelmetRecordEtoDistributedEventHandler> logger)
    {
        _hubContext = hubContext;
        _logger = logger;
    }

    public async Task HandleEventAsync(HelmetRecordEto eventData)
    {
        // A record is skipped once its ServerTime is five seconds or more behind the local clock.
        // For example, a ServerTime of 10:00:00 is still sent at 10:00:04.9 but not at 10:00:05.
        if (eventData.ServerTime.AddSeconds(5) <= DateTime.Now)
        {
            return;
        }
        // A record is sent only when Lat is above 0 and Lng is above 100.
        if (eventData.Lat <= 0 || eventData.Lng <= 100)
        {
            return;
        }
        // If no connection has registered this DeviceNo, the group is empty and nobody receives
        // the message.
        await _hubContext.Clients.Group(eventData.DeviceNo)
            .SendAsync("ReceiveHelmetRecord", eventData);


    }
}
