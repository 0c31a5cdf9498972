/*
 * Rewrites an existing prescription detail row from the submitted product info, rebuilds its
 * planned administration schedule, adjusts the matching bulk request count and then runs the
 * antibiotic (EHU) approval check. OrderSatirGuncelle drives the flow: it copies fields onto the
 * row, deletes the row's old OrderUygulamaAyrinti entries, derives new planned times either from a
 * dose interval or from the listed clock times, and inserts each one through
 * Create2OrderSatirEkle. Create2OrderSatirEkle saves per row so the last generated Id can be
 * passed on. IstemAdetiniSetEt applies the dose difference to TopluIstemAyrinti, and
 * EhuKontroluYap decides whether a warning or consultation is returned. SetRecetebilgileri is a
 * separate upsert of prescription metadata, and all methods share _context, calling SaveChanges at
 * several points rather than once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc:Disposable
    {
        /// <summary>
        /// Does nothing but return a success response when the detail row or its prescription is
        /// not found; otherwise it returns the EHU response only when its Success flag is set, and
        /// a fresh success response in every other case.
        /// </summary>
        internal OrderBaseResponseDto OrderSatirGuncelle(OrderInsertParam param)
        {
            var orderUrunBilgi = param.OrderUrunBilgi;
            float? aMiktar;
            float aBirDoz;
            float? aDoz = orderUrunBilgi.Doz2;

            var aBirADet = orderUrunBilgi.BirimAdeti;
            // Per-unit dose is Doz2 divided by the unit count, e.g. Doz2 10 and BirimAdeti 5 give
            // 2; a null Doz2 keeps everything downstream null.
            float? birDoz = aDoz.HasValue ? aDoz.Value / aBirADet : (float?)null;
            const float aDakikaBasiAkmaKatsayisi = 20;
            
            
            // Scales the per-unit dose by the fixed factor 20, so the example above gives aMiktar
            // 40; this becomes the row's new V2.
            aMiktar = birDoz.HasValue ? birDoz.Value * aDakikaBasiAkmaKatsayisi : (float?)null;
            var orderSatiri =_context.ReceteAyrinti.FirstOrDefault(f => f.Id == param.ReceteAyrintiId);
            if (orderSatiri != null)
            {

                // Difference between the new total (Doz1 × aMiktar) and the stored total (V1 ×
                // V2), computed before V1 and V2 are overwritten. Example: stored 2 × 40 = 80, new
                // 3 × 40 = 120, so 40 is later added to the request count; a lower dose gives a
                // negative delta.
                aBirDoz = (orderUrunBilgi.Doz1.GetValueOrDefault()*aMiktar.GetValueOrDefault())-((orderSatiri.V1.GetValueOrDefault())*(orderSatiri.V2.GetValueOrDefault()));
                orderSatiri.V1 = orderUrunBilgi.Doz1;
                orderSatiri.V2 = aMiktar;
                orderSatiri.Actok = orderUrunBilgi.AcTok;
                orderSatiri.KullanimSekli = orderUrunBilgi.KullanimSekli;
                orderSatiri.Kutu = orderUrunBilgi.Kutu;
                // Packs two values into one column: GunHaftaAy times 256 plus Edtzamanadet, e.g. 2
                // and 3 give 515, so the second value sits in the low byte while it stays below
                // 256.
                orderSatiri.GunHaftaAy = (orderUrunBilgi.GunHaftaAy * 256) + orderUrunBilgi.Edtzamanadet;
                orderSatiri.Aciklama = orderUrunBilgi.Aciklama;
                orderSatiri.LuzumuHalinde = orderUrunBilgi.LuzumuHalinde;
                // End time and flow rate are kept only when a positive per-minute amount is given;
                // null, zero or negative clears both.
                orderSatiri.BitecegiSure = orderUrunBilgi.DakikadaGidecekMiktar != null && orderUrunBilgi.DakikadaGidecekMiktar > 0 ? orderUrunBilgi.BitecegiSure : (DateTime?)null;
                orderSatiri.DakikadaGidecekMiktar = orderUrunBilgi.DakikadaGidecekMiktar != null && orderUrunBilgi.DakikadaGidecekMiktar > 0 ? orderUrunBilgi.DakikadaGidecekMiktar : (decimal?)null; 
                orderSatiri.StoktanUygulanacak = orderUrunBilgi.StoktanUygulanacak;
                orderSatiri.GidecekDoz = orderUrunBilgi.GidecekDoz;
                orderSatiri.GidecekDozBirim = orderUrunBilgi.GidecekDozBirim;
                orderSatiri.Girilenambalajmiktari = orderUrunBilgi.Girilenambalajmiktari;
                orderSatiri.Girilenambalajsaati = orderUrunBilgi.Girilenambalajsaati;
                // Boolean flags are stored as "T"/"F" strings in this table.
                orderSatiri.AmeliyatSonrasiOrder = orderUrunBilgi.AmeliyatSonrasiOrder ? "T" : "F";
                orderSatiri.DozZamanTur = orderUrunBilgi.DozZamanTur;
                orderSatiri.DozZamanAraligi = orderUrunBilgi.DozZamanAraligi;
                orderSatiri.OnayliBitis = orderUrunBilgi.OnayliBitis ? "T" : "F";
                orderSatiri.DepoNo = orderUrunBilgi.DepoNo;
                orderSatiri.ServisStokId = orderUrunBilgi.ServisStokSiraNo;

                // Every existing administration row of this detail is removed and saved before the
                // schedule is regenerated, so old and new times never mix.
                var aDelUygulamaAyrinti = _context.OrderUygulamaAyrinti
                    .Where(x => x.ReceteNo == param.ReceteId && x.OrderHizmetId == param.ReceteAyrintiId).ToList();

                if (aDelUygulamaAyrinti.Any())
                {

                    _context.OrderUygulamaAyrinti.RemoveRange(aDelUygulamaAyrinti);
                    _context.SaveChanges();
                }

                // The prescription's record date anchors every planned time below;
                // KayitTarihi.Value throws if that date is null.
                var aReceteKayitTarih = _context.Recete
                    .Where(x => x.Id == param.ReceteId)
                    .Select(s => new {s.KayitSiraNo, s.ProtokolNo, s.KayitTarihi}).FirstOrDefault();

                if (aReceteKayitTarih != null)
                {
                   // Cutoff is one hour before SonrakiGunIcinSaat; listed times earlier than it
                   // count as next-day doses. With an hour of 0 the cutoff is negative, so no time
                   // falls before it.
                   var lSaat = new TimeSpan( orderUrunBilgi.SonrakiGunIcinSaat.Hour -1  ,
                       orderUrunBilgi.SonrakiGunIcinSaat.Minute,
                       orderUrunBilgi.SonrakiGunIcinSaat.Second);
                   var lAakKullanim = new List<OrderUygulamaSaatleri>();
                   // Stays -1 if no administration row gets created; otherwise holds the Id of the
                   // last inserted row.
                   var aSonAyrintiNo = -1;
                   var lekle = 0;
                   // Interval in minutes: DozZamanTur 1 means hours, so an interval of 4 becomes
                   // 240; any other type uses the value as minutes.
                   if (orderUrunBilgi.DozZamanAraligi > 0 )
                   {
                       lekle = orderUrunBilgi.DozZamanTur == 1 ? 60 * orderUrunBilgi.DozZamanAraligi.GetValueOrDefault() : orderUrunBilgi.DozZamanAraligi.GetValueOrDefault();
                   }

                     // Sort keys for next-day times start at 24 and grow cumulatively by their
                     // index, so they always sort after the same-day times, whose keys are their
                     // indexes. Example with cutoff 07:00 and times 06:00, 14:00, 22:00: keys 24,
                     // 1, 2, giving the order 14:00, 22:00, 06:00.
                     int maks = 24;
                    for (var i = 0; i < orderUrunBilgi.Saat.Count; i++)
                    {
                        var aSaat = TimeSpan.Parse(orderUrunBilgi.Saat[i]);
                        if (lSaat.CompareTo(aSaat) > 0)
                        {
                            maks += i;
                            lAakKullanim.Add(new OrderUygulamaSaatleri() { Saat = orderUrunBilgi.Saat[i], Sira = maks });
                        }
                        else
                        {
                            lAakKullanim.Add(new OrderUygulamaSaatleri() { Saat = orderUrunBilgi.Saat[i], Sira = i });
                        }

                    }

                    var lSiraliSaatler = lAakKullanim.OrderBy(o => o.Sira).ToList();
                    // Requires at least one entry in Saat; an empty list makes this index throw.
                    var dPlanlamaSaati = TimeSpan.Parse(lSiraliSaatler[0].Saat);
                    var dPlanlamaTarihi = aReceteKayitTarih.KayitTarihi.Value.Date.Add(dPlanlamaSaati);
                    // A single slot that is already past the record time switches to interval mode
                    // with a one-minute spacing.
                    if (lSiraliSaatler.Count == 1)
                    {
                        if (dPlanlamaTarihi < aReceteKayitTarih.KayitTarihi)
                        {
                            lekle = 1;
                        }
                    }

                    // Interval mode: Doz1 doses spaced lekle minutes apart, all on the record day
                    // offset 0.
                    if (lekle > 0)
                    {
                        if (dPlanlamaTarihi < aReceteKayitTarih.KayitTarihi)
                        {
                            // A start earlier than the record time is moved to the record's hour
                            // and minute, seconds dropped.
                            dPlanlamaSaati = new TimeSpan(aReceteKayitTarih.KayitTarihi.Value.Hour,
                                aReceteKayitTarih.KayitTarihi.Value.Minute, 0);
                        }


                        // A null Doz1 makes the comparison false, so no rows are created.
                        for (int j = 0; j < orderUrunBilgi.Doz1; j++)
                        {
                            // TimeSpan normalises minutes over 59, e.g. start 08:00 with lekle 240
                            // gives 08:00, 12:00, 16:00; a total of 24 hours or more rolls into
                            // the next day when added to the date.
                            TimeSpan sPlanlama = (j > 0)
                                ? new TimeSpan(dPlanlamaSaati.Hours, dPlanlamaSaati.Minutes + (lekle * j),
                                    0)
                                : dPlanlamaSaati;
                            

                            Create2OrderSatirEkle(param.ReceteAyrintiId, sPlanlama, OrderStatus.beklemede,
                                param.ReceteId, 0, ref aSonAyrintiNo);
                        }
                    }
                    else
                    {
                        // Listed-times mode: one row per sorted time, with the next-day offset and
                        // status worked out per slot.
                        foreach (var expSaat in lSiraliSaatler)
                        {

                            int gunEkle = 0;
                            var durum = OrderStatus.beklemede;
                            var aExpSaat = TimeSpan.Parse(expSaat.Saat);
                            // Times before the cutoff are planned for the day after the record
                            // date.
                            if (lSaat.CompareTo(aExpSaat) >
                                0)
                            {
                                gunEkle = 1;
                            }
                            else if (orderUrunBilgi.TedaviZamaniGecmis)
                            {

                                // When the treatment time has already passed, same-day slots
                                // earlier than the current local clock time are created with the
                                // late-delivery-approved status instead of pending.
                                var aNowTimeSpan = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute,
                                    DateTime.Now.Second);
                                if (aNowTimeSpan.CompareTo(aExpSaat) > 0)
                                {
                                    durum = OrderStatus.GecikmeTesliOnaylandi;
                                }
                            }
                            Create2OrderSatirEkle(param.ReceteAyrintiId, aExpSaat, durum,
                                param.ReceteId, gunEkle, ref aSonAyrintiNo);
                        }
                        
                    }

                    // Hands the last created row Id back to the caller through the input object;
                    // the EHU check below receives it as well.
                    orderUrunBilgi.SonAyrintiNo = aSonAyrintiNo;
                    // Adds the dose delta computed before the row was overwritten to the matching
                    // bulk request.
                    IstemAdetiniSetEt(orderSatiri.IlacKodu.GetValueOrDefault(), orderSatiri.IstemNo.GetValueOrDefault(), aBirDoz);
                    var oResult = new OrderBaseResponseDto();
                    var dtoEhuKontrol = new DtoEhuKontrol()
                    {
                        OrderTuru = orderUrunBilgi.OrderTuru,
                        ReceteAyrintiId = orderUrunBilgi.ReceteAyrintiId,
                        ProtokolNo = aReceteKayitTarih.ProtokolNo,
                        UrunId = orderUrunBilgi.UrunId,
                        UrunAdi = orderUrunBilgi.UrunAdi,
                        AntibiyotikIlac = orderUrunBilgi.AntibiyotikIlac,
                        AntibiyotikTedaviOnayTuru = orderUrunBilgi.AntibiyotikTedaviOnayTuru.GetValueOrDefault(),
                        AntibiyotikUyariGun = orderUrunBilgi.AntibiyotikUyariGun,
                        OnkayitSiraNo = aReceteKayitTarih.KayitSiraNo,
                        ProfilaksiUygulanabilir = orderUrunBilgi.ProfilaksiUygulanabilir,
                        SonAyrintiNo = aSonAyrintiNo,
                        AntibiyotikTedaviTuru = (AntibiyotikTedaviTuru) orderSatiri.AntibiyotikTedaviTuru.GetValueOrDefault()
                    };

                    // The bool result is not used here; only the response's Success flag decides
                    // what is returned.
                    EhuKontroluYap(ref oResult, dtoEhuKontrol);
                    if (oResult.Success)
                    {
                        return oResult;
                    }
                }
            }

            return new OrderBaseResponseDto() {Success = true };
        }
        
        /// <summary>
        /// Re-reads the prescription on each call and saves each row at once, so the database Id is
        /// available for aSonAyrintiNo; nothing is added if the prescription is missing.
        /// </summary>
        private void Create2OrderSatirEkle(int receteAyrintiId,
            TimeSpan lSaat, OrderStatus durum, int orderId,
            int ekle,ref int aSonAyrintiNo)
        {
            var receteKayitTar=_context.Recete
                .Where(x => x.Id == orderId)
                .Select(s => new {s.KayitSiraNo, s.ProtokolNo, s.KayitTarihi}).FirstOrDefault();
            if (receteKayitTar != null)
            {
                // Planned moment = record date at midnight + ekle days + time of day, e.g. ekle 1
                // and 06:00 gives 06:00 on the following day.
                var planlama = receteKayitTar.KayitTarihi!.Value.Date.AddDays(ekle).Add(lSaat);
                
                var orderUygulama = new OrderUygulamaAyrinti()
                {
                    YuklenenSiraNo = 0, 
                    OrderHizmetId = receteAyrintiId,
                    PlanlamaSaati = planlama,
                    Durumu = durum,
                    ReceteNo = orderId
                };
                _context.OrderUygulamaAyrinti.Add(orderUygulama);
                _context.SaveChanges();
                aSonAyrintiNo = orderUygulama.Id;
            }
        }
        
        /// <summary>
        /// Upsert keyed by the detail number: updates the ReceteBilgileri row with that Id if
        /// present, otherwise inserts one, then saves in either case.
        /// </summary>
        internal void SetRecetebilgileri(int aReceteAyrintiNo,
            string aSeriNo,int aTeshis,string aAciklama,int aReceteTuru)
        {
             var aReceteBilgileri=_context.ReceteBilgileri.FirstOrDefault(x => x.Id == aReceteAyrintiNo);
                if (aReceteBilgileri !=null)
                {
                    aReceteBilgileri.Id =aReceteAyrintiNo;
                    aReceteBilgileri.ReceteTuru =aReceteTuru;
                    aReceteBilgileri.ReceteSerino =aSeriNo;
                    aReceteBilgileri.Teshis =aTeshis;
                    aReceteBilgileri.Aciklama = aAciklama;
                }
                else
                {
                    var aInsertYeni = new ReceteBilgileri()
                    {
                        Id = aReceteAyrintiNo, 
                        ReceteTuru = aReceteTuru,
                        ReceteSerino = aSeriNo,
                        Teshis = aTeshis, 
                        Aciklama = aAciklama
                    };
                    _context.ReceteBilgileri.Add(aInsertYeni);
                }
                _context.SaveChanges();

        }
        
        /// <summary>
        /// Adds aAdet to the first bulk request line matching drug code and request number; does
        /// nothing when no line matches.
        /// </summary>
        private void IstemAdetiniSetEt(decimal aIlacKodu, decimal aIstemNo, float aAdet)
        {
            var aTopluIstem = _context.TopluIstemAyrinti
                .FirstOrDefault(x =>
                    x.IlacKodu == aIlacKodu 
                    && x.IstemNo == aIstemNo);
            if (aTopluIstem != null)
            {
                aTopluIstem.Adet = aTopluIstem.Adet + aAdet;
                _context.SaveChanges();
            }
        }
        
        /// <summary>
        /// Returns true when a warning or consultation was written into cevap and the order should
        /// be held; false when the check is disabled, skipped, passed or the approval was recorded.
        /// </summary>
        internal bool EhuKontroluYap<TCevap>(ref TCevap cevap,DtoEhuKontrol aEhuKontrol) 
            where TCevap : OrderBaseResponseDto, new()
        {

            // The whole check is governed by a program constant, and suggestion-type orders are
            // never checked.
            if (!_pConstantsSvc.GetProgConstBool("EHU_ONAY_KONTROL_DEVREDE"))
            {
                return false;
            }
            if (aEhuKontrol.OrderTuru == OrderType.Oneri)
            {
                return false;
            }

            //Antibiyotik tedavileri kontrol ediliyor
            
            bool aOnbesYasAltinaEhuKontroluYapma=_pConstantsSvc.GetProgConstBool("ONBES_YAS_ALTINA_EHU_KONTROLU_YAPMA"); 
             var aOnkayitInfo = _context.Onkayit.Where(x => x.Id == aEhuKontrol.OnkayitSiraNo)
                .Select(s => new {Id = s.Id, DogumTarihi = s.DogumTarihi}).FirstOrDefault();
            if (aOnkayitInfo != null)
            {
                if (aEhuKontrol.AntibiyotikIlac)
                {
                    var aDogumTarihi = aOnkayitInfo.DogumTarihi;
                    // With the under-15 exemption enabled, only patients whose computed age
                    // exceeds 15 are checked; without it, every antibiotic order is.
                    if (!aOnbesYasAltinaEhuKontroluYapma || InpatientUtil.YasHesapla(aDogumTarihi) > 15)
                    {
                        // A positive warning-day value means the usage day limit was exceeded,
                        // which blocks with a warning before any approval logic runs.
                        if (aEhuKontrol.AntibiyotikUyariGun > 0)
                        {
                            SetUyari(ref cevap, $"Antibiyotik Kullanım Gün Sınırını Aştınız.");
                            return true;
                        }

                        if (aEhuKontrol.AntibiyotikTedaviOnayTuru != null)
                        {
                            var aTedaviOnayTuru =
                                AntibiyotikTedaviKontroluYap(aEhuKontrol.ProtokolNo.GetValueOrDefault(),
                                    aEhuKontrol.ReceteAyrintiId.GetValueOrDefault(),
                                    aEhuKontrol.UrunId.GetValueOrDefault(),
                                    aEhuKontrol.ProfilaksiUygulanabilir,
                                    aEhuKontrol.AntibiyotikTedaviOnayTuru.Value, aEhuKontrol.AntibiyotikTedaviTuru);
                            // When approval is required and the patient's record allows EHU
                            // approval, an approval entry of type EksikBilgi is stored against the
                            // last administration row and the order passes.
                            if (aTedaviOnayTuru.EhuOnayIste)
                            {
                                if (EhuOnayiVerebilir((decimal) aEhuKontrol.OnkayitSiraNo.GetValueOrDefault()))
                                {
                                    var aOnkayitSiraNo =aEhuKontrol.OnkayitSiraNo.GetValueOrDefault();
                                    var aPrescriptionDetailId =
                                        Convert.ToInt32(aEhuKontrol.ReceteAyrintiId);
                                   
                                    EhuOnayKaydet(aKonsSiraNo:(int)AntibiyotikOnayTuru.EksikBilgi, aEhuKontrol.SonAyrintiNo,aOnkayitSiraNo, 0,aPrescriptionDetailId);
                                    return false;
                                }

                                // Otherwise the treatment is marked as not EHU-approved, the
                                // response is flagged for consultation with this detail's Id, and
                                // the order is held.
                                EhuOtomatikOnay(aTedaviOnayTuru.AntibiyotikTedaviTuru, OrderStatus.EhuOnayAlmadi,
                                    aEhuKontrol.ReceteAyrintiId.GetValueOrDefault());
                                cevap.Consulte = true;
                                cevap.PrescriptionDetailId = aEhuKontrol.ReceteAyrintiId;
                                SetUyari(ref cevap, "Ehu Onayı İçin Konsulte Edin");

                                return true;
                            }
                            else if (aTedaviOnayTuru.AntibiyotikTedaviTuru == AntibiyotikTedaviTuru.Profilaksi)
                            {
                                //Propilaksi Kontrolü
                                var aRecete = _context.ReceteAyrinti.FirstOrDefault(x => x.Id == aEhuKontrol.ReceteAyrintiId);
                                if (aRecete != null)
                                {
                                    // For prophylaxis no approval is needed; the treatment type is
                                    // stored on the detail row as the enum's GetHashCode value.
                                    aRecete.AntibiyotikTedaviTuru = aTedaviOnayTuru.AntibiyotikTedaviTuru.GetHashCode();
                                    _context.SaveChanges();
                                }

                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
