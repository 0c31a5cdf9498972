/*
 * Maps movement-restriction requests onto HareketKisitlama rows for the generic CRUD service base,
 * which supplies the workflow and calls these overrides. Request fields are copied into the
 * entity, AddOtherProperty stamps the current user and session, and deletion removes the row
 * outright.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums.Restriction;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services;

public class MoveRestrictionSvc : CrudSvc<HareketKisitlama, MoveRestrictionRes, MoveRestrictionReq>
{
    public MoveRestrictionSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }

    /// <summary>
    /// Points the base class's queries and changes at the context's HareketKisitlama set.
    /// </summary>
    protected override DbSet<HareketKisitlama> Table => _context.HareketKisitlama;

    /// <summary>
    /// Adds nothing to the status, so no request is rejected here.
    /// </summary>
    protected override Task AddValidAsync(StatusDto<MoveRestrictionRes> status, MoveRestrictionReq dto)
    {
        return Task.CompletedTask;
    }

    protected override void AddOtherProperty(HareketKisitlama entity)
    {
        // Base properties are set first, then the user id and session id are written over them.
        base.AddOtherProperty(entity);
        entity.IslemYapan = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;
    }

    protected override void Delete(ref HareketKisitlama entity)
    {
        // Marks the entity Deleted in EF Core, so the row is removed when the context saves.
        Table.Remove(entity);
    }

    protected override void ToEntity(ref HareketKisitlama entity, MoveRestrictionReq dto)
    {
        entity.OnkayitId = dto.PreRegisterId;
        entity.KayitTarihi = dto.Date;
        entity.BagliBolge = dto.RestrictionArea.GetEnumValue<RestrictionArea>();
        entity.KisitlamaSekli = (int)dto.RestrictionMethod;
        // The optional lookups are cast to int?, so a null value stays null in the entity, while
        // RestrictionMethod is cast to a plain int.
        entity.Ekipman = (int?)dto.Equipment.GetEnumValue<RestrictionEquipment>();
        entity.BagBolgeKontrolu = (int?)dto.RestrictionAreaControl.GetEnumValue<RestrictionAreaControl>();
        entity.FizikselKontrol = (int?)dto.PhysicalControl.GetEnumValue<PhysicalControl>();
        entity.PsikolojikKontrol = (int?)dto.PsychologicalControl.GetEnumValue<PsychologicalControl>();
        entity.Hemsire = dto.Nurse;
        entity.GozlemNotu = dto.Note;
        entity.KontrolAraligi = dto.ControlRange;
        entity.MobilizasyonAraligi = dto.MobilizationRange;
        // Taken from the server's local clock on every mapping, not from the request.
        entity.IslemTarihi = DateTime.Now;
    }

    protected override Expression<Func<HareketKisitlama, MoveRestrictionRes>> ToDto()
    {
        return entity => new MoveRestrictionRes();
    }
}
