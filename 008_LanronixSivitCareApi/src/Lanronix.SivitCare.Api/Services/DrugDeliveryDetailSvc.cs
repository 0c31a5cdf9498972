/*
 * Reads and writes drug delivery detail rows by supplying the entity-specific hooks that the
 * generic CRUD base class uses. Those hooks copy request fields onto the entity, stamp who changed
 * it and when, remove rows and project rows into response objects. GetAllAsync lists every detail
 * row whose TutanakNo equals a given parent id, using that same projection.
 */
using System.Linq.Expressions;
using System.Net;
using Lanronix.SivitCare.Api.Model;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public class DrugDeliveryDetailSvc:CrudSvc<IlacTeslimDetay, DrugDeliveryDetailRes, DrugDeliveryDetailReq>
,IDrugDeliveryDetailSvc
{
    public DrugDeliveryDetailSvc(SivitCareContext context,IStringLocalizer<SivitCareRes> localizer,ICurrentUserSvc currentUserSvc) : base(context, localizer,currentUserSvc)
    {
    }

    protected override DbSet<IlacTeslimDetay> Table => _context.IlacTeslimDetay;

    public async Task<StatusDto<IEnumerable<DrugDeliveryDetailRes>>> GetAllAsync(int parentId)
    {
        StatusDto<IEnumerable<DrugDeliveryDetailRes>> status=new StatusDto<IEnumerable<DrugDeliveryDetailRes>>()
        {
            Result = await _context.IlacTeslimDetay.Where(w => w.TutanakNo == parentId).Select(ToDto()).ToListAsync()
        };
        // An empty list still comes back as the result; only the status changes, to NoContent.
        if (!status.Result.Any())
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    protected override void AddOtherProperty(IlacTeslimDetay entity)
    {
        // The base class fills its own fields first; then the time and current user are set here,
        // overwriting anything the base may have set for those two.
        base.AddOtherProperty(entity);
        entity.TransactionDate = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;
    }

    protected override Task AddValidAsync(StatusDto<DrugDeliveryDetailRes> status,DrugDeliveryDetailReq dto)
    {
        // No extra checks are made here, so a request never fails validation at this step.
        return Task.CompletedTask;
    }

    protected override void Delete(ref IlacTeslimDetay entity)
    {
        // The row is removed from the set, not flagged.
        Table.Remove(entity);
    }

    protected override void ToEntity(ref IlacTeslimDetay entity,DrugDeliveryDetailReq dto)
    {
        entity.Miktar=dto.Amount;
        entity.IlacNo=dto.DrugId;
        entity.MiadTarihi=dto.ExpiryDate;
        entity.TutanakNo=dto.ParentId;
    }

    protected override Expression<Func<IlacTeslimDetay, DrugDeliveryDetailRes>> ToDto()
    {
        // Null columns become defaults, so a missing amount reads as 0. User and DrugName come
        // from lookups inside the same expression, so they are evaluated as part of the query.
        return d=>new DrugDeliveryDetailRes()
        {
            Amount=d.Miktar.GetValueOrDefault(),
            Id=d.Id,
            DrugId=d.IlacNo.GetValueOrDefault(),
            ExpiryDate=d.MiadTarihi.GetValueOrDefault(),
            ParentId=d.TutanakNo.GetValueOrDefault(),
            User=_context.Kullanicilar.FirstOrDefault(w=>w.Id==d.TransactionByUser).AdSoyad,
            DrugName=_context.Atc.FirstOrDefault(w=>w.Id==d.IlacNo.GetValueOrDefault()).AtcAdi
        };
    }
}
