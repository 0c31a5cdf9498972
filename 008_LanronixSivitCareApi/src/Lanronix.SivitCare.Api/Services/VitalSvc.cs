/*
 * Manages vital-sign definitions (YbIzlemTanim) and the readings recorded against them
 * (YbIzlemGecmis) for the current user's institution. Definitions go through the CrudSvc base,
 * with hooks for validation, soft delete and field mapping. Readings are queried per protocol and
 * date range, validated, stored, and then passed on to the latest-values store, a SignalR chart
 * push and the rules service. The summary and worksheet queries load raw readings and group them
 * in memory into hourly slots. DeltaCheckAsync compares a proposed weight or height with the last
 * stored value, using limits that grow with the time since that value.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq.Expressions;
using System.Net;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using LanroNix.Utils.Converter;
using LanroNix.Utils.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using VitalReq = Lanronix.SivitCare.Api.Model.Dto.Request.VitalReq;
using VitalRes = Lanronix.SivitCare.Api.Model.Dto.Response.VitalRes;

namespace Lanronix.SivitCare.Api.Services;

public class VitalSvc : CrudSvc<YbIzlemTanim, VitalRes, VitalReq>, IVitalSvc
{
    private readonly IFileControlOperationSvc _fcoSvc;

    /// <summary>
    /// Definition types whose new readings skip the _rulesSvc.Valid call in
    /// AddParameterDetailAsync.
    /// </summary>
    private readonly VitalType[] _ignoreRuleValid =
        {
                VitalType.DoctorExamInfo
        };
    private readonly ILatestValuesSvc _latestValuesSvc;
    private readonly IRulesSvc _rulesSvc;
    private readonly ISignalRSvc _signalRSvc;
    private readonly IUserVitalFavoriteSvc _userVitalFavoriteSvc;
    /// <summary>
    /// The base CrudSvc reads and writes definitions through this set.
    /// </summary>
    protected override DbSet<YbIzlemTanim> Table => _context.YbIzlemTanim;

    public VitalSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc,
        IFileControlOperationSvc fcoSvc, ILatestValuesSvc latestValuesSvc, IRulesSvc rulesSvc, ISignalRSvc signalRSvc,
        IUserVitalFavoriteSvc userVitalFavoriteSvc) : base(context, localizer, currentUserSvc)
    {
        _fcoSvc = fcoSvc;
        _latestValuesSvc = latestValuesSvc;
        _rulesSvc = rulesSvc;
        _signalRSvc = signalRSvc;
        _userVitalFavoriteSvc = userVitalFavoriteSvc;
    }

    #region Base
    /// <summary>
    /// Lists definitions of every type, inactive ones included, and sets NoContent when nothing is
    /// found.
    /// </summary>
    public async Task<StatusDto<IEnumerable<VitalRes>>> GetAllAsync()
    {
        var status = new StatusDto<IEnumerable<VitalRes>>();
        status.Result = await GetQuery().ToListAsync();
        if (!status.Result.Any()) status.Set(HttpStatusCode.NoContent);
        return status;
    }
    /// <summary>
    /// Same as GetAllAsync, limited to one definition type.
    /// </summary>
    public async Task<StatusDto<IEnumerable<VitalRes>>> GetAllAsync(VitalType type)
    {
        var status = new StatusDto<IEnumerable<VitalRes>>();
        status.Result = await GetQuery(w => w.Tip == type).ToListAsync();
        if (!status.Result.Any()) status.Set(HttpStatusCode.NoContent);
        return status;
    }

    /// <summary>
    /// A null SabitKurumId counts as institution 1, so definitions without an institution appear
    /// only for users of institution 1. Aktif is not filtered here, so soft-deleted definitions
    /// come back with Active = false.
    /// </summary>
    private IQueryable<VitalRes> GetQuery(Expression<Func<YbIzlemTanim, bool>> predicate = null)
    {
        var query = _context.YbIzlemTanim.Where(w => (w.SabitKurumId ?? 1) == _currentUserSvc.InstutionId);
        if (predicate != null)
            query = query.Where(predicate);
        return query.Select(ToDto());
    }

    /// <summary>
    /// On add there is no row of its own to exclude, so excludeId is null.
    /// </summary>
    protected override Task AddValidAsync(StatusDto<VitalRes> status, VitalReq dto) =>
        DefinitionValidAsync(status, dto, null);

    /// <summary>
    /// Stops at the first failure: a missing Name gives BadRequest, then a duplicate Code gives
    /// Conflict, then a duplicate LoincCode. Only active rows count as duplicates, and the row with
    /// excludeId is skipped so an update can keep its own Code and LoincCode.
    /// </summary>
    private async Task DefinitionValidAsync(StatusDto<VitalRes> status, VitalReq dto, int? excludeId)
    {
        if (string.IsNullOrEmpty(dto.Name))
        {
            status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "Name"].Value);
            return;
        }

        // A null Code is never checked, so several definitions may leave Code empty.
        if (dto.Code.HasValue && await _context.YbIzlemTanim.AnyAsync(a => a.Kod == dto.Code && a.Aktif == 1 && a.Id != excludeId))
        {
            status.Set(HttpStatusCode.Conflict, "Code");
            return;
        }

        if (!string.IsNullOrEmpty(dto.LoincCode) && await _context.YbIzlemTanim.AnyAsync(a => a.LoincCode == dto.LoincCode && a.Aktif == 1 && a.Id != excludeId))
            status.Set(HttpStatusCode.Conflict, "LoincCode");
    }

    /// <summary>
    /// Uniqueness is checked before the base rules, and the base is not called once a conflict has
    /// set the status.
    /// </summary>
    protected override async Task<bool> UpdateValid(StatusDto<VitalRes> status, YbIzlemTanim entity, VitalReq dto)
    {
        await DefinitionValidAsync(status, dto, entity.Id);
        if (!status.IsSuccess)
            return false;
        return await base.UpdateValid(status, entity, dto);
    }

    /// <summary>
    /// New definitions are stamped with the caller's institution and created active, so
    /// GetEntityByIdAsync and the parameter queries can find them.
    /// </summary>
    protected override void AddOtherProperty(YbIzlemTanim entity)
    {
        base.AddOtherProperty(entity);
        entity.SabitKurumId = _currentUserSvc.InstutionId;
        entity.Aktif = 1;
    }

    /// <summary>
    /// Update and delete in the base resolve ids through this method, so soft-deleted definitions
    /// count as not found.
    /// </summary>
    protected override async Task<YbIzlemTanim> GetEntityByIdAsync(int id) =>
        await Table.FirstOrDefaultAsync(f => f.Id == id && f.Aktif == 1);

    /// <summary>
    /// Soft delete: the row stays in place and only Aktif is set to 0.
    /// </summary>
    protected override void Delete(ref YbIzlemTanim entity)
    {
        entity.Aktif = 0;
    }

    protected override void ToEntity(ref YbIzlemTanim entity, VitalReq dto)
    {
        entity.Adi = dto.Name;
        entity.Birim = dto.Unit;
        entity.Kod = dto.Code;
        // Booleans are stored as "T"/"F" strings. ToDto maps them back with == "T", so any other
        // stored value reads as false.
        entity.Overview = dto.Overview ? "T" : "F";
        entity.Siralama = dto.Order;
        entity.Tip = dto.VitalType;
        entity.CarsafForm = dto.SheetForm ? "T" : "F";
        entity.GosterimTipi = dto.ShowType;
        entity.LoincCode = dto.LoincCode;
    }

    protected override Expression<Func<YbIzlemTanim, VitalRes>> ToDto() =>
        vit => new VitalRes
        {
            Active = vit.Aktif == 1,
            Code = vit.Kod,
            Id = vit.Id,
            Name = vit.Adi,
            Order = vit.Siralama,
            Overview = vit.Overview == "T",
            Unit = vit.Birim,
            LoincCode = vit.LoincCode,
            SheetForm = vit.CarsafForm == "T",
            ShowType = vit.GosterimTipi,
            VitalType = vit.Tip
        };
    #endregion

    /// <summary>
    /// Lists active definitions of one type, each with its latest reading in the range.
    /// </summary>
    public Task<StatusDto<List<VitalParametersRes>>> GetVitalParameterAsync(VitalType typ, int prtNo, DateTime date, DateTime? date2) =>
        GetVitalParametersAsync(prtNo, date, date2, typ);

    /// <summary>
    /// Same listing across all types, limited to the current user's checked favorites.
    /// </summary>
    public Task<StatusDto<List<VitalParametersRes>>> GetVitalParameterFavoriteAsync(int prtNo, DateTime date, DateTime? date2) =>
        GetVitalParametersAsync(prtNo, date, date2, null, true);

    /// <summary>
    /// Returns active definitions of the caller's institution ordered by Siralama. LastValue is the
    /// newest YbIzlemGecmis row with YatPol "Y" for prtNo inside the range, or null when there is
    /// none. Both range bounds are exclusive, unlike the summary and sheet queries, which include
    /// their bounds.
    /// </summary>
    private async Task<StatusDto<List<VitalParametersRes>>> GetVitalParametersAsync(int prtNo, DateTime date, DateTime? date2, VitalType? typ = null, bool onlyFavorites = false) {
        var dtoStatus = new StatusDto<List<VitalParametersRes>>();
        DateTime? startDate, endDate;
        // With no second date the range comes from IcuDateFormat. Otherwise it runs from date to
        // date2 plus 23 hours, so for date2 at midnight the range ends at 23:00 of that day.
        if (date2 == null)
        {
            (startDate, endDate) = date.IcuDateFormat();
        }
        else
        {
            startDate = date;
            endDate = date2?.AddHours(23);
        }

        var query = _context.YbIzlemTanim.Where(t => (t.Aktif ?? 0) == 1 &&
               (t.SabitKurumId ?? 1) == _currentUserSvc.InstutionId);

        if (typ != null)
            query = query.Where(t => t.Tip == typ);
            
        if (onlyFavorites)
        {
            var favorites = await _userVitalFavoriteSvc.GetAllAsync(_currentUserSvc.UserId);
            // A failed or empty favorites lookup ends with NoContent before any definitions are
            // queried.
            if (!favorites.IsSuccess || favorites.Result == null)
                return dtoStatus.Set(HttpStatusCode.NoContent); 
            // Only favorites with IsChecked true are kept. The list of ids is sent into the SQL
            // query as an IN filter.
            var favoritesIds = favorites.Result
                    .Where(f => f.IsChecked == true)
                    .Select(f => f.VitalDefId).ToList();
            query = query.Where(t => favoritesIds.Contains(t.Id));
        }
        dtoStatus.Result = await query
            .OrderBy(t => t.Siralama)
            .Select(t => new VitalParametersRes
            {
                Id = t.Id,
                Name = t.Adi,
                Code = t.Kod,
                Unit = t.Birim,
                ShowType = t.GosterimTipi,
                LastValue = _context.YbIzlemGecmis
                            .Where(w => w.IzlemTanimId == t.Id &&
                                 w.YatPol == "Y" &&
                                 w.ProtokolNo == prtNo &&
                                 w.Zaman > startDate &&
                                 w.Zaman < endDate)
                            .OrderByDescending(o => o.Zaman)
                            .Select(s => new VitalParametersValueRes
                            {
                                Value = s.Deger,
                                Id = s.Id,
                            })
                            .FirstOrDefault()
            }).ToListAsync();
        // An empty list gives NoContent, but the empty Result is still attached.
        return dtoStatus.Result.Any() ? dtoStatus : dtoStatus.Set(HttpStatusCode.NoContent);
    }

    /// <summary>
    /// Returns every reading of one definition for a protocol in the range, using the same range
    /// rules as GetVitalParametersAsync. The inner joins to Onkayit and KimlikBilgi leave out
    /// readings whose pre-registration or identity row is missing, and they add birth date and age
    /// to each row.
    /// </summary>
    public async Task<StatusDto<List<CreateVitalParametersDetailRes>>> GetVitalParameterDetailAsync(int definitionId, int prtNo, DateTime date, DateTime? date2)
    {
        var dtoStatus = new StatusDto<List<CreateVitalParametersDetailRes>>();
        DateTime startDate, endDate;
        if (date2 == null)
        {
            (startDate, endDate) = date.IcuDateFormat();
        }
        else
        {
            startDate = date;
            endDate = date2.Value.AddHours(23);
        }

        // The reading's own ProtokolNo is not projected here. ProtocolNo is filled from the prtNo
        // argument, which the filter has already matched.
        var res = await _context.YbIzlemGecmis
            .Where(w => w.IzlemTanimId == definitionId &&
                        w.YatPol == "Y" &&
                        w.ProtokolNo == prtNo &&
                        w.Zaman > startDate &&
                        w.Zaman < endDate)
            .Join(_context.YbIzlemTanim, s => s.IzlemTanimId, t => t.Id, (s, t) => new { s, t })
            .Join(_context.Onkayit, h => h.s.OnkayitId, o => o.Id, (h, o) => new { h, o })
            .Join(_context.KimlikBilgi, ho => ho.o.KimlikNo, kb => kb.Id, (ho, kb) => new { ho, kb })
            .Select(s => new CreateVitalParametersDetailRes
            {
                VitalHistoryId = s.ho.h.s.Id,
                VitalDefId = s.ho.h.s.IzlemTanimId,
                Status = s.ho.h.s.Durum,
                LabCode = s.ho.h.s.Etiket,
                Value = s.ho.h.s.Deger,
                MasterMaterialId = s.ho.h.s.TinMalzemeId,
                OtherInstitutionValue = s.ho.h.s.DisKurumDeger,
                PlanningId = s.ho.h.s.PlanlananId,
                DeviceId = s.ho.h.s.CihazId,
                Time = s.ho.h.s.Zaman,
                LabResultFlag = s.ho.h.s.LabResultFlag,
                IdentifyNo = s.ho.o.KimlikNo,
                CreatorUser= s.ho.h.s.IslemYapan,
                ProtocolNo = prtNo,
                HealthInstitutionCode = s.ho.h.s.SaglikKurulusKod,
                OrderGroupNo = s.ho.h.s.OrderGroupNo,
                UserVisitCode = s.ho.h.s.OturumKodu,
                ResultType = s.ho.h.s.SonucTipi,
                IsLis = s.ho.h.s.Lis,
                IsNr = s.ho.h.s.Nr,
                TestNo = s.ho.h.s.TestNo,
                AtcId = s.ho.h.s.AtcId,
                Description = s.ho.h.s.Aciklama,
                BirthDate = s.kb.DogumTarihi,
                Age = s.ho.o.Yas,
                LowLevel = s.ho.h.s.LowLevel,
                HighLevel = s.ho.h.s.HighLevel
            }).ToListAsync();
        // An empty list gives NoContent with no Result. Otherwise Set(res) attaches the list.
        return res.Any() ? dtoStatus.Set(res) : dtoStatus.Set(HttpStatusCode.NoContent);
    }

    /// <summary>
    /// Loads a single reading with its definition's Kod and Tip. Code and VitalDefType both take
    /// Kod. When no row has this id, Result is null and the status is left unchanged.
    /// </summary>
    public async Task<StatusDto<CreateVitalParametersDetailRes>> GetVitalParameterDetailByIdAsync(int id)
    {
        var dtoStatus = new StatusDto<CreateVitalParametersDetailRes>();
        dtoStatus.Result = await _context.YbIzlemGecmis.Where(w => w.Id == id)
            .Include(t=>t.IzlemTanim)
            .Select(s => new CreateVitalParametersDetailRes
            {
                VitalHistoryId = s.Id,
                VitalDefId = s.IzlemTanimId,
                Code = s.IzlemTanim.Kod,
                VitalDefType=s.IzlemTanim.Kod,
                VitalType=s.IzlemTanim.Tip,
                Status = s.Durum,
                LabCode = s.Etiket,
                Value = s.Deger,
                MasterMaterialId = s.TinMalzemeId,
                OtherInstitutionValue = s.DisKurumDeger,
                PlanningId = s.PlanlananId,
                DeviceId = s.CihazId,
                Time = s.Zaman,
                LabResultFlag = s.LabResultFlag,
                CreatorUser = s.IslemYapan,
                ProtocolNo = s.ProtokolNo,
                HealthInstitutionCode = s.SaglikKurulusKod,
                OrderGroupNo = s.OrderGroupNo,
                UserVisitCode = s.OturumKodu,
                ResultType = s.SonucTipi,
                IsLis = s.Lis,
                IsNr = s.Nr,
                TestNo = s.TestNo,
                AtcId = s.AtcId,
                LowLevel = s.LowLevel,
                HighLevel = s.HighLevel
            })
            .FirstOrDefaultAsync();
        return dtoStatus;
    }

    #region Summary
    /// <summary>
    /// Summary of Vital-type definitions that are not marked Overview.
    /// </summary>
    public async Task<StatusDto<List<VitalInfoRes>>> GetVitalSummaryAsync(int prtNo, DateTime date) =>
        new() { Result = await GetVitalSummaryListAsync(VitalType.Vital, prtNo, date, false) };

    /// <summary>
    /// Summary of Vital-type definitions marked Overview ("T").
    /// </summary>
    public async Task<StatusDto<List<VitalInfoRes>>> GetVitalSummaryOverviewAsync(int prtNo, DateTime date) =>
        new() { Result = await GetVitalSummaryListAsync(VitalType.Vital, prtNo, date, true) };

    /// <summary>
    /// The query returns only the raw readings in the IcuDateFormat range, with inclusive bounds.
    /// Every reading is then paired with every hourly slot from DateSplit and grouped by definition
    /// and slot. Slots not yet reached are dropped, and each group keeps the newest reading whose
    /// hour equals the slot's hour. Example: readings at 09:10 and 09:50 both match the 09:00 slot,
    /// and 09:50 wins. Groups with no matching reading have a null Value and are removed by the
    /// final filter.
    /// </summary>
    private async Task<List<VitalInfoRes>> GetVitalSummaryListAsync(VitalType typ, int prtNo, DateTime date, bool isOverview)
    {
        var (startDate, endDate) = date.IcuDateFormat();

        var data = await _context.YbIzlemTanim
            .Join(_context.YbIzlemGecmis, t => t.Id, s => s.IzlemTanimId, (t, s) => new { t, s })
            .Where(w => w.s.YatPol == "Y" &&
                        w.s.ProtokolNo == prtNo &&
                        w.t.Tip == typ &&
                        (w.t.Aktif ?? 0) == 1 &&
                        (w.t.SabitKurumId ?? 1) == _currentUserSvc.InstutionId &&
                        w.t.Overview == (isOverview ? "T" : "F") &&
                        w.s.Zaman >= startDate &&
                        w.s.Zaman <= endDate)
            .Select(s => new { s.t.Adi, s.t.Id, s.t.Kod, s.s.Deger, s.s.Zaman })
            .ToListAsync();

        // DateSplit is lazy, so the slot sequence is generated again for each reading in
        // SelectMany.
        var dates = DateSplit(startDate, endDate, 1);
        return data.SelectMany(v => dates, (v, d) => new { v, d })
            .GroupBy(g => new { g.v.Id, g.v.Adi, g.v.Kod, g.d })
            .Where(vg => vg.Key.d < DateTime.Now)
            .Select(vg => new VitalInfoRes
            {
                Name = vg.Key.Adi,
                Value = vg.Where(w => w.d.Hour == w.v.Zaman!.Value.Hour)
                          .OrderByDescending(o => o.v.Zaman)
                          .Select(s => s.v.Deger)
                          .FirstOrDefault(),
                Time = vg.Key.d.ToShortTimeString(),
                Id = vg.Key.Id,
                Code = vg.Key.Kod
            })
            .Where(w => (w.Value ?? "") != "")
            .ToList();
    }

    /// <summary>
    /// Yields start, then start plus hour, and so on while the value is still no later than end, so
    /// end is included when it falls on a step. Example: 08:00 to 10:00 with hour 1 yields 08:00,
    /// 09:00 and 10:00.
    /// </summary>
    private static IEnumerable<DateTime> DateSplit(DateTime start, DateTime end, int hour)
    {
        for (var i = start; i <= end; i = i.AddHours(hour))
        {
            yield return i;
        }
    }
    #endregion

    /// <summary>
    /// Both last-value lookups only forward to _latestValuesSvc, which AddParameterDetailAsync and
    /// UpdateParameterDetailAsync keep updated.
    /// </summary>
    public async Task<string> GetLastVitalValueAsync(int preRegisterId, VitalDefType typ) =>
            await _latestValuesSvc.GetLastValueAsync(preRegisterId, typ);

    public async Task<StatusDto<IEnumerable<LatestValueDto<VitalDefType>>>> GetLastVitalsValueAsync(int preRegisterId, IEnumerable<VitalDefType> types) =>
              new() { Result = await _latestValuesSvc.GetLastValuesAsync(preRegisterId, types) };

    /// <summary>
    /// Records one reading. After validation, the reading is saved first so its generated Id
    /// exists. Then the latest-values entry is updated, the saved row is reloaded in detail form, a
    /// chart update is pushed, and the rules are run unless the definition type is in
    /// _ignoreRuleValid. A failed validation returns before anything is written.
    /// </summary>
    public async Task<StatusDto<CreateVitalParametersDetailRes>> AddParameterDetailAsync(CreateVitalParametersDetailReq dto)
    {
        var (status, preRegister) = await AddParameterDetailValidAsync(dto);
        if (!status.IsSuccess)
            return status;

        // The caller must give either a positive DefinitionId or a VitalDefType.
        if ((dto.DefinitionId ?? 0) <= 0 && dto.VitalDefType is null)
            return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", $"{dto.DefinitionId} or {dto.VitalDefType}"].Value);

        // The definition is looked up by Id first and, failing that, by Kod matching VitalDefType.
        // Neither lookup filters on Aktif or institution.
        var definition = await _context.YbIzlemTanim.FirstOrDefaultAsync(a => a.Id == dto.DefinitionId) ??
                         await _context.YbIzlemTanim.FirstOrDefaultAsync(a => a.Kod == dto.VitalDefType);

        if (definition == null)
            return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "DefinitionId"].Value);

        if (!VitalValueValidation(status, definition, dto.Value))
            return status;

        var vital = new YbIzlemGecmis
        {
            OnkayitId = dto.PreRegisterId,
            YatPol = "Y",
            ProtokolNo = preRegister.YuklenenProtokol.GetValueOrDefault(),
            OturumKodu = _currentUserSvc.Sid,
            CihazId = dto.DeviceId,
            Deger = dto.Value,
            IslemYapan = _currentUserSvc.UserId,
            IzlemTanimId = definition.Id,
            Zaman = dto.Time,
            LabResultFlag = dto.LabResultFlag,
            Aciklama = dto.Description,
            AtcId = dto.AtcId
        };

        await _context.YbIzlemGecmis.AddAsync(vital);
        await _context.SaveChangesAsync();

        // Only definitions with a Kod feed the latest-values store, keyed by pre-registration and
        // that Kod.
        if (definition.Kod != null)
            await _latestValuesSvc.AddOrUpdateAsync(dto.PreRegisterId, dto.Value, definition.Kod.Value);

        // The reply is reloaded from the database, so it carries the stored Id, the definition
        // code and the type, not just the request fields.
        status.Result = (await GetVitalParameterDetailByIdAsync(vital.Id)).Result;
        await SendSocketAsync(status.Result, definition);
        // A null Tip is checked as the enum's default value.
        if (!_ignoreRuleValid.Contains(definition.Tip.GetValueOrDefault()))
        {
            await _rulesSvc.Valid(vital, definition);
        }
        return status;
    }

    /// <summary>
    /// Runs the checks in a fixed order and stops at the first failure, setting BadRequest. First,
    /// a Digital show type must parse as decimal and a YesNo show type as bool. Next comes the
    /// Range check on the Kod. Then Io, AntropometricMeasurement and Lab values must be numeric.
    /// Finally, any numeric value whose int conversion gives 0 is rejected.
    /// </summary>
    private bool VitalValueValidation(StatusDto<CreateVitalParametersDetailRes> status, YbIzlemTanim definition, string value)
    {
        switch (definition.GosterimTipi)
        {
            // decimal.TryParse here uses the current culture. Commas have already been turned into
            // dots by the callers.
            case ShowType.Digital when !decimal.TryParse(value, out var res):
                status.Set(HttpStatusCode.BadRequest, _localizer["Invalid", value].Value);
                return false;
            case ShowType.YesNo when !bool.TryParse(value, out var res):
                status.Set(HttpStatusCode.BadRequest, _localizer["Invalid", value].Value);
                return false;
        }

        if (!VitalRangeValueValid(definition, value))
        {
            status.Set(HttpStatusCode.BadRequest, _localizer["ValueIsOutOfRange", definition.Kod?.ToString() ?? string.Empty].Value);
            return false;
        }
        if (definition.Tip is VitalType.Io or VitalType.AntropometricMeasurement or VitalType.Lab && 
            !value.IsNumber())
        {
            status.Set(HttpStatusCode.BadRequest, _localizer["Invalid", value].Value);
            return false;
        }
        if (value.IsNumber() && 
            value.ConvertTo<int>() == 0)
        {
            status.Set(HttpStatusCode.BadRequest, _localizer["Invalid", value].Value);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Applies only to Vital-type definitions with a Kod. The RangeAttribute is read from that Kod
    /// enum member and tested against the value read as an invariant double. A member without the
    /// attribute always passes.
    /// </summary>
    private static bool VitalRangeValueValid(YbIzlemTanim def, string value)
    {
        if (def.Tip != VitalType.Vital || !def.Kod.HasValue) return true;
        var rangeAttribute = def.Kod.Value.GetAttribute<RangeAttribute>();
        return rangeAttribute == null || rangeAttribute.IsValid(value.ToDoubleInvariant());
    }

    /// <summary>
    /// Checks the request before any definition lookup, in this order: non-null dto, non-empty
    /// Value, positive PreRegisterId, an existing Onkayit row, and a Time that is neither in the
    /// future nor more than 48 hours ago. The pre-registration is returned so the caller can read
    /// its protocol.
    /// </summary>
    private async Task<(StatusDto<CreateVitalParametersDetailRes> status, Onkayit preRegister)> AddParameterDetailValidAsync(CreateVitalParametersDetailReq dto)
    {
        var status = new StatusDto<CreateVitalParametersDetailRes>();
        if (dto == null)
            return (status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "dto"].Value), null);

        if (string.IsNullOrEmpty(dto.Value))
            return (status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "Value"].Value), null);

        if (dto.PreRegisterId <= 0)
            return (status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "PreRegisterId"].Value), null);

        // Decimal commas become dots, so "36,5" is stored and parsed as "36.5".
        dto.Value = dto.Value.Replace(",", ".");

        var preRegister = await _context.Onkayit.FirstOrDefaultAsync(a => a.Id == dto.PreRegisterId);
        if (preRegister == null)
            return (status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "PreRegisterId"].Value), null);

        if (dto.Time > DateTime.Now)
            return (status.Set(HttpStatusCode.NotFound, _localizer["NotGreaterThanToday"].Value), null);

        if (dto.Time < DateTime.Now.AddHours(-48))
            return (status.Set(HttpStatusCode.NotFound, _localizer["ItIsNotPossibleToRegisterForThePastHours"].Value), preRegister);

        // Runs the file-state check for Discharged and FileNotAccepted. The returned status stays
        // successful after this call.
        await _fcoSvc.CheckAsync(preRegister, FileControlOperation.Discharged, FileControlOperation.FileNotAccepted);

        return (status, preRegister);
    }

    /// <summary>
    /// Pushes the saved reading to chart clients as a one-item list. A missing Time is sent as the
    /// current time.
    /// </summary>
    private async Task SendSocketAsync(CreateVitalParametersDetailRes dto, YbIzlemTanim definition)
    {
        var socketRes = new SocketChartDataRes
        {
            ProtocolNo = dto.ProtocolNo,
            Time = dto.Time ?? DateTime.Now,
            VitalValue = dto.Value, 
            VitalName=definition.Adi,
            VitalCode=definition.Kod
        };
        await _signalRSvc.SendChartData(new List<SocketChartDataRes>(1) { socketRes });
    }

    /// <summary>
    /// Overwrites value, time, operator and description of an existing reading. The definition and
    /// protocol stay as they are. The file-state check runs before the value is validated. When the
    /// definition row is missing, the value checks are skipped. The reply echoes the request dto,
    /// with its Value normalized.
    /// </summary>
    public async Task<StatusDto<CreateVitalParametersDetailRes>> UpdateParameterDetailAsync(int id, CreateVitalParametersDetailRes dto)
    {
        var status = new StatusDto<CreateVitalParametersDetailRes>();
        if (dto == null)
            return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "dto"].Value);

        var entity = await _context.YbIzlemGecmis.FirstOrDefaultAsync(f => f.Id == id);
        if (entity == null)
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id].Value);

        await _fcoSvc.CheckAsync(entity.OnkayitId, FileControlOperation.Discharged, FileControlOperation.FileNotAccepted);

        if (string.IsNullOrEmpty(dto.Value))
            return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "Value"].Value);
        dto.Value = dto.Value.Replace(",", ".");
        var definition = await _context.YbIzlemTanim.FirstOrDefaultAsync(a => a.Id == entity.IzlemTanimId);
        if (definition != null && !VitalValueValidation(status, definition, dto.Value))
            return status;

        entity.Deger = dto.Value;
        entity.Zaman = dto.Time;
        entity.IslemYapan = _currentUserSvc.UserId;
        entity.Aciklama = dto.Description;

        await _context.SaveChangesAsync();
        // The latest-values entry is refreshed with the edited value, even if the edited reading
        // is not the newest one.
        if (definition?.Kod != null)
            await _latestValuesSvc.AddOrUpdateAsync(entity.OnkayitId, dto.Value, definition.Kod.Value);
        status.Result = dto;
        return status;
    }

    /// <summary>
    /// Hard delete of a reading, after the file-state check. The latest-values store is not touched
    /// here.
    /// </summary>
    public async Task<StatusDto> RemoveParameterDetailAsync(int id)
    {
        var status = new StatusDto();
        var entity = await _context.YbIzlemGecmis.FirstOrDefaultAsync(k => k.Id == id);
        if (entity == null)
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id].Value);

        await _fcoSvc.CheckAsync(entity.OnkayitId, FileControlOperation.Discharged, FileControlOperation.FileNotAccepted);

        _context.YbIzlemGecmis.Remove(entity);
        await _context.SaveChangesAsync();

        return status;
    }

    #region WorkSheet
    /// <summary>
    /// Builds worksheet cells from readings in the IcuDateFormat range. With no type given, Vital,
    /// Io, AntropometricMeasurement and HomeCare are included. Definitions must be active, belong
    /// to the institution, and be marked CarsafForm "T", except Io, which is always included.
    /// Readings are spread over hourly slots as in GetVitalSummaryListAsync, with Aciklama part of
    /// the group key. This means readings with different descriptions in the same hour become
    /// separate cells.
    /// </summary>
    public async Task<StatusDto<IEnumerable<VitalSheetDto>>> GetSheetAsync(int protocolNo, DateTime date, VitalType? type = null)
    {
        var status = new StatusDto<IEnumerable<VitalSheetDto>>();

        var (startDate, endDate) = date.IcuDateFormat();

        var data = await _context.YbIzlemGecmis.Join(_context.YbIzlemTanim, s => s.IzlemTanimId, t => t.Id, (s, t) => new { s, t })
            .Where(w => w.s.YatPol == "Y" &&
                        w.s.ProtokolNo == protocolNo &&
                        ((type == null && (w.t.Tip == VitalType.Vital || w.t.Tip == VitalType.Io || w.t.Tip == VitalType.AntropometricMeasurement || w.t.Tip == VitalType.HomeCare)) ||
                        w.t.Tip == type) &&
                        (w.t.Aktif ?? 0) == 1 &&
                        (w.t.SabitKurumId ?? 1) == _currentUserSvc.InstutionId &&
                        (w.t.CarsafForm == "T" || w.t.Tip == VitalType.Io) &&
                        w.s.Zaman >= startDate &&
                        w.s.Zaman <= endDate
                        )
            .Select(s => new
            {
                s.t.Adi,
                TanimId = s.t.Id,
                s.t.GosterimTipi,
                s.t.Tip,
                s.s.Deger,
                s.s.Zaman,
                s.s.Id,
                s.t.Kod,
                s.s.Aciklama,
            }).ToListAsync();

        var dates = DateSplit(startDate, endDate, 1);
        // The result is not materialized, so the grouping and the DateTime.Now cutoff run when the
        // caller enumerates it. Slots with no reading stay in, with a null VitalValue for value
        // types and "0" for summed types.
        var res = data.SelectMany(v => dates, (v, d) => new { v, d })
            .GroupBy(g => new { g.v.TanimId, g.v.Adi, g.v.Kod, g.v.GosterimTipi, g.v.Tip, g.v.Aciklama, g.d })
            .Where(vg => vg.Key.d < DateTime.Now)
            .Select(vg => new VitalSheetDto
            {
                VitalName = vg.Key.Adi,
                VitalId = vg.Key.TanimId,
                VitalCode = vg.Key.Kod,
                ShowType = vg.Key.GosterimTipi,
                GroupId = vg.Key.Tip,
                GroupName = vg.Key.Tip != null ? _localizer[vg.Key.Tip.ToString()].Value : "",
                VitalValue = vg.Key.Tip is VitalType.Io or VitalType.AntropometricMeasurement or VitalType.HomeCare
                        ? vg.Where(w => w.v.Zaman.HasValue && w.d.Hour == w.v.Zaman.Value.Hour)
                                   .Sum(k => (k.v.Deger ?? "0").ToDoubleInvariant())
                                   .ToString(CultureInfo.InvariantCulture)
                        : vg.Where(w => w.v.Zaman.HasValue && w.d.Hour == w.v.Zaman.Value.Hour)
                                   .OrderByDescending(o => o.v.Zaman)
                                   .Select(s => s.v.Deger)
                                   .FirstOrDefault(),
                Time = vg.Key.d,
                VitalHistoryId = vg.Where(w => w.v.Zaman.HasValue && w.d.Hour == w.v.Zaman.Value.Hour)
                                   .OrderByDescending(o => o.v.Zaman)
                                   .Select(s => s.v.Id).FirstOrDefault(),
                Description = vg.Key.Aciklama,
            });

        status.Result = res;
        return status;
    }
    public async Task<StatusDto<IEnumerable<VitalSheetDto>>> GetSheetByVitalTypeAsync(VitalType type, int protocolNo, DateTime date) =>
     await GetSheetAsync(protocolNo, date, type);

    #endregion
    /// <summary>
    /// Returns the distinct definition types used by the institution, each name passed through the
    /// localizer.
    /// </summary>
    public async Task<List<string>> GetVitalTypes()
    {
        var types = await _context.YbIzlemTanim.Where(w => (w.SabitKurumId ?? 1) == _currentUserSvc.InstutionId).Select(s => s.Tip.ToString()).Distinct().ToListAsync();
        return types.Select(s => _localizer[s].ToString()).ToList();
    }
    /// <summary>
    /// Checks a proposed weight or height against the patient's last stored value from
    /// IcLatestValues. With no birth date or no previous value the status stays successful. Any
    /// DeltaCheckType other than Weight or Height throws ArgumentOutOfRangeException.
    /// </summary>
    public async Task<StatusDto> DeltaCheckAsync(DeltaCheckType type, int preRegisterId, double value)
    {
        var status = new StatusDto<string>();

        var res = await _context.Onkayit.Join(_context.KimlikBilgi, o => o.KimlikNo, kb => kb.Id, (o, kb) => new { o, kb })
                                .Where(w => w.o.Id == preRegisterId)
                                .Select(s => new { s.o.KimlikNo, s.kb.DogumTarihi })
                                .FirstOrDefaultAsync();
        if (res == null)
            return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "preRegisterId"].Value);

        if (res.DogumTarihi == null)
            return status;

        var vitalType = type == DeltaCheckType.Height ? VitalDefType.LastHeight : VitalDefType.LastWeight;

        var response = await _context.IcLatestValues.FirstOrDefaultAsync(f => f.PreRegisterId == preRegisterId && f.VitalType == vitalType);
        if (response == null)
            return status;

        // YasHesapla gives the age that selects the adult or child limits in the checks below.
        var age = ((DateTime)res.DogumTarihi).YasHesapla(DateTime.Now, asMonthAndYearText: true);
        return type switch
        {
            DeltaCheckType.Weight => WeightDeltaCheck(status, age, response.Date, value, response.Value.ToDoubleInvariant()),
            DeltaCheckType.Height => HeightDeltaCheck(status, age, response.Date, value, response.Value.ToDoubleInvariant()),
            _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
        };
    }

    /// <summary>
    /// A previous value older than six months is not compared. Above age 18 the allowed band runs
    /// from -10% to +10% of the last value per elapsed week. At 18 or under the upper bound is +20%
    /// per week. Both bounds come from GetWeightLimit.
    /// </summary>
    private StatusDto WeightDeltaCheck(StatusDto status, int age, DateTime old, double value, double last)
    {
        if (old < DateTime.Now.AddMonths(-6))
            return status.Set(HttpStatusCode.OK);

        if (age > 18)
        {
            var res = GetWeightLimit(old, last, -10);
            if (value < res)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MinimumRecommendedValue", res].Value);
            res = GetWeightLimit(old, last, 10);
            if (value > res)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MaximumRecommendedValue", res].Value);
        }
        else
        {
            var res = GetWeightLimit(old, last, -10);
            if (value < res)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MinimumRecommendedValue", res].Value);
            res = GetWeightLimit(old, last, 20);
            if (value > res)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MaximumRecommendedValue", res].Value);
        }

        return status;
    }

    /// <summary>
    /// Above age 21, a previous value older than a year is ignored, and the band runs from -0.1% to
    /// +1% of the last value per month. Otherwise the window is six months and the band runs from
    /// -0.01% to +10% per month.
    /// </summary>
    private StatusDto HeightDeltaCheck(StatusDto status, int age, DateTime old, double value, double last)
    {
        if (age > 21)
        {
            if (old < DateTime.Now.AddYears(-1))
                return status;
            var res = GetHeightLimit(old, last, -0.1);
            if (value < res)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MinimumRecommendedValue", res].Value);

            res = GetHeightLimit(old, last, 1);
            if (value > res)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MaximumRecommendedValue", res].Value);
        }
        else
        {
            if (old < DateTime.Now.AddMonths(-6))
                return status;
            var res = GetHeightLimit(old, last, -0.01);
            if (value < res)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MinimumRecommendedValue", res].Value);

            res = GetHeightLimit(old, last, 10);
            if (value > res)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MaximumRecommendedValue", res].Value);
        }

        return status;
    }

    /// <summary>
    /// Limit = last + (weeks between then and now + 1) × last × multiplier / 100. Example: last 70,
    /// multiplier 10, two weeks gives 70 + 3 × 7 = 91. With multiplier -10 the same case gives 49.
    /// The +1 keeps a band open even when no full week has passed.
    /// </summary>
    private static double GetWeightLimit(DateTime old, double value, double multiplier)
    {
        var singleDayAmount = (value * multiplier) / 100;
        var difference = old.WeeksBetween(DateTime.Now) + 1;
        return value + (difference * singleDayAmount);
    }

    /// <summary>
    /// Months are counted as elapsed days / 30.4375, which is 365.25 / 12, and fractions are kept.
    /// Example: last 170, multiplier 1, 60 days gives about 1.97 months, so the limit is 170 + 1.97
    /// × 1.7 ≈ 173.35.
    /// </summary>
    private static double GetHeightLimit(DateTime old, double value, double multiplier)
    {
        var singleDayAmount = (value * multiplier) / 100;
        var difference = (DateTime.Now.Subtract(old).Days / (365.25 / 12));
        return value + (difference * singleDayAmount);
    }
}
