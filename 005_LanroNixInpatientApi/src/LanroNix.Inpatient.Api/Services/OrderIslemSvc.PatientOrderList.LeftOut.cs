// Left out of the build (see LanroNix.Inpatient.Api.csproj): written against another data model
// These members were moved here unchanged from OrderIslemSvc.OrderApply.cs in the same folder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Records;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Inpatient.Ef.Entities.ViewModels;
using LanroNix.Model.Dto;
using LanroNix.Model.V4.Enums;
using LanroNix.Utils.ArrayUtils;
using LanroNix.Utils.StringExtensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        public async Task<StatusDto<IEnumerable<PatientOrderListDto>>> GetPatientOrderList( decimal registrationOrderNumber, bool autoCreate = true,
            bool allOrders = false)
        {
            var orderList = await _context.OrderUygulamaBilgisi(registrationOrderNumber, autoCreate, allOrders);
            return new StatusDto<IEnumerable<PatientOrderListDto>> { Result = orderList  };
        }

        /// <summary>
        /// With Action true, the OrderUygulamaNotus rows whose Id equals entry.ID are deleted if
        /// the stop check allows it; with Action false, they are kept and a matching
        /// OrderUygulamaAyrinti row gets its StopNo set instead.
        /// </summary>
        public async Task<StatusDto<OrderBaseResponseDto>> OrderListUpdate(RequestActionDto entry)
        {
            var cls = new OrderBaseResponseDto();

            // The IsInvalid check below treats this list as the no-match case and ends the call
            // early with a failure message.
            var lApNotus = _context.OrderUygulamaNotus.Where(p => p.Id == entry.ID).ToList();

            if (lApNotus.IsInvalid())
            {
                cls.ErrorMsg = "Order Listesi Bulunamadı";
                cls.Success = false;
                return new StatusDto<OrderBaseResponseDto> { Result = cls };
            }

            if (entry.Action)
            {
                // The check gets each row's OrderUygulamaBilgisiId cast to decimal, along with
                // entry.StopType. It answers through its return value and hands back a message
                // through errMsg.
                if (OrderDcStopYapilabilirMi(lApNotus.Select(s => (decimal) s.OrderUygulamaBilgisiId).ToArray(), entry.StopType,out var errMsg))
                {
                    // The rows are removed and saved only after the check passes, so a refused
                    // stop leaves every row in place.
                    _context.OrderUygulamaNotus.RemoveRange(lApNotus);
                    _context.SaveChanges();
                    cls.ErrorMsg = _okMesaji;
                    cls.Success = true;
                    return new StatusDto<OrderBaseResponseDto> { Result = cls };
                }

                // On refusal, the check's own message becomes ErrorMsg.
                cls.ErrorMsg = errMsg;
                cls.Success = false;
                return new StatusDto<OrderBaseResponseDto> { Result = cls };
            }


            // Each row's OrderUygulamaBilgisiId is looked up as an OrderUygulamaAyrinti Id.
            foreach (var lAp in lApNotus)
            {
                var oDetails2 = _context.OrderUygulamaAyrinti.FirstOrDefault(p => p.Id == lAp.OrderUygulamaBilgisiId);

                // Rows with no matching detail are skipped without any error.
                if (oDetails2 != null)
                {
                    oDetails2.StopNo = 6;
                    // Saving inside the loop commits each update on its own, so updates made
                    // earlier remain if a later save throws.
                    _context.SaveChanges();
                }
            }

            // On this path cls is returned without setting ErrorMsg or Success, so callers see the
            // DTO's initial values.
            return new StatusDto<OrderBaseResponseDto> { Result = cls };
        }
    }
}
