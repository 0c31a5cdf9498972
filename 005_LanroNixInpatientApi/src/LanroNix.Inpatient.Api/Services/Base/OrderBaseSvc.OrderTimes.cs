/*
 * Holds helper checks used by the order services, which read data through the shared _context and
 * _currentUser. They answer three questions: whether a prescription line has been acted on or
 * added later, whether a product uses approved finishing for the user's institution, and whether a
 * tabela may still be changed. One method computes evenly spaced dose times across a day.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto.Response.Base;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanroNix.Inpatient.Api.Services.Base {

    public abstract partial class OrderBaseSvc : Disposable {

        internal bool ReceteIslemGormus(decimal? receteAyrintiId) {
            // Joins application details on OrderHizmetId and is true when any of them for this
            // prescription detail has a status past OrderStatus.Order.
            return _context.ReceteAyrinti.Join(_context.OrderUygulamaAyrinti,ra=>ra.Id,a=>a.OrderHizmetId,(ra, a) => new {ra,a }).Where(x=>x.ra.Id == receteAyrintiId && x.a.Durumu>OrderStatus.Order).Select(x=>x.ra.Id).Any();
        }

        internal List<string> GetSaatleriHesapla(DateTime tedaviBaslama, int doz1) {
            DateTime baslangicSaat= tedaviBaslama.Hour < 0? DateTime.Now : DateTime.Today.Add(tedaviBaslama.TimeOfDay);

            var ret = new List<string>();
            // A dose count of zero, a negative count or one above 24 gives an empty list.
            if (doz1 > 0 && doz1 <= 24) {
                // Example: start 08:30 and doz1 3 give an interval of 8, so the times are 8, 16
                // and 24 % 24 = 0, and the list is "8:30", "16:30", "0:30". Hours and minutes are
                // not zero-padded.
                decimal dozAralik = 24m / doz1;
                int baslangicSaati = baslangicSaat.Hour;
                int hesaplanacakSaat = baslangicSaati;
                for (int i = 0; i < doz1; i++) {
                    hesaplanacakSaat = baslangicSaati;
                    hesaplanacakSaat += Convert.ToInt32(Math.Round(dozAralik * i));
                    hesaplanacakSaat = hesaplanacakSaat % 24;
                    ret.Add($"{hesaplanacakSaat}:{baslangicSaat.Minute}");
                }
            }

            return ret;
        }

        internal bool SonradanEklendi(decimal receteId) {
            // True when any line of the prescription has a non-zero request number or has already
            // been applied.
            return _context.ReceteAyrinti.Any(x => x.ReceteNo == receteId && ((x.IstemNo ?? 0) != 0 || x.Uygulandi > 0));
        }

        internal bool GetOnayliBitisUrun(decimal urunId) {
            return
                (from u in _context.EczUrunKayit
                 where u.Id == urunId
                 join a in _context.EczUrunKayitAyar.Where(x => x.SabitKurumId == _currentUser.InstutionId)
                 on u.Id equals a.Id
                 into aj
                 from a in aj.DefaultIfEmpty()
                 select new { onayliBitis = a.OnayliBitis ?? u.OnayliBitis }
               )
                 .FirstOrDefault()?.onayliBitis == "T";
        }

        internal InpatientBaseResponse TabelaDetayaMudahaleEdilebilir(int tabelaId) {
            string mesaj = "";
            var tabela = _context.Tabela.Where(x => x.Id == tabelaId).Select(s=>new { s.Tarih,s.IslemYapan,s.KesinlestirmeTarihi,s.IptalTarihi,s.IptalAciklama}).FirstOrDefault();
            // The checks run in order and the first failing rule sets the message: missing,
            // another user, finalised, cancelled, or dated before today.
            if (tabela == null) {
                mesaj = "Tabela bulunamadı.Kontrol edilmesi";
            } else if (tabela.IslemYapan != _currentUser.UserId) {
                mesaj = $"Sadece kaydı oluşturan kullanıcı müdahale edebilir.";                
            } else if (tabela.KesinlestirmeTarihi != null) {
                mesaj = $"Kesinleştirlmiş order değiştirilemez.";
            } else if (tabela.IptalTarihi != null) {
                mesaj = $"İptal order değiştirilemez. İptal Nedeni :{tabela.IptalAciklama}";
            } else if (tabela.Tarih < DateTime.Today) {
                mesaj = $"Geçmiş tarihli order değiştirilemez.";
            }

            // An empty message means every check passed.
            if (!string.IsNullOrEmpty(mesaj)) {
                return new InpatientBaseResponse { Success = false, Message = mesaj };                
            } else {
                return new InpatientBaseResponse { Success = true, Message = "" };
            }
        }
    }
}
