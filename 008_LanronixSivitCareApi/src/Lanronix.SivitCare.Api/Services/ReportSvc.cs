/*
 * Builds patient report lists from Entity Framework queries over the context inherited from
 * BaseSvc. Every public report starts from GetPatientData, which composes a per-patient query of
 * non-cancelled pre-registrations with demographics, admission dates and stay figures. Each
 * clinical report then left-joins its own tracking table, applies the request's optional filter,
 * orders by service name, loads the rows and drops duplicate protocol numbers in memory. The
 * ventilator and monitor reports go through GetReceivingDeviceDataPatientReport instead, which
 * keeps only patients with graph data and an assigned device of the requested type.
 */
using Lanronix.SivitCare.Api.Model.Constants;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Requests;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using LanroNix.Utils.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DeviceType = Lanronix.SivitCare.Ef.Entities.Enums.DeviceType;

namespace Lanronix.SivitCare.Api.Services
{
    /// <summary>
    /// Each public method returns its rows in a StatusDto with only Result set; no path here fills
    /// any other status field.
    /// </summary>
    public class ReportSvc : BaseSvc, IReportSvc
    {
        public ReportSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
        {
        }

        public async Task<StatusDto<IEnumerable<StagedPressureSoreReportDto>>> StagedPressureSoreReportList(DefaultReportReqDto dto)
        {
            // The patient query has not run yet; awaiting only unwraps the IQueryable, and the
            // join below becomes part of the same database query.
            var patincentData = await GetPatientData(dto);

            // Left join: a patient with no pressure-sore tracking row whose Deleted is not 1 still
            // yields one row with @by null, and a patient with several tracking rows yields one
            // row per tracking row. When EpSeviyeId is given, comparing it with the missing side
            // of the join is false in the translated SQL, so patients without tracking rows drop
            // out of a stage-filtered report.
            var query = from pr in patincentData
                        from @by in _context.BasiYarasiTakip.Where(x => x.OnkayitId == pr.Id && x.Deleted != 1).DefaultIfEmpty()
                        where dto.EpSeviyeId == null || dto.EpSeviyeId == @by.Evresi
                        orderby pr.ServisAdi
                        select new StagedPressureSoreReportDto
                        {
                            // The @by == null checks give patients without a tracking row 0 days
                            // since application and a null stage, area and creation time, instead
                            // of reading the missing row.
                            PreRegisterId = pr.Id,
                            RowVersion = pr.RowVersion,
                            ServisAdi = pr.ServisAdi,
                            HastaAdi = pr.HastaAdi,
                            HastaSoyadi = pr.HastaSoyadi,
                            TcKimlikNo = pr.TcKimlikNo,
                            Cinsiyet = pr.Cinsiyet,
                            Yas = pr.Yas,
                            ProtocolNo = pr.ProtocolNo,
                            DaysSinceApplication = @by == null ? 0 : LanroNix.Utils.Extensions.DateTimeExtensions.DaysBetweenDates(@by.TransactionDate.Date, DateTime.Now.Date),
                            AdmissionDate = pr.AdmissionDate,
                            DischargeDate = pr.DischargeDate,
                            BirthDate = pr.ogumTarihi,
                            PatientMatchBarcode = pr.HastaUyumBarkod,
                            CountDaysInIntensiveCare = pr.CountDaysInIntensiveCare,
                            DayOfStay = pr.DayOfStay,

                            EpOlusmaZamani = @by == null ? null : @by.TransactionDate,
                            EpSeviyeId = @by == null ? (int?)null : @by.Evresi,
                            LokAlan = @by == null ? null : @by.Bolge,

                            BasiYarasiDurumu = pr.BasiYarasiDurumu,
                            BasiYarasiDurumuId = pr.BasiYarasiDurumuId
                        };

            // The rows are loaded first, then DistinctBy keeps the first row per ProtocolNo, so a
            // patient with several tracking rows appears once. Only ServisAdi is sorted, so the
            // ordering does not fix which tracking row survives.
            return new()
            {
                Result = (await query.ToListAsync()).DistinctBy(x => x.ProtocolNo).ToList()
            };

        }

        public async Task<StatusDto<IEnumerable<IntubationPatientReportDto>>> IntubationPatientsReportList(DefaultReportReqDto dto)
        {
            var patientsData = await GetPatientData(dto);

            // IntubationTracking null keeps every patient. True keeps rows whose tracking has an
            // orotracheal date, and false keeps rows whose tracking lacks one. In both filtered
            // cases the @by != null guard excludes a patient with no tracking row.
            var result = from pr in patientsData
                         from @by in _context.YbIntobasyonTakip.Where(x => x.OnkayitId == pr.Id).DefaultIfEmpty()
                         where dto.IntubationTracking == null || (@by != null && (
                               (dto.IntubationTracking == true && @by.OrotrakealTarih != null) ||
                               (dto.IntubationTracking == false && @by.OrotrakealTarih == null)))
                         orderby pr.ServisAdi
                         select new IntubationPatientReportDto
                         {
                             // The fields taken from the join are null for patients without a
                             // tracking row, and the yes/no flags go through YesNoValues.GetName
                             // only when a row exists.
                             Id = pr.Id,
                             RowVersion = pr.RowVersion,
                             HastaAdi = pr.HastaAdi,
                             HastaSoyadi = pr.HastaSoyadi,
                             HastaUyumBarkod = pr.HastaUyumBarkod,
                             ogumTarihi = pr.ogumTarihi,
                             TcKimlikNo = pr.TcKimlikNo,
                             Cinsiyet = pr.Cinsiyet,
                             Yas = pr.Yas,
                             KabulDurumu = pr.KabulDurumu,
                             ProtocolNo = pr.ProtocolNo,
                             HdsRcp = pr.HdsRcp,
                             TaniAdi = pr.TaniAdi,
                             ServisAdi = pr.ServisAdi,
                             AdmissionDate = pr.AdmissionDate,
                             DischargeDate = pr.DischargeDate,
                             CountDaysInIntensiveCare = pr.CountDaysInIntensiveCare,
                             DayOfStay = pr.DayOfStay,
                             AkademikPersonel = pr.AkademikPersonel,
                             Uzmanlikalani = @by == null ? null : @by.Uzmanlikalani,
                             AlinmisYol = @by == null ? null : @by.AlinmisYol,
                             TaniOrotrakeal = @by == null ? null : @by.OrotrakealTaniAdi,
                             TaniTrakeotomi = @by == null ? null : @by.TrakeostomiTaniAdi,
                             Orotrakeal_Tarih = @by != null ? @by.OrotrakealTarih : (DateTime?)null,
                             Trakeostomi_Tarih = @by != null ? @by.TrakeostomiTarih : (DateTime?)null,
                             BuyukOne = @by == null ? null : @YesNoValues.GetName(@by.BuyukDereceyeOne),
                             EndikasyonYoksa = @by == null ? null : @YesNoValues.GetName(@by.EndikasyonYokIskemiyer),
                             IyilesmeDestegi = @by == null ? null : @YesNoValues.GetName(@by.IyilesmeDestegi)
                         };

            // One row per ProtocolNo is kept after loading, as in the pressure-sore report.
            return new()
            {
                Result = (await result.ToListAsync()).DistinctBy(x => x.ProtocolNo).ToList()
            };
        }

        public async Task<StatusDto<IEnumerable<SepticShockPatientReportDto>>> SepticShockPatientsReportList(DefaultReportReqDto dto)
        {
            var patientsData = await GetPatientData(dto);

            // Only septic-shock stage rows whose Deleted is not 1 are considered.
            // OrderBy(Id).Take(1) picks the lowest-Id row, so each patient joins at most one
            // tracking row. With SepsisStatus set, only patients whose picked row has that Durum
            // remain; a later row with a different status does not count.
            var result = from pr in patientsData
                         from @by in _context.YbSepsisTakip.Where(x => x.OnkayitId == pr.Id && x.Deleted != 1 && x.SepsisEvre == (int)SepsisState.SepticShock).OrderBy(x => x.Id).Take(1).DefaultIfEmpty()
                         where dto.SepsisStatus == null || (@by != null && dto.SepsisStatus == @by.Durum)
                         orderby pr.ServisAdi
                         select new SepticShockPatientReportDto
                         {
                             // DaysSinceApplication counts from the sepsis date to today through
                             // DaysBetweenDates. Like TheDate and Results, it is null when the
                             // patient has no septic-shock row.
                             PatientMatchBarcode = pr.HastaUyumBarkod,
                             Id = pr.Id,
                             RowVersion = pr.RowVersion,
                             ServisAdi = pr.ServisAdi,
                             HastaAdi = pr.HastaAdi,
                             HastaSoyadi = pr.HastaSoyadi,
                             TcKimlikNo = pr.TcKimlikNo,
                             Cinsiyet = pr.Cinsiyet,
                             Yas = pr.Yas,
                             OnKayitTanisi = pr.TaniAdi,
                             ogumTarihi = pr.ogumTarihi,
                             ProtocolNo = pr.ProtocolNo,
                             TheDate = @by == null ? (DateTime?)null : @by.SepsisTarihi,
                             Results = @by == null ? null : @SepsisValues.StatusValues(@by.Durum).Name,
                             DaysSinceApplication = @by == null ? null : @by.SepsisTarihi.DaysBetweenDates(DateTime.Now.Date),
                             AdmissionDate = pr.AdmissionDate,
                             DischargeDate = pr.DischargeDate,
                             CountDaysInIntensiveCare = pr.CountDaysInIntensiveCare,
                             DayOfStay = pr.DayOfStay
                         };

            // Duplicate protocol numbers collapse to the first row here. For example, two
            // pre-registrations that share one ProtocolNo produce a single line.
            return new()
            {
                Result = (await result.ToListAsync()).DistinctBy(x => x.ProtocolNo).ToList()
            };
        }

        public async Task<StatusDto<IEnumerable<SepsisStatusPatientReportDto>>> SepsisStatusPatientsReportList(DefaultReportReqDto dto)
        {
            var patientsData = await GetPatientData(dto);

            // Each let subquery picks the earliest matching row per patient: the sepsis-stage
            // tracking row by sepsis date, a taken blood-gas culture, a lab row matched on fixed
            // area and test-name strings, a vasopressor row with Dopamin or Dobutamin set, and a
            // furosemide row. The last four are ordered by insertion date. Any of them can be
            // null. The SepsisStatus filter checks only the Durum of that earliest sepsis row.
            var result = from pr in patientsData
                         let sepsisTracking = _context.YbSepsisTakip.Where(x => x.OnkayitId == pr.Id && x.Deleted != 1 && x.SepsisEvre == (int)SepsisState.Sepsis)
                                 .OrderBy(x => x.SepsisTarihi)
                                 .FirstOrDefault()
                         let culture = _context.Culture.Where(x => x.OnkayitId == pr.Id && x.Deleted == 0 && x.KulturAlindiMi == true && x.KulturTipi == (int)TestType.BloodGas)
                                 .OrderBy(x => x.EkleneTarih)
                                 .FirstOrDefault()
                         let lab = _context.Lab.Where(x => x.OnkayitId == pr.Id &&
                                           x.LabAlanAdi == "MEKB" &&
                                           x.TestDegeri == "Lactat" &&
                                           x.Deleted == 0)
                                 .OrderBy(x => x.EkleneTarih)
                                 .FirstOrDefault()
                         let vasopressorEffect = _context.Vasopressor.Where(x => x.OnkayitId == pr.Id && x.Deleted == 0 && (x.Dopamin == true || x.Dobutamin == true))
                                 .OrderBy(x => x.EkleneTarih)
                                 .FirstOrDefault()
                         let furosemide = _context.Furosemide.Where(x => x.OnkayitId == pr.Id && x.Deleted == 0)
                                 .OrderBy(x => x.EkleneTarih)
                                .FirstOrDefault()
                         from vit in _context.VitalParameter.Where(x => x.OnkayitId == pr.Id && x.Deleted == 0)
                                .OrderBy(x => x.EkleneTarih)
                                .Take(1)
                                .DefaultIfEmpty()
                         where dto.SepsisStatus == null || (sepsisTracking != null && dto.SepsisStatus == sepsisTracking.Durum)
                         orderby pr.ServisAdi
                         select new SepsisStatusPatientReportDto
                         {
                             // The vital join takes only the earliest vital-parameter row, so
                             // FiO2, SpO2 and PaO2 come from the first recording and are null when
                             // there is none. FurosemideApplied is "1" when a furosemide row
                             // exists and "0" otherwise, through Convert.ToInt32 on the bool. SOFA
                             // and qSOFA are the tracking scores as strings, and are null without
                             // a sepsis row.
                             PatientMatchBarcode = pr.HastaUyumBarkod,
                             Id = pr.Id,
                             RowVersion = pr.RowVersion,
                             ServisAdi = pr.ServisAdi,
                             HastaAdi = pr.HastaAdi,
                             HastaSoyadi = pr.HastaSoyadi,
                             TcKimlikNo = pr.TcKimlikNo,
                             Cinsiyet = pr.Cinsiyet,
                             Yas = pr.Yas,
                             OnKayitTanisi = pr.TaniAdi,
                             ogumTarihi = pr.ogumTarihi,
                             ProtocolNo = pr.ProtocolNo,
                             SepsisDate = sepsisTracking == null ? (DateTime?)null : sepsisTracking.SepsisTarihi,
                             Results = sepsisTracking == null ? null : @SepsisValues.StatusValues(sepsisTracking.Durum).Name,
                             LactateDate = lab == null ? (DateTime?)null : lab.EkleneTarih,
                             LactateValue = lab == null ? null : lab.TestSonucu,
                             ProcalcitoninDay = sepsisTracking != null ? @sepsisTracking.ProkalsitoninData : null,
                             VasopressorDate = vasopressorEffect == null ? (DateTime?)null : vasopressorEffect.EkleneTarih,
                             VasopressorAppliedBySepsis = sepsisTracking == null ? null : @YesNoValues.GetName(sepsisTracking.VazopressorVeridemi),
                             FurosemideDate = furosemide == null ? (DateTime?)null : furosemide.EkleneTarih,
                             FurosemideApplied = Convert.ToInt32(furosemide != null).ToString(),
                             CultureDate = culture == null ? (DateTime?)null : culture.EkleneTarih,
                             CultureResultDate = culture == null || culture.TamamlanmaTarih == null ? (DateTime?)null : culture.TamamlanmaTarih,
                             CultureResult = culture == null ? null : @SepsisValues.CultureStatusValues(culture.KulturSonucu).Name,
                             FiO2 = vit == null ? null : vit.FIO2,
                             SpO2 = vit == null ? null : vit.SpO2,
                             PaO2 = vit == null ? null : vit.PaO2,
                             Age = pr.Yas,
                             SOFA = sepsisTracking == null ? null : sepsisTracking.SofaScore.ToString(),
                             qSOFA = sepsisTracking == null ? null : sepsisTracking.QsofaScore.ToString(),
                             AdmissionDate = pr.AdmissionDate,
                             DischargeDate = pr.DischargeDate,
                             CountDaysInIntensiveCare = pr.CountDaysInIntensiveCare,
                             DayOfStay = pr.DayOfStay
                         };

            // Distinct by ProtocolNo after loading, as in the other clinical reports.
            return new()
            {
                Result = (await result.ToListAsync()).DistinctBy(x => x.ProtocolNo).ToList()
            };
        }

        public async Task<StatusDto<IEnumerable<ReceivingDataPatientReportDto>>> ReceivingVentilatorDataPatientReportList(DefaultReportReqDto dto)
        {
            var status = new StatusDto<IEnumerable<ReceivingDataPatientReportDto>>();

            status.Result = await GetReceivingDeviceDataPatientReport(dto, DeviceType.Ventilator);

            // Any() runs the device query once. An empty result is replaced by an empty array. A
            // non-empty result stays the deferred sequence, so its query runs again each time the
            // caller enumerates it.
            if (!status.Result.Any())
            {
                status.Result = Array.Empty<ReceivingDataPatientReportDto>();
            }

            return status;
        }

        public async Task<StatusDto<IEnumerable<ReceivingDataPatientReportDto>>> ReceivingMonitorDataPatientReportList(DefaultReportReqDto dto)
        {
            var status = new StatusDto<IEnumerable<ReceivingDataPatientReportDto>>();

            // Same handling as the ventilator report, but with the monitor device type.
            status.Result = await GetReceivingDeviceDataPatientReport(dto, DeviceType.Monitor);

            if (!status.Result.Any())
            {
                status.Result = Array.Empty<ReceivingDataPatientReportDto>();
            }

            return status;
        }

        /// <summary>
        /// Returns a query that has not run yet, covering non-cancelled pre-registrations. It can
        /// be limited to those registered on the calendar day of dto.InsertDate, with the time of
        /// day ignored. With withDeviceData true, only patients that have graph values are kept.
        /// Callers compose further joins and filters onto the returned IQueryable.
        /// </summary>
        private async Task<IQueryable<ReceivingDeviceDataPatientDto>> GetPatientData(DefaultReportReqDto dto, bool withDeviceData = false)
        {
            // Demographics come from the earliest non-deleted cryptography row, and the acceptance
            // state and admission date from the earliest HdsRcp row. Both are left joins, so a
            // pre-registration lacking either still appears with those fields null.
            var patDatas = from onk in _context.Onkayit
                           from cr in _context.Cryptography.Where(x => x.OnkayitId == onk.Id && x.Deleted == 0).OrderBy(x => x.EkleneTarih).Take(1).DefaultIfEmpty()
                           from rep in _context.HdsRcp.Where(x => x.OnkayitId == onk.Id && onk.Durum != Lanronix.SivitCare.Ef.Entities.Enums.PreRegisterFileStatus.KayitIptal).OrderBy(x => x.EkleneTarih).Take(1).DefaultIfEmpty()
                           where onk.Durum != Lanronix.SivitCare.Ef.Entities.Enums.PreRegisterFileStatus.KayitIptal && (dto.InsertDate == null || onk.KayitTarihi.Date == dto.InsertDate.Value.Date)
                           select new ReceivingDeviceDataPatientDto
                           {
                               // RowVersion and NameOfConnectedPerson are null in every row of
                               // this query. ApplicationCount counts connected-device rows that
                               // match both the pre-registration id and its protocol number.
                               // CountDaysInIntensiveCare runs in whole days from the HdsRcp
                               // admission date, or the registration date when there is none, to
                               // the discharge date, or today while the patient is still admitted.
                               // For example, admitted on day 10 and discharged on day 14 gives 4,
                               // and admitted on day 10 and still present on day 20 gives 10.
                               Id = onk.Id,
                               RowVersion = null,
                               ServisAdi = cr.ServisAdi,
                               HastaAdi = cr.HastaAdi,
                               HastaSoyadi = cr.HastaSoyadi,
                               TcKimlikNo = cr.TcKimlikNo,
                               Cinsiyet = cr.Cinsiyet,
                               Yas = cr.Yas,
                               KabulDurumu = rep.KabulDurumu,
                               ProtocolNo = onk.ProtokolNo,
                               HdsRcp = cr.HastaTuru,
                               TaniAdi = cr.TaniAdi,
                               ogumTarihi = _context.KimlikBilgi.Where(k => k.Id == onk.KimlikNo).Select(k => k.DogumTarihi).FirstOrDefault(),
                               ApplicationCount = _context.ConnectedDevice.Count(x => x.OnkayitId == onk.Id && x.ProtocolNo == onk.ProtokolNo),
                               AdmissionDate = rep != null ? rep.EkleneTarih : (DateTime?)null,
                               DischargeDate = onk.CikisTarihi,
                               NameOfConnectedPerson = null,
                               CountDaysInIntensiveCare = (onk.CikisTarihi != null ? onk.CikisTarihi.Value.Date : DateTime.Now.Date).Subtract(rep != null ? rep.EkleneTarih.Date : onk.KayitTarihi.Date).Days,
                               HastaUyumBarkod = cr.HastaUyumBarkod
                           };

            // Links each graph value to the lowest-Id machine log with the same timestamp, to that
            // log's connected device whose Deleted is not 1, and to the patient. A row survives
            // when no device was found or the device belongs to the same patient. The filter below
            // reads only OnkayitId.
            var graphData = from gv in _context.GraphValues
                            from mlog in _context.MachineLogs.Where(x => x.EklenenZaman == gv.EklenmeTarihi && x.Deleted == 0).OrderBy(x => x.Id).Take(1).DefaultIfEmpty()
                            from cd in _context.ConnectedDevice.Where(x => x.Id == mlog.ConnectedDeviceId && x.Deleted != 1).DefaultIfEmpty()
                            join d in patDatas on gv.OnkayitId equals d.Id
                            where cd == null || cd.OnkayitId == d.Id
                            select new
                            {
                                HDSCount = (int)HdsType.Hds,
                                OnkayitId = gv.OnkayitId
                            };

            // When withDeviceData is false, the condition is true for every patient row. Otherwise
            // a patient needs at least one row in graphData.
            var result = from d in patDatas
                         where !withDeviceData || graphData.Any(x => x.OnkayitId == d.Id)
                         select new ReceivingDeviceDataPatientDto
                         {
                             // DayOfStay is filled with the same day count as
                             // CountDaysInIntensiveCare, so the two fields always match in these
                             // results.
                             Id = d.Id,
                             RowVersion = d.RowVersion,
                             ServisAdi = d.ServisAdi,
                             HastaAdi = d.HastaAdi,
                             HastaSoyadi = d.HastaSoyadi,
                             TcKimlikNo = d.TcKimlikNo,
                             Cinsiyet = d.Cinsiyet,
                             Yas = d.Yas,
                             KabulDurumu = d.KabulDurumu,
                             ProtocolNo = d.ProtocolNo,
                             HdsRcp = d.HdsRcp,
                             TaniAdi = d.TaniAdi,
                             ogumTarihi = d.ogumTarihi,
                             ApplicationCount = d.ApplicationCount,
                             AdmissionDate = d.AdmissionDate,
                             DischargeDate = d.DischargeDate,
                             NameOfConnectedPerson = d.NameOfConnectedPerson,
                             CountDaysInIntensiveCare = d.CountDaysInIntensiveCare,
                             HastaUyumBarkod = d.HastaUyumBarkod,
                             DayOfStay = d.CountDaysInIntensiveCare
                         };

            return result;
        }

        /// <summary>
        /// Keeps patients that have graph data and a patient-device assignment whose device
        /// definition has the given type. AsEnumerable then moves the projection into memory. The
        /// returned sequence is deferred, so the database query runs each time it is enumerated.
        /// </summary>
        private async Task<IEnumerable<ReceivingDataPatientReportDto>> GetReceivingDeviceDataPatientReport(DefaultReportReqDto dto, DeviceType deviceType)
        {
            var patientsData = await GetPatientData(dto, withDeviceData: true);

            return from pr in patientsData.Where(p => _context.YbHastaCihaz.Any(hc => hc.OnkayitId == p.Id && _context.YbCihazTanim.Any(ct => ct.Id == hc.CihazId && ct.CihazTuru == deviceType))).AsEnumerable()
                   select new ReceivingDataPatientReportDto
                   {
                       // TheDate is filled with the birth date, and DeviceType repeats the
                       // requested type on every row.
                       PatientMatchBarcode = pr.HastaUyumBarkod,
                       Id = pr.Id,
                       RowVersion = pr.RowVersion,
                       ogumTarihi = pr.ogumTarihi,
                       ProtocolNo = pr.ProtocolNo,
                       HastaSoyadi = pr.HastaSoyadi,
                       TaniAdi = pr.TaniAdi,
                       Cinsiyet = pr.Cinsiyet,
                       AdmissionDate = pr.AdmissionDate,
                       DischargeDate = pr.DischargeDate,
                       ServisAdi = pr.ServisAdi,
                       HastaAdi = pr.HastaAdi,
                       TcKimlikNo = pr.TcKimlikNo,
                       Yas = pr.Yas,
                       KabulDurumu = pr.KabulDurumu,
                       ApplicationCount = pr.ApplicationCount,
                       HdsRcp = pr.HdsRcp,
                       DayOfStay = pr.DayOfStay,
                       NameOfConnectedPerson = pr.NameOfConnectedPerson,
                       CountDaysInIntensiveCare = pr.CountDaysInIntensiveCare,
                       DeviceType = deviceType,
                       TheDate = pr.ogumTarihi
                   };
        }
    }
}
