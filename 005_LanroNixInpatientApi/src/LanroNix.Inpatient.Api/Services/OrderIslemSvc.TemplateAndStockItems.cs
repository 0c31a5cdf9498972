/*
 * Saves order templates and draws items out of stock for a patient visit. AddTemplate updates the
 * template row with the given Id, or inserts a new one when Id is 0, stamping the current user,
 * session and time, and reports the saved Id. AddItemsFromStock checks the quantity, the visit and
 * the stock-tracking record in turn, stopping at the first failure with a message. It then hands a
 * stock-exit entry to ServisStogundanCikisYap and copies back its success flag and error message.
 * Validation failures come back inside Result rather than as exceptions.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using static System.Formats.Asn1.AsnWriter;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Utils.Extensions;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;
using System.Net.NetworkInformation;
using Onkayit = LanroNix.Inpatient.Ef.Entities.Onkayit;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using System.Data.SqlClient;
using System.Security.Policy;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.EntityFrameworkCore.Query.Internal;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.Extensions.Configuration.UserSecrets;
using System.Linq.Expressions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Npgsql.EntityFrameworkCore.PostgreSQL.Storage;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        public async Task<StatusDto<OrderBaseResponseDto>> AddTemplate(OrderTemplateDto entry)
        {
            var response = new OrderBaseResponseDto { };
            try
            {
                // Loads the existing template when the Id matches and otherwise starts from a
                // fresh entity, so the same method serves for both create and update.
                var order = await _context.OrderSablon.FirstOrDefaultAsync(x => x.Id == entry.Id) ?? new OrderSablon();
                order.Tanim = entry.Definition;
                order.Aciklama = entry.Explanation;
                // A null Active flag defaults to 1.
                order.Aktif = entry.Active ?? 1;
                order.Doktor = entry.DoctorId;
                order.IslemYapan = _currentUser.UserId;
                order.IslemTarihi = DateTime.Now;
                order.OturumKodu = _currentUser.Sid;
                order.GosterimSekli = entry.ImpressionsType;

                // Only Id 0 registers the new entity with the context; a template loaded by Id is
                // already tracked, so SaveChanges writes its changed fields.
                if (entry.Id == 0)
                {
                    _context.OrderSablon.Add(order);

                }
                // For an inserted row, EF Core fills in the generated key here, which lets the
                // response return order.Id.
                _context.SaveChanges();
                response = new OrderBaseResponseDto
                {
                    Success = true,
                    Id = order.Id,
                    WarningMessage = "Şablon Kayıt Edildi."
                };
                return new StatusDto<OrderBaseResponseDto> { Result = response };
            }
            catch (Exception ex)
            {
                _logger.LogError("AddTemplate", ex);
                // The warning text uses the message two inner exceptions deep, falling back to the
                // first inner exception's message; with no inner exception it is just the "Hata"
                // prefix.
                return new StatusDto<OrderBaseResponseDto>
                {
                    Result = response = new OrderBaseResponseDto
                    {
                        Success = false,
                        Id = 0,
                        Warning = true,
                        WarningMessage = "Hata" + (ex.InnerException?.InnerException?.Message ?? ex.InnerException?.Message)
                    }
                };
            }
        }
        public async Task<StatusDto<StatusDto>> AddItemsFromStock(AddItemsFromStockEntry entry)
        {
            var status = new StatusDto<StatusDto>();

            // Zero and negative quantities are rejected before any database query runs.
            if (entry.Quantity <= 0)
            {
                status.Result = new StatusDto
                {
                    IsSuccess = false,
                    Msg = "Quantity sıfırdan büyük olmalı"
                };
                return status;
            }

            // Only the visit's existence is checked; no visit data is loaded.
            var visit = await _context.Onkayit.AnyAsync(x => x.Id == entry.VisistId);

            if (!visit)
            {
                status.Result = new StatusDto
                {
                    IsSuccess = false,
                    Msg = "Hasta bilgisi bulunamadı"
                };
                return status;
            }
            // Projects just the product code and stock sub-code of the stock-tracking row that the
            // entry names.
            var stock = await _context.StokTakip
                .Where(x => x.Id == entry.StockFollowId)
                .Select(s => new
                {
                    s.IlacKodu,
                    s.StokAltKodu
                })
                .FirstOrDefaultAsync();

            if (stock == null)
            {
                status.Result = new StatusDto
                {
                    IsSuccess = false,
                    Msg = "StockFollowSirano ait stok bilgisi bulunamadı"
                };
                return status;
            }

            // A missing product code becomes 0, the expiry is left at DateTime.MinValue, and the
            // transaction date falls back to the current time; the movement type is always an
            // exit.
            var servisStogundanCikisYapEntry = new ServisStogundanCikisYapGiris
            {
                StokTakipSirano = entry.StockFollowId,
                UrunSirano = stock.IlacKodu ?? 0,
                CikilacakMiktar = entry.Quantity,
                Miat = new DateTime(),
                StokKodu = Convert.ToDecimal(stock.StokAltKodu),
                IslemTarihi = entry.TransactionDate ?? DateTime.Now,
                OnkayitSiraNo = entry.VisistId,
                StokHareketTuru = StokHareketTurleri.Cikis
            };

            // The stock deduction itself happens in ServisStogundanCikisYap; this method only maps
            // its Success and ErrorMsg onto the result.
            var orderBaseResponseDto = ServisStogundanCikisYap(servisStogundanCikisYapEntry);
            status.Result = new StatusDto
            {
                IsSuccess = orderBaseResponseDto.Success,
                Msg = orderBaseResponseDto.ErrorMsg
            };
            return status;
        }


    }
}
