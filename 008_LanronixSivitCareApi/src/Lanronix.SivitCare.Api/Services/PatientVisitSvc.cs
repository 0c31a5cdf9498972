/*
 * Serves a patient's inpatient visits: listing and fetching them, counting related records for a
 * summary, and reassigning physician, responsible physician, nurse and bed. Reads build on
 * GetQuery, which projects Onkayit rows with YatPol "Y" into PatientVisitDto, newest first. Each
 * change method loads the Onkayit row and checks the target record. On the first failed check it
 * returns NotFound or BadRequest without saving; otherwise it saves all its edits in one
 * SaveChangesAsync call. Document counts come from the separate DocContext.
 */
using System.Net;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public class PatientVisitSvc : BaseSvc, IPatientVisitSvc
{
	private readonly DocContext _docContext;
	/// <summary>
	/// Used only by ChangeRoomBedAsync, for the Discharged check.
	/// </summary>
	private readonly IFileControlOperationSvc _fileControlOperationSvc;

	public PatientVisitSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, DocContext docContext, IFileControlOperationSvc fileControlOperationSvc) : base(context, localizer, currentUserSvc)
	{
		_docContext = docContext;
		_fileControlOperationSvc = fileControlOperationSvc;
	}

	public async Task<StatusDto<IEnumerable<PatientVisitDto>>> GetHistoryAsync(int patientId)
	{
		var status = new StatusDto<IEnumerable<PatientVisitDto>>
		{
			Result = await GetQuery().Where(w => w.PatientId == patientId).ToListAsync()
		};

		// An empty history still returns the empty list, with the status set to NoContent rather
		// than an error.
		if (!status.Result.Any())
		{
			status.Set(HttpStatusCode.NoContent);
		}

		return status;
	}

	public async Task<StatusDto<PatientVisitDto>> GetByIdAsync(int preRegisterId)
	{
		// VisitId is the Onkayit Id, but GetQuery holds only YatPol "Y" rows, so an existing
		// Onkayit of another kind also ends in NoContent.
		var status = new StatusDto<PatientVisitDto>
		{
			Result = await GetQuery().Where(w => w.VisitId == preRegisterId).FirstOrDefaultAsync()
		};

		if (status.Result == null)
		{
			status.Set(HttpStatusCode.NoContent);
		}

		return status;
	}

	public async Task<StatusDto<PatientVisitSummaryDto>> GetSummaryAsync(int patientId, int preRegisterId)
	{
		var status = new StatusDto<PatientVisitSummaryDto>();

		// After this check, each count runs its own synchronous query in turn, eight in all.
		if (!await _context.KimlikBilgi.AnyAsync(f => f.Id == patientId))
		{
			return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", patientId]);
		}

		// A preRegisterId of zero or less keeps each count across all of the patient's records,
		// while a positive one narrows it to that visit; DocumentCount is always per patient.
		status.Result = new()
		{
			LabCount = LabRadCount(patientId, preRegisterId, "L"),
			RadCount = LabRadCount(patientId, preRegisterId, "R"),
			PrescriptionCount = PrescriptionCount(patientId, preRegisterId),
			EpicrisisCount = EpicrisisCount(patientId, preRegisterId),
			PhysicianNoteCount = PhysicianNoteCount(patientId, preRegisterId),
			SurgicalCount = SurgicalCount(patientId, preRegisterId),
			PregnantCount = PregnantCount(patientId, preRegisterId),
			DocumentCount = DocumentCount(patientId)
		};

		return status;
	}

	public async Task<StatusDto> ChangePhysicianAsync(ChangePhysicianReq dto)
	{
		var status = new StatusDto();
		var preRegister = await _context.Onkayit.FirstOrDefaultAsync(f => f.Id == dto.PreRegisterId);

		if (preRegister == null)
		{
			return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.PreRegisterId]);
		}

		// The physician must exist in DoktorBilgi with Goster null;
		// ChangeResponsiblePhysicianAsync applies the same rule.
		if (!await _context.DoktorBilgi.AnyAsync(f => f.Id == dto.PhysicianId && f.Goster == null))
		{
			return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.PhysicianId]);
		}

		preRegister.Doktor = dto.PhysicianId;

		// The matching YatisPoliklinik row shares the Onkayit's YatPol and has ProtocolNo equal to
		// YuklenenProtokol. Its Doktor is kept in step; when no row matches, only the Onkayit
		// changes.
		var hBYSPhysicianTreatment = await _context.YatisPoliklinik.FirstOrDefaultAsync(f => f.YatPol == preRegister.YatPol && f.ProtokolNo == preRegister.YuklenenProtokol);

		if (hBYSPhysicianTreatment != null)
		{
			hBYSPhysicianTreatment.Doktor = dto.PhysicianId;
		}

		await _context.SaveChangesAsync();

		return status;
	}

	public async Task<StatusDto> ChangeResponsiblePhysicianAsync(ChangePhysicianReq dto)
	{
		var status = new StatusDto();
		var preRegister = await _context.Onkayit.FirstOrDefaultAsync(f => f.Id == dto.PreRegisterId);

		if (preRegister == null)
		{
			return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.PreRegisterId]);
		}

		if (!await _context.DoktorBilgi.AnyAsync(f => f.Id == dto.PhysicianId && f.Goster == null))
		{
			return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.PhysicianId]);
		}

		// Only SorumluDoktor changes here; no YatisPoliklinik row is touched.
		preRegister.SorumluDoktor = dto.PhysicianId;

		await _context.SaveChangesAsync();

		return status;
	}

	public async Task<StatusDto> ChangeNurseAsync(ChangeNurseReq dto)
	{
		var status = new StatusDto();

		if (dto == null)
		{
			return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto)]);
		}

		var preRegister = await _context.Onkayit.FirstOrDefaultAsync(f => f.Id == dto.PreRegisterId);

		if (preRegister == null)
		{
			return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.PreRegisterId]);
		}

		// The nurse is looked up in Kullanicilar, not DoktorBilgi.
		if (!await _context.Kullanicilar.AnyAsync(f => f.Id == dto.NurseId && f.Goster == null))
		{
			return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.NurseId]);
		}

		preRegister.HemsireId = dto.NurseId;

		await _context.SaveChangesAsync();

		return status;
	}

	public async Task<StatusDto> ChangeRoomBedAsync(ChangeBedReq dto)
	{
		var result = new StatusDto();

		if (dto == null)
		{
			return result.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto)]);
		}

		var preRegister = await _context.Onkayit.FirstOrDefaultAsync(f => f.Id == dto.PreRegisterId);

		if (preRegister == null)
		{
			return result.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", nameof(dto.PreRegisterId)]);
		}

		// Awaited before any room is read, so this check comes ahead of every bed check.
		await _fileControlOperationSvc.CheckAsync(preRegister, FileControlOperation.Discharged);

		// NewBedId is an OdaBilgisi Id, so one OdaBilgisi row stands for a bed. It must exist and
		// have OdaDurum Empty.
		var newRoom = await _context.OdaBilgisi.FirstOrDefaultAsync(f => f.Id == dto.NewBedId);

		if (newRoom == null)
		{
			return result.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", nameof(dto.NewBedId)]);
		}
		else if (newRoom.OdaDurum != RoomStatus.Empty)
		{
			return result.Set(HttpStatusCode.BadRequest, _localizer["BedStatusMustBeEmpty"]);
		}

		// If the current bed is not found, the move still goes ahead without freeing anything.
		var oldRoom = await _context.OdaBilgisi.FirstOrDefaultAsync(f => f.Id == preRegister.OdaNo);

		if (oldRoom != null)
		{
			oldRoom.OdaDurum = RoomStatus.Empty;
		}

		// Example: moving from OdaNo 12 to bed 15 sets bed 12 Empty, bed 15 Dirty, YattigiOda 12
		// and OdaNo 15. YattigiOda must copy OdaNo before OdaNo is overwritten.
		newRoom.OdaDurum = RoomStatus.Dirty;
		preRegister.YattigiOda = preRegister.OdaNo;
		preRegister.OdaNo = newRoom.Id;

		await _context.SaveChangesAsync();

		return result;
	}

	/// <summary>
	/// Hastanın yatış dosyaları (ONKAYIT, YAT_POL = Y): servis, hekim, hemşire, oda/yatak, kurum, tanılar ve başvuru şikâyeti (epikriz) ile, en yeni önce.
	/// </summary>
	private IQueryable<PatientVisitDto> GetQuery()
	{
		// Service and room are left joins, so a visit without either still appears with null
		// Department, RoomBed and RoomNo. Names come from correlated sub-selects and are null when
		// no row matches.
		return from o in _context.Onkayit.Where(w => w.YatPol == "Y")
			join sa in _context.ServisAlt on o.PolSerAlt equals sa.Id into saj
			from sa in saj.DefaultIfEmpty()
			join r in _context.OdaBilgisi on o.OdaNo equals r.Id into rj
			from r in rj.DefaultIfEmpty()
			orderby o.KayitTarihi descending
			select new PatientVisitDto
			{
				// ProtocolNo always takes YprotokolNo, since every row here has YatPol "Y", and a
				// null becomes "0". Diagnosis inner-joins Icd10, so a TaniOnTani row without an
				// Icd10 match is dropped. IsAccepted is true only when Yatis is "Y".
				VisitId = o.Id,
				PatientId = o.KimlikNo,
				DepartmentId = o.PolSerAlt,
				Department = sa == null ? null : sa.ServisAdi,
				Doctor = _context.DoktorBilgi.Where(d => d.Id == o.Doktor).Select(d => d.Adsoyad).FirstOrDefault(),
				DoctorId = o.Doktor,
				ResponsibleDoctor = _context.DoktorBilgi.Where(d => d.Id == o.SorumluDoktor).Select(d => d.Adsoyad).FirstOrDefault(),
				ResponsibleDoctorId = o.SorumluDoktor,
				RecordDate = o.KayitTarihi,
				AdmissionDate = o.DosyaAcmaTarihi,
				ProtocolNo = ((o.YatPol == "Y" ? o.YprotokolNo : o.ProtokolNo) ?? 0).ToString(),
				Diagnosis = _context.TaniOnTani.Where(t => t.KayitId == o.Id)
					.Join(_context.Icd10, t => t.TaniOntani, i => i.Id, (t, i) => new DiagnosisDto { Code = i.Kod, Name = i.Aciklama })
					.ToList(),
				FileType = o.DosyaTuru,
				RoomBed = r == null ? null : r.OdaAdi + " / " + r.YatakNo,
				BedId = o.OdaNo,
				RoomNo = r == null ? null : r.Odano,
				IsAccepted = o.Yatis == "Y",
				Nurse = _context.Kullanicilar.Where(u => u.Id == o.HemsireId).Select(u => u.AdSoyad).FirstOrDefault(),
				NurseId = o.HemsireId,
				PayerId = o.KurumKodu,
				Payer = _context.Kurumlar.Where(p => p.KurumKodu == o.KurumKodu).Select(p => p.KurumAdi).FirstOrDefault(),
				PolicyId = o.GrupTipi,
				Policy = _context.GrupTipi.Where(g => g.GrupKodu == o.GrupTipi).Select(g => g.GrupAdi).FirstOrDefault(),
				DischargeStatus = o.CikisDurumu,
				DischargeDate = o.CikisTarihi,
				Complaint = _context.DigerBilgiler.Where(e => e.MuayeneId == o.Id).Select(e => e.Sikayeti).FirstOrDefault()
			};
	}

	private int LabRadCount(int patientId, int preRegisterId, string labRad)
	{
		// Only rows with SonucOnayli "T" count. GetSummaryAsync passes "L" for LabCount and "R"
		// for RadCount.
		var list = _context.LabDosya.Where(c => c.KimlikNo == patientId && c.SonucOnayli == "T" && c.LabRont == labRad);

		// The count helpers share this pattern: a positive preRegisterId adds a visit filter, and
		// anything else keeps all of the patient's rows.
		if (preRegisterId > 0)
		{
			list = list.Where(w => w.OnkayitId == preRegisterId);
		}

		return list.Count();
	}

	private int PrescriptionCount(int patientId, int preRegisterId)
	{
		var list = _context.Recete.Where(c => c.KimlikId == patientId && c.Turu == PrescriptionOrderType.Ethical);
		if (preRegisterId > 0)
		{
			list = list.Where(w => w.OnkayitId == preRegisterId);
		}

		return list.Count();
	}

	private int EpicrisisCount(int patientId, int preRegisterId)
	{
		// Rows are tied to the visit through MuayeneId, the same link GetQuery uses for Complaint.
		var list = _context.DigerBilgiler.Where(c => c.KimlikNo == patientId);

		if (preRegisterId > 0)
		{
			list = list.Where(w => w.MuayeneId == preRegisterId);
		}

		return list.Count();
	}

	private int PhysicianNoteCount(int patientId, int preRegisterId)
	{
		// The patient filter goes through the joined Onkayit's KimlikNo, so a note whose OnkayitId
		// has no matching Onkayit is not counted.
		var list = _context.DoctorNote.Join(_context.Onkayit, d => d.OnkayitId, o => o.Id, (d, o) => new { d, o })
			.Where(c => c.o.KimlikNo == patientId && c.d.Turu == DoctorNoteType.MedicalNote).Select(s => s.d);

		if (preRegisterId > 0)
		{
			list = list.Where(w => w.OnkayitId == preRegisterId);
		}

		return list.Count();
	}

	private int SurgicalCount(int patientId, int preRegisterId)
	{
		// A row counts when GelirKodu lies between 768 and 1024 inclusive.
		var list = _context.VYuklenenHizmet.Where(c => c.GelirKodu >= 768 && c.GelirKodu <= 1024 && c.KimlikId == patientId);

		if (preRegisterId > 0)
		{
			list = list.Where(w => w.OnkayitId == preRegisterId);
		}

		return list.Count();
	}

	private int PregnantCount(int patientId, int preRegisterId)
	{
		var list = _context.GebeTakip.Where(w => w.KimlikId == patientId && w.Goster == null);

		if (preRegisterId > 0)
		{
			list = list.Where(w => w.OnkayitId == preRegisterId);
		}

		return list.Count();
	}

	/// <summary>
	/// Id is cast to decimal to match BelgeNo. The inner join counts document-attachment pairs, so
	/// a document with three live attachments adds three and one with none adds zero. A null
	/// Silindi on either side is read as "F", so that row is kept.
	/// </summary>
	private int DocumentCount(int patientId) => _docContext.Belgeler.Join(_docContext.BelgeEk, b => (decimal)b.Id, be => be.BelgeNo,
		(b, be) => new { b, be }).Where(w => w.b.KimlikNo == patientId && (w.b.Silindi ?? "F") == "F" && (w.be.Silindi ?? "F") == "F").Select(s => s.b.Id).Count();
}
