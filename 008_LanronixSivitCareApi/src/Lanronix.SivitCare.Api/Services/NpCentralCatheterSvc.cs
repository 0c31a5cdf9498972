/*
 * Saves and lists central catheter prevention checklist rows for a pre-registration (OnkayitId) on
 * top of the generic CrudSvc base. This class supplies the base with its DbSet, an entity mapper
 * (ToEntity), a projection (ToDto), a soft-delete rule and a stamping hook. Checklist answers are
 * written as integers or a string flag in ToEntity and decoded in ToDto, so the two methods must
 * change together. GetAllAsync is the only query written in this class; it returns visible rows
 * newest first.
 */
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
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services;

/// <summary>
/// Hemşire önlem formu: santral kateter enfeksiyonu önleme paketi (HMS_SANTRAL_KATETER_ONLEM). Şablon: NpKiIyeSvc.
/// </summary>
public class NpCentralCatheterSvc : CrudSvc<HmsSantralKateterOnlem, NpCentralCatheterRes, NpCentralCatheterReq>, INpCentralCatheterSvc
{
    public NpCentralCatheterSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc)
        : base(context, localizer, currentUserSvc)
    {
    }

    /// <summary>
    /// Points the generic base at this form's DbSet; GetAllAsync also reads through it.
    /// </summary>
    protected override DbSet<HmsSantralKateterOnlem> Table => _context.HmsSantralKateterOnlem;

    public async Task<StatusDto<IEnumerable<NpCentralCatheterRes>>> GetAllAsync(int preRegisterId)
    {
        var status = new StatusDto<IEnumerable<NpCentralCatheterRes>>();

        // Goster == null keeps only rows that Delete has not marked. Because ToDto is an
        // expression, Select runs the projection in the database and only the mapped columns are
        // read.
        var result = await Table
            .Where(w => w.OnkayitId == preRegisterId && w.Goster == null)
            .OrderByDescending(o => o.Tarih)
            .Select(ToDto())
            .ToListAsync();

        status.Result = result;

        // An empty result still leaves an empty list in Result; only the status changes, to 204 No
        // Content.
        if (!result.Any())
            status.Set(HttpStatusCode.NoContent);

        return status;
    }

    /// <summary>
    /// The base hook runs first. Then the row is stamped with the server's local time
    /// (DateTime.Now, not UTC) and the current user's id.
    /// </summary>
    protected override void AddOtherProperty(HmsSantralKateterOnlem entity)
    {
        base.AddOtherProperty(entity);
        entity.TransactionDate = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;
    }

    /// <summary>
    /// This form adds no checks of its own: the status is left as given and an already completed
    /// task is returned.
    /// </summary>
    protected override Task AddValidAsync(StatusDto<NpCentralCatheterRes> status, NpCentralCatheterReq dto)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Soft delete: the row stays in the table with Goster = -1, which the Goster == null filter in
    /// GetAllAsync then hides.
    /// </summary>
    protected override void Delete(ref HmsSantralKateterOnlem entity)
    {
        entity.Goster = -1;
    }

    /// <summary>
    /// Copies each request field onto its column. Id, Goster and the transaction stamp fields are
    /// not touched here.
    /// </summary>
    protected override void ToEntity(ref HmsSantralKateterOnlem entity, NpCentralCatheterReq dto)
    {
        entity.Tarih = dto.Date;
        entity.OnkayitId = dto.PreRegisterId;
        entity.YapilanIslem = dto.Process;
        entity.SkTipi = dto.Type;
        entity.SkKullanimAmaci = dto.PurposeOfUsage;
        entity.SkTakmaSekli = dto.InsertionType;
        entity.SkTakanKisi = dto.InsertionBy;
        // Checklist answers go through ToIntReturnOneTwo. ToDto reads a stored 1 as true and any
        // other non-null number as false; for example, a stored 2 comes back as false.
        entity.SkTakIlkBasarili = dto.IsItSuccessfulOnTheFirstTry.ToIntReturnOneTwo();
        entity.SkBasarisizDegisen = dto.IfUnsuccessfulHasThePersonChanged.ToIntReturnOneTwo();
        entity.TakmaOncesiElHijen = dto.HandHygiene.ToIntReturnOneTwo();
        entity.TakmaOncesiCiltAntisepsis = dto.SkinAntisepsis.ToIntReturnOneTwo();
        entity.TakmaOncesiCiltKuruma = dto.SkinDrying.ToIntReturnOneTwo();
        entity.HastaUstuTamKapatma = dto.SterileDrape.ToIntReturnOneTwo();
        entity.TakmadaEldiven = dto.SterileGlove.ToIntReturnOneTwo();
        entity.TakmadaOnluk = dto.SterileGown.ToIntReturnOneTwo();
        entity.TakmadaBone = dto.SterileBone.ToIntReturnOneTwo();
        entity.TakmadaMaske = dto.SterileMask.ToIntReturnOneTwo();
        entity.SahaSterilKoruma = dto.FieldSterile.ToIntReturnOneTwo();
        entity.TakmadaYardimEldiven = dto.AuxiliarySterileGlove.ToIntReturnOneTwo();
        entity.TakmadaYardimOnluk = dto.AuxiliarySterileGown.ToIntReturnOneTwo();
        entity.TakmadaYardimBone = dto.AuxiliarySterileBone.ToIntReturnOneTwo();
        entity.TakmadaYardimMaske = dto.AuxiliarySterileMask.ToIntReturnOneTwo();
        entity.YardimciSahaSterilKoruma = dto.AuxiliaryFieldSterile.ToIntReturnOneTwo();
        entity.IslemSonrasiPansuman = dto.PostProcedureDressing.ToIntReturnOneTwo();
        // This is the only field stored as a string flag. ToStringReturnYesNo writes it, and ToDto
        // treats only "T" as true.
        entity.TakiliGeldi = dto.CatheterArrivedInserted.ToStringReturnYesNo();
    }

    protected override Expression<Func<HmsSantralKateterOnlem, NpCentralCatheterRes>> ToDto()
    {
        // Each integer flag becomes null when its column is null, true when it is 1, and false
        // otherwise. A null YapilanIslem falls back to 0, so Process is never null in the
        // response.
        return o => new NpCentralCatheterRes
        {
            Id = o.Id,
            Date = o.Tarih,
            PreRegisterId = o.OnkayitId,
            Process = o.YapilanIslem ?? 0,
            Type = o.SkTipi,
            PurposeOfUsage = o.SkKullanimAmaci,
            InsertionType = o.SkTakmaSekli,
            InsertionBy = o.SkTakanKisi,
            IsItSuccessfulOnTheFirstTry = o.SkTakIlkBasarili == null ? null : o.SkTakIlkBasarili == 1,
            IfUnsuccessfulHasThePersonChanged = o.SkBasarisizDegisen == null ? null : o.SkBasarisizDegisen == 1,
            HandHygiene = o.TakmaOncesiElHijen == null ? null : o.TakmaOncesiElHijen == 1,
            SkinAntisepsis = o.TakmaOncesiCiltAntisepsis == null ? null : o.TakmaOncesiCiltAntisepsis == 1,
            SkinDrying = o.TakmaOncesiCiltKuruma == null ? null : o.TakmaOncesiCiltKuruma == 1,
            SterileDrape = o.HastaUstuTamKapatma == null ? null : o.HastaUstuTamKapatma == 1,
            SterileGlove = o.TakmadaEldiven == null ? null : o.TakmadaEldiven == 1,
            SterileGown = o.TakmadaOnluk == null ? null : o.TakmadaOnluk == 1,
            SterileBone = o.TakmadaBone == null ? null : o.TakmadaBone == 1,
            SterileMask = o.TakmadaMaske == null ? null : o.TakmadaMaske == 1,
            FieldSterile = o.SahaSterilKoruma == null ? null : o.SahaSterilKoruma == 1,
            AuxiliarySterileGlove = o.TakmadaYardimEldiven == null ? null : o.TakmadaYardimEldiven == 1,
            AuxiliarySterileGown = o.TakmadaYardimOnluk == null ? null : o.TakmadaYardimOnluk == 1,
            AuxiliarySterileBone = o.TakmadaYardimBone == null ? null : o.TakmadaYardimBone == 1,
            AuxiliarySterileMask = o.TakmadaYardimMaske == null ? null : o.TakmadaYardimMaske == 1,
            AuxiliaryFieldSterile = o.YardimciSahaSterilKoruma == null ? null : o.YardimciSahaSterilKoruma == 1,
            PostProcedureDressing = o.IslemSonrasiPansuman == null ? null : o.IslemSonrasiPansuman == 1,
            CatheterArrivedInserted = o.TakiliGeldi == null ? null : o.TakiliGeldi == "T"
        };
    }
}
