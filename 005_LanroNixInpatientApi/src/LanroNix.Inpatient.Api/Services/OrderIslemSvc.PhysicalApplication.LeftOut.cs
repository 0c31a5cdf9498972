/*
 * Handles order operations for inpatients: bulk status changes that also add one history row per
 * order, lookups of order details by prescription-order number or by prescription, and recording a
 * physical administration. A status change loads the matching orders, sets their status, adds log
 * rows built from the same query, and saves once. A physical application stages a detail row and
 * then calls _hbysSvc to sync the administration. Only if that call succeeds does it save inside a
 * transaction, copy the sync outcome into the response, and report bin consumption before
 * committing.
 */
using AutoMapper.QueryableExtensions;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Entry;
using LanroNix.Inpatient.Api.Model.Hbys;
using LanroNix.Inpatient.Api.Model.Query;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Signing;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        public async Task<StatusDto<OrderBaseResponseDto>> SaveAsync(ApplyCancelEntry entry)
        {
            // This query runs twice: once to update the tracked orders and once for the projection
            // below. An empty OrderId list matches nothing, so no rows change or get logged.
            var orders = _context.Orders.Where(x => entry.OrderId.Contains(x.OrderId));
            await orders.ForEachAsync(x => x.OrderStatus = entry.OrderStatus);

            _context.OrderHareketler.AddRange(
                        orders.Select(x => new OrderHareketler
                        {
                            Pesel = entry.Pesel,
                            RecipeNo = x.RecipeNo,
                            OrderStatus = entry.OrderStatus,
                            OrderLogType = entry.OrderStatus == Ef.Entities.Enums.OrderStatus.ApplyCancelled ? OrderLogType.UygulamaIptali : OrderLogType.Cezalandirildi,
                            OrderType = x.OrderType,
                            RecipeOrderNo = x.RecipeOrderNo,
                            ServiceUnitId = x.ServiceUnitId,
                            PharmacyUnitId = x.PharmacyUnitId,
                            MasterResource = x.OrderMaterial.MasterResource,
                            Quantity = x.Quantity,
                            AdministrationPeriod = x.AdministrationPeriod,
                            CreatedDate = DateTime.UtcNow,
                            ModifiedDate = DateTime.UtcNow,
                            CreatedBy = entry.Pracode,
                            ModifiedBy = entry.Pracode
                        })
                    );
            // A single save writes both the status updates and the new log rows.
            await _context.SaveChangesAsync();

            return base.Return(new OrderBaseResponseDto());
        }

        public async Task<StatusDto<OrderDetailDto>> SaveAsync(decimal id)
        {
            // This overload only reads. It projects the first order whose RecipeOrderNo equals id,
            // or returns null data when none matches.
            return this.Return(await _context.Orders.Where(x => x.RecipeOrderNo == id).ProjectTo<OrderDetailDto>(_mapper.ConfigurationProvider).FirstOrDefaultAsync());
        }

        public async Task<StatusDto<IEnumerable<OrderDetailDto>>> GetAllByRecipe(decimal recipeId)
        {
            // Only active orders of the prescription are returned; an unknown recipeId yields an
            // empty list.
            return this.Return(await _context.Orders.Where(c => c.RecipeNo == recipeId && c.Activity == RecordActivity.Active).ProjectTo<OrderDetailDto>(_mapper.ConfigurationProvider).ToListAsync() as IEnumerable<OrderDetailDto>);
        }

        public async Task<StatusDto<OrderApplyResultDto>> PhysicalApplicationAsync(OrderApplyRequestDto entry)
        {
            var resultModel = new OrderApplyResultDto();
            // Uses the current principal's Pracode when the request gives no performer.
            var pracode = string.IsNullOrEmpty(entry.PerformerPracode) ? _principal.Pracode : entry.PerformerPracode;

            this._context.OrderUygulamaAyrintis.Add(new OrderUygulamaAyrinti()
            {
                Order = await _context.Orders.FirstAsync(c => c.RecipeOrderNo == entry.RecipeOrderId),
                Aciklama = entry.Aciklama,
                Pracode = pracode,
                Status = Ef.Entities.Enums.OrderStatus.PhysicalApplied,
                OrderLogType = OrderLogType.MobilUygulandi,
                UygulamaZamani = entry.UygulamaZamani,
            });


            var imResult = await this._hbysSvc.SyncMedicamentProcessAsync(
                AdministrationRequest.CreateRequest(await this._context.Orders.FirstAsync(c => c.RecipeOrderNo == entry.RecipeOrderId), OrderSource.INTERNAL, pracode, entry.Aciklama, entry.UygulamaZamani, entry.Islemler)
            );

            // On failure the sync messages are returned and the staged detail row is never saved.
            if (!imResult.IsSucceeded)
                return this.ReturnError<OrderApplyResultDto>(imResult.Messages);

            // The transaction starts after the external sync, so it covers only the local save and
            // the bin consumption call.
            var trans = await _context.Database.BeginTransactionAsync();
            await _context.SaveChangesAsync();
            // Data is itself awaited here to obtain the administration outcome that fills the
            // response.
            var result = await imResult.Data!;
            resultModel.Status = result.Status;
            resultModel.ApplyTime = result.ApplyTime;
            resultModel.Errors.AddRange(result.Errors);
            resultModel.Warnings.AddRange(result.Warnings);

            await this.InformTheBinConsumptionAsync(entry);
            await trans.CommitAsync();

            return this.Return(resultModel);
        }
    }
}
