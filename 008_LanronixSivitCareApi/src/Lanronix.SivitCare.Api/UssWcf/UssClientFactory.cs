/*
 * Builds a client for the USS SOAP service from program constants. CreateClient refuses when the
 * YURT_DISI flag is true, reads the endpoint URL from USS_SVC_URL, and wraps a generated
 * USSWSClient, configured by CreateBinding, in a UssClient. Any failure is logged with a localized
 * message and then rethrown.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.UssWcf.Abstracts;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace Lanronix.SivitCare.Api.UssWcf
{
    public class UssClientFactory : IUssClientFactory
    {
        #region Fields & CTOR
        private readonly ILogger<UssClientFactory> _logger;
        private readonly IStringLocalizer<SivitCareRes> _localizer;
        private readonly IProgramConstantsSvc _programConstantsSvc;

        public UssClientFactory(
            ILogger<UssClientFactory> logger,
            IStringLocalizer<SivitCareRes> localizer,
            IProgramConstantsSvc programConstantsSvc)
        {
            _logger = logger;
            _localizer = localizer;
            _programConstantsSvc = programConstantsSvc;
        }
        #endregion

        public async Task<IUssClient> CreateClient()
        {
            try
            {
                // With the default of false, a missing YURT_DISI setting lets the client be built.
                if (await _programConstantsSvc.GetAsBooleanAsync("YURT_DISI", false))
                    throw new Exception(_localizer["UssServiceNotAvailable"]);

                var url = await _programConstantsSvc.GetAsStringAsync("USS_SVC_URL");

                // An unset or empty URL surfaces as the localized error instead of reaching
                // EndpointAddress.
                if (string.IsNullOrEmpty(url))
                    throw new Exception(_localizer["UssServiceUrlNotFound"]);

                var endPoint = new EndpointAddress(url);
                var uss = new ServiceReference.USSWSClient(CreateBinding(), endPoint);

                return new UssClient(uss);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, _localizer["UssClientError"]);
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }

        private BasicHttpBinding CreateBinding()
        {
            var timeout = TimeSpan.Parse("00:05:00");

            // Sets a five-minute send timeout and a 2,097,152-byte (2 × 1024 × 1024) cap on
            // received messages, so larger responses fail. With security mode None, WCF expects a
            // plain http URL and rejects an https endpoint.
            var binding = new BasicHttpBinding
            {
                SendTimeout = timeout,
                MaxReceivedMessageSize = 2097152,
                Security = new BasicHttpSecurity { Mode = BasicHttpSecurityMode.None }
            };

            return binding;
        }
    }
}
