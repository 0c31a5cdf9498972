/*
 * Validates a drug order entry against the dose rules stored for its product and the current
 * user's institution, returning a StatusDto with a success flag and a message. Up to three
 * independent checks run in sequence: loading or maintenance dose, usage duration, and an
 * age-based daily maximum that adds today's recorded prescription detail totals to the new dose. A
 * failing check can only clear the flag, never restore it, and each later failure replaces the
 * earlier message, so only the last failure's text is returned.
 */
using System;
using System.Linq;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Extensions;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto;

namespace LanroNix.Inpatient.Api.Services.Base
{

    public abstract partial class OrderBaseSvc : Disposable
    {

        internal StatusDto IlacDozKontrolleri(GirisIlacDozKontrolleri giris)
        {
            var status = true;
            var msg = "";

            // With no rule rows for this product and institution, every check is skipped and the
            // result is success with an empty message.
            var validDozTipis = _context.EczUrunDozBilgisi.Where(x => x.UrunKodu == giris.UrunSiraNo && x.SabitKurumId == _currentUser.InstutionId).Select(s => new { s.Tur, s.Doz, s.Kriter1, s.Kriter2 }).ToList();
            if (validDozTipis.Any())
            {
                OrderType[] orderTuru = new[] { OrderType.Drug, OrderType.Order };
                // A missing rule type yields 0, which turns its check off; the maintenance dose is
                // read only inside the loading-dose branch.
                var yuklemeDozu = validDozTipis.Where(x => x.Tur == IlacDozKontrolTurleri.YuklemeDozu).Select(s => new { s.Doz }).FirstOrDefault()?.Doz ?? 0;
                var idameDozu = validDozTipis.Where(x => x.Tur == IlacDozKontrolTurleri.IdameDozu).Select(s => new { s.Doz }).FirstOrDefault()?.Doz ?? 0;
                var kullanimSuresi = validDozTipis.Where(x => x.Tur == IlacDozKontrolTurleri.KullanimSuresi).Select(s => new { s.Doz }).FirstOrDefault()?.Doz ?? 0;
                var yasaGoreDozKontrol = validDozTipis.Where(x => x.Tur == IlacDozKontrolTurleri.YasaGoreDoz).Select(s => new { s.Doz, s.Kriter1, s.Kriter2 }).ToList();
                var urunAdi = "";
                if (yuklemeDozu > 0)
                {
                    if (!ReceteAyrintiVarMi(giris, orderTuru))
                    {
                        status = giris.Doz <= yuklemeDozu;
                        if (!status)
                        {
                            msg = string.Format("{0} ilacı için yükleme dozundan fazla girdiniz. Yükleme Dozu :{1}", UrunAdiGetir(giris, ref urunAdi), yuklemeDozu);
                        }
                    }
                    else
                    {
                        // If no maintenance rule exists, idameDozu is 0 here, so any positive dose
                        // fails.
                        status = giris.Doz <= idameDozu;
                        if (!status)
                        {
                            msg = string.Format("{0} ilacı için idame dozundan fazla girdiniz. İdame Dozu :{1}", UrunAdiGetir(giris, ref urunAdi), idameDozu);
                        }
                    }
                }
                if (kullanimSuresi > 0)
                {
                    var vsureKontrol = GirisIlacGunSayisi(giris);
                    // The limit counts as reached when the day count equals it, e.g. a 7-day limit
                    // and 7 counted days fails.
                    if (kullanimSuresi <= vsureKontrol)
                    {
                        status = false;
                        msg = string.Format("{0} ilacı için kullanım süresi dolmuştur. Lütfen eczane birimi ile görüşünüz.Beklenen kullanım suresi :{1} Kullanım süresi :{2}", UrunAdiGetir(giris, ref urunAdi), kullanimSuresi, vsureKontrol);
                    }
                }
                if (yasaGoreDozKontrol.Any())
                {
                    bool dozVar = false;
                    float maxdoz = 0;
                    foreach (var item in yasaGoreDozKontrol)
                    {
                        // Both age bounds are inclusive and the first matching row wins, e.g.
                        // Kriter1 0 and Kriter2 12 match age 12.
                        if (item.Kriter1 <= giris.Yas && giris.Yas <= item.Kriter2)
                        {
                            dozVar = true;
                            maxdoz = item.Doz;
                            break;
                        }
                    }
                    if (dozVar)
                    {
                        var tarih1 = DateTime.Today;
                        var tarih2 = DateTime.Today.EndOfDay();
                        // Sums V1 times V2/20 over today's prescription details for this identity
                        // and product, counting a null order type as Drug.
                        var toplam= _context.Recete.Join(_context.ReceteAyrinti, r => (int?)r.Id, ra => ra.ReceteNo, (r, ra) => new {r,ra})
                            .Where(x => x.r.KimlikId == giris.KimlikNo 
                            && x.ra.IlacKodu== giris.UrunSiraNo && orderTuru.Contains(x.ra.OrderTuru ?? OrderType.Drug) && x.r.KayitTarihi >= tarih1 &&
                            x.r.KayitTarihi <= tarih2).Select(s => new {v1=s.ra.V1, v2= s.ra.V2 / 20}).Sum(s=>s.v1*s.v2);
                        // A null sum counts as 0, e.g. 30 already given plus 25 new exceeds a
                        // maximum of 50.
                        if ((toplam.GetValueOrDefault()+ giris.Doz)> maxdoz)
                        {
                            status = false;
                            msg = string.Format("{0} ilacı için işlem yapılamadı. Yaşa göre ayarlanan maksimum doz miktarı aşıldı.Ayarlanan Günlük Doz :  :{1} Toplam Doz :{2}", UrunAdiGetir(giris, ref urunAdi), maxdoz, toplam.GetValueOrDefault()+ giris.Doz);
                        }
                    }
                }
            }
            return new StatusDto() { IsSuccess = status, Msg = msg };
        }
    }
}
