/*
 * Provides create, read, update and delete operations for referral records (SevkBilgileri) tied to
 * a pre-registration (Onkayit) row, by overriding the hooks of CrudSvc. Reads join referrals to
 * their pre-registration by KimlikNo and map each row through ToDto, which turns stored "T"/"F"
 * flags and nullable codes into the response shape. For writes, AddValidAsync and SaveChangeValid
 * check the request, ToEntity copies its fields onto the entity, and AddOtherPropertyAsync fills
 * values the request does not carry, such as the protocol number and acting user.
 */
using System.Linq.Expressions;
using System.Net;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.Extensions.Localization;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Services;

public class ReferredSvc : CrudSvc<SevkBilgileri, ReferredRes, ReferredReq>, IReferredSvc
{
    public ReferredSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }

    /// <summary>
    /// Points the base class at the SevkBilgileri set, so its shared operations work on referral
    /// rows.
    /// </summary>
    protected override DbSet<SevkBilgileri> Table => _context.SevkBilgileri;

    /// <summary>
    /// Returns every referral whose pre-registration has the given KimlikNo; an empty result keeps
    /// the empty list but marks the status NoContent.
    /// </summary>
    public async Task<StatusDto<IEnumerable<ReferredRes>>> GetAllAsync(int patientId)
    {
        StatusDto<IEnumerable<ReferredRes>> status = new StatusDto<IEnumerable<ReferredRes>>
        {
            Result = await GetQuery(patientId).ToListAsync()
        };
        if (!status.Result.Any())
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    private IQueryable<ReferredRes> GetQuery(int patientId)
    {
        // The inner join drops referrals with no matching Onkayit row, and patientId is compared
        // with KimlikNo, not with the Onkayit Id. ToDto is passed as an expression, so EF Core can
        // translate the whole projection, including the user name lookup, into one query.
        var query = (from referred in _context.SevkBilgileri
            join onkayit in _context.Onkayit on referred.OnkayitId equals onkayit.Id

            where onkayit.KimlikNo == patientId
            select referred).Select(ToDto());
        return query;
    }
    
    /// <summary>
    /// Fails with NotFound when no Onkayit row has the requested OnkayitId; the localized message
    /// names the OnkayitId field.
    /// </summary>
    protected override async Task AddValidAsync(StatusDto<ReferredRes?> status, ReferredReq dto)
    {
        var patientExist = await _context.Onkayit.AnyAsync(a => a.Id == dto.OnkayitId);
        if (!patientExist)
        {
            status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "OnkayitId"]);
            return;
        }
    }

    protected override async Task AddOtherPropertyAsync(SevkBilgileri entity) // awaited by CrudSvc
    {
        // The base values are set first, so the assignments below take precedence for any field
        // both set.
        base.AddOtherProperty(entity);
        // Takes YprotokolNo from the referral's pre-registration; when no row matches,
        // FirstOrDefaultAsync yields null and ProtokolNo is stored as null.
        int? protocolNo = await _context.Onkayit.Where(w => w.Id == entity.OnkayitId).Select(s => s.YprotokolNo)
            .FirstOrDefaultAsync();
        // Every referral added through this method is stored with YatPol "Y".
        entity.YatPol = "Y";
        entity.ProtokolNo = protocolNo;
        // IslemYapan holds the current user's id, which ToDto later resolves to that user's
        // AdSoyad.
        entity.IslemYapan = _currentUserSvc.UserId;
    }

    protected override void SaveChangeValid(StatusDto<ReferredRes?> status, ReferredReq dto)
    {
        // Base validation runs before the referral-specific checks.
        base.SaveChangeValid(status, dto);

        //EsevkNo yok!
        dto.PropertyRequiredValidation(status, _localizer, req => new
        {
            req.SevkYeri,
            req.Nakleden,
            req.SevkTuru,
            req.MSevkNedeni,
            req.TkhkSevkNedeni1,
            req.MTedaviTipi,
            req.SevkEdilenBrans,
            req.Aciklama,
            req.SevkSekli,
            req.MSevkAraci
        });

        // The conditional rules run only when all required fields are present, so a request
        // missing fields reports just those.
        if (!status.IsSuccess)
        {
            return;
        }

        // validations.
        dto.PropertyValidation(status, _localizer, GetValidationDto());
    }

    /// <summary>
    /// Each expression describes the failing case: when it is true for the request, its Message is
    /// the localizer key reported. For example, MSevkNedeni 6 with BulunmayanBrans null and
    /// BulunmayanCihaz set matches only EnterDepartmentInfo, while MSevkAraci 2 with neither
    /// MSevkAraciNedeni nor AmbulansTipi matches both of the last two rules, since 2 &gt; 1.
    /// </summary>
    private static IEnumerable<DtoValid<ReferredReq>> GetValidationDto()
        => new DtoValid<ReferredReq>[]
        {
            new DtoValid<ReferredReq>
            {
                Expression = req => req.MSevkNedeni == 10 && string.IsNullOrEmpty(req.DigerSevkNedeni),
                Message = "EnterExplainingReasonForReferral" //Sevk nedeninin açıklanması girilmelidir.
            },
            new DtoValid<ReferredReq>
            {
                Expression = req => req.MSevkNedeni == 6 && !req.BulunmayanBrans.HasValue,
                Message = "EnterDepartmentInfo", //Bölüm Bilgisi Girilmelidir
            },
            new DtoValid<ReferredReq>
            {
                Expression = req => req.MSevkNedeni == 6 && !req.BulunmayanCihaz.HasValue,
                Message = "EnterDeviceInfo", //Cihaz Bilgisi Girilmelidir
            },
            new DtoValid<ReferredReq>
            {
                Expression = req => req.SevkSekli == 1 && string.IsNullOrEmpty(req.RefakatNotu),
                Message = "EnterAccompanimentNote" //Ref. Notu Girilmelidir
            },
            new DtoValid<ReferredReq>
            {
                Expression = req => req.MSevkAraci > 1 && string.IsNullOrEmpty(req.MSevkAraciNedeni),
                Message = "EnterExtraordinaryVehicularReason" //Ölçülü Sevk Nedeni Girilmelidir
            },
            new DtoValid<ReferredReq>
            {
                Expression = req => req.MSevkAraci == 2 && !req.AmbulansTipi.HasValue,
                Message = "EnterReferredVehicularType" //Sevk Edilen Araç Bilgisi Girilmelidir
            },
        };

    /// <summary>
    /// Removes the row through the context; the row is deleted when the context saves changes.
    /// </summary>
    protected override void Delete(ref SevkBilgileri entity)
    {
        //Permanently delete
        _context.SevkBilgileri.Remove(entity);
    }

    /// <summary>
    /// Booleans are stored as "T"/"F", and a locked referral stores the current user's id in
    /// Kilitli, otherwise null. EsevkNo, ProtokolNo, IslemYapan, YatPol and the MSonuc fields are
    /// not written here.
    /// </summary>
    protected override void ToEntity(ref SevkBilgileri entity, ReferredReq dto)
    {
        entity.Aciklama = dto.Aciklama;
        entity.Doktorlu = dto.Doktorlu ? "T" : "F";
        entity.Havayolu = dto.Havayolu ? "T" : "F";
        entity.Kilitli = dto.Kilitli ? _currentUserSvc.UserId : null;
        entity.Nakleden = dto.Nakleden;
        entity.Nakleden1 = dto.Nakleden1;
        entity.Nakleden2 = dto.Nakleden2;
        entity.AmbulansTipi = dto.AmbulansTipi;
        entity.BulunmayanBrans = dto.BulunmayanBrans;
        entity.BulunmayanCihaz = dto.BulunmayanCihaz;
        entity.OnkayitId = dto.OnkayitId;
        entity.RefakatciAdi = dto.RefakatciAdi;
        entity.RefakatNotu = dto.RefakatNotu;
        entity.SevkSekli = dto.SevkSekli;
        entity.SevkSuresi = dto.SevkSuresi;
        entity.SevkTarihi = dto.SevkTarihi;
        entity.SevkTuru = dto.SevkTuru;
        entity.SevkYeri = dto.SevkYeri;
        entity.DigerSevkNedeni = dto.DigerSevkNedeni;
        entity.DisSevkNedeni = dto.DisSevkNedeni;
        entity.KurumSevkNedeni = dto.KurumSevkNedeni;
        entity.MSevkAraci = dto.MSevkAraci;
        entity.MSevkNedeni = dto.MSevkNedeni;
        entity.MTedaviTipi = dto.MTedaviTipi;
        entity.SevkEdilenBrans = dto.SevkEdilenBrans;
        entity.TkhkSevkNedeni1 = dto.TkhkSevkNedeni1;
        entity.MSevkAraciNedeni = dto.MSevkAraciNedeni;
    }

    /// <summary>
    /// Reverses ToEntity: only a stored "T" gives true, so null or any other value is false, and
    /// Kilitli is true when the stored user id is above 0. Nullable codes default to 0, a missing
    /// SevkTarihi becomes the current time, and User is null when no Kullanicilar row matches
    /// IslemYapan.
    /// </summary>
    protected override Expression<Func<SevkBilgileri, ReferredRes>> ToDto()
        => referred => new ReferredRes
        {
            Aciklama = referred.Aciklama,
            Doktorlu = "T".Equals(referred.Doktorlu),
            Havayolu = "T".Equals(referred.Havayolu),
            Id = referred.Id,
            Kilitli = referred.Kilitli > 0,
            Nakleden = referred.Nakleden.GetValueOrDefault(),
            Nakleden1 = referred.Nakleden1,
            Nakleden2 = referred.Nakleden2,
            AmbulansTipi = referred.AmbulansTipi,
            BulunmayanBrans = referred.BulunmayanBrans,
            BulunmayanCihaz = referred.BulunmayanCihaz,
            MTedaviTipi = referred.MTedaviTipi.GetValueOrDefault(),
            RefakatciAdi = referred.RefakatciAdi,
            RefakatNotu = referred.RefakatNotu,
            SevkSekli = referred.SevkSekli.GetValueOrDefault(),
            SevkSuresi = referred.SevkSuresi,
            SevkTarihi = referred.SevkTarihi.GetValueOrDefault(DateTime.Now),
            SevkTuru = referred.SevkTuru.GetValueOrDefault(),
            SevkYeri = referred.SevkYeri.GetValueOrDefault(),
            DigerSevkNedeni = referred.DigerSevkNedeni,
            DisSevkNedeni = referred.DisSevkNedeni,
            ESevkNo = referred.EsevkNo,
            KurumSevkNedeni = referred.KurumSevkNedeni,
            MSevkAraci = referred.MSevkAraci.GetValueOrDefault(),
            MSevkNedeni = referred.MSevkNedeni.GetValueOrDefault(),
            MSonucAciklama = referred.MSonucAciklama,
            MSonucKodu = referred.MSonucKodu,
            MutatRaporId = referred.MutatRaporId,
            SevkEdilenBrans = referred.SevkEdilenBrans.GetValueOrDefault(),
            SevkTakipNo = referred.SevkTakipNo,
            TkhkSevkNedeni1 = referred.TkhkSevkNedeni1.GetValueOrDefault(),
            MSevkAraciNedeni = referred.MSevkAraciNedeni,
            User = _context.Kullanicilar.Where(w => w.Id == referred.IslemYapan)
                .Select(s => s.AdSoyad).FirstOrDefault()
        };
}
