/*
 * Approval tracking and stock bookkeeping for order lines, all run through the shared `_context`
 * and persisted with `SaveChanges`. `EhuOnayKaydet` finds a prescription line and drug code,
 * writes an approval tracking row and then marks the line as awaiting approval. `EhuOtomatikOnay`
 * sets the treatment type and status on a single line. `StokKoduKonturolu` aligns an application
 * detail's stock code with the first stock movement recorded for that application.
 * `YuklenenSatirSil` deletes a loaded service row, together with its stock movements when its
 * group code is above 10000.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;

namespace LanroNix.Inpatient.Api.Services.Base;

public abstract partial class OrderBaseSvc : Disposable
{
    #region internal methodes
    internal bool EhuOnayKaydet(int aKonsSiraNo, int? aOrderUygulamaAyrintiSiraNo, int aIsteyenOnkayitSiraNo, int aSaat, int aReceteAyrintiNo)
    {
        var sonuc = false;

        DtoEhuOnaySorgu lSonuc;

        var aUygulamaAyrintiId = aOrderUygulamaAyrintiSiraNo;

        // A nonzero prescription detail number is used directly; otherwise the line is reached
        // through the application detail's `OrderHizmetId`. Either way `OrderHizmetSiraNo` ends up
        // holding a `ReceteAyrinti` id.
        if (aReceteAyrintiNo != 0)
        {
            lSonuc = _context.ReceteAyrinti.Where(ra => ra.Id == aReceteAyrintiNo)
                .Select(ra => new DtoEhuOnaySorgu { IlacKodu = ra.IlacKodu, OrderHizmetSiraNo = ra.Id })
                .FirstOrDefault();
        }
        else
        {
            lSonuc = (from ou in _context.OrderUygulamaAyrinti
                      join ra in _context.ReceteAyrinti on ou.OrderHizmetId equals ra.Id
                      where ou.Id == aUygulamaAyrintiId
                      select new DtoEhuOnaySorgu
                      {
                          IlacKodu = ra.IlacKodu,
                          OrderHizmetSiraNo = ou.OrderHizmetId
                      }).FirstOrDefault();
        }


        // When no row matches, nothing is written and the method returns false.
        if (lSonuc != null)
        {
            var say = _context.ReceteAyrinti.Where(a => a.Id == lSonuc.OrderHizmetSiraNo
            && a.Durumu == OrderStatus.SILINDI).Count();

            // A line already in `SILINDI` status returns true without writing a tracking row, so
            // callers get the same result as for a successful save.
            if (say > 0)
            {
                sonuc = true;
                return sonuc;
            }

            EhuOnayTakip lKaydet = new()
            {
                KayitTarihi = DateTime.Now,
                KonsulteId = aKonsSiraNo,
                OrderUygulamaAyrintiId = aOrderUygulamaAyrintiSiraNo,
                IlacKodu = lSonuc.IlacKodu,
                KacSaatSonraOnayGerekli = aSaat,
                OnkayitId = aIsteyenOnkayitSiraNo,
                ReceteAyrintiNo = aReceteAyrintiNo,

            };

            // The tracking row is committed in its own save before the status change, so it
            // remains stored even if the second save fails.
            _context.EhuOnayTakip.Add(lKaydet);
            _context.SaveChanges();

            var lOrderHizmet = _context.ReceteAyrinti.Where(f => f.Id == lSonuc.OrderHizmetSiraNo).ToList();
            foreach (var item in lOrderHizmet)
            {
                item.Durumu = OrderStatus.ONAY_ISTENDI; //onay beklemede
            }

            _context.SaveChanges();

            sonuc = true;
        }
        return sonuc;

    }

    internal void EhuOtomatikOnay(AntibiyotikTedaviTuru tedaviTuru, OrderStatus durum, decimal receteayrintisirano)
    {
        var lOrderHizmet = _context.ReceteAyrinti.FirstOrDefault(x => x.Id == receteayrintisirano);
        if (lOrderHizmet != null)
        {
            // `GetHashCode` on an enum yields its underlying value's hash, which for an int-based
            // enum is the numeric value itself.
            lOrderHizmet.AntibiyotikTedaviTuru = tedaviTuru.GetHashCode();
            lOrderHizmet.Durumu = durum;
            _context.SaveChanges();
        }
    }

    internal void StokKoduKonturolu(ref OrderUygulamaBilgisi lUygulamaBilgisi)
    {
        // Missing values count as 0 on both sides, so a detail with no stock code and no movement
        // is treated as matching.
        var myOrderStokKodu = 0;
        var servisTaniminHereketi = 0;

        // Copied to a local because a `ref` parameter cannot be captured inside the lambdas below.
        var myAyrinti = lUygulamaBilgisi;
        var lAyrinti = _context.OrderUygulamaAyrinti
            .FirstOrDefault(x => x.Id == myAyrinti.OrderUygulamaSiraNo);

        if (lAyrinti != null)
        {
            myOrderStokKodu = lAyrinti.StokKodu ?? 0;
        }

        var lHareket = _context.ServisStokGirisCikis
            .Where(x => x.OrderUygulamaNo == myAyrinti.OrderUygulamaSiraNo)
            .Select(x => new
            {
                x.StokAltKodu
            }).FirstOrDefault();

        if (lHareket != null)
        {
            servisTaniminHereketi = lHareket.StokAltKodu ?? 0;
        }

        // For example, detail code 5 and movement code 7 set both the stored detail and the passed
        // object to 7. When no movement exists, 0 is written. When no detail row exists, only the
        // passed object changes.
        if (myOrderStokKodu != servisTaniminHereketi)
        {
            if (lAyrinti != null)
            {
                lAyrinti.StokKodu = servisTaniminHereketi;
                _context.SaveChanges();
            }

            lUygulamaBilgisi.OrderAyrintiStokKodu = servisTaniminHereketi;
        }

    }

    internal bool YuklenenSatirSil(decimal yuklenenSirano)
    {
        // A zero id or a missing row returns false and deletes nothing.
        if (yuklenenSirano == 0)
            return false;

        var lYuklenen = _context.YuklenenHizmet.FirstOrDefault(p => p.Id == yuklenenSirano);
        if (lYuklenen == null)
            return false;

        var lGrupKodu = lYuklenen.GrupKodu;
        if (lGrupKodu > 10000)
        {
            // When this constant is on, the reserve movements of this row supply order detail
            // numbers, and every movement carrying one of those numbers has it cleared, including
            // movements belonging to other loaded rows.
            if (_pConstantsSvc.GetProgConstBool("ILACIN_BIRI_STOKTON_UYGULANMISSA_REZERVEDEN_KURTAR"))
            {
                var lOrderNolar = _context.ServisStokGirisCikis.Where(p => p.YuklenenId == lYuklenen.Id
                && p.HareketTuru == StokHareketTurleri.REZERVE).
                    Select(p => p.OrderAyrintiNo).ToList();

                if (lOrderNolar.Count > 0)
                {
                    var sec = _context.ServisStokGirisCikis.Where(p => lOrderNolar.Contains(p.OrderAyrintiNo));
                    foreach (var item in sec.ToList())
                    {
                        item.OrderAyrintiNo = null;
                    }
                }
            }

            var deleteStoklar = _context.ServisStokGirisCikis.Where(p => p.YuklenenId == lYuklenen.Id);
            foreach (var item in deleteStoklar.ToList())
            {
                _context.ServisStokGirisCikis.Remove(item);
            }
        }
        // One save commits the cleared numbers and all the removals together.
        _context.YuklenenHizmet.Remove(lYuklenen);
        _context.SaveChanges();

        return true;
    }



    #endregion


}
