/*
 * Declares a Uss client that sends or cancels an ambulance notification per institution, with
 * async close and abort.
 */
using Lanronix.SivitCare.Api.UssWcf.ServiceReference;

namespace Lanronix.SivitCare.Api.UssWcf.Abstracts;

public interface IUssClient
{
    Task CloseAsync();
    Task AbortAsync();
    Task<string> CancelAmbulanceNotification(int preRegisterId, int institutionId);
    Task<USSPaketKayitCevap> NotifyAmbulance(int referansId, int institutionId);
}       
