// Left out of the build (see LanroNix.Inpatient.Api.csproj): need _kmDbSvc and DTOs that exist nowhere (TreatmentListRequestEntry, AppointmentListDto)
// These members were moved here unchanged from OrderIslemSvc.TransferSignageToPrescription.cs in the same folder.
using LanroNix.AspNetCore.Services;
using LanroNix.Core.Security;
using LanroNix.Core.Security.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Model.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Data;
using LanroNix.Utils.Extensions;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Utils;
using Microsoft.Extensions.Options;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Hbys.Dtos;
using OrderCheckRequestEntry = LanroNix.Inpatient.Api.Model.Dto.Entry.OrderCheckRequestEntry;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Inpatient.Api.Model.Dto.IslemTakip;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        /// <summary>
        /// Builds one TreatmentListDto per appointment returned by GetAllAppointments. Each carries
        /// the patient's name, TC number and treatments mapped field by field from the treatment
        /// list of that appointment's RandevuNo. The status starts as GENERIC_ERROR with Success
        /// false. Success is set to true only after the loop completes.
        /// </summary>
        public async Task<StatusDto<IEnumerable<TreatmentListDto>>> FindTreatmentList(TreatmentListRequestEntry request)
        {
            var status = new StatusDto<IEnumerable<TreatmentListDto>> { Code = StatusDtoValues.Code.GENERIC_ERROR, Success = false };

            var result = new List<TreatmentListDto>();

            // SearchString is checked before TCNo. When both are empty, only the name message is
            // returned.
            if (string.IsNullOrEmpty(request.SearchString))
            {
                status.Code = StatusDtoValues.Code.SERVICE_REQUEST_ERROR_BAD_DATA;
                status.ErrorMessage = "isim boş olamaz";
                return status;
            }

            if (string.IsNullOrEmpty(request.TCNo))
            {
                status.Code = StatusDtoValues.Code.SERVICE_REQUEST_ERROR_BAD_DATA;
                status.ErrorMessage = "tcno boş olamaz";
                return status;


            }
            // Appointments are processed one at a time. Each awaits a separate GetTreatmentList
            // call, so n appointments mean n sequential calls.
            foreach (var itemsQ in (await GetAllAppointments(request)))
            {
                var getTreatmentList = await _kmDbSvc.GetTreatmentList(itemsQ.RandevuNo);

                var newCustomer = new TreatmentListDto
                {
                    Name = itemsQ.Name,
                    Surname = itemsQ.Surname,
                    TcNo = itemsQ.TcNo,
                    Treatments = getTreatmentList.Result.Result.Select(s => new TreatmentList
                    {
                        BarcodeNo = s.BarcodeNo,
                        HimsOrderId = s.HimsOrderId,
                        EndDate = s.EndDate,
                        HimsPrescriptionId = s.HimsPrescriptionId,
                        HimsDrugInfo = s.HimsDrugInfo,
                        ProductId = s.ProductId,
                        ProductName = s.ProductName,
                        PatientId = s.PatientId,
                        PharmacyNotes = s.PharmacyNotes,
                        OrderNo = s.OrderNo,
                        PrecautionIds = s.PrecautionIds,
                        StartDate = s.StartDate,
                        HimsAdministrationUserId = s.HimsAdministrationUserId,
                        DrugLabel = s.DrugLabel
                    }).ToList()
                };

                

                newCustomer.Treatments.GetExeDateToday();

                result.Add(newCustomer);
            }

            status.Success = true;
            status.Result = result;

          

            return status;
        }

        /// <summary>
        /// Gets the admission dates for the TC number, then searches each date's appointment list
        /// with the name string. For each date, only the first match is kept. The result has one
        /// entry per date, so two dates that find the same appointment add it twice.
        /// </summary>
        public async Task<List<AppointmentListDto>> GetAllAppointments(TreatmentListRequestEntry request)
        {
            var dates = await _kmDbSvc.GetAppointmentNo(request.TCNo);

            List<AppointmentListDto> appointListQ = new List<AppointmentListDto>();

            foreach (var item in dates.Result.Result)
            {
                var d = item.KabulTarihi;

                // The date is sent as day.month.four-digit year. A null KabulTarihi makes d.Value
                // throw.
                var tempQ = await _kmDbSvc.GetAppointmentList(d.Value.ToString("dd.MM.yyyy"), request.SearchString);

                // FirstOrDefault gives null when no appointment matches on that date, and that
                // null is still added to the list.
                var findAppointments = tempQ.Result.Result.FirstOrDefault();

                appointListQ.Add(findAppointments);
            }

            return appointListQ;
        }
    }
}
