/*
 * Deactivates stock entry rows and records billed lines for a stock item, and picks equivalent
 * product details. StoguPasifYap sets Aktif to 0 on an entry row and then on its detail rows.
 * ServisStokYuklenenHizmetEkle finds the prescription detail and the doctor, gets an entry number
 * from GirisSiraNo, and adds one line per unit through YuklenenSatirEkle. GetMuadilBilgisi looks
 * up by entry number for medical consumables and otherwise by date.
 */
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Ef.Entities;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        #region StokGirisCikis

        /// <summary>
        /// Does nothing when no active row has this id, so calling it twice is harmless.
        /// </summary>
        internal void StoguPasifYap(decimal AStokGirisSiraNo)
        {
            var stokGirisCikis = _context.ServisStokGirisCikis.FirstOrDefault(x => x.Id == AStokGirisSiraNo && x.Aktif == 1);
            if (stokGirisCikis != null)
            {
                stokGirisCikis.Aktif = 0;

                // Detail rows are those whose GirisDetayNo equals the entry id; they are
                // deactivated only if the header save wrote a row, and the second SaveChanges
                // persists them.
                if (_context.SaveChanges() > 0)
                {
                    foreach (var detay in _context.ServisStokGirisCikis.Where(x => x.GirisDetayNo == AStokGirisSiraNo && x.Aktif == 1).ToList())
                        detay.Aktif = 0;
                }
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the id of the last added line, -100 after SetHata fills the response's error, or
        /// 0 for orders of type T, which add no lines.
        /// </summary>
        private int ServisStokYuklenenHizmetEkle(float miktar, decimal receteAyrintiSirano, decimal orderUygulamaSiraNo, int stokTakipSirano, DateTime islemTarihi, int onkayitSiraNo, int urunSirano, decimal islemYapan, ref OrderBaseResponseDto cevap)
        {
            int drDoktorSiraNo = 0;
            decimal girisSiraNo = default;

            var order = (from ra in _context.ReceteAyrinti
                         join r in _context.Recete
                         on ra.ReceteNo equals r.Id
                         where ra.Id == receteAyrintiSirano
                         select new
                         {
                             r.KayitSiraNo,
                             ra.IlacKodu,
                             ra.KullanimSekli,
                             OrderDoktorKodu = r.DoktorId,
                             ra.OrderTuru,
                             UrunEkleyen = ra.IslemYapan
                         }).FirstOrDefault();
            
            // A missing prescription detail gives a null OrderTuru, which is not T, so it still
            // enters here and takes the registration-based path below.
            if (order?.OrderTuru != OrderType.T)
            {
                OrderStokIslemeCevap stokYuklemeCevap = new();
                if (order != null)
                {
                    //Doktor
                    drDoktorSiraNo = GetKullaniciDoktorSiraNo(order.UrunEkleyen ?? 0);
                    // The doctor linked to the user who added the item wins; the prescription's
                    // doctor is the fallback, and 0 when both are missing.
                    var doktorSiraNo = drDoktorSiraNo != 0 ? drDoktorSiraNo : (order.OrderDoktorKodu ?? 0);
                    //GirisSiraNo
                    var kullanimSekli = order.KullanimSekli ?? -1;
                    girisSiraNo = GirisSiraNo(0, receteAyrintiSirano, orderUygulamaSiraNo, DateTime.MinValue);


                    float drMiktar = miktar;
                    // Splits the quantity into single units: for miktar 2.5 the calls use 1, 1 and
                    // 0.5, and the loop stops at i = 3.
                    for (int i = 0; i < miktar; i++)
                    {
                        stokYuklemeCevap = YuklenenSatirEkle(onkayitSiraNo, urunSirano, drMiktar > 1 ? 1 : drMiktar, islemTarihi, girisSiraNo, doktorSiraNo, YuklenenHizmetTuru.Recete, stokTakipSirano);
                        drMiktar--;
                    }

                    // Only the last call's response is checked, so an earlier failed line does not
                    // change the result.
                    if (stokYuklemeCevap.YuklenenSirano > 0)
                        return stokYuklemeCevap.YuklenenSirano;
                    else
                    {
                        SetHata(ref cevap, $"YuklenenSatirEkle :{stokYuklemeCevap.ErrorMsg}");
                        return -100;
                    }
                }

                // Reached only when no prescription detail matched; the doctor comes from the
                // registration row, defaulting to 0.
                var onkayitDoktoru = (from s in _context.Onkayit
                               where s.Id == onkayitSiraNo
                               select new { s.Doktor }).FirstOrDefault()?.Doktor ?? 0;

                drDoktorSiraNo = onkayitDoktoru;
                // Without a prescription, the entry number is looked up by the stock tracking
                // number instead.
                girisSiraNo = GirisSiraNo(stokTakipSirano, 0, 0, DateTime.MinValue);
                

                stokYuklemeCevap = new();
                float dr_miktar = miktar;
                for (int i = 0; i < miktar; i++)
                {
                    stokYuklemeCevap = YuklenenSatirEkle(onkayitSiraNo, urunSirano, dr_miktar > 1 ? 1 : dr_miktar, islemTarihi, girisSiraNo, drDoktorSiraNo, YuklenenHizmetTuru.Recete, stokTakipSirano);
                    dr_miktar--;
                }

                if (stokYuklemeCevap.YuklenenSirano > 0)
                    return stokYuklemeCevap.YuklenenSirano;
                else
                {
                    SetHata(ref cevap, $"YuklenenSatirEkle :{stokYuklemeCevap.ErrorMsg}");
                    return -100;
                }
            }
            return 0;

        }

        #endregion StokGirisCikis

        #region Ugs

        
        public MuadilDto GetMuadilBilgisi(decimal urunSiraNo, DateTime tarih, decimal girisSiraNo, YuklenenHizmetTuru yuklenenHizmetTuru)
        {
            MuadilDto? muadilDto;
            // Entry-based lookup applies only to products whose revenue code is medical
            // consumables and only when an entry number is given.
            if (girisSiraNo != 0 && _context.EczUrunKayit.Any(euk => euk.GelirKodu == (int)GelirKodlari.TibbiSarf && euk.Id == urunSiraNo))
            {
                // When the entry gives no match, the date-based lookup is tried.
                muadilDto = GiriseGoreMuadil(girisSiraNo) ?? TariheGoreMuadil(urunSiraNo, tarih, yuklenenHizmetTuru);
                if (muadilDto != null)
                    return muadilDto;
            }
            muadilDto = TariheGoreMuadil(urunSiraNo, tarih, yuklenenHizmetTuru);


            return muadilDto;
        }

        #endregion Ugs
    }
}
