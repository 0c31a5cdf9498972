/*
 * Stores and reads patient restriction detail records, converting between request DTOs, the EF
 * entity and response DTOs. The overridden hooks supply the entity-specific steps for the
 * inherited CRUD operations, while GetAllAsync lists every detail under one parent restriction.
 * Reads and GetAllAsync share the ToDto projection, so it also runs inside database queries.
 * Yes/no fields are written through an extension method and read back by comparing with "T".
 */
using System.Linq.Expressions;
using System.Net;
using Lanronix.SivitCare.Api.Model;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public class PatientRestrictionDetailSvc : CrudSvc<IcPatientRestrictionDetail, PatientRestrictionDetailRes, PatientRestrictionDetailReq>, IPatientRestrictionDetailSvc
{
    public PatientRestrictionDetailSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc) { }

    protected override DbSet<IcPatientRestrictionDetail> Table => _context.IcPatientRestrictionDetail;

    /// <summary>
    /// Filters by the parent restriction id and projects each row with ToDto in the same query.
    /// </summary>
    public async Task<StatusDto<IEnumerable<PatientRestrictionDetailRes>>> GetAllAsync(int parentId)
    {
        var status = new StatusDto<IEnumerable<PatientRestrictionDetailRes>>();
        status.Result = await _context.IcPatientRestrictionDetail
            .Where(w => w.HastaKisitlamaId == parentId)
            .Select(ToDto())
            .ToListAsync();

        // An empty match still returns an empty list as Result, but the status is set to NoContent
        // so callers can tell "none found" apart from a normal result.
        if (!status.Result.Any()) status.Set(HttpStatusCode.NoContent);

        return status;
    }

    /// <summary>
    /// Accepts every add request without extra checks and completes at once.
    /// </summary>
    protected override Task AddValidAsync(StatusDto<PatientRestrictionDetailRes> status, PatientRestrictionDetailReq dto)
    {
        return Task.CompletedTask;
    }

    protected override void Delete(ref IcPatientRestrictionDetail entity)
    {
        // Removes the row from the set instead of flagging it, so a later save deletes it for
        // good.
        Table.Remove(entity);
    }

    protected override void AddOtherProperty(IcPatientRestrictionDetail entity)
    {
        // Runs the base property setup first, then stamps the current user. ToDto later resolves
        // this user to the User name.
        base.AddOtherProperty(entity);
        entity.TransactionByUser = _currentUserSvc.UserId;
    }

    /// <summary>
    /// Copies every request field onto the entity, including the parent link and the date.
    /// </summary>
    protected override void ToEntity(ref IcPatientRestrictionDetail entity, PatientRestrictionDetailReq dto)
    {
        entity.Beslenme = dto.Nutrition;
        entity.Davranis = dto.Behaviour;
        entity.Dolasim = dto.Circulation;
        // The four yes/no flags are turned into strings here. ToDto maps them back to booleans by
        // comparing with "T".
        entity.Eliminasyon = dto.Elimination.ToStringReturnYesNo();
        entity.Hijyen = dto.Hygiene.ToStringReturnYesNo();
        entity.Komplikasyon = dto.Complication;
        entity.Mobilizasyon = dto.Mobilization.ToStringReturnYesNo();
        entity.DegerlendirmeNotu = dto.Description;
        entity.KomplikasyonAciklama = dto.ComplicationOther;
        entity.OksijenIhtiyaci = dto.OxygenDemand.ToStringReturnYesNo();
        entity.HastaKisitlamaId = dto.PatientRestrictionId;
        entity.KisitliBolgeIsisi = dto.RestrictedZoneTemp;
        entity.TransactionDate = dto.Date;
        entity.DegerlendirenHemsire = dto.NurseId;
        entity.BagliBolgeninKontrolu = dto.ControlOfTiedArea;
        entity.Ekipman = dto.Equipment;
        entity.FizikselKontrol = dto.PhysicalCheck;
        entity.PsikolojikKontrol = dto.PsychologicalCheck;
        entity.RamseySedasyon = dto.RamseySedation;
        entity.TakipSuresi = dto.TrackingTime;
    }

    /// <summary>
    /// Built as an expression tree so the whole mapping, with its user lookups, can run as a query.
    /// Example: Hijyen "T" gives Hygiene true, while any other value or null gives false. Behaviour
    /// falls back to its type's default when Davranis is null. User and NurseNameSurname are null
    /// when no matching user exists.
    /// </summary>
    protected override Expression<Func<IcPatientRestrictionDetail, PatientRestrictionDetailRes>> ToDto() => d => new PatientRestrictionDetailRes
    {
        Behaviour = d.Davranis.GetValueOrDefault(),
        Circulation = d.Dolasim,
        Complication = d.Komplikasyon,
        Date = d.TransactionDate,
        Description = d.DegerlendirmeNotu,
        Elimination = d.Eliminasyon == "T",
        Hygiene = d.Hijyen == "T",
        Mobilization = d.Mobilizasyon == "T",
        OxygenDemand = d.OksijenIhtiyaci == "T",
        Nutrition = d.Beslenme,
        Id = d.Id,
        RestrictedZoneTemp = d.KisitliBolgeIsisi,
        ComplicationOther = d.KomplikasyonAciklama,
        User = _context.Kullanicilar.Where(w => w.Id == d.TransactionByUser).Select(s => s.AdSoyad).FirstOrDefault(),
        PatientRestrictionId = d.HastaKisitlamaId,
        NurseId = d.DegerlendirenHemsire,
        NurseNameSurname = _context.Kullanicilar.Where(w => w.Id == d.DegerlendirenHemsire).Select(s => s.AdSoyad).FirstOrDefault(),
        ControlOfTiedArea = d.BagliBolgeninKontrolu,
        Equipment = d.Ekipman,
        PhysicalCheck = d.FizikselKontrol,
        PsychologicalCheck = d.PsikolojikKontrol,
        RamseySedation = d.RamseySedasyon,
        TrackingTime = d.TakipSuresi,
    };
}
