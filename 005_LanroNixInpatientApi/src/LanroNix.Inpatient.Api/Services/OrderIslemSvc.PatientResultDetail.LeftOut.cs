// Left out of the build (see LanroNix.Inpatient.Api.csproj): written against another data model
// These members were moved here unchanged from OrderIslemSvc.ApplyDetail.cs in the same folder.
using LanroNix.Inpatient.Api.Model;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Api.Tools;
using LanroNix.Inpatient.Api.ViewModel;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;

using Microsoft.AspNetCore.Http;
using Microsoft.Data.SqlClient;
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
        /// Returns the OrderUygulamaHareket rows recorded for one OrderUygulamaAyrintiId, newest
        /// Tarih first, projected into OrderApplyDetailDto. An empty result is reported as info
        /// with a null Result.
        /// </summary>
        public async Task<StatusDto<IEnumerable<OrderApplyDetailDto>>> GetPatientResultDetailSelecTable(decimal recipeDetailId)
        {
            var data = new StatusDto<IEnumerable<OrderApplyDetailDto>>();
            // The left join casts OrderUygulamaNo to decimal? so it can be compared with the
            // detail Id. DefaultIfEmpty keeps movement rows that have no matching detail.
            var serviceDetailInfo = await (from roa in _context.OrderUygulamaHareket
                                           join orda in _context.OrderUygulamaAyrinti on (decimal?)roa.OrderUygulamaNo equals orda.Id into ordaj
                                           from orda in ordaj.DefaultIfEmpty()
                                           where roa.OrderUygulamaAyrintiId == recipeDetailId
                                           orderby roa.Tarih descending
                                           select new OrderApplyDetailDto
                                           {
                                               // Id comes from the row joined on OrderUygulamaNo.
                                               // Every other field is read through the
                                               // roa.OrderApplyDetail navigation.
                                               Id = orda.Id, //OrderApplyDetail Id
                                               OrderedServiceId = roa.OrderApplyDetail.OrderServisId,
                                               PatientNo = roa.OrderApplyDetail.OrderServis.HastaRecete.HastaNo,
                                               ScheduleTime = roa.OrderApplyDetail.PlanlamaSaati,
                                               PrescriptionId = roa.OrderApplyDetail.OrderServis.HastaRecete.ReceteNo,
                                               Result = roa.OrderApplyDetail.Sonuc,
                                               StockId = roa.OrderApplyDetail.StokKodu,
                                               ApplyTime = roa.OrderApplyDetail.UygulamaSaati,
                                               AppliedById = roa.OrderApplyDetail.UygulayanId,
                                               BillDetailId = roa.OrderApplyDetail.YuklenenSiraNo
                                           }).ToListAsync();

            // ToListAsync returns a list rather than null, so in practice the Count test decides
            // which branch runs.
            if (serviceDetailInfo == null || serviceDetailInfo.Count == 0)
            {
                data.AddInfo("Kayit bulunamadi");
                // No matches yield a null Result rather than an empty list, so callers must check
                // for null.
                data.Result = null;
                return data;
            }
            else
            {
                // A non-empty list is returned together with a success message.
                data.AddSuccess("Basariyla olusturuldu");
                data.Result = serviceDetailInfo;
                return data;
            }
        }
    }
}
