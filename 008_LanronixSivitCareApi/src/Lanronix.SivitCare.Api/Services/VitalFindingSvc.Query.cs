/*
 * Returns the patient's vital sign records across every pre-registration, as an unexecuted query.
 */
using Lanronix.SivitCare.Api.Model.Dto.Response;

namespace Lanronix.SivitCare.Api.Services;

public partial class VitalFindingSvc
{
    /// <summary>
    /// Hastanın (kimlik no) tüm yatışlarındaki hayati bulguları, en yeniden eskiye getirir.
    /// </summary>
    private IQueryable<VitalFindingRes> GetVitalQuery(int patientId)
    {
        // patientId is matched against Onkayit.KimlikNo, not a pre-registration id. Hidden rows
        // are dropped, so Goster is always null in the results. Id descending orders records with
        // the same timestamp.
        return from v in _context.VitalFinding
            join o in _context.Onkayit on v.OnkayitId equals o.Id
            where o.KimlikNo == patientId && v.Goster == null
            orderby v.IslemTarihi descending, v.Id descending
            select new VitalFindingRes
            {
                Id = v.Id,
                IslemTarihi = v.IslemTarihi,
                IslemYapan = v.IslemYapan,
                OturumKodu = v.OturumKodu,
                OnkayitId = v.OnkayitId,
                Agirlik = v.Agirlik,
                Nabiz = v.Nabiz,
                SistolikKanBasinci = v.SistolikKanBasinci,
                DiastolikKanBasinci = v.DiastolikKanBasinci,
                Boy = v.Boy,
                VucutIsisi = v.VucutIsisi,
                Goster = v.Goster,
                BasCevresi = v.BasCevresi
            };
    }
}
