/*
 * Helpers on the order base service that work through the shared `_context`. One stamps open
 * `Iptal`-type `OrderUygulamaHareket` rows with the current time and `_currentUser`. One projects
 * a `Recete` row into a `BaseorderDto` and adds approval status. One reports whether a date is a
 * weekend or appears in `PerTatiller`.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;

using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;

using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services.Base;

public abstract partial class OrderBaseSvc : Disposable
{
    internal void TedaviBitirUygulamaNotuIptal(int uygulamaId)
    {
        // Only rows whose `IptalTarihi` is still default are picked, so rows stamped earlier keep
        // their original time and user.
        var notlar = (_context.OrderUygulamaHareket.Where(x => x.OrderUygulamaNo == uygulamaId
           && x.IptalTarihi == default
           && x.Tur == OrderUygulamaHareketTuru.Iptal)
                    .ToList());

        foreach (var item in notlar)
        {
            item.IptalTarihi = DateTime.Now;
            item.IptalEden = _currentUser.UserId;
        }

        // Nothing is saved when no rows matched.
        if (notlar.Any())
        {
            _context.SaveChanges();
        }
    }


    internal BaseorderDto OrderBilgisiGetir(decimal orderSirano)
    {
        // `Id` is cast to decimal to match the parameter. A null `KayitTarihi` becomes
        // `DateTime.MinValue`.
        var order = _context.Recete.Where(r => (decimal)r.Id == orderSirano)
            .Select(r => new BaseorderDto
            {
                OrderId = r.Id,
                VisitId = r.KayitSiraNo,
                OrderDate = r.KayitTarihi ?? DateTime.MinValue,
                OrderedById = r.DoktorId,
                SubDepartmentId = r.ServisAltId,
                ApproveDate = r.KesinlestirmeTarihi,
                ProtocolNo = r.ProtokolNo,
                PatientClass = r.YatPol
            }).FirstOrDefault();

        if (order is null) return null;

        // Approval is filled by a separate call after the query, only when a row was found.
        order.Approved = OrderOnayKontrol((decimal)order.OrderId);

        return order;
    }

    internal bool TatilGunu(DateTime tarih)
    {
        // Saturday and Sunday return true without a query. Weekdays are compared by `tarih.Date`,
        // so the time of day is dropped.
        if ((tarih.DayOfWeek != DayOfWeek.Sunday) &&
            (tarih.DayOfWeek != DayOfWeek.Saturday))
        {
            return _context.PerTatiller.Any(p => p.Tarih == tarih.Date);
        }
        else { return true; }
    }
}
