/*
 * Loads one applied-order detail record by id and returns it wrapped in a StatusDto, with the name
 * of the user who applied it. When the record exists, a second query fills its Note with the
 * explanation from an uncancelled cancellation movement for the same record.
 */
using LanroNix.Inpatient.Api.Model;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;

using Microsoft.AspNetCore.Http;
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
        /// When no record matches the id, the returned StatusDto carries a null Result.
        /// </summary>
        public async Task<StatusDto<OrderApplyDetailDto>> GetApplyDetail(decimal id)
        {
            var data = new StatusDto<OrderApplyDetailDto>();
            // The left join keeps the record even when UygulayanId matches no user, in which case
            // AppliedBy comes back null. ScheduleTimeStr likewise stays null when PlanlamaSaati
            // has no value.
            var result = await (from oua in _context.OrderUygulamaAyrinti.Where(o => o.Id == id).AsQueryable().OrderBy(o => o.Id)
                                join k in _context.Kullanicilar on oua.UygulayanId equals k.Id into kj
                                from k in kj.DefaultIfEmpty()
                                select new OrderApplyDetailDto
                                {
                                    Id = oua.Id,
                                    OrderedServiceId = oua.OrderHizmetId,
                                    ScheduleTime = oua.PlanlamaSaati,
                                    PrescriptionId = oua.ReceteNo,
                                    Result = oua.Sonuc,
                                    StockId = oua.StokKodu,
                                    ApplyTime = oua.UygulamaSaati,
                                    AppliedById = oua.UygulayanId,
                                    BillDetailId = oua.YuklenenSiraNo,
                                    AppliedBy = k.FullName,
                                    Status = oua.Durumu,
                                    ScheduleTimeStr = oua.PlanlamaSaati == null ? null : oua.PlanlamaSaati.Value.ToShortTimeString()
                                }).FirstOrDefaultAsync();
            // The note is taken from the first IPTAL movement of this record whose own IptalTarihi
            // is null, meaning that movement has not itself been cancelled.
            if (result != null)
            {
                // Uygulamanın iptali aciklamaya yazılmadığı için bu şekilde bir yol aldım..
                var cancellationExplanation = await _context.OrderUygulamaHareket.
                    Where(x => x.OrderUygulamaNo == id &&
                    x.IptalTarihi == null &&
                    x.Tur == OrderUygulamaHareketTuru.IPTAL).
                    Select(x => x.Aciklama).
                    FirstOrDefaultAsync();

                // Note becomes null when no such movement exists, replacing whatever the
                // projection produced.
                result.Note = cancellationExplanation;
            }
            // Only Result is set here; the wrapper's other fields keep their defaults.
            data.Result = result;
            return data;
        }

    }
}
