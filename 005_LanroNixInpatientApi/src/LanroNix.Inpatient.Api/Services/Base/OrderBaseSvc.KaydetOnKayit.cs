/*
 * Adds two order operations for an inpatient admission. The first finds the admission's order
 * applications that are still waiting and planned from a given time, and records a movement for
 * each through OrderHareketKaydet. The second frees reserved service stock: it finds unapplied
 * order lines for one drug and detaches the stock entry records linked to them. Both read and
 * write through the shared _context.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services.Base;

/// <summary>
/// Order kayıt bazı işlemleri
/// </summary>
public abstract partial class OrderBaseSvc : Disposable
{
    #region Public Methods

    /// <summary>
    /// <para>OrderHareketKaydetOnkayit</para>
    /// </summary>
    /// <param name="giris"><para>(<see cref="OhKaydetOnkayitGiris"/>)</para></param>
    /// <returns><para>(<see cref="OrderBaseResponseDto"/>)</para></returns>
    internal OrderBaseResponseDto OrderHareketKaydetOnkayit(OhKaydetOnkayitGiris giris)
    {
        var response = new OrderBaseResponseDto();
        // Joins prescriptions to application details on the prescription id and keeps rows for
        // this admission that are planned at or after giris.Tarih and still waiting. Only the
        // detail ids are loaded.
        var bekleyenUygulamaIdleri = _context.Recete.Join
            (_context.OrderUygulamaAyrinti,
                r => r.Id,
                a => a.ReceteNo,
                (r, a) => new { r, a }).Where
                (p => p.r.KayitSiraNo == giris.OnkayitSirano
                      && p.a.PlanlamaSaati >= giris.Tarih
                      && p.a.Durumu == OrderStatus.WaitingApplication).Select
            (p => p.a.Id).ToList();

        // If nothing matched, the loop is skipped and response keeps its default Success value.
        foreach (var order in bekleyenUygulamaIdleri)
        {
            var ret
                = OrderHareketKaydet
                (new OrderApplicationMovementDto
                {
                    HareketTuru = giris.HareketTuru,
                    OrderUygulamaAyrintiSirano = order,
                    Aciklama = giris.Aciklama
                });
            // One successful movement is enough to report success, and a later failure does not
            // reset it.
            if (ret.Success) response.Success = true;
        }

        return response;
    }

    /// <summary>
    /// <para>Servis Stoğunu Rezerveden Kurtarma işlemi</para>
    /// </summary>
    /// <param name="onkayitSirano"><para>(<see cref="decimal"/>)</para></param>
    /// <param name="ilacKodu"><para>(<see cref="decimal"/>)</para></param>
    /// <param name="receteTarihi"><para>(<see cref="DateTime"/>)</para></param>
    /// <param name="planlamaSaati"><para>(<see cref="DateTime"/>)</para></param>
    /// <returns><para>(<see cref="bool"/>)</para></returns>
    internal bool ServisStogunuRezervedenKurtar
        (decimal onkayitSirano,
            decimal ilacKodu,
            DateTime receteTarihi,
            DateTime planlamaSaati)
    {
        bool result = false;
        // Program sabiti bu değer mi İstek yarıda kalmış Servis stoğunu Rezerveden kurtara bas
        if (!_pConstantsSvc.GetProgConstBool("SERVIS_STOGUNU_REZERVEDEN_KURTAR")
            && !ServiseGoreIadeIslemindeRezervedenKurtar(onkayitSirano))
            return result;

        DateTime lReceteTarihi = receteTarihi.Date;
        // This query is left unexecuted so that EF Core can compose it into the Any filter of the
        // next query.
        var receteler = _context.ReceteAyrinti.Join
                (
                    _context.Recete,
                    ra => ra.ReceteNo,
                    r => r.Id,
                    (ra, r) =>
                        new { ra, r }).Where
                    (p => p.ra.IlacKodu == ilacKodu && p.r.KayitTarihi >= lReceteTarihi
                                                    && p.r.KayitSiraNo == onkayitSirano)
            .Select
                (p => new
                {
                    rId = p.r.Id,
                    raId = p.ra.Id
                });

        // An order line counts as unapplied when UygulayanId is null or zero. Duplicates are
        // removed in memory after ToList.
        var onayitlar
            = _context.OrderUygulamaAyrinti.Where
                (p => (p.UygulayanId ?? 0) == 0 &&
                      p.PlanlamaSaati >= planlamaSaati &&
                      receteler.Any(pp => pp.raId == p.OrderHizmetId)).Select(p => p.OrderHizmetId).ToList().Distinct();

        // Loads only entry ("G") stock movements tied to those order lines.
        var giris = _context.ServisStokGirisCikis
            .Where(p => p.DevirGirisCikis == "G" && onayitlar.Contains(p.OrderAyrintiNo)).ToList();

        foreach (var gir in giris)
        {
            // Resets both order links to their default values. Because SaveChanges runs once per
            // record, records already saved stay saved if a later save throws.
            gir.OrderAyrintiNo = default;
            gir.OrderUygulamaNo = default;
            _context.SaveChanges();
            result = true;
        }

        // Returns true only if at least one entry record was found and updated.
        return result;
    }
    #endregion
}
