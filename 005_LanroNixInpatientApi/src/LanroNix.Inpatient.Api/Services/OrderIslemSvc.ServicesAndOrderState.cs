/*
 * Lists the services the current user may see and updates single prescription detail rows. Each
 * method reads through the shared _context and _currentUser and wraps its outcome in a StatusDto.
 * The update methods save through the same context, and when they reject input they return an
 * OrderBaseResponseDto with Success false. The two update methods are independent and need no call
 * order.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model;
using LanroNix.Model.Dto;
using LanroNix.Model.Enums;
using LanroNix.Utils.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq;
using EfEntity = LanroNix.Inpatient.Ef.Entities;


namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        public async Task<StatusDto<IEnumerable<ServiceListDto>>> GetServisList()
        {
            return new StatusDto<IEnumerable<ServiceListDto>>()
            {
                Result = await (from sy in _context.ServisYetki
                    join o in _context.ServisAlt on sy.ServisAlt equals o.Id
                    where sy.Kullanici == _currentUser.UserId && o.Goster == null && o.SabitKurumId == _currentUser.InstutionId
                    select new ServiceListDto
                    {
                        // Distinct works on the projected Id and Name pair, so a user with several
                        // ServisYetki rows for one ServisAlt sees it once; the list is then sorted
                        // by Name.
                        Id = o.Id,
                        Name = o.ServisAdi
                    }).Distinct().OrderBy(x => x.Name).ToListAsync()
            };

        }



        public async Task<StatusDto<OrderBaseResponseDto>> SetOrderState(RequestActionDto entry)
        {
            OrderBaseResponseDto result = new OrderBaseResponseDto();
            // A null entry gives a failure result before any database access.
            if (entry == null)
            {
                result.ErrorMsg = "Reçete Ayrinti Bilgisi Set Edilmemiş.";
                result.Success = false;

                return new StatusDto<OrderBaseResponseDto>() { Result = result };
            }
            // When no row matches, prescDetail is null, so the null-conditional comparison below
            // is false and the failure branch runs, just as for a row whose Durumu is not New.
            var prescDetail = _context.ReceteAyrinti.FirstOrDefault(w => w.Id == entry.PrescriptionDetailId);
            if (prescDetail?.Durumu == OrderStatus.New)
            {
                // IstemYapildi and IstemYapilsin are always set as a pair: New with "T" when
                // Aktif, NotThereInStock with "F" otherwise.
                if (entry.Aktif)
                {
                    prescDetail.IstemYapildi = PharmacyRequestStatus.New;
                    prescDetail.IstemYapilsin = "T";
                }
                else
                {
                    prescDetail.IstemYapildi = PharmacyRequestStatus.NotThereInStock;
                    prescDetail.IstemYapilsin = "F";
                }

                _context.SaveChanges();
                result.Success = true;
            }
            else
            {
                result.Success = false;
                result.ErrorMsg = "Reçete ayrıntı durumu istem durumlarını değiştirmeye uygun değil.";
            }

            return new StatusDto<OrderBaseResponseDto>() { Result = result };
        }

        public async Task<StatusDto<OrderBaseResponseDto>> SetPrescriptionDetailStockNumber(decimal prescriptionDetailId, int? stockNumber)
        {
            OrderBaseResponseDto result = new OrderBaseResponseDto();
            try
            {
                var prescDetail = _context.ReceteAyrinti.FirstOrDefault(x => x.Id == prescriptionDetailId);
                if (prescDetail != null)
                {

                    // A null stockNumber clears ServisStokId rather than skipping the update.
                    prescDetail.ServisStokId = stockNumber;
                    _context.SaveChanges();
                    result = new OrderBaseResponseDto()
                    {
                        Success = true,
                        WarningMessage = "Stok no güncellendi."
                    };
                    return new StatusDto<OrderBaseResponseDto> () { Result = result };
                    

                }
              
                // Unlike the success result, the not-found result also sets Warning to true.
                result = new OrderBaseResponseDto()
                {
                    Success = false,
                    Warning = true,
                    WarningMessage = "Reçete ayrıntı bulunamadı."
                };
                 return new StatusDto<OrderBaseResponseDto> () { Result = result };
                

             }
            catch (Exception exc)
            {
                _logger.LogError("SetPrescriptionDetailStockNumber", exc);
                // The text comes from the second-level inner exception, else the first-level one;
                // the outer exception's own Message is not used, so an exception with no inner
                // exception leaves nothing after the colon.
                result = new OrderBaseResponseDto()
                {
                    Success = false,
                    Warning = true,
                    WarningMessage = $"SetPrescriptionDetailStockNumber Hata:{exc.InnerException?.InnerException?.Message ?? exc.InnerException?.Message}"
                };
                return new StatusDto<OrderBaseResponseDto> () { Result = result };
                

            }
        }

    }
}
