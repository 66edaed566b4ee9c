/*
 * Lets SignalR clients subscribe to device numbers. Each Register call first leaves the groups
 * from the connection's earlier call, then joins one group per value and stores the list in a
 * static map keyed by connection id. UnRegister and disconnect leave those groups and remove the
 * map entry. ClearConnectionImeisAsync relies on that map to know which groups to leave.
 */
using Microsoft.AspNetCore.SignalR;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.SignalR;

namespace Zalvotia.Ics.Helmet;

public class HelmetHub : AbpHub
{
    /// <summary>
    /// This is static because SignalR creates a new hub object for each call. It holds the last
    /// array registered for each connection.
    /// </summary>
    private static ConcurrentDictionary<string, string[]> _dicConnectionImeis = new ConcurrentDictionary<string, string[]>();
    public override async Task OnDisconnectedAsync(Exception? exception)
    {
        var connectionId = Context.ConnectionId;

        await ClearConnectionImeisAsync(connectionId);
        _dicConnectionImeis.TryRemove(connectionId, out _);

        await base.OnDisconnectedAsync(exception);
    }

    public Task Heartbeat(string imei)
    {
        return Task.CompletedTask;
    }

    public async Task Register(string[] imeis)
    {
        var connectionId = Context.ConnectionId;
        // Clearing first makes a repeated Register replace the earlier list rather than add to it.
        // An empty array leaves the connection in no group.
        await ClearConnectionImeisAsync(connectionId);

        foreach (var imei in imeis)
        {
            await Groups.AddToGroupAsync(connectionId, imei);
        }

        // The stored array is the one that was just joined, so the next clear leaves exactly these
        // groups.
        _dicConnectionImeis.AddOrUpdate(connectionId, imeis, (k, oldVal) => imeis);
    }

    public async Task UnRegister()
    {
        var connectionId = Context.ConnectionId;

        await ClearConnectionImeisAsync(connectionId);
        _dicConnectionImeis.TryRemove(connectionId, out _);
    }

    private async Task ClearConnectionImeisAsync(string connectionId)
    {
        if (_dicConnectionImeis.TryGetValue(connectionId, out var imeis))
        {
            foreach (var imei in imeis)
            {
                await Groups.RemoveFromGroupAsync(connectionId, imei);
            }
        }
    }

    public Task Registers(string imeis)
    {
        if (string.IsNullOrEmpty(imeis))
        {
            return Task.CompletedTask;
        }
        // The split does no trimming, so "a, b" joins the groups "a" and " b".
        var arrImeis = imeis.Split(",");
        return Register(arrImeis);
    }


}
