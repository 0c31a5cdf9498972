/*
 * Holds item fields sent in a request and turns them into a SevkBilgileriUssMlz entity, adding who
 * made the change and when.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;

namespace Lanronix.SivitCare.Api;

public class SevkBilgileriUssMlzReq
{
    public int AmbulanceRequestId { get; set; }
    public string? ItemDescription { get; set; }
    public decimal ItemQuantity { get; set; }
    public int? ItemCode { get; set; }

    public static SevkBilgileriUssMlz ToEntity(SevkBilgileriUssMlzReq request, ICurrentUserSvc currentUserSvc)
    {
        return new SevkBilgileriUssMlz
        {
            SevkId = request.AmbulanceRequestId,
            MalzemeTanimi = request.ItemDescription,
            MalzemeMiktari = request.ItemQuantity,
            MalzemeKodu = request.ItemCode,
            IslemYapan = currentUserSvc.UserId,
            OturumKodu = currentUserSvc.Sid,
            IslemTarihi = DateTime.Now,
        };
    }
}
