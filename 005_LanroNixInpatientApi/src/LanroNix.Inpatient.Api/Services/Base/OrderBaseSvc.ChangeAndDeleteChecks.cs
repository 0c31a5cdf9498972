/*
 * Runs the checks and adjustments needed before an order item is changed or deleted. The dose
 * check fills derived fields on an order product and works out how much stock it needs. It then
 * checks that amount against the pharmacy or the ward depot. If the ward depot is short, it can
 * swap in an active-ingredient substitute by rewriting the template detail through the
 * product-swap method. The delete check runs a fixed chain of guards over the prescription,
 * patient record, user, permission, order status and antibiotic approvals. Each guard returns an
 * OrderBaseResponseDto whose Success, Warning and WarningMessage tell the caller why it stopped.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.AspNetCore.Hbys.Services;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        /// <summary>
        /// Points the template detail row at a new service code and saves at once. A missing row
        /// yields a warning response rather than an exception.
        /// </summary>
        internal OrderBaseResponseDto OrderSablonDetayUrunDegistir(int detayId, int urunId)
        {
            OrderSablonDetay lDetay;
            lDetay = _context.OrderSablonDetay.FirstOrDefault(x => x.Id == detayId);
            OrderBaseResponseDto lReturn = new OrderBaseResponseDto();
            if (lDetay != null)
            {
                lDetay.HizmetKodu = urunId;
                _context.SaveChanges();
                lReturn.Success = true;
                lReturn.WarningMessage = "Hizmet değiştirildi.";
            }
            else
            {
                lReturn.Success = false;
                lReturn.Warning = true;
                lReturn.WarningMessage = "Değiştirilecek Hizmet Bulunamadı.";
            }
            return lReturn;
        }
        /// <summary>
        /// Returns false when the product cannot be added. aUrun is modified in place (hours, unit
        /// count and possibly UrunId). Reasons are appended to aMesaj, so callers can run this over
        /// several products and show one combined message.
        /// </summary>
        internal bool KonturolOrderDoz(ref OrderUrunBilgi aUrun, ref string aMesaj, int onkayitId)
        {
            float lStokMiktar = 0;
            bool durum = true;
            aUrun.GunHaftaAy = 257;
            aUrun.BirimAdeti = 1;
            aUrun.Saat = OrderSaatleriniHesapla(Convert.ToDecimal(aUrun.Doz1));

            // Only default and tracking orders consume stock. An approved-finish item needs one
            // unit, unless GetIstemNoIslem already reports one for this registration and product.
            // Otherwise the quantity is Doz1 times Doz2 over BirimAdeti, which was just set to 1;
            // for example, Doz1 3 and Doz2 2 give 6.
            if (new OrderType[] { OrderType.DefaultOrder, OrderType.UrenTakip }.Contains(aUrun.OrderTuru))
            {
                if (aUrun.OnayliBitis)
                {
                    lStokMiktar = 1;
                    if (GetIstemNoIslem(onkayitId, aUrun.UrunId) > 0)
                        lStokMiktar = 0;
                }
                else
                    lStokMiktar = (aUrun.Doz1 ?? 0) * ((aUrun.Doz2 ?? 0) / aUrun.BirimAdeti);
            }
            else
                lStokMiktar = 0;

            //stok kontrolü
            //Sadece eczane istemleri kontrol ediliyor. PROGRAM SABİTİNE GÖRE kontrol etmiyor        
            if (aUrun.OrderTuru == OrderType.DefaultOrder)
            {
                // Pharmacy orders not applied from stock are checked against the pharmacy depot
                // only and return here, so the ward-depot check and substitution below never run
                // for them. The async call is blocked on with .Result, and a zero quantity never
                // fails.
                if ((aUrun.StoktanUygulanacak ?? "F") == "F")
                {
                    IsThereStockResponse lResult = _storeSvc.IsThereStock(aUrun.DepoNo ?? 0, aUrun.UrunId, 0, lStokMiktar).Result.Result;
                    if (lStokMiktar > 0 && !lResult.Success)
                    {
                        aMesaj += aUrun.UrunAdi + @" " + string.Format("-{0} ürünü için eczanede yetreli stok yok. Order'a eklenemedi", lResult.Message) + " <br><br>";
                        durum = false;
                    }
                    return durum;
                }
            }

            //bu ürünün bulunduğu depoda yeterli stok varmı?                
            float lServisStok = this.DepoUrunStok(aUrun.ServisStokSiraNo ?? 0, aUrun.UrunId);
            // When the ward depot is short, only the first active-ingredient alternative is
            // considered. It is used only if its own stock covers the full quantity.
            if (lStokMiktar > 0 && lStokMiktar > lServisStok)
            {
                IEnumerable<EtkenMaddeUrunListesiDto> lListe = this.EtkenMaddeListesi(aUrun.UrunId, aUrun.ServisStokSiraNo ?? 0);
                if (lListe.Any() && lListe.First().Stok >= lStokMiktar)
                {
                    var tUrun = lListe.First();
                    // The substitute is written to the template detail before aUrun is updated,
                    // and a null SablonDetayId is looked up as 0. If the swap fails, any warning
                    // text is appended and the check fails.
                    OrderBaseResponseDto orderChangeResult = OrderSablonDetayUrunDegistir(aUrun.SablonDetayId ?? 0, tUrun.UrunId);
                    if (orderChangeResult.Success)
                    {
                        aUrun.UrunId = tUrun.UrunId;
                        aMesaj += string.Format("-{0} servis deposunda yeterli stok yok.[{1}] olan Etken maddeli {2} eklenmiştir.", aUrun.UrunAdi, tUrun.EtkenMadde, tUrun.UrunAdi) + " <br><br>";
                    }
                    else if (orderChangeResult.Warning)
                    {
                        aMesaj += "-" + orderChangeResult.WarningMessage + " <br><br>";
                    }
                    durum = orderChangeResult.Success;

                }
                else
                {
                    aMesaj += string.Format("{0} servis deposunda yeterli stok yok. Order'a eklenemedi", aUrun.UrunAdi);
                    durum = false;
                }
            }
            return durum;
        }
        /// <summary>
        /// Spreads aDoz administrations evenly over 24 hours, starting from the current hour,
        /// rounded up when past half past. For example, dose 3 at 14:45 gives start 15, step 8, and
        /// times 15:00, 23:00, 7:00. Hours are not zero-padded, and a fractional dose runs the loop
        /// up to the next whole count (2.5 gives three times).
        /// </summary>
        internal List<string> OrderSaatleriniHesapla(decimal aDoz)
        {
            DateTime DateStart = DateTime.Now;
            decimal lDoz = aDoz;
            var list = new List<string>();
            if (lDoz <= 0)
                return list;

            decimal lCalcAmount = 24 / lDoz;
            int StartTime = DateStart.AddHours(DateStart.Minute > 30 ? 1 : 0).Hour;
            int lAmount = StartTime;

            for (int lDay = 0; lDay < lDoz; lDay++)
            {
                StartTime = lAmount;
                // Each offset is computed from the slot index rather than added to the previous
                // one, so rounding does not accumulate. Decimal Math.Round rounds halves to even:
                // dose 16 gives step 1.5, slot 1 rounds 1.5 to 2, and slot 3 rounds 4.5 to 4.
                StartTime = StartTime + Convert.ToInt32(Math.Round(lCalcAmount * lDay));
                StartTime = StartTime % 24;
                list.Add(StartTime.ToString() + ":00");
            }
            return list;
        }
        /// <summary>
        /// Guards run in a fixed order, and the first failing guard's response is returned as is.
        /// The order is: prescription detail found, patient record found, inpatient not discharged,
        /// file not locked, creator rule, delete permission, order status, then EHU approval for
        /// antibiotic therapy. Success is returned only when every guard passes.
        /// </summary>
        internal OrderBaseResponseDto OrderAyrintiSilmeKontrol(int receteAyrintiId)
        {
            var lRecete = (from r in _context.Recete
                           join ra in _context.ReceteAyrinti on r.Id equals ra.ReceteNo
                           where ra.Id == receteAyrintiId
                           select new {
                               r.KayitSiraNo,
                               r.IstemYapanId,
                               ra.AntibiyotikTedaviTuru,
                               receteSiraNo = r.Id
                           })
                 .FirstOrDefault();
            OrderBaseResponseDto lReturn = new OrderBaseResponseDto();
            if (lRecete == null)
            {
                lReturn.Success = false;
                lReturn.Warning = true;
                lReturn.WarningMessage = "Order Bulunamadı.";
                return lReturn;
            }
            var lHasta = (from s in _context.Onkayit
                                         where s.Id == (lRecete.KayitSiraNo ?? 0)
                                         select new {
                                             s.YatPol,
                                             s.CikisTarihi,
                                             s.DosyaKilitli
                                         })
                                       .FirstOrDefault();
            if (lHasta == null)
            {
                lReturn.Success = false;
                lReturn.Warning = true;
                lReturn.WarningMessage = "Hasta Bulunamadı.";
                return lReturn;
            }
            // Discharge blocks only inpatient records marked "Y"; other record types pass whatever
            // their CikisTarihi.
            if (lHasta.YatPol == "Y")
            {
                if (lHasta.CikisTarihi != null)
                {
                    lReturn.Success = false;
                    lReturn.Warning = true;
                    lReturn.WarningMessage = "Hasta Taburcu Olmuş.";
                    return lReturn;
                }
            }
            if (lHasta.DosyaKilitli == 1)
            {
                lReturn.Success = false;
                lReturn.Warning = true;
                lReturn.WarningMessage = "Dosya Kilitli İşlem Yapazsınız.";
                return lReturn;

            }

            lReturn = AktifKullaniciDegistirebilir(lRecete.IstemYapanId);
            if (!lReturn.Success)
                return lReturn;
            lReturn = OrderSilebilir();
            if (!lReturn.Success)
                return lReturn;

            // Bitmiş, İptal edilmiş öğeler değiştirilemez
            var statusList = new List<OrderKontrolSonuc>()
            {
                OrderKontrolSonuc.OnayliUygulamadaBekliyor,
                OrderKontrolSonuc.OnayliBitirme
            };

            var siparisData = new BaseorderDto()
            {
                OrderId = lRecete.receteSiraNo,
                OrderDetailId = receteAyrintiId
            };

            // lReturn is passed by ref so OrderBilgisiKontrol can fill in the failure message.
            // Only the result meaning a listed status was found stops the deletion; any other
            // result falls through.
            var controlStatus = OrderBilgisiKontrol(ref lReturn, statusList, siparisData, DateTime.Now);
            if (controlStatus == OrderKontrolSonuc.BelirtilenStatuListesindeOlanStatuVar)
                return lReturn;

            // Collects the application detail ids of this item. For therapy-type antibiotics, any
            // EHU approval tied to one of them blocks deletion, while other antibiotic types skip
            // this check.
            var lOrderUygulamaIdListe = _context.OrderUygulamaAyrinti.Where(q => q.OrderHizmetId == receteAyrintiId).Select(o => o.Id).ToList();
            if (lRecete != null)
            {
                if ((lRecete.AntibiyotikTedaviTuru ?? 0) == (int)AntibiyotikTedaviTuru.Tedavi)
                {
                    if (_context.EhuOnayTakip.Any(x => lOrderUygulamaIdListe.Contains(x.OrderUygulamaAyrintiId ?? 0)))
                    {
                        lReturn.Success = false;
                        lReturn.Warning = true;
                        lReturn.WarningMessage = "Ehu Onayı Yapılmış.";
                        return lReturn;
                    }
                }
            }
            lReturn.Success = true;
            lReturn.WarningMessage = "İşlem Başarılı";
            return lReturn;
        }

        /// <summary>
        /// Enforced only when the program constant is on. The creator id must then equal the
        /// current user's id converted to decimal, so a null creator id fails.
        /// </summary>
        private OrderBaseResponseDto AktifKullaniciDegistirebilir(decimal? aIstemYapanId)
        {
            OrderBaseResponseDto lReturn;
            if (_pConstantsSvc.GetProgConstBool("ORDER_DEGISIKLIGINI_OLUSTURAN_YAPABILIR"))
            {
                if (aIstemYapanId != Convert.ToDecimal(_currentUser.UserId))
                {
                    lReturn = new OrderBaseResponseDto
                    {
                        Success = false,
                        Warning = true,
                        WarningMessage = "Değişiklik işlemini sadece order oluşturan kullanıcı yapabilir."
                    };
                    return lReturn;
                }
            }
            lReturn = new OrderBaseResponseDto
            {
                Success = true,
                WarningMessage = "İşlem Başarılı"
            };
            return lReturn;
        }
        /// <summary>
        /// Deletion requires the Silme right in the user's order permission list, and the success
        /// response carries no message.
        /// </summary>
        private OrderBaseResponseDto OrderSilebilir()
        {
            var gelenlerItem = _kullaniciSvc.GetOrderIslemYetkisi();
            if (!gelenlerItem.Contains(IslemYetkiTuru.Silme))
            {
                return new OrderBaseResponseDto()
                {
                    Success = false,
                    Warning = true,
                    WarningMessage = "Order silme yetkiniz yok."
                };
            }
            return new OrderBaseResponseDto() { Success = true };
        }
    }
}
