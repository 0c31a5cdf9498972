/*
 * SignalR hub that accepts anonymous connections. Each method rebroadcasts its argument to every
 * connected client, including the sender, as "ChartData" or "Event".
 */
using Lanronix.SivitCare.Api.Model.Dto.Hubs;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.SignalR;

namespace Lanronix.SivitCare.Api.Middleware;

[AllowAnonymous]
public class SivitCareHub : Hub
{
    public async Task RefreshChartAsync(List<SocketChartDataRes> data) =>
        await Clients.All.SendAsync(method: "ChartData", arg1: data);

    public async Task SendEventAsync(Event eventData) =>
        await Clients.All.SendAsync(method: "Event", arg1: eventData);
}
