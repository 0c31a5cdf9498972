/*
 * Stores and reads active-ingredient allergy records by filling in the CrudSvc overrides. Table
 * names the set, ToEntity copies request fields, AddOtherProperty stamps who, in which session and
 * when, Delete removes the row, and ToDto maps rows to responses. Two extra queries return one
 * person's allergy records newest first and the active-ingredient catalogue sorted by name. Both
 * return NoContent when nothing matches.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using LanroNix.Model.Dto;
using System.Linq.Expressions;
using Microsoft.Extensions.Localization;
using System.Net;

namespace Lanronix.SivitCare.Api.Services;
public class ActiveIngredientAllergySvc : CrudSvc<ActiveIngredientAllergy, ActiveIngredientAllergyRes, ActiveIngredientAllergyReq>, IActiveIngredientAllergySvc
{
    public ActiveIngredientAllergySvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {

    }
    protected override DbSet<ActiveIngredientAllergy> Table => _context.ActiveIngredientAllergy;
    public async Task<StatusDto<IEnumerable<ActiveIngredientAllergyRes>>> GetAllByPreRegisterId(int preRegisterId)
    {
        var status = new StatusDto<IEnumerable<ActiveIngredientAllergyRes>>();
        List<ActiveIngredientAllergyRes> results = new();
        // Reuses the ToDto expression so the same mapping serves lookups by KimlikNo. Records are
        // sorted newest first by IslemTarihi.
        results.AddRange(Table.Where(x => x.KimlikNo == preRegisterId).Select(ToDto()).OrderByDescending(x => x.IslemTarihi));
        status.Result = results;
        // An empty list is still set as Result, so callers get an empty collection together with
        // the NoContent status rather than null.
        if (!results.Any())
        {
            status.Set(HttpStatusCode.NoContent);
        }
        return status;
    }
    public async Task<StatusDto<IEnumerable<ActiveIngredientItemRes>>> GetActiveIngredients()
    {
        var status = new StatusDto<IEnumerable<ActiveIngredientItemRes>>();
        List<ActiveIngredientItemRes> results = new();
        // Lists only catalogue rows whose Aktif is exactly 1. The sort runs after projection, so
        // Name orders by EtkinMaddeAdi.
        results.AddRange(_context.MedicineActiveIngredient.Where(x => x.Aktif == 1).Select(x => new ActiveIngredientItemRes
                                                                                                               {
                                                                                                                   Id = x.Id,
                                                                                                                   Name = x.EtkinMaddeAdi,
                                                                                                                   Code = x.EtkinMaddeKodu
                                                                                                               }).OrderBy(x => x.Name));
        status.Result = results;
        if (!results.Any())
        {
            status.Set(HttpStatusCode.NoContent);
        }
        return status;
    }
    protected override Task AddValidAsync(StatusDto<ActiveIngredientAllergyRes> status, ActiveIngredientAllergyReq dto)
    {
        // Adds no checks of its own, so no request is rejected at this step.
        return Task.CompletedTask;
    }
    protected override void AddOtherProperty(ActiveIngredientAllergy entity)
    {
        base.AddOtherProperty(entity);
        // These audit fields come only from the current user and clock. ToEntity never copies them
        // from the request, so clients cannot set them.
        entity.IslemYapan = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;
        entity.IslemTarihi = DateTime.Now;
    }
    protected override void Delete(ref ActiveIngredientAllergy entity)
    {
        // Removes the row itself rather than marking it inactive.
        Table.Remove(entity);
    }
    protected override Expression<Func<ActiveIngredientAllergy, ActiveIngredientAllergyRes>> ToDto()
    {
        return entity => new ActiveIngredientAllergyRes
        {
            Id = entity.Id,
            KimlikNo = entity.KimlikNo,
            IslemYapan = entity.IslemYapan,
            IslemTarihi = entity.IslemTarihi,
            OturumKodu = entity.OturumKodu,
            Belirtiler = entity.Belirtiler,
            Aciklama = entity.Aciklama,
            Doktor = entity.Doktor,
            EtkinMaddeKodu = entity.EtkinMaddeKodu,
            EtkinMaddeAdi = entity.EtkinMaddeAdi
        };
    }

    protected override void ToEntity(ref ActiveIngredientAllergy entity, ActiveIngredientAllergyReq dto)
    {
        // A request without an Id maps to 0.
        entity.Id = dto.Id ?? 0;
        entity.KimlikNo = dto.KimlikNo;
        entity.Belirtiler = dto.Belirtiler;
        entity.Aciklama = dto.Aciklama;
        entity.Doktor = dto.Doktor;
        entity.EtkinMaddeKodu = dto.EtkinMaddeKodu;
        entity.EtkinMaddeAdi = dto.EtkinMaddeAdi;
    }
}
