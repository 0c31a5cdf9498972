// Left out of the build (see LanroNix.Inpatient.Api.csproj): duplicates DeleteDetail of OrderIslemSvc.Operations.cs and uses Stok/StokParti, which exist nowhere
// These members were moved here unchanged from OrderIslemSvc.RequestAndDelete.cs in the same folder.
using LanroNix.AspNetCore.Helpers;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Kabul;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using LanroNix.Utils.Helper;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        /// <summary>
        /// Deletes an order detail together with its dependants. Child application rows go through
        /// _uygulamaDetayIslemiSvc.Sil. Open application rows of the same request are removed, and
        /// so are the request's stock rows when the program constant says so. All removals made
        /// here are saved together at the end.
        /// </summary>
        public async Task<StatusDto<StatusDto>> DeleteDetail(int recipeDetailId)
        {
            StatusDto<StatusDto> status = new StatusDto<StatusDto>();

            // Filtering on the primary key gives at most one row; it is read here only for its
            // request number.
            var orderAyrintiList = await _context.ReceteAyrinti.Where(p => p.Id == recipeDetailId).Select(p => new { p.IstemNo }).ToListAsync();
            // Distinct non-null request numbers; the list is empty when the detail is missing or
            // has no IstemNo.
            var TalepnoList = orderAyrintiList.Where(x => x.IstemNo != null).Select(x => x.IstemNo.Value).GroupBy(row => row).Select(s => s.Key).ToList();

            var orderAyrinti = _context.ReceteAyrinti.FirstOrDefault(p => p.Id == recipeDetailId);

            // Application rows that point at this detail through OrderAyrintiId1.
            var soyOrderUygulamaAyrintiList = await _context.OrderUygulamaAyrinti.Where(p => p.OrderAyrintiId1 == recipeDetailId).Select(p => new { p.Id }).ToListAsync();

            foreach (var item in soyOrderUygulamaAyrintiList)
            {
                // The first failed child deletion returns its status at once, skipping every
                // removal below.
                StatusDto result = _uygulamaDetayIslemiSvc.Sil(item.Id).Result.Result;
                if (!result.IsSuccess)
                {
                    status.Result = result;
                    return status;
                }
            }

            // A null IstemNo is compared as 0, and only rows still in the open state are picked up
            // for removal.
            var enjTakipList = await _context.OrderUygulamaAyrinti.Where(p => TalepnoList.Contains(p.IstemNo ?? 0) && (int)p.Durumu == (int)(OrderStatus.Acik)).ToListAsync();

            // This constant decides whether the request's Stok and StokParti rows are deleted
            // along with the detail.
            var receteSil = _recipeConstantsSvc.GetProgConstBool("RECETE_SILINDIGINDE_TALEP_DETAY_DE_SILSIN_MI");

            if (orderAyrinti != null)
            {
                if (receteSil)
                {
                    if (orderAyrinti.IstemNo != null)
                    {
                        // Removes the Stok rows of the request first, then the StokParti rows
                        // whose id is the request number.
                        List<Stok> talepDetayList = _context.Stok.Where(x => x.StokParti == orderAyrintiList[0].IstemNo).ToList();

                        foreach (var item in talepDetayList)
                        {
                            _context.Stok.Remove(item);
                        }

                        var talepListesi = _context.StokParti.Where(p => p.Id == orderAyrintiList[0].IstemNo).ToList();

                        if (talepListesi.Count > 0)
                        {
                            foreach (var talep in talepListesi)
                            {
                                _context.StokParti.Remove(talep);
                            }
                        }
                    }
                }
            }

            for (var x = 0; x < enjTakipList.Count; x++)
            {
                _context.OrderUygulamaAyrinti.Remove(enjTakipList[x]);
            }

            // When the detail is missing, the application rows collected above are still removed.
            if (orderAyrinti != null)
                _context.ReceteAyrinti.Remove(orderAyrinti);

            // One save commits every removal marked in this method.
            _context.SaveChanges();

            // On this path the status is returned without a Result.
            return status;
        }
    }
}
