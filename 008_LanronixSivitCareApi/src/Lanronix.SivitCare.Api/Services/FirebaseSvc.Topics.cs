/*
 * Builds the FCM topic names for a user: every department (ServisAlt) the login name is authorised
 * for, joined with the institution code returned by the SOAP client.
 */
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Services;

public partial class FirebaseSvc
{
    /// <summary>
    /// Kullanıcının yetkili olduğu servislerin FCM konuları: {servisAltId}_{kurumKodu} (SignalRSvc bu konulara gönderir).
    /// </summary>
    public async Task<GetAllTopicsByUserNameRes> GetAllTopicsByUserName(string userName)
    {
        // A null or blank name returns an empty topic array and calls neither the database nor the
        // SOAP service.
        if (string.IsNullOrWhiteSpace(userName))
            return new GetAllTopicsByUserNameRes { Topics = Array.Empty<string>() };

        // Only visible users (Goster null) are matched. Distinct removes departments that repeat
        // across several authorisation rows.
        var departments = await (from k in _context.Kullanicilar
                join sy in _context.ServisYetki on k.Id equals sy.Kullanici
                where k.GirisAd == userName && k.Goster == null && sy.ServisAlt != null
                select sy.ServisAlt.Value)
            .Distinct()
            .ToListAsync();

        var institutionCode = await _c4SoapClient.GetKurumKoduAsync();

        // Departments are sorted numerically before formatting. For example, departments 12 and 5
        // with institution code 34 give "5_34" and then "12_34".
        return new GetAllTopicsByUserNameRes
        {
            Topics = departments.OrderBy(o => o).Select(s => $"{s}_{institutionCode}").ToArray()
        };
    }
}
