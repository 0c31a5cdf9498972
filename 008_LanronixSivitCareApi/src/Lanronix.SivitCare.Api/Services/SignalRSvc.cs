/*
 * Pushes chart data and patient events to a SignalR hub, and for events also sends a topic push
 * notification through the FCM service. One hub connection is opened lazily on first use, kept in
 * _connection and reused by both public methods. Both public methods and the notification helper
 * catch and log every exception instead of throwing, so callers never see hub or notification
 * failures.
 */
using Lanronix.SivitCare.Api.Model.Dto.Fcm;
using Lanronix.SivitCare.Api.Model.Dto.Hubs;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Options;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using LanroNix.C4Client;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Lanronix.SivitCare.Api.Services;

public class SignalRSvc : ISignalRSvc
{
    private readonly IC4SoapClient _c4SoapClient;
    private readonly IWebHostEnvironment _env;
    private readonly IFcmService _fcmService;
    private readonly ILogger<SignalRSvc> _logger;
    private readonly SivitCareOptions _options;
    /// <summary>
    /// Stays null until a start succeeds, then is reused for the lifetime of this service instance.
    /// </summary>
    private HubConnection? _connection;


    public SignalRSvc(IOptions<SivitCareOptions> options, ILogger<SignalRSvc> logger, IC4SoapClient c4SoapClient,
        IWebHostEnvironment env, IFcmService fcmService)
    {
        _logger = logger;
        _options = options.Value;
        _c4SoapClient = c4SoapClient;
        _env = env;
        _fcmService = fcmService;
    }

    public async Task SendChartData(List<SocketChartDataRes> data)
    {
        try
        {
            // The null-forgiving operator holds because GetConnection either sets _connection or
            // throws into the catch below.
            await GetConnection();
            await _connection!.InvokeAsync("RefreshChartAsync", data);
        }
        catch (Exception e)
        {
            // Failures are logged with event id 1 and swallowed.
            _logger.LogError(1, e, e.Message);
        }
    }

    public async Task SendEvent(Event data)
    {
        try
        {
            // The notification goes first, and its own catch means a push failure does not stop
            // the hub call.
            await SendNotification(data);
            
            await GetConnection();
            await _connection!.InvokeAsync("SendEventAsync", data);
        }
        catch (Exception e)
        {
            _logger.LogError(1, e, e.Message);
        }
    }


    private async Task GetConnection()
    {
        // An existing connection is never rebuilt; WithAutomaticReconnect handles later drops.
        if (_connection is not null)
        {
            return;
        }

        var connection = new HubConnectionBuilder()
            .WithUrl($"{_options.SignalrUrl}/hubs")
            .ConfigureLogging(logging =>
            {
                // Only in development is the client's minimum log level raised to Error; elsewhere
                // the logging defaults apply.
                if (_env.IsDevelopment())
                {
                    logging.SetMinimumLevel(LogLevel.Error);
                }
            })
            .WithAutomaticReconnect()
            .Build();
        // _connection is set only after StartAsync succeeds, so a failed start leaves it null and
        // the next call tries again.
        await connection.StartAsync();
        _connection = connection;
    }

    private async Task SendNotification(Event data)
    {
        try
        {
            // The title joins name and surname with a space. The topic is the event topic, an
            // underscore, then the institution code from the C4 client, so topic "alarm" with code
            // "12" gives "alarm_12".
            await _fcmService.SendNotificationByTopicAsync(new FcmSendByTopicRequest
            {
                Title = $"{data.PatientName} {data.PatientSurname}",
                Message = data.Description,
                Topic = $"{data.Topic}_{await _c4SoapClient.GetKurumKoduAsync()}",
                Data = data.ToDictionary()
            });
        }
        catch (Exception e)
        {
            _logger.LogError(1, e, e.Message);
        }
    }
}
