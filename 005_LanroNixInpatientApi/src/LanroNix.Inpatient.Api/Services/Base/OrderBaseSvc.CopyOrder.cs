/*
 * Copies an existing order header into a new order record for a visit and checks whether a product
 * was already ordered in a visit. The copy resolves the target visit, then picks the service and
 * order date and, for date-based copies, a day limit. It saves the new header, then passes the new
 * id to the approval and detail-copy steps. The check joins order headers to their detail rows.
 */
using LanroNix.Inpatient.Api.Extensions;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using OrderNakilBilgisi = LanroNix.Inpatient.Api.Model.Dto.Entry.OrderNakilBilgisi;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        #region copy_group
        internal bool OrderKopyala<TOrder, TGiris, TCevap>(ref TCevap cevap, TGiris giris, TOrder order, OrderNakilBilgisi orderNakilBilgisi)
            where TOrder : BaseorderDto
            where TGiris : OrderDuplicateEntry
            where TCevap : OrderBaseResponseDto, new()
        {
            // Treatment-type copies target the visit the order was transferred to; every other
            // type stays on the entry's visit.
            var lOnkayitSirano = giris.VisitId;
            if (giris.OrderDuplicateType == OrderDuplicateType.Tedavi)
                lOnkayitSirano = orderNakilBilgisi.OrderTransferEdilenOnkayitSiraNo;

            // For inpatient visits (YatPol "Y") the inpatient protocol number is used; otherwise
            // the outpatient one.
            var lOnkayit = _context.Onkayit.Where(p => p.Id == lOnkayitSirano).Select(s => new
            {
                s.Id,
                s.PolSerAlt,
                s.YattigiServis,
                ProtokolNo = s.YatPol == "Y" ? s.YProtokolNo : s.ProtokolNo,
                s.YatPol,
                s.Doktor,
                s.PolSer
            }).FirstOrDefault();
            if (lOnkayit == null)
            {
                cevap = base.SetHata(ref cevap, "Onkayit Bilgisi Bulunamadı.", false);
                return false;
            }
            var PolSerAltId = lOnkayit.PolSerAlt ?? 0;

            var YatServisId = lOnkayit.YattigiServis ?? 0;
            // A set inpatient ward overrides the sub-service, so the copy is filed under the ward
            // the patient stays in.
            if (YatServisId > 0 && PolSerAltId != YatServisId) PolSerAltId = YatServisId;

            DateTime aIstemGiris;
            if (giris.OrderDuplicateType == OrderDuplicateType.Tarih)//Tüm tarihi girilen tarihe göre yaz.
            {
                if (!giris.Date.HasValue)
                {
                    // Without a given date, the copy is placed after the visit's latest order. If
                    // that order is today or later, the copy gets the next day at the current time
                    // of day. For example, last order tomorrow 09:00 and now 14:30 gives the day
                    // after tomorrow 14:30. Older or no orders (MinValue) give now.
                    var sonTarih = _context.Recete
                        .Where(p => p.Turu == ReceteOrder.Order
                            && p.YatPol == lOnkayit.YatPol
                            && p.ProtokolNo == lOnkayit.ProtokolNo
                            && p.KayitSiraNo == (int?)lOnkayitSirano)
                        .Max(p => p.KayitTarihi) ?? DateTime.MinValue;
                    var simdi = DateTime.Now;
                    var saat = new TimeSpan(simdi.Hour, simdi.Minute, simdi.Second);
                    aIstemGiris = sonTarih.Date >= DateTime.Today ? sonTarih.Date.Add(saat).AddDays(1) : simdi;
                }
                else
                {
                    aIstemGiris = giris.Date ?? DateTime.Now;
                }
                // The day limit is checked only for non-holiday dates. With a limit of 3 on the
                // 10th, a date of the 14th is rejected; a limit of zero or less disables the
                // check.
                if (!TatilGunu(aIstemGiris))
                {
                    var lGunSayisi = _pConstantsSvc.GetProgConstInt("ORDER_COGALTABILME_GUNU");
                    if (lGunSayisi > 0)
                    {
                        DateTime aCogaltmaTarihi = aIstemGiris.Date;
                        if (aCogaltmaTarihi > DateTime.Today.AddDays(lGunSayisi).Date)
                        {
                            cevap = SetHata(ref cevap, $"En fazla {lGunSayisi} günlük çoğaltabilirsiniz", false);
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Non-date copies keep the original order's date.
                aIstemGiris = order.OrderDate;//Order eklenirken seçilen tarih var ise o order tarihini kullan
            }

            var eskiRecete = _context.Recete
                .Where(p => p.Id == order.OrderId)
                .FirstOrDefault();

            Recete recete = new Recete();
            // All fields are copied from the source order, then Id is reset so the record is
            // inserted as a new row. Visit, doctor, service, requester and dates are overwritten
            // for the target.
            PropertyHelper.VeriAktar<Recete, Recete>(recete, eskiRecete);
            recete.Id = 0;
            recete.DoktorId = lOnkayit.Doktor; recete.ServisId = lOnkayit.PolSer;
            recete.ServisAltId = PolSerAltId;
            recete.IstemYapanId = _currentUser.UserId;
            recete.KayitTarihi = aIstemGiris;
            recete.KayitSiraNo = lOnkayit.Id;
            recete.KesinlestirmeTarihi = giris.OrderFinalize ? DateTime.Now : (DateTime?)null;
            _context.Recete.Add(recete);
            // Saved here so the generated Id exists before it is returned and used to attach the
            // copied detail rows.
            _context.SaveChanges();

            cevap.Id = recete.Id;

            this.OrderOnayEkle(order);

            this.OrderAyrintiKopyala(ref cevap, giris, order, orderNakilBilgisi, recete.Id);

            cevap.Success = true;
            return true;
        }
        #endregion
        #region get_group
        /// <summary>
        /// Returns true only when no detail row with this product code exists under any order of
        /// the visit, i.e. the product would be applied for the first time.
        /// </summary>
        internal bool GetIlkUygulamaKontrol(decimal aUrunSiraNo, decimal aOnkayitSiraNo)
        {
            return !
                (_context.Recete
                    .Join(_context.ReceteAyrinti,
                    r => r.Id,
                    ra => ra.ReceteNo,
                    (r, ra) => new { r, ra })
                    .Where(p => p.r.KayitSiraNo == (decimal?)aOnkayitSiraNo && p.ra.IlacKodu == (decimal?)aUrunSiraNo)
                    .Select(h => h.ra)
                    .Any());
        }
        #endregion
    }
}
