// Left out of the build (see LanroNix.Inpatient.Api.csproj): written for a newer framework generation (context, user, Content(), BaseResultCode, SaveOptions, ReceteAyrintiler, OrderUygulamalar); SetPrescriptionDetailStockNumber is built from OrderIslemSvc.ServicesAndOrderState.cs
// These members were moved here unchanged from OrderIslemSvc.cs in the same folder.
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.AspNetCore.Hbys;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Model;
using LanroNix.Model.Constants;
using LanroNix.Model.Enums;
using LanroNix.Model.Helper;
using LanroNix.Model.Settings;
using LanroNix.Utils.ExtensionMethods;
using Microsoft.Extensions.Primitives;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using LanroNix.Inpatient.Ef.Entities.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry.Base;
using Microsoft.Extensions.Configuration;
using LanroNix.Utils.Extensions;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Hosting;
using LanroNix.Inpatient.Ef.Entities.Constant;
using LanroNix.AspNetCore.ExtensionMethods;
using Microsoft.Net.Http.Headers;
using Microsoft.AspNetCore.Mvc;
using static LanroNix.Inpatient.Ef.Entities.ReceteAyrinti;
using LanroNix.Inpatient.Api.Helper;
using LanroNix.Inpatient.Api.Model.Dto.Request.Base;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        /// <summary>
        /// Finds one prescription detail row by id, writes stockNumber into StokKapsam and saves it
        /// with the current time and user. A null stockNumber clears the field.
        /// </summary>
        public async Task<StatusDto<OrderBaseResponseDto>> SetPrescriptionDetailStockNumber(int? stockNumber, decimal prescriptionDetailId)
        {
            var prescriptionDetail = await context.ReceteAyrintiler.Where(x => x.Id == prescriptionDetailId).FirstOrDefaultAsync();

            // When no row has this id, nothing is changed and Content is returned with
            // RecordsNotExpected.
            if (prescriptionDetail == null)
                return Content(null, BaseResultCode.RecordsNotExpected);

            prescriptionDetail.StokKapsam = stockNumber;

            // The Save result is returned as it is, so success or failure comes from Save.
            return await context.Save(new()
            {
                RecordDate = DateTime.Now,
                UserId = user.Id,
            });

        }
        /// <summary>
        /// Looks up the application by both OrderId and its own Id. An application id that belongs
        /// to a different order counts as not found and returns Content with RecordNotFound. Every
        /// detail line under the application gets the new date and the current user, and Save then
        /// runs once for all of them.
        /// </summary>
        public async Task<StatusDto<OrderBaseResponseDto>> UpdateOrderApplicationDateTime(UpdateOrderApplicationDateTimeEntry entry)
        {
            var application = await context.OrderUygulamalar.Where(x => x.OrderId == entry.OrderId && x.Id == entry.OrderApplicationId).FirstOrDefaultAsync();
            if (application == null)
                return Content(null, BaseResultCode.RecordNotFound);

            application.lOrderUygulamaAyrinti.ForEach(i =>
            {
                i.UygulamaTarih = entry.UygulamaTarih;
                i.UygulamaUserId = user.Id;
                // For example, a line with UzmanlikId 1 gets 2, and a line with UzmanlikId 3 gets
                // 0.
                i.HemsirelikIslemKontrol = (short)(i.UzmanlikId == 1 ? 2 : 0);  //doktorlardan gelip başkaı tarafından girilen uygulamalar onay içeriyor.
            });

            // Save runs even when the application has no detail lines.
            return await context.Save(new SaveOptions() { UserId = user.Id, WorkStationId = user.WorkStationId });
        }
    }
}
