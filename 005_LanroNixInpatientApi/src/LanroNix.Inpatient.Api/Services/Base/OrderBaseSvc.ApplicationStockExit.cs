/*
 * Handles the stock side of applying an order, using the shared _context and the current user.
 * OrderUygulayarakStokCikisiYap first checks whether the order line has a request. It then picks a
 * stock movement type and the source of the stock sub-code, fills one ServisStogundanCikisYapGiris
 * and passes it to ServisStogundanCikisYap. The result is folded into an OrderStokIslemeCevap.
 * YuklenenSatirEkle writes a billed service row priced from the equivalent-product lookup and
 * saves it at once so its key can be returned. The remaining helpers flag QR-code stock records as
 * exited, test a service's reserve-recovery flag and test whether a barcode needs a report number.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.EntityFrameworkCore;
using LanroNix.Inpatient.Ef;
using System.Transactions;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using System.ComponentModel.DataAnnotations;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using Microsoft.EntityFrameworkCore.Query.Internal;

namespace LanroNix.Inpatient.Api.Services.Base;

public abstract partial class OrderBaseSvc: Disposable
{
    /// <summary>
    /// Joins the pre-registration to its service sub-unit through PolSerAlt. It is true only when
    /// that row exists and its StokIadeRezerveKurtar is "T", so a missing row gives false.
    /// </summary>
    private bool ServiseGoreIadeIslemindeRezervedenKurtar(decimal onkayitSirano)
    {
       return _context.Onkayit
            .Join(_context.ServisAlt, o => o.PolSerAlt, sa => sa.Id, (o, sa) => new { o, sa })
            .Any(x => x.o.Id == onkayitSirano && x.sa.StokIadeRezerveKurtar == "T");
    }

    internal OrderStokIslemeCevap YuklenenSatirEkle(int onkayitSirano, int tetkikKodu, float adet, DateTime islemTarihi, decimal eczGirisSirano, int doktorKodu, YuklenenHizmetTuru yuklenenHizmetTuru, int stokTakipSirano)
    {
        OrderStokIslemeCevap response = new OrderStokIslemeCevap();
        int? lGelirKodu = null;
        var hizmetKalemi = _context.HizmetKalemi.Where(x => x.Id == tetkikKodu);
        // Inpatients (YatPol "Y") take YProtokolNo; every other value takes ProtokolNo.
        var onkayit = _context.Onkayit.Where(x => x.Id == onkayitSirano).Select(s => new {YatPol=s.YatPol,ProtokolNo=s.YatPol=="Y"? s.YProtokolNo : s.ProtokolNo}).FirstOrDefault();
        MuadilDto muadil =  GetMuadilBilgisi(tetkikKodu, islemTarihi, eczGirisSirano, yuklenenHizmetTuru);
        // Returns before anything is added or saved, so a missing equivalent leaves the database
        // untouched.
        if (muadil.Id == 0)
        {
            response.Success = false;
            response.ErrorMsg = "Muadil kayıdı bulunmadı";
            return response;
        }
        // This is the fallback group code, for example stokTakipSirano 25 gives 10025. It survives
        // when the service item exists but has no matching group, and for every non-service-item
        // type.
        int hizmetGrupKodu = 10000 + stokTakipSirano;

        if (yuklenenHizmetTuru== YuklenenHizmetTuru.HizmetKalemi)
        {
            var pHizmetKalemi = hizmetKalemi.Select(s => new { s.GrupKodu, s.GelirKodu }).FirstOrDefault();
            if (pHizmetKalemi != null)
            {
                lGelirKodu = pHizmetKalemi.GelirKodu;
                var pHizmetGrubu = _context.HizmetGrubu.Where(x => x.GrupKodu == pHizmetKalemi.GrupKodu).Select(s => new { s.Id }).FirstOrDefault();
                if (pHizmetGrubu!= null)
                {
                    hizmetGrupKodu = pHizmetGrubu.Id;
                }
            }
            else
            {
                // No service item row with this code was found, so the group code is set to the
                // fixed 9999.
                hizmetGrupKodu = 9999;
            }
        }
        else
        {
            // For product-based types, the stored test code becomes the equivalent's Id. The
            // income code then comes from the product record at muadil.UrunSira, and a missing
            // record leaves it null, which becomes 0 below.
            tetkikKodu = muadil.Id ?? 0;
            var pEczUrunKayit = _context.EczUrunKayit.Where(x => x.Id == muadil.UrunSira).Select(s => new { s.GelirKodu }).FirstOrDefault();
            lGelirKodu = pEczUrunKayit?.GelirKodu;
        }

        // Purchase price and price both take the equivalent's sales price, or 0 when it has none.
        // The patient share and the points are written as zero.
        YuklenenHizmet yuksenenHizmet = new YuklenenHizmet
        {
            Adet = adet,
            DoktorKodu = doktorKodu,
            GelirKodu = lGelirKodu ?? 0,
            GrupKodu = hizmetGrupKodu,
            IslemTarihi = islemTarihi,
            IslemYapan = _currentUser.UserId,
            KurumHasta = "P",
            OnkayitId = onkayitSirano,
            ProtokolNo = onkayit.ProtokolNo ?? 0,
            TetkikKodu = tetkikKodu,
            YatPol = onkayit.YatPol,
            MuadilKodu = muadil.Id,
            AlisFiyati = muadil.Satis_Fiyati ?? 0,
            UrunGirisSirano = eczGirisSirano,
            Fiyat = muadil.Satis_Fiyati ?? 0,
            HastaPayi = 0,
            DsPuan = 0,
            DoktorIdIstemYapan = doktorKodu
            
        };
        _context.YuklenenHizmet.Add(yuksenenHizmet);
        // Saving here fills the generated Id, which is handed back as YuklenenSirano.
        _context.SaveChanges();
        response.YuklenenSirano = yuksenenHizmet.Id;
        return response;
    }
    internal OrderStokIslemeCevap OrderUygulayarakStokCikisiYap(OrderUygulamaBilgisi orderUygulamaBilgisi, OrderApplyRequestDto giris)
    {
        OrderStokIslemeCevap response = new OrderStokIslemeCevap();
        int lStokTakipSirano = 0;
        int? lStokAltKodu;

        {
            // This flag decides both where the stock sub-code comes from and which movement type
            // is used below.
            bool lIstemVar = OrderinIstemiVar(orderUygulamaBilgisi.OrderDetailId, orderUygulamaBilgisi.OrderUygulamaSiraNo);
            if (lIstemVar == true)
            {
                lStokTakipSirano = StokTakipSiraNo(orderUygulamaBilgisi.OrderDetailId, orderUygulamaBilgisi.OrderUygulamaSiraNo);

                decimal lNetAdet = 0;

                GirisSiraNo(lNetAdet, Convert.ToDecimal(orderUygulamaBilgisi.OrderDetailId), Convert.ToDecimal(orderUygulamaBilgisi.OrderUygulamaSiraNo), DateTime.MinValue);

                // The ?? 0 turns a missing stock-tracking row into sub-code 0 instead of null.
                lStokAltKodu = _context.StokTakip.Where(p => p.Id == lStokTakipSirano).Select(p => p.StokAltKodu).FirstOrDefault() ?? 0;
            }
            else
            {
                lStokAltKodu = _context.ReceteAyrinti.Where(p => p.Id == orderUygulamaBilgisi.OrderDetailId).Select(p => p.ServisStokId).FirstOrDefault() ?? 0;
            }

            // Success only means the request was handled. StokIslendi below carries whether stock
            // actually left.
            response.Success = true;

            OrderBaseResponseDto cikisDondur = null;

            List<QrCode> ListKarekodZorunluluk = new List<QrCode>();
            ServisStogundanCikisYapGiris stokCikisiGirdiParametreleri = new ServisStogundanCikisYapGiris()
            {
                StokTakipSirano = lStokTakipSirano,
                ReceteAyrintiSirano = orderUygulamaBilgisi.OrderDetailId,
                CikilacakMiktar = orderUygulamaBilgisi.OrderAdet,
                OnkayitSiraNo = orderUygulamaBilgisi.VisitId??0,
                KarekodZorunluluk = giris.QrData,
                IslemTarihi = giris.ApplyTime,
                Miat = DateTime.MinValue,
                UygulamaYapan = _currentUser.UserId,
                OrderUygulamaAyrintiSirano = orderUygulamaBilgisi.OrderUygulamaSiraNo,
                ListKarekodZorunluluk = ListKarekodZorunluluk
            };

            // There are three branches. Requested orders exit from stock approval with product and
            // stock codes zeroed. A non-zero detail Id exits as Vezne, and a zero detail Id exits
            // as a prescription stock exit. The last two pass the product number and sub-code.
            if (lIstemVar == true)
            {
                stokCikisiGirdiParametreleri.StokHareketTuru = StokHareketTurleri.StokOnayindanCikisi;
                stokCikisiGirdiParametreleri.UrunSirano = 0;
                stokCikisiGirdiParametreleri.StokKodu = 0;
               cikisDondur=  ServisStogundanCikisYap(stokCikisiGirdiParametreleri);
            }
            else if (orderUygulamaBilgisi.OrderDetailId != 0)
            {
                stokCikisiGirdiParametreleri.StokHareketTuru = StokHareketTurleri.Vezne;
                stokCikisiGirdiParametreleri.UrunSirano = orderUygulamaBilgisi.UrunSirano ?? 0;
                stokCikisiGirdiParametreleri.StokKodu = (decimal)(lStokAltKodu ?? 0);
                cikisDondur = ServisStogundanCikisYap(stokCikisiGirdiParametreleri);
            }
            else if (orderUygulamaBilgisi.OrderDetailId == 0)
            {
                stokCikisiGirdiParametreleri.StokHareketTuru = StokHareketTurleri.ReceteStoktanCikisi;
                stokCikisiGirdiParametreleri.UrunSirano = orderUygulamaBilgisi.UrunSirano ?? 0;
                stokCikisiGirdiParametreleri.StokKodu = (decimal)(lStokAltKodu ?? 0);
                cikisDondur = ServisStogundanCikisYap(stokCikisiGirdiParametreleri);
            }

            if (cikisDondur != null)
            {
                response.StokIslendi = cikisDondur.Success;
                response.ErrorMsg = cikisDondur.ErrorMsg;
                // YuklenenSirano is used here as a flag, 1 for success and 0 otherwise, not as a
                // row key.
                response.YuklenenSirano = cikisDondur.Success == true ? 1 : 0;
            }
            return response;
        }
    }

    /// <summary>
    /// Each code is matched on GTIN, serial, lot and expiry, and its CikisTurId is set to 1.
    /// Changes are saved per item. The result is true only when the list was non-empty.
    /// </summary>
    public bool KarekodOtomatikDoldurYaz(List<QrCode> KarekodListesi)
    {
        int cikisTurID = 1;
        foreach (var karekod in KarekodListesi)
        {
            var q = _context.EczUrunKayitQrCode.Where(x => x.Barkod == karekod.Gtin &&
                                                      x.SeriNo == karekod.SerialNumber &&
                                                      x.PartiNo == karekod.LotNumber &&
                                                      x.SonKullanmaTarihi == karekod.ExpireDate).FirstOrDefault();
            q.CikisTurId = cikisTurID;
            _context.SaveChanges();
        }
        return KarekodListesi.Count > 0;
    }

    private bool RaporNumarasiZorunlu(string barkodNo)
    {
        // A report number is required only when an ATC row for the barcode is active ("A") and has
        // YatanOdenme "2". Its active ingredient code must also not be one of the three listed
        // codes.
        return _context.Atc.Where(x => x.BarkodNo == barkodNo &&
                                       x.HasAktifPasif == "A" &&
                                       x.YatanOdenme == "2" &&
                                       !new string[] { "SGKEPL", "SGKEPM", "SGKEPN" }.Contains(x.EtkinMaddeKodu))
                                       .Any();
    }
}
