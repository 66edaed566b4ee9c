/*
 * Tests the helmet hub end to end over an in-memory test server: a client registers devices and
 * records are published on the event bus. The device numbers the client receives are queued in a
 * channel and awaited with a ten-second timeout.
 */
using System;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.EventBus.Distributed;
using Xunit;
using Zalvotia.Ics.Helmet.Records.Etos;

namespace Zalvotia.Ics.Helmet.Tests;

public class HelmetHubTests
{
    [Fact]
    public async Task RegisteredClientGetsFreshRecordsInRangeOfItsDevicesUntilUnRegister()
    {
        await using var factory = new WebApplicationFactory<Program>();
        var server = factory.Server;
        var connection = new HubConnectionBuilder()
            .WithUrl(new Uri(server.BaseAddress, "ics-hubs/helmet"), HttpTransportType.LongPolling, options =>
            {
                // Sends the client's requests to the in-memory server rather than over the
                // network.
                options.HttpMessageHandlerFactory = _ => server.CreateHandler();
            })
            .Build();
        var received = Channel.CreateUnbounded<string>();
        connection.On<HelmetRecordEto>("ReceiveHelmetRecord", record => received.Writer.TryWrite(record.DeviceNo));
        await connection.StartAsync();
        await connection.InvokeAsync("Registers", "H1,H2");
        // H2 must still arrive below, so an empty list is expected to keep the earlier
        // registration.
        await connection.InvokeAsync("Registers", "");

        var eventBus = factory.Services.GetRequiredService<IDistributedEventBus>();
        Task PublishAsync(string deviceNo, double lat, int ageSeconds)
        {
            return eventBus.PublishAsync(new HelmetRecordEto { DeviceNo = deviceNo, Lat = lat, Lng = 120, ServerTime = DateTime.Now.AddSeconds(-ageSeconds) });
        }
        // H2 must be the first delivery, so H3 (unregistered), H1 five seconds old and H1 at
        // latitude 0 must all be dropped.
        await PublishAsync("H3", 30, 0);
        await PublishAsync("H1", 30, 5);
        await PublishAsync("H1", 0, 0);
        await PublishAsync("H2", 30, 0);

        Assert.Equal("H2", await received.Reader.ReadAsync().AsTask().WaitAsync(TimeSpan.FromSeconds(10)));

        await connection.InvokeAsync("UnRegister");
        await PublishAsync("H2", 30, 0);
        // This is sent straight to all clients, so receiving it next shows that the H2 published
        // after UnRegister never arrived.
        await factory.Services.GetRequiredService<IHubContext<HelmetHub>>().Clients.All
            .SendAsync("ReceiveHelmetRecord", new HelmetRecordEto { DeviceNo = "marker" });
        Assert.Equal("marker", await received.Reader.ReadAsync().AsTask().WaitAsync(TimeSpan.FromSeconds(10)));
    }
}
