/*
 * Stores and serves ambulance transfer requests (Acil112Talep rows) for a patient and passes them
 * to an external service reached through a client from IUssClientFactory. CRUD runs through
 * CrudSvc hooks overridden here: ToEntity and ToDto map between request, entity and response,
 * AddOtherProperty stamps audit fields, and AddValidAsync, UpdateValid and DeleteValid gate
 * writes. Reads resolve code columns to display names, partly through a distributed cache of SKRS
 * system values. Transfer item rows (SevkBilgileriUssMlz) are listed, added and removed against a
 * request id. NotifyAmbulance runs IsAmbulanceSubmissionCompleted and AmbulanceSubmissionValidate
 * before calling the client, and a request whose result code is "S0000" can't be updated, deleted,
 * notified or cancelled.
 */
using LanroNix.Model.Dto;
using LanroNix.Utils.Converter;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.UssWcf.Abstracts;
using Lanronix.SivitCare.Api.UssWcf.ServiceReference;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Net;

namespace Lanronix.SivitCare.Api;

#region cs
/// <summary>
/// Binds the generic CRUD base to the Acil112Talep entity, AmbulanceRes as the output shape and
/// AmbulanceReq as the input shape.
/// </summary>
public class AmbulanceSvc : CrudSvc<Acil112Talep, AmbulanceRes, AmbulanceReq>,
                            IAmbulanceSvc
{
   /// <summary>
   /// Caches SKRS system value names between requests. Only GetSkrsSystemValue uses it.
   /// </summary>
   private readonly IDistributedCacheSvc _cacheService;
   /// <summary>
   /// Creates the client for the external calls in NotifyAmbulance and CancelAmbulanceNotification.
   /// A new client is requested on each call.
   /// </summary>
   private readonly IUssClientFactory _ussClientFactory;

   /// <summary>
   /// The entity set that the queries and removals in this service run against.
   /// </summary>
   protected override DbSet<Acil112Talep> Table => _context.Acil112Talep;
   public AmbulanceSvc(SivitCareContext context,
                       IStringLocalizer<SivitCareRes> localizer,
                       ICurrentUserSvc currentUserSvc,
                       IDistributedCacheSvc cacheService,
                       IUssClientFactory ussClientFactory)
      : base(context, localizer, currentUserSvc)
   {
      _cacheService = cacheService;
      _ussClientFactory = ussClientFactory;
   }

   public async Task<StatusDto<IEnumerable<AmbulanceRes>>> GetAllByPatientId(int patientId)
   {
      var status = new StatusDto<IEnumerable<AmbulanceRes>>();
      // Collects every pre-registration id of the patient within the caller's institution. A null
      // SabitKurumId counts as institution 1. With InstutionId 1, rows with a null or 1 match.
      // With InstutionId 2, only rows with exactly 2 match.
      var preRegistrationIds = await (from w in _context.Onkayit
                                      where w.KimlikNo == patientId &&
                                            (w.SabitKurumId ?? 1) == _currentUserSvc.InstutionId
                                      select w.Id).ToListAsync();

      // Keeps the requests tied to any of those pre-registrations. ToDto is applied as an
      // expression, so the projection runs in the database.
      var list = await (from x in Table
                        where preRegistrationIds.Contains(x.OnkayitId)
                        select x).Select(ToDto()).ToListAsync();

      // Names are filled in one row at a time after the list is loaded, with one awaited query per
      // field. A missing code or an id with no match leaves that name null.
      foreach (var req in list)
      {
         req.CommandCenterName = await _context.SkrsKurum.Where(x => x.Id == req.CommandCenter).Select(x => x.Ad).FirstOrDefaultAsync();
         req.AcceptingHospitalName = await _context.SkrsKurum.Where(x => x.Id == req.AcceptingHospital).Select(x => x.Ad).FirstOrDefaultAsync();
         req.AcceptingClinicName = await _context.SkrsKlinik.Where(x => x.Id == req.AcceptingClinic).Select(x => x.Ad).FirstOrDefaultAsync();
         req.TransferringClinicName = await _context.SkrsKlinik.Where(x => x.Id == req.TransferringClinicId).Select(x => x.Ad).FirstOrDefaultAsync();
         req.TargetClinicName = await _context.SkrsKlinik.Where(x => x.Id == req.TargetClinicId).Select(x => x.Ad).FirstOrDefaultAsync();
         // The birth method name is read straight from SkrsSabit by a fixed system number, not
         // through GetSkrsSystemValue, so it is not cached.
         req.BirthMethodName = await _context.SkrsSabit.Where(x => x.Kodu == req.BirthMethod && x.SbrsSistemNo == 337).Select(x => x.AlanAdi).FirstOrDefaultAsync();
         req.TransferringDoctorName = await _context.DoktorBilgi.Where(x => x.Id == req.TransferringDoctor).Select(x => x.Adsoyad).FirstOrDefaultAsync();
         // Each string picks an SKRS system by its SistemKodu. GetSkrsSystemValue returns the
         // cached or queried name for the value within that system.
         req.RequiredSpecialtyName = await GetSkrsSystemValue("63dd9340-8c17-48c4-b798-7cf27067f301", req.RequiredSpecialty);
         // Cast because GetSkrsSystemValue takes a decimal? id.
         req.TransferReasonName = await GetSkrsSystemValue("8d1f1313-3921-4c01-8403-a2f03ab375f3", (decimal?)req.TransferReason);
         req.PhysicianNeededName = await GetSkrsSystemValue("36cc0361-7212-460f-af74-188718d54683", req.PhysicianNeeded);
         req.NoIcuName = await GetSkrsSystemValue("7cf6d58c-0d40-4a0f-a0cd-dde6622acb90", req.NoIcu);
         req.IcuOccupancyName = await GetSkrsSystemValue("85ddd365-fe96-497d-8a63-4a0245484e6f", req.IcuOccupancy);
         req.NoImagingDeviceName = await GetSkrsSystemValue("c52f0cb1-ddfa-4b65-8bae-19505cc28820", req.NoImagingDevice);
         req.SpecializedUnitOccupancyName = await GetSkrsSystemValue("d2c94cb1-aba1-4a2d-8af2-597fbbaaf569", req.SpecializedUnitOccupancy);
         req.NoSpecializedUnitName = await GetSkrsSystemValue("f5ed83ae-8292-4dd2-a5b9-2e99a47aa3bb", req.NoSpecializedUnit);
      }

      // An empty result still gets an empty list as Result, with the code set to NoContent.
      if (!list.Any())
      {
         status.Set(HttpStatusCode.NoContent);
      }

      status.Result = list;
      return status;
   }

   protected override void AddOtherProperty(Acil112Talep entity)
   {
      // Audit stamp from the current user and local time. ToEntity does not set these fields, and
      // ToDto returns them.
      entity.IslemTarihi = DateTime.Now;
      entity.IslemYapan = _currentUserSvc.UserId;
      entity.OturumKodu = _currentUserSvc.Sid;
   }

   protected override async Task AddValidAsync(StatusDto<AmbulanceRes> status, AmbulanceReq dto)
   {
      // The IsConfirmedCase value that turns on the accepting-side checks further down.
      int i = 1;

      // Checks run in a fixed order and return at the first gap, so a request missing several
      // fields reports only the first one. An error is signalled only through status; nothing is
      // thrown.
      if (dto.CommandCenter == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["CommandCenterRequired"]);
         return;
      }

      if (dto.TransferReason == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["TransferReasonRequired"]);
         return;
      }

      if (dto.TransportationType == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["TransportationTypeRequired"]);
         return;
      }

      if (dto.PatientTransferType == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["PatientTransferTypeRequired"]);
         return;
      }

      if (dto.DoctorNeeded == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["DoctorNeedRequired"]);
         return;
      }

      if (dto.TransferringClinicId == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["TransferringClinicRequired"]);
         return;
      }

      if (dto.TargetClinicId == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["TargetClinicRequired"]);
         return;
      }

      if (dto.RequiredSpecialty == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["SpecialtyNeedRequired"]);
         return;
      }

      if (dto.BreathingStatus == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["BreathingStatusRequired"]);
         return;
      }

      if (dto.BreathingProcedure == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["BreathingProcedureRequired"]);
         return;
      }

      if (dto.ConsciousnessLevel == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["ConsciousnessLevelRequired"]);
         return;
      }

      if (dto.IsConfirmedCase == null)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["ConfirmedCaseRequired"]);
         return;
      }

      // For the string fields, an empty string counts as missing, just like null.
      if (string.IsNullOrEmpty(dto.RequestedMedicalProcedures))
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["RequestedMedicalProceduresRequired"]);
         return;
      }

      // Only when IsConfirmedCase is 1 are the accepting hospital, clinic and personnel contact
      // required. Any other non-null value skips these checks.
      if (dto.IsConfirmedCase == i)
      {
         if (dto.AcceptingHospital == null)
         {
            status.Set(HttpStatusCode.BadRequest, _localizer["AcceptingHospitalRequired"]);
            return;
         }

         if (dto.AcceptingClinic == null)
         {
            status.Set(HttpStatusCode.BadRequest, _localizer["AcceptingClinicRequired"]);
            return;
         }

         if (string.IsNullOrEmpty(dto.AcceptingPersonnelName))
         {
            status.Set(HttpStatusCode.BadRequest, _localizer["AcceptingPersonnelNameRequired"]);
            return;
         }

         if (string.IsNullOrEmpty(dto.AcceptingPersonnelSurname))
         {
            status.Set(HttpStatusCode.BadRequest, _localizer["AcceptingPersonnelSurnameRequired"]);
            return;
         }

         if (string.IsNullOrEmpty(dto.AcceptingPersonnelPhone))
         {
            status.Set(HttpStatusCode.BadRequest, _localizer["AcceptingPersonnelPhoneRequired"]);
            return;
         }
      }

      await Task.CompletedTask;
   }

   /// <summary>
   /// Only marks the entity for removal in the context. Nothing here calls SaveChanges.
   /// </summary>
   protected override void Delete(ref Acil112Talep entity)
   {
      Table.Remove(entity);
   }

   protected override Task<bool> DeleteValid(StatusDto status, Acil112Talep entity)
   {
      // A request whose result code is "S0000" (the value IsAmbulanceSubmissionCompleted tests) is
      // refused with BadRequest. Any other code, including null, allows the delete.
      if(entity.UssSonucKodu == "S0000")
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["AmbulanceSubmissionCompleted"]);
         return Task.FromResult(false);
      }

      return Task.FromResult(true);
   }

   protected override Task<bool> UpdateValid(StatusDto<AmbulanceRes> status, Acil112Talep entity, AmbulanceReq dto)         
   {
      // Same rule as DeleteValid: an update is blocked once the stored result code is "S0000". The
      // incoming dto is not checked here.
      if (entity.UssSonucKodu == "S0000")
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["AmbulanceSubmissionCompleted"]);
         return Task.FromResult(false);
      }

      return Task.FromResult(true);
   }

   protected override void ToEntity(ref Acil112Talep entity, AmbulanceReq dto)
   {
      entity.Turu = dto.Type;
      // Explicit cast of PreRegisterId to the entity's int column.
      entity.OnkayitId = (int)dto.PreRegisterId;
      entity.SevkBilgileriId = TypeConverter.toInt(dto.TransferInfoId);
      // TransferDate is only overwritten when provided, so an update that sends null keeps the
      // stored date. All other fields, nulls included, are copied over unconditionally.
      if (dto.TransferDate != null) entity.SevkTarihi = dto.TransferDate;
      entity.KomutaMerkezi = dto.CommandCenter;
      entity.NakilYolu = dto.TransportationType;
      entity.HastaNakilTipi = dto.PatientTransferType;
      entity.SevkNedeni = dto.TransferReason;
      entity.DoktorIhtiyaci = dto.DoctorNeeded;
      entity.Bilinc = dto.ConsciousnessLevel;
      entity.Solunum = dto.BreathingStatus;
      entity.SolunumIslem = dto.BreathingProcedure;
      entity.BransIhtiyac = dto.RequiredSpecialty;
      entity.TeyitliVaka = dto.IsConfirmedCase;
      entity.KblEdnKurum = dto.AcceptingHospital;
      entity.KblEdnKlinik = dto.AcceptingClinic;
      entity.KblEdnPerAdi = dto.AcceptingPersonnelName;
      entity.KblEdnPerSoyad = dto.AcceptingPersonnelSurname;
      entity.KblEdnPerTel = dto.AcceptingPersonnelPhone;
      entity.PatolojikBulgular = dto.PathologicalFindings;
      entity.TetkikBilgileri = dto.ExaminationInfo;
      entity.YplnMedikalIslm = dto.PerformedMedicalProcedures;
      entity.StnnMedikalIslm = dto.RequestedMedicalProcedures;
      entity.RaldezaStnnMdlIslm = dto.HospitalRequestedProcedures;
      entity.YakiniAdi = dto.RelativeName;
      entity.YakiniSoyadi = dto.RelativeSurname;
      entity.YakiniTel = dto.RelativePhone;
      entity.YakiniAdres = dto.RelativeAddress;
      // The submission date and result code are taken from the dto as sent.
      entity.UssSonGonderimTarihi = dto.LastSubmissionDate;
      entity.UssSonucKodu = dto.ResultCode;
      entity.NklTlpEdenKlnk = dto.TransferringClinicId;
      entity.NklEdlmkStndgKlnk = dto.TargetClinicId;
      entity.GestasyonHaftasi = dto.GestationWeek;
      entity.DogumAgirligi = dto.BirthWeight;
      entity.MevcutAgirlik = dto.CurrentWeight;
      entity.DogumYontemi = dto.BirthMethod;
      entity.Apgar1 = dto.ApgarScore1;
      entity.Apgar5 = dto.ApgarScore5;
      entity.SevkEdenDoktor = dto.TransferringDoctor;
      entity.HekimIhtNedeniyle = dto.PhysicianNeeded;
      entity.YogBakOlmamasi = dto.NoIcu;
      entity.YogBakDolulugu = dto.IcuOccupancy;
      entity.GorCihazOlmamasi = dto.NoImagingDevice;
      entity.OzelBirimDolulugu = dto.SpecializedUnitOccupancy;
      entity.OzelBirimOlmamasi = dto.NoSpecializedUnit;
   }

   /// <summary>
   /// Returned as an expression tree so that EF can translate it inside queries such as
   /// GetAllByPatientId. Besides the ToEntity fields, it also exposes Id and the audit fields set
   /// by AddOtherProperty.
   /// </summary>
   protected override Expression<Func<Acil112Talep, AmbulanceRes>> ToDto()
   {
      return entity => new()
      {
         Id = entity.Id,
         Type = entity.Turu,
         TransactionBy = entity.IslemYapan,
         TransactionDate = entity.IslemTarihi,
         SessionCode = entity.OturumKodu,
         PreRegisterId = entity.OnkayitId,
         TransferInfoId = entity.SevkBilgileriId,
         TransferDate = entity.SevkTarihi,
         CommandCenter = entity.KomutaMerkezi,
         TransportationType = entity.NakilYolu,
         PatientTransferType = entity.HastaNakilTipi,
         TransferReason = entity.SevkNedeni,
         DoctorNeeded = entity.DoktorIhtiyaci,
         ConsciousnessLevel = entity.Bilinc,
         BreathingStatus = entity.Solunum,
         BreathingProcedure = entity.SolunumIslem,
         RequiredSpecialty = entity.BransIhtiyac,
         IsConfirmedCase = entity.TeyitliVaka,
         AcceptingHospital = entity.KblEdnKurum,
         AcceptingClinic = entity.KblEdnKlinik,
         AcceptingPersonnelName = entity.KblEdnPerAdi,
         AcceptingPersonnelSurname = entity.KblEdnPerSoyad,
         AcceptingPersonnelPhone = entity.KblEdnPerTel,
         PathologicalFindings = entity.PatolojikBulgular,
         ExaminationInfo = entity.TetkikBilgileri,
         PerformedMedicalProcedures = entity.YplnMedikalIslm,
         RequestedMedicalProcedures = entity.StnnMedikalIslm,
         HospitalRequestedProcedures = entity.RaldezaStnnMdlIslm,
         RelativeName = entity.YakiniAdi,
         RelativeSurname = entity.YakiniSoyadi,
         RelativePhone = entity.YakiniTel,
         RelativeAddress = entity.YakiniAdres,
         LastSubmissionDate = entity.UssSonGonderimTarihi,
         ResultCode = entity.UssSonucKodu,
         TransferringClinicId = entity.NklTlpEdenKlnk,
         TargetClinicId = entity.NklEdlmkStndgKlnk,
         GestationWeek = entity.GestasyonHaftasi,
         BirthWeight = entity.DogumAgirligi,
         CurrentWeight = entity.MevcutAgirlik,
         BirthMethod = entity.DogumYontemi,
         ApgarScore1 = entity.Apgar1,
         ApgarScore5 = entity.Apgar5,
         TransferringDoctor = entity.SevkEdenDoktor,
         PhysicianNeeded = entity.HekimIhtNedeniyle,
         NoIcu = entity.YogBakOlmamasi,
         IcuOccupancy = entity.YogBakDolulugu,
         NoImagingDevice = entity.GorCihazOlmamasi,
         SpecializedUnitOccupancy = entity.OzelBirimDolulugu,
         NoSpecializedUnit = entity.OzelBirimOlmamasi
      };
   }

   public async Task<StatusDto<IEnumerable<SevkBilgileriUssMlzRes>>> GetTransferItems(int ambulanceRequestId)
   {
      StatusDto<IEnumerable<SevkBilgileriUssMlzRes>> status = new();

      // ToListAsync gives an empty list, not null, when no items exist, so the Any check below is
      // safe to call.
      status.Result = await _context.SevkBilgileriUssMlz
                                    .Where(x => x.SevkId == ambulanceRequestId)
                                    .Select(ToDtoTransferItem())
                                    .ToListAsync();

      if (!status.Result.Any())
      {
         status.Set(HttpStatusCode.NoContent);
      }

      return status;
   }

   public async Task<StatusDto<SevkBilgileriUssMlzRes>> CreateTransferItem(SevkBilgileriUssMlzReq request)
   {
      StatusDto<SevkBilgileriUssMlzRes> status = new();
      // The request type builds the entity itself, using the current user.
      var entity = SevkBilgileriUssMlzReq.ToEntity(request, _currentUserSvc);
      await _context.SevkBilgileriUssMlz.AddAsync(entity);
      // After saving, the entity's Id holds the stored key. The row is read back through the same
      // projection as the list call, so the response has the same shape.
      await _context.SaveChangesAsync();

      status.Result = await _context.SevkBilgileriUssMlz
                                    .Where(x => x.Id == entity.Id)
                                    .Select(ToDtoTransferItem())
                                    .FirstOrDefaultAsync();
      return status;
   }

   public async Task<StatusDto<SevkBilgileriUssMlzRes>> DeleteTransferItem(int id)
   {
      StatusDto<SevkBilgileriUssMlzRes> status = new();
      var entity = await _context.SevkBilgileriUssMlz.FindAsync(id);
      // An unknown id returns NoContent with no change. A successful delete returns a status with
      // no Result set.
      if (entity == null)
      {
         status.Set(HttpStatusCode.NoContent);
         return status;
      }

      _context.SevkBilgileriUssMlz.Remove(entity);
      await _context.SaveChangesAsync();

      return status;
   }

   /// <summary>
   /// Static because it uses no instance state. Shared by the list and create paths.
   /// </summary>
   static Expression<Func<SevkBilgileriUssMlz, SevkBilgileriUssMlzRes>> ToDtoTransferItem()
   {
      return entity => new()
      {
         Id = entity.Id,
         AmbulanceRequestId = entity.SevkId,
         ItemDescription = entity.MalzemeTanimi,
         ItemQuantity = entity.MalzemeMiktari,
         ItemCode = entity.MalzemeKodu,
         TransactionDate = entity.IslemTarihi,
         TransactionBy = entity.IslemYapan,
         SessionId = entity.OturumKodu,
      };
   }

   public async Task<StatusDto<AmbulanceSubmissionValidationRes>> AmbulanceSubmissionValidate(int ambulanceRequestId)
   {
      var status = new StatusDto<AmbulanceSubmissionValidationRes>();
      // A missing request gives NoContent and a null Result, which NotifyAmbulance reads as a
      // stop.
      var talep = await _context.Acil112Talep.FirstOrDefaultAsync(x => x.Id == ambulanceRequestId);
      if (talep == null)
      {
         status.Set(System.Net.HttpStatusCode.NoContent);
         return status;
      }

      // Both checks start false, and each is then set from its own query.
      var response = new AmbulanceSubmissionValidationRes
      {
         GlasgowScaleStatus = false,
         NurseObservationStatus = false,
         PreRegisterId = 0
      };

      response.PreRegisterId = talep.OnkayitId;

      // The nurse follow-up window starts at the transfer date. If the transfer date is unset, it
      // starts 12 hours before now: at 14:00 with no date, only records after 02:00 count.
      var tarih = talep.SevkTarihi ?? DateTime.Now.AddHours(-12);

      //Ant_Takip - onkayitSiraNo || 12 saatlik denetim
      var hemsFollowUp = await _context.AntTakip.FirstOrDefaultAsync(x => x.OnkayitSirano == (decimal?)talep.OnkayitId && x.KayitTarihi > tarih);
      // Only the single row that FirstOrDefaultAsync returns is checked. The check passes only if
      // that row has temperature, respiration and both blood pressure values set, even if other
      // rows in the window are complete.
      if (hemsFollowUp == null)
      {
         response.NurseObservationStatus = false;
      }
      else
      {
         response.NurseObservationStatus = hemsFollowUp != null && hemsFollowUp.Ates is not null && hemsFollowUp.Solunum is not null && hemsFollowUp.SistolikKanBasinci is not null && hemsFollowUp.DiastolikKanBasinci is not null;
      }

      //Glaskow_Koma_Skala - onkayitId
      response.GlasgowScaleStatus = await _context.GlaskowKomaSkala.AnyAsync(x => x.OnkayitId == talep.OnkayitId);

      status.Result = response;
      return status;
   }

   /// <summary>
   /// Reads the tracking number of a pre-registration by comparing its Id as a decimal. Returns
   /// null when no row matches. It runs synchronously.
   /// </summary>
   string GetUssTransferNo(decimal onkayitId)
   {
      return _context.Onkayit.Where(x => (decimal)x.Id == onkayitId).Select(x => x.UssTakipNo).FirstOrDefault();
   }

   public async Task<StatusDto<bool>> IsAmbulanceSubmissionCompleted(int ambulanceRequestId)
   {
      StatusDto<bool> status = new();
      // True only when the row exists and its result code is "S0000". An unknown id gives false,
      // not an error.
      status.Result = await _context.Acil112Talep.AnyAsync(x => x.Id == ambulanceRequestId && x.UssSonucKodu == "S0000");

      return status;
   }

   private async Task<string> GetSkrsSystemValue(string systemCode, decimal? id)
   {
      // A null id short-circuits to null without touching the cache or database.
      if (id == null) return null;
      // The key combines the system code and value, for example system code "abc" and id 5 give
      // "skrs_system_abc_5".
      string cacheKey = $"skrs_system_{systemCode}_{id}";

      var result = await _cacheService.GetAsync<string>(cacheKey);
      // A cache hit returns at once. Because a null from the cache counts as a miss, values that
      // don't exist are looked up again on every call.
      if (result != null)
      {
         return result;
      }

      //SISTEM
      var sabitValue= await (from sa in _context.SkrsSabit
                             join si in _context.SkrsSistem
                             on sa.SbrsSistemNo equals si.Id
                             where si.SistemKodu == systemCode && sa.Kodu == id
                             select sa.AlanAdi).AsNoTracking().FirstOrDefaultAsync();
      ;
      // Only names that were found are cached, with 3600 passed as the lifetime argument. A
      // missing name is never stored.
      if (sabitValue != null)
      {
         await _cacheService.SetAsync(cacheKey, sabitValue, 3600);
      }

      return sabitValue;
   }

   public async Task<StatusDto<USSPaketKayitCevap>> NotifyAmbulance(int ambulanceRequestId)
   {
      StatusDto<USSPaketKayitCevap> status = new();

      //SQL denetimleri
      var result = await IsAmbulanceSubmissionCompleted(ambulanceRequestId);
      if (result.Result)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["AmbulanceSubmissionCompleted"]);
         return status;
      }

      var validateResult = await AmbulanceSubmissionValidate(ambulanceRequestId);
      if (validateResult.Code == (int)HttpStatusCode.NoContent)
      {
         status.Set(HttpStatusCode.NoContent);
         return status;
      }

      if (validateResult.Code == (int)HttpStatusCode.NoContent)
      {
         status.Set(HttpStatusCode.NoContent);
         return status;
      }

      // Result is non-null here because the NoContent case returned above.
      if (!validateResult.Result.GlasgowScaleStatus)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["GlasgowScaleNotCompleted"]);
         return status;
      }

      if (!validateResult.Result.NurseObservationStatus)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["NurseObservationNotCompleted"]);
         return status;
      }

      // The client is created only after validation, so a rejected request never opens a
      // connection.
      var client = await _ussClientFactory.CreateClient();

      // Passes the ambulance request id and the caller's institution, and returns the client's
      // response as Result unchanged.
      status.Result = await client.NotifyAmbulance(ambulanceRequestId, _currentUserSvc.InstutionId);
      return status;
   }

   public async Task<StatusDto<string>> CancelAmbulanceNotification(int ambulanceRequestId)
   {
      StatusDto<string> status = new();

      // Unlike NotifyAmbulance, existence is checked before completion here, so an unknown id
      // gives NoContent, not a completion error.
      var request = await _context.Acil112Talep.FirstOrDefaultAsync(x => x.Id == ambulanceRequestId);

      if(request == null)
      {
         status.Set(HttpStatusCode.NoContent);
         return status;
      }

      var result = await IsAmbulanceSubmissionCompleted(ambulanceRequestId);
      if(result.Result)
      {
         status.Set(HttpStatusCode.BadRequest, _localizer["AmbulanceSubmissionCompleted"]);
         return status;
      }

      var client = await _ussClientFactory.CreateClient(); ;

      // Cancellation is sent with the request's pre-registration id, not the ambulance request id
      // that NotifyAmbulance sends.
      status.Result = await client.CancelAmbulanceNotification(request.OnkayitId, _currentUserSvc.InstutionId);
      return status;
   }
}
#endregion
