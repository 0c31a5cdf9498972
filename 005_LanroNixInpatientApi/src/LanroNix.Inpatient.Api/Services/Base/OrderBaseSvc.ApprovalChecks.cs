/*
 * Answers yes/no questions about an order's stock and administration records, each one a query on
 * the shared _context. RezerveStokMevcut nets stock entry rows against the rows that draw from
 * them. The two product checks are exact opposites: a product is returnable only while it has no
 * recorded administration, and it can be marked finished only once it has one. OrderOnayKontrol
 * checks a program constant before it looks for pending doctor approvals.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        internal bool RezerveStokMevcut(decimal aReceteAyrintiNo)
        {
            try
            {
                // Each "G" row linked to this detail counts its own quantity (null as 0) minus the
                // sum of rows whose GirisDetayNo points at it, and the results are added up. For
                // example, an entry of 10 with draws of 4 and 6 nets to 0, giving false.
                var miktar = _context.ServisStokGirisCikis
                    .Where(g => (
                        g.OrderAyrintiNo == aReceteAyrintiNo)
                        && g.DevirGirisCikis == "G"
                    )
                    .GroupBy(g => new { g.Id })
                    .Select(x => new
                    {
                        miktar = x.Sum(s => s.Miktar ?? 0) - (_context.ServisStokGirisCikis.Where(c => c.GirisDetayNo == x.Key.Id).Sum(p => p.Miktar) ?? 0)
                    })
                    .Sum(t => t.miktar);

                return (miktar - 0) > 0;

            }
            catch (Exception)
            {
                // Any failure of the query reads as no stock being available.
                return false;
            }
        }


        internal bool OnayliUrunGeriIadeEdilebilirmi(OrderUygulamaBilgisi uygulamaBilgisi)
        {
            // Looks for a recipe detail row with Uygulandi above zero that matches the visit, the
            // request number (null as 0) and the product.
            var uygulanmisVar = _context.ReceteAyrinti.Join(_context.Recete, ra => ra.ReceteNo, r => r.Id,
                                (ra, r) => new { ra, r })
                                .Where(
                                    x => (x.ra.Uygulandi ?? 0) > 0 &&
                                    x.r.KayitSiraNo == uygulamaBilgisi.VisitId &&
                                    (x.ra.IstemNo ?? 0) == uygulamaBilgisi.OrderAyrintiIstemNo &&
                                    x.ra.IlacKodu == uygulamaBilgisi.UrunSirano
                                )
                                .Select(q => new { rId = q.r.Id, raId = q.ra.Id }).Any();

            return !uygulanmisVar;
        }

        internal bool OnayliUrunBittiOlarakIsaretlenebilirmi(OrderUygulamaBilgisi uygulamaBilgisi)
        {
            return !OnayliUrunGeriIadeEdilebilirmi(uygulamaBilgisi);
        }

        internal bool OrderOnayKontrol(decimal orderSirano)
        {
            // When the constant is off, this always returns false.
            if (_pConstantsSvc.GetProgConstBool("ORDER_DR_ONAYI_OLMADAN_ISTEM_YAPAMASIN"))
            {

                // True while any doctor approval for this order still has no acceptance date.
                return _context.DoktorBekleyenOnaylar.Any(
                    p => p.KabulTarihi == null && p.KaynakId == orderSirano
                );

            }
            else
                return false;
        }
    }
}
