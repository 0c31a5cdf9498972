/*
 * Answers working-hours questions for orders: the latest planned application time of an order
 * detail, and whether a pre-registration record may give EHU approval. Approval first comes from a
 * "T" flag on the record's service, sub-service or doctor. Failing those, the current time is
 * checked against the current user's institution hours from Sabit, together with TatilGunu or the
 * doctor's out-of-hours flag, as a program constant selects.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Utils;
using System;
using System.Linq;
using LanroNix.Inpatient.Api.Services.Contracts;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        internal DateTime? OrderSonUygulamaZamani(int orderayrintino)
        {
            // Takes the greatest PlanlamaSaati among the application rows whose OrderHizmetId
            // equals the given detail number.
            var PlanlanmisTarih = _context.OrderUygulamaAyrinti.Where(x => x.OrderHizmetId == orderayrintino).Max(m => m.PlanlamaSaati);
            if (PlanlanmisTarih != null)
            {
                return PlanlanmisTarih;
            }
            return null;
        }
        internal bool EhuOnayiVerebilir(decimal onkayitid) {
            bool EhuOnayiVerebilir = false;
            var onk = _context.Onkayit.Where(o => o.Id == onkayitid).Select(o => new {
                o.PolSer,
                o.PolSerAlt,
                o.Doktor
            }).FirstOrDefault();
            var servis = _context.Servis.Where(x => x.Id == onk.PolSer).Select(s => new { s.EhuOnayiVerebilir }).FirstOrDefault();
            var servisAlt = _context.ServisAlt.Where(x => x.Id == onk.PolSerAlt).Select(s => new { s.EhuOnayiVerebilir }).FirstOrDefault();
            var doktor = _context.DoktorBilgileri.Where(x => x.Id == onk.Doktor).Select(s => new { s.EhuOnayiVerebilir }).FirstOrDefault();
            var MesaiSaatleriDisindaVeTatillerde = _context.DoktorBilgileri.Where(x => x.Id == onk.Doktor).Select(s => new { s.EhuOnayiVerebilirMesaiDisi }).FirstOrDefault();

            // Any one of the three "T" flags grants approval; a missing row yields null through ?.
            // and counts as not granted.
            if (servis?.EhuOnayiVerebilir == "T" || servisAlt?.EhuOnayiVerebilir == "T" || doktor?.EhuOnayiVerebilir == "T")
            {
                EhuOnayiVerebilir = true;
            }

            if (EhuOnayiVerebilir == false)
            {
                DateTime tarih = DateTime.Now;
                TimeSpan saat = DateTime.Now.TimeOfDay;
                // When the constant is on, a holiday or out-of-hours time grants approval for
                // everyone; otherwise out-of-hours only grants it when the doctor's
                // EhuOnayiVerebilirMesaiDisi is "T".
                if (_pConstantsSvc.GetProgConstBool("MESAI_SAATLERI_DISINDA_VE_TATILLERDE_EHU_ONAY_ZORUNLULUK_KALDIR") == true)
                {
                    if (TatilGunu(tarih) == true || MesaiSaatleriDisindaKontrol(saat) == true)
                    {
                        EhuOnayiVerebilir = true;
                    }
                }
                else
                {
                    if (MesaiSaatleriDisindaKontrol(saat) == true)
                    {
                        if (MesaiSaatleriDisindaVeTatillerde?.EhuOnayiVerebilirMesaiDisi == "T")
                        {
                            EhuOnayiVerebilir = true;
                        }
                    }
                }
            }

                return EhuOnayiVerebilir;
            }
            /// <summary>
            /// Returns true when the time lies outside the institution's hours parsed from
            /// MesaiBaslangic and MesaiBitis; both bounds count as inside. With 08:00 to 17:00,
            /// 17:00 gives false and 17:01 gives true.
            /// </summary>
            public bool MesaiSaatleriDisindaKontrol(TimeSpan kontrol_edilecek_saat)
            {
                var MesaiSaatleri = _context.Sabit.Where(x => x.SabitKurumId == _currentUser.InstutionId).Select(x => new
                {
                    baslangic_saat = x.MesaiBaslangic,
                    bitis_saat = x.MesaiBitis
                }).FirstOrDefault();
                bool sonuc = false;
                TimeSpan baslangic = TimeSpan.Parse(MesaiSaatleri.baslangic_saat);
                TimeSpan bitis = TimeSpan.Parse(MesaiSaatleri.bitis_saat);
                if (kontrol_edilecek_saat >= baslangic && kontrol_edilecek_saat <= bitis)
                {
                    sonuc = false;
                }
                else
                {
                    sonuc = true;
                }
                return sonuc;
            }
        }
}
