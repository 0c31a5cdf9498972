/*
 * Declares pushes of chart-data lists and of single Event objects, each returning a plain Task.
 */
using Lanronix.SivitCare.Api.Model.Dto.Hubs;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Microsoft.AspNetCore.SignalR;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface ISignalRSvc
{
    Task SendChartData(List<SocketChartDataRes> data);
    Task SendEvent(Event data);
}
