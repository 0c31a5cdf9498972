/*
 * Removes a requested quantity from service stock and records each removal. The movement type
 * picks the candidate stock entries, and the method first checks that together they cover the
 * quantity. It then takes stock from the entries in order, writing movement rows and a
 * loaded-service record for each one. QR code data comes from a single supplied code, a supplied
 * list or an auto-filled list, and the method can refuse when a code is required but none is
 * available. All work goes through the shared `_context`, and `SaveChanges` runs per code, per
 * entry and at the end rather than once. When an order application detail is given, the method
 * finally marks it applied and recounts the applications on its prescription detail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc: Disposable
    {
        /// <summary>
        /// Errors come back through `SetHata` on the same response object rather than as
        /// exceptions. `giris.CikilacakMiktar` is decremented in place, so after the call the
        /// caller sees only the quantity that could not be removed.
        /// </summary>
        public OrderBaseResponseDto ServisStogundanCikisYap(ServisStogundanCikisYapGiris giris)
        {
            // Written into `CikisTurId` of each matched QR record, only in the
            // `ServisStogu_To_ImhaCikis` branch.
            const decimal imhaDevirId = 1;
            var varsayilanKayit = _pConstantsSvc.GetProgConstString("URUNUN_KAREKODU_YOKSA_HASTAYA_DUSUME_IZIN_VER") == "T";
            // Recomputed for every entry. It is true when this entry's whole stock is taken, which
            // triggers `StoguPasifYap` for that entry.
            var listTamamDusuldu = false;
            // Becomes the response's `Success` flag. It turns true only when the loop breaks
            // because the requested quantity reached zero.
            var islemTamamlandi = false;
            var orderBaseResponseModel = new OrderBaseResponseDto();
            List<StokBilgisi>? lListeler = new();
            var sQrCode = new List<QrCode>();
            // The codes actually stamped on movement rows. It is indexed by `iQrCounter` when
            // several entries are consumed, and by the unit index when there is only one entry.
            var sOtomatikQrCode = new List<QrCode>();
            // Its `Zorunlu` flag decides whether movement rows get QR fields copied onto them.
            var qrGeneral = new QrCode();
            var hareketTuru = giris.StokHareketTuru;
            var sTarih = (DateTime?)null;
            // Movement types not listed here leave `lListeler` empty, which ends in the
            // insufficient-stock error below. So does `ServisStogu_To_BirimStok_ToCommonStok` when
            // `ReceteAyrintiSirano` is 0.
            switch (hareketTuru)
            {
                case StokHareketTurleri.IlacIadeAlim:
                case StokHareketTurleri.Vezne:
                case StokHareketTurleri.ReceteStoktanCikisi:
                    lListeler = this.IstemsizOrderOnayIcinGirisler(giris.StokKodu, giris.UrunSirano);
                    break;
                case StokHareketTurleri.StokOnayindanCikisi:
                case StokHareketTurleri.IstemliOrderOnayi:
                    lListeler = IstemliOrderOnayIcinGirisler(giris.ReceteAyrintiSirano, giris.OrderUygulamaAyrintiSirano);
                    break;
                case StokHareketTurleri.ServisStogu_To_ImhaCikis:
                    // Under karekod control with a supplied code that has a GTIN, that code is
                    // queued in `sOtomatikQrCode` and its stored QR record is marked before any
                    // stock check.
                    if (giris.ServisStoguKarekodKontrol)
                    {
                        if (!string.IsNullOrWhiteSpace(giris.KarekodZorunluluk?.Gtin))
                        {
                            sOtomatikQrCode.Add(new QrCode
                            {
                                Gtin = giris.KarekodZorunluluk?.Gtin,
                                SerialNumber = giris.KarekodZorunluluk?.SerialNumber,
                                LotNumber = giris.KarekodZorunluluk?.LotNumber,
                                ExpireDate = giris.KarekodZorunluluk?.ExpireDate
                            });

                            foreach (var item in sOtomatikQrCode)
                            {
                                // The match needs all four fields equal: barcode, serial, lot and
                                // expiry.
                                var kayit = _context.EczUrunKayitQrCode.FirstOrDefault(x => x.Barkod == item.Gtin && x.SeriNo == item.SerialNumber && x.PartiNo == item.LotNumber && x.SonKullanmaTarihi == item.ExpireDate);
                                kayit.CikisTurId = imhaDevirId;
                                // Saved per code right away, so this change persists even if the
                                // stock checks below then fail.
                                _context.SaveChanges();
                            }

                            KarekodOtomatikDoldurYaz(sQrCode);
                        }
                    }
                    // `IlacRaporTakipKontrol` fills the response by ref. A false result is
                    // returned as it stands.
                    if (!IlacRaporTakipKontrol(ref orderBaseResponseModel, giris.OnkayitSiraNo, giris.StokTakipSirano))
                        return orderBaseResponseModel;
                    // Filters by `giris.Miat` only when no prescription detail is given.
                    lListeler = this.HastayaDirekCikislarIcinGirisler(giris.StokTakipSirano, giris.ReceteAyrintiSirano == 0 ? giris.Miat : sTarih);
                    break;
                case StokHareketTurleri.Cikis:
                case StokHareketTurleri.SarfMalzemeIstem:
                case StokHareketTurleri.ServisStogu_To_BirimStok_ToSpecificUserStok:
                case StokHareketTurleri.ServisStogu_To_Buyu:
                case StokHareketTurleri.ServisStogu_To_Eczane:
                case StokHareketTurleri.ServisStogu_To_KucukIlacOdasi:
                    lListeler = this.TuketimCikislariIcinGirisler(giris.StokTakipSirano, giris.Miat);
                    break;
                case StokHareketTurleri.ServisStogu_To_BirimStok_ToCommonStok:
                    if (giris.ReceteAyrintiSirano != 0)
                    {
                        lListeler = IstemliOrderOnayIcinGirisler(giris.ReceteAyrintiSirano, giris.OrderUygulamaAyrintiSirano);

                        // When no entries are found through the order-based lookup, the lookup by
                        // product code and product number is tried instead.
                        if (lListeler.Count <= 0)
                            lListeler = this.IstemsizOrderOnayIcinGirisler(giris.StokKodu, giris.UrunSirano);
                    }
                    break;
            }
            // Both this check and the sum check build the same message. The product name is
            // prefixed only when `UrunSirano` is positive and the product row exists.
            if (lListeler.Count <= 0)
            {
                if (giris.UrunSirano > 0)
                {
                    var stokAdi = (from x in _context.EczUrunKayit
                                   where x.Id == giris.UrunSirano
                                   select new { s = x }).Select(s => new { s.s.UrunAdi }).FirstOrDefault();
                    if (stokAdi != null)
                        return SetHata<OrderBaseResponseDto>(ref orderBaseResponseModel, stokAdi.UrunAdi + " :" + "Yetersiz Stok.");
                }
                return SetHata<OrderBaseResponseDto>(ref orderBaseResponseModel, "Yetersiz Stok.");
            }

            //stok toplamı ile çıkılacak miktar kontrol edilir.
            if (lListeler.Sum(p => p.Stok) < giris.CikilacakMiktar)
            {
                // For example, entries holding 3 and 2 units sum to 5, so a request for 6 fails
                // here before anything is written.
                if (giris.UrunSirano > 0)
                {
                    var stokAdi = (from x in _context.EczUrunKayit
                                   where x.Id == giris.UrunSirano
                                   select new { s = x }).Select(s => new { s.s.UrunAdi }).FirstOrDefault();
                    if (stokAdi != null)
                        return SetHata<OrderBaseResponseDto>(ref orderBaseResponseModel, stokAdi.UrunAdi + " :" + "Yetersiz Stok.");
                }
                return SetHata<OrderBaseResponseDto>(ref orderBaseResponseModel, "Yetersiz Stok.");
            }

            var karekodOtomatikDoldurModel = new DtoKarekodOtomatikDoldur();
            decimal dKarekodUrunCikisNo = 0;
            decimal dYuklenenAlisFiyati = 0;
            int iQrCounter = 0;
            var bIlacinKarekodKontrolEdilmesiZorunluMu = false;
            // Entries are consumed in the order the lookup returned them, until the remaining
            // request reaches zero.
            foreach (var lEleman in lListeler)
            {
                // When the entry already carries barcode, expiry and lot, no lookup or auto-fill
                // happens. The requirement check uses the barcode of the first entry in the list,
                // and the entry's values are copied into `qrGeneral`.
                if (lEleman.QrBarkod != null && lEleman.QrMiat != null && lEleman.QrPartiNo != null)
                {
                    if (KarekodBarkodZorunlu(lListeler[0].QrBarkod))
                    {
                        orderBaseResponseModel.QRCodeRequired = true;

                        qrGeneral.Gtin = lEleman.QrBarkod;
                        qrGeneral.SerialNumber = lEleman.QrSeriNo;
                        qrGeneral.ExpireDate = lEleman.QrMiat;
                        qrGeneral.LotNumber = lEleman.QrPartiNo;
                    }
                }
                else
                {
                    // Looks up the product through the request's `StokTakipSirano`, not through
                    // the entry's own stock tracking id.
                    var sql = (from st in _context.StokTakip
                               join u in _context.EczUrunKayit on st.IlacKodu equals u.Id
                               where st.Id == giris.StokTakipSirano
                               select new { u }).Select(x => new { x.u.UrunAdi, x.u.BarkodNo }).FirstOrDefault();
                    if (sql != null)
                    {
                        var eczUrunKayitOne = _context.EczUrunKayit.FirstOrDefault(x => x.BarkodNo == sql.BarkodNo);
                        if (eczUrunKayitOne != null)
                        {
                            // A null `QrKodZorunlu` counts as "F", so only an explicit "T" makes
                            // the product's code check mandatory.
                            bIlacinKarekodKontrolEdilmesiZorunluMu = (eczUrunKayitOne.QrKodZorunlu ?? "F") == "T";
                        }

                        if (KarekodBarkodZorunlu(sql.BarkodNo))
                        {
                            //ilacın karekodu girilmemiş. ve parametre sayfasından seçilmemiş.
                            if (!giris.ServisStoguKarekodKontrol &&
                                (giris.ListKarekodZorunluluk.Count == 0 && sOtomatikQrCode.Count == 0) && !bIlacinKarekodKontrolEdilmesiZorunluMu)
                            {
                                // Auto-fill runs only when there is no karekod control, no
                                // supplied list, nothing queued and no product-level requirement.
                                // The quantity is cast to int, so 2.5 requests codes for 2 units.
                                karekodOtomatikDoldurModel = KarekodOtomatikDoldur(sql.BarkodNo, (int)giris.CikilacakMiktar);
                                KarekodOtomatikDoldurYaz(karekodOtomatikDoldurModel.KarekodListesi);
                                sQrCode = karekodOtomatikDoldurModel.KarekodListesi;
                            }
                            var suAnkiBarkod = "";
                            // Without karekod control, a code is required if auto-fill said so or
                            // a list was supplied. With karekod control, it is required if the
                            // single supplied code has a GTIN or `varsayilanKayit` is false.
                            qrGeneral.Zorunlu = !giris.ServisStoguKarekodKontrol ? karekodOtomatikDoldurModel.KarekodZorunlu || giris.ListKarekodZorunluluk.Count > 0 : !string.IsNullOrWhiteSpace(giris.KarekodZorunluluk?.Gtin) || !varsayilanKayit;
                            if (sQrCode.Count > 0)
                            {
                                suAnkiBarkod = sQrCode[0]?.Gtin;
                            }
                            if (giris.ListKarekodZorunluluk != null || !string.IsNullOrWhiteSpace(suAnkiBarkod))
                            {
                                // The queue is filled only while it holds no more codes than
                                // entries consumed so far. A supplied list takes precedence over
                                // auto-filled codes.
                                if (sOtomatikQrCode.Count <= iQrCounter)
                                {
                                    if (giris.ListKarekodZorunluluk.Count > 0)
                                    {
                                        foreach (var elm in giris.ListKarekodZorunluluk)
                                        {
                                            var elementKarekod = new QrCode
                                            {
                                                Zorunlu = true,
                                                Gtin = elm.Gtin,
                                                SerialNumber = elm.SerialNumber,
                                                ExpireDate = elm.ExpireDate,
                                                LotNumber = elm.LotNumber
                                            };
                                            sOtomatikQrCode.Add(elementKarekod);

                                        }
                                    }
                                    else if (!string.IsNullOrWhiteSpace(suAnkiBarkod))
                                    {
                                        foreach (var element in sQrCode)
                                        {
                                            var elementKarekod = new QrCode
                                            {
                                                Zorunlu = true,
                                                Gtin = element.Gtin,
                                                SerialNumber = element.SerialNumber,
                                                ExpireDate = element.ExpireDate,
                                                LotNumber = element.LotNumber
                                            };
                                            sOtomatikQrCode.Add(elementKarekod);

                                        }
                                    }
                                }
                            }

                            // Refuses with `QRCodeRequired` set when a code is required, none is
                            // queued and today is past the fixed cutoff.
                            if (DateTime.Today > new DateTime(2020, 08, 31) && sOtomatikQrCode.Count == 0 && qrGeneral.Zorunlu)
                            {
                                orderBaseResponseModel.QRCodeRequired = true;
                                return SetHata<OrderBaseResponseDto>(ref orderBaseResponseModel,
                                    $"{sql.UrunAdi} ilacı için 31.08.2020 tarihinden itibaren medula gönderimlerimlerinde karekod bilgisi zorunludur.");
                            }
                        }
                    }
                }

                // Takes the smaller of the remaining request and the entry's stock. For example,
                // with 5 remaining and an entry holding 3, it takes 3, marks the entry fully used
                // and leaves 2 for the next entry.
                var cikilacakMiktar = giris.CikilacakMiktar <= lEleman.Stok ? giris.CikilacakMiktar : lEleman.Stok;
                listTamamDusuldu = cikilacakMiktar >= lEleman.Stok;

                // An entry with zero stock produces no rows and no loaded-service record.
                if (cikilacakMiktar != 0)
                {
                    giris.CikilacakMiktar -= cikilacakMiktar;
                    var lAltKodu = 0;
                    var lUrunSirano = giris.UrunSirano;
                    // `StokAltKodu` and the product id come from the entry's own stock tracking
                    // row. A positive `UrunSirano` on the request still wins over the row's
                    // `IlacKodu`.
                    var lStokTakip =
                        (from stokTakip in _context.StokTakip
                         where stokTakip.Id == lEleman.StokTakipSirano
                         select new { stokTakip.StokAltKodu, stokTakip.IlacKodu })
                        .FirstOrDefault();

                    if (lStokTakip != null)
                    {
                        lAltKodu = lStokTakip.StokAltKodu ?? 0;
                        lUrunSirano = giris.UrunSirano > 0 ? giris.UrunSirano : lStokTakip.IlacKodu ?? 0;
                    }

                    // A return value of -100 means the helper already put an error into the
                    // response, so that response is returned as it is.
                    var dbYuklenenSirano = this.ServisStokYuklenenHizmetEkle(cikilacakMiktar, giris.ReceteAyrintiSirano, giris.OrderUygulamaAyrintiSirano,
                        giris.StokTakipSirano, giris.IslemTarihi, giris.OnkayitSiraNo, lUrunSirano, giris.UygulamaYapan ?? _currentUser.UserId,
                        ref orderBaseResponseModel);
                    if (dbYuklenenSirano == -100)
                        return orderBaseResponseModel;

                    // Zero request ids are stored as null on this row, while the per-unit rows
                    // below store 0.
                    ServisStokGirisCikis hk = new()
                    {
                        GirisDetayNo = lEleman.Id,
                        StokTakipId = lEleman.StokTakipSirano,
                        StokAltKodu = lAltKodu,
                        IslemTarihi = DateTime.Now,
                        DevirGirisCikis = "C",
                        FisNo = giris.IslemFisNo == 0 ? null : giris.IslemFisNo,
                        HareketTuru = giris.StokHareketTuru,
                        YuklenenId = dbYuklenenSirano,
                        OrderAyrintiNo = giris.ReceteAyrintiSirano == 0 ? null : giris.ReceteAyrintiSirano,
                        OrderAyrintiNoSabit = giris.ReceteAyrintiSirano == 0 ? null : giris.ReceteAyrintiSirano,
                        LdaId = giris.LdaSirano == 0 ? null : giris.LdaSirano,
                        LdId = giris.LdSirano == 0 ? null : giris.LdSirano,
                        SonKullanmaTarihi = lEleman.SonKullanmaTarihi,
                        UrunCikisNo = lEleman.UrunCikisNo == 0 ? null : lEleman.UrunCikisNo,
                        OrderUygulamaNo = lEleman.OrderUygulamaNo,
                        IslemYapan = _currentUser.UserId,
                        Aktif = 1,
                        Miktar = cikilacakMiktar
                    };

                    // Kept for `YuklenenAlisFiyatiniSetEt` after the save.
                    dKarekodUrunCikisNo = hk.UrunCikisNo ?? 0;
                    int ilacKodu = lEleman.IlacKodu ?? 0;
                    dYuklenenAlisFiyati = (decimal)ilacKodu;
                    // When the entry has no order application number, the request's detail number
                    // is used if it is positive.
                    if (hk.OrderUygulamaNo == 0)
                    {
                        if (giris.OrderUygulamaAyrintiSirano > 0)
                        {
                            hk.OrderUygulamaNo = giris.OrderUygulamaAyrintiSirano;
                        }
                    }
                    // With several entries, one row per entry carries the whole taken quantity and
                    // the queued code at `iQrCounter`, and the counter advances per entry.
                    if (lListeler.Count > 1)
                    {
                        hk.Miktar = cikilacakMiktar;
                        if (qrGeneral.Zorunlu)
                        {
                            hk.QrBarkod = sOtomatikQrCode[iQrCounter].Gtin;
                            hk.QrSeriNo = sOtomatikQrCode[iQrCounter].SerialNumber;
                            hk.QrMiat = sOtomatikQrCode[iQrCounter].ExpireDate;
                            hk.QrPartiNo = sOtomatikQrCode[iQrCounter].LotNumber;
                        }
                        _context.ServisStokGirisCikis.Add(hk);
                        iQrCounter++;
                    }
                    else
                    {
                        // With a single entry, one row of quantity 1 is written per unit. The code
                        // at the same index is stamped on it, so taking 3 units reads queue slots
                        // 0, 1 and 2.
                        for (int i = 0; i < cikilacakMiktar; i++)
                        {
                            var hareket = new ServisStokGirisCikis
                            {
                                GirisDetayNo = lEleman.Id,
                                StokTakipId = lEleman.StokTakipSirano,
                                StokAltKodu = lAltKodu,
                                IslemTarihi = DateTime.Now,
                                DevirGirisCikis = "C",
                                FisNo = giris.IslemFisNo != 0 ? giris.IslemFisNo : 0,
                                HareketTuru = giris.StokHareketTuru,
                                Miktar = 1,
                                YuklenenId = dbYuklenenSirano,
                                OrderAyrintiNo = !giris.StoktanOnayliBitis ? (giris.ReceteAyrintiSirano != 0 ? giris.ReceteAyrintiSirano : 0) : 0,
                                OrderAyrintiNoSabit = !giris.StoktanOnayliBitis ? (giris.ReceteAyrintiSirano != 0 ? giris.ReceteAyrintiSirano : 0) : 0,
                                LdaId = giris.LdaSirano != 0 ? giris.LdaSirano : 0,
                                LdId = giris.LdSirano != 0 ? giris.LdSirano : 0,
                                SonKullanmaTarihi = lEleman.SonKullanmaTarihi,
                                UrunCikisNo = lEleman.UrunCikisNo == 0 ? null : lEleman.UrunCikisNo,
                                OrderUygulamaNo = lEleman.OrderUygulamaNo == null ? giris.OrderUygulamaNo : lEleman.OrderUygulamaNo,
                                Aktif = 1
                            };
                            // After the loop, `hk` refers to the last per-unit row.
                            hk = hareket;
                            // Falls back to the single supplied code only when the queue is empty.
                            if (qrGeneral.Zorunlu || giris.KarekodZorunluluk?.Zorunlu == true)
                            {
                                hareket.QrBarkod = (sOtomatikQrCode.Count > 0) ? sOtomatikQrCode[i].Gtin : giris.KarekodZorunluluk.Gtin;
                                hareket.QrSeriNo = (sOtomatikQrCode.Count > 0) ? sOtomatikQrCode[i].SerialNumber : giris.KarekodZorunluluk.SerialNumber;
                                hareket.QrMiat = (sOtomatikQrCode.Count > 0) ? sOtomatikQrCode[i].ExpireDate : giris.KarekodZorunluluk.ExpireDate;
                                hareket.QrPartiNo = (sOtomatikQrCode.Count > 0) ? sOtomatikQrCode[i].LotNumber : giris.KarekodZorunluluk.LotNumber;
                            }

                            _context.ServisStokGirisCikis.Add(hareket);
                        }
                    }

                    _context.ServisStokGirisCikis.Add(hk);

                    // When the save reports no rows written, the loaded-service record created for
                    // this entry is deleted again.
                    if (_context.SaveChanges() == 0)
                    {
                        var sYuklenenHizmet = _context.YuklenenHizmet.FirstOrDefault(x => x.Id == dbYuklenenSirano);
                        _context.YuklenenHizmet.Remove(sYuklenenHizmet);
                        _context.SaveChanges();
                    }

                    // Only an entry whose whole stock was taken is passed to `StoguPasifYap`.
                    if (listTamamDusuldu)
                        StoguPasifYap(lEleman.Id);

                    // Runs only when both the loaded-service record and the order application
                    // detail exist.
                    if (dbYuklenenSirano != 0 && giris.OrderUygulamaAyrintiSirano != 0)
                        YuklenenAlisFiyatiniSetEt(dKarekodUrunCikisNo, dbYuklenenSirano, dYuklenenAlisFiyati);

                    // With several entries consumed, the response keeps the id from the last one.
                    orderBaseResponseModel.Id = dbYuklenenSirano;
                    if (dbYuklenenSirano > 0)
                        dbYuklenenSirano = 0;

                    // Stops as soon as the request is met, so any later entries stay untouched.
                    if (giris.CikilacakMiktar <= 0)
                    {
                        islemTamamlandi = true;
                        break;
                    }
                }
            }
            // Entries handled before this point are already saved. The message reports how many
            // units remain.
            if (giris.CikilacakMiktar > 0)
                return SetHata<OrderBaseResponseDto>(ref orderBaseResponseModel, ("Yetersiz Stok !!!" + $"{giris.CikilacakMiktar} adet çıkış yapılamadı."));

            orderBaseResponseModel.Success = islemTamamlandi;
            // The application detail is marked applied by the current user at the current time.
            if (giris.OrderUygulamaAyrintiSirano != 0)
            {
                var ouAyrinti = _context.OrderUygulamaAyrinti.FirstOrDefault(x => x.Id == giris.OrderUygulamaAyrintiSirano);
                ouAyrinti.UygulayanId = _currentUser.UserId;
                ouAyrinti.UygulamaSaati = DateTime.Now;
                ouAyrinti.Durumu = OrderStatus.Applied;
                ouAyrinti.YuklenenSiraNo = 1;
                _context.SaveChanges();

                var lReceteAyrinti = _context.ReceteAyrinti.FirstOrDefault(p => p.Id == ouAyrinti.OrderHizmetId);

                if (lReceteAyrinti != null)
                {
                    // Counts applications of the same order service that have an application time
                    // set, including the one just saved.
                    var lUygulayanlar =
                        (from ouAyri in _context.OrderUygulamaAyrinti
                         where ouAyri.OrderHizmetId == lReceteAyrinti.Id && ouAyri.UygulamaSaati != null
                         select new { s = ouAyri }).Select(s => new { s.s.Id }).ToList();

                    lReceteAyrinti.Uygulandi = lUygulayanlar.Count();
                    // For example, with `V1` at 3 and two applications counted, the status is
                    // Planned. A null `V1` is treated as 0.
                    lReceteAyrinti.Durumu = (lReceteAyrinti.V1 ?? 0) == lUygulayanlar.Count() ? OrderStatus.Applied : OrderStatus.Planned;
                    _context.SaveChanges();
                }
            }

            return orderBaseResponseModel;
        }
    }
}
