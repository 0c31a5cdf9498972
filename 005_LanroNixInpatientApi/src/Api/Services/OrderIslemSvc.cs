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
        public async Task<StatusDto<OrderApplyDetailDto>> GetApplyDetail(decimal id)
        {
            var data = new StatusDto<OrderApplyDetailDto>();
            var result = await (from oua in _context.OrderUygulamaAyrinti.Where(o => o.Id == id).AsQueryable().OrderBy(o => o.Id)
                                join k in _context.Kullanicilar on (decimal?)oua.UygulayanId equals k.Id into kj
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
            if (result != null)
            {
                // Uygulamanın iptali aciklamaya yazılmadığı için bu şekilde bir yol aldım..
                var cancellationExplanation = await _context.OrderUygulamaHareket.
                    Where(x => x.OrderUygulamaNo == id &&
                    x.IptalTarihi == null &&
                    x.Tur == (int)OrderUygulamaHareketTuru.IPTAL).
                    Select(x => x.Aciklama).
                    FirstOrDefaultAsync();

                result.Note = cancellationExplanation;
            }
            data.Result = result;
            return data;
        }

        public async Task<StatusDto<IEnumerable<OrderApplyDetailDto>>> GetPatientResultDetailSelecTable(decimal recipeDetailId)
        {
            var data = new StatusDto<IEnumerable<OrderApplyDetailDto>>();
            var serviceDetailInfo = await (from roa in _context.OrderUygulamaHareket
                                           join orda in _context.OrderUygulamaAyrinti on (decimal?)roa.OrderUygulamaNo equals orda.Id into ordaj
                                           from orda in ordaj.DefaultIfEmpty()
                                           where roa.OrderUygulamaAyrintiId == recipeDetailId
                                           orderby roa.Tarih descending
                                           select new OrderApplyDetailDto
                                           {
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

            if (serviceDetailInfo == null || serviceDetailInfo.Count == 0)
            {
                data.AddInfo("Kayit bulunamadi");
                data.Result = null;
                return data;
            }
            else
            {
                data.AddSuccess("Basariyla olusturuldu");
                data.Result = serviceDetailInfo;
                return data;
            }
        }
    }
}
