/*
 * Wraps a generated WCF client so a caller can register or delete the EriskinhastaNakilBilgileri
 * packet for an institution, then end the channel gracefully with CloseAsync or at once with
 * AbortAsync.
 */
using Lanronix.SivitCare.Api.UssWcf.Abstracts;
using Lanronix.SivitCare.Api.UssWcf.ServiceReference;

namespace Lanronix.SivitCare.Api.UssWcf;

public class UssClient : IUssClient
{
    private readonly USSWSClient _client;

    public UssClient(USSWSClient client)
    {
        _client = client;
    }

    public async Task<USSPaketKayitCevap> NotifyAmbulance(int referansId, int institutionId)
    {
        return await _client.UssPaketKayitAsync(referansId, USSServiceEPaketTuru.EriskinhastaNakilBilgileri, false,
            institutionId);
    }

    public async Task<string> CancelAmbulanceNotification(int preRegisterId, int institutionId)
    {
        return await _client.UssVeriSetiSilAsync(preRegisterId, USSServiceEPaketTuru.EriskinhastaNakilBilgileri, false,
            0, institutionId);
    }

    public async Task CloseAsync()
    {
        // Skips a channel that is already Closed, so a repeated close does nothing; a channel in
        // any other state is closed gracefully.
        if (_client.State != System.ServiceModel.CommunicationState.Closed)
        {
            await _client.CloseAsync();
        }
    }

    public Task AbortAsync()
    {
        _client.Abort();
        return Task.CompletedTask;
    }
}
