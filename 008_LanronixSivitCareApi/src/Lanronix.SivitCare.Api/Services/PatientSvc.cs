/*
 * Serves inpatient data and forwards inpatient workflow actions for the API. Searches and lists
 * all come from one shared EF query, PatientQuery, which joins visit, identity, department and
 * room tables. Transfer, discharge, admission and related actions are posted as JSON to the remote
 * service behind the "karmedapi" named HttpClient, and its answer is turned into a StatusDto.
 * Several discharge-related calls first write an exit date into the local IcFollowUp record
 * through AdjustIcFollowUpForDischargeAsync, and clear it again when the remote call fails. A
 * confirmed admission then runs local follow-on steps in a fixed order: estimated stay, blood
 * group, epicrisis, job rule assignment and follow-up record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using LanroNix.Utils.Converter;
using LanroNix.Utils.Extensions;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

/// <summary>
/// The base class provides _context, _localizer and _currentUserSvc. The context is shared by every
/// query and save here, so a SaveChangesAsync in one helper also writes any other change the same
/// context is tracking.
/// </summary>
public class PatientSvc : BaseSvc, IPatientSvc
{
	/// <summary>
	/// Every remote call below creates the named client "karmedapi" and builds its URL from that
	/// client's BaseAddress, so the base address configured for that name decides where all
	/// transfer, discharge and admission requests go.
	/// </summary>
	private readonly IHttpClientFactory _clientFactory;
	private readonly IEpicrisisSvc _epicrisisSvc;
	private readonly IIcFollowUpSvc _followUpSvc;
	private readonly IJobRuleAssignSvc _jobRuleAssignSvc;
	private readonly IPatientServiceSvc _patientServiceSvc;
	/// <summary>
	/// Supplies configured values: the citizen-number pattern, the blood-group service code and the
	/// pre-check used by HseAsync.
	/// </summary>
	private readonly IProgramConstantsSvc _pSvc;


	public PatientSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
		ICurrentUserSvc currentUserSvc, IHttpClientFactory clientFactory,
		IProgramConstantsSvc pSvc, IEpicrisisSvc epicrisisSvc, IJobRuleAssignSvc jobRuleAssignSvc,
		IPatientServiceSvc patientServiceSvc, IIcFollowUpSvc followUpSvc) : base(context, localizer, currentUserSvc)
	{
		_clientFactory = clientFactory;
		_pSvc = pSvc;
		_epicrisisSvc = epicrisisSvc;
		_jobRuleAssignSvc = jobRuleAssignSvc;
		_patientServiceSvc = patientServiceSvc;
		_followUpSvc = followUpSvc;
	}

	public async Task<StatusDto<IEnumerable<PatientRes>>> GetSearchAsync(string key)
	{
		StatusDto<IEnumerable<PatientRes>> status = new();
		// When SearchKeyValid rejects the key (3 is passed as its limit argument), the status is
		// returned as SearchKeyValid left it and no query runs.
		if (!SearchKeyValid(status, key, 3)) return status;

		// Starts from every inpatient visit of every department, discharged ones included, and
		// then narrows by the key.
		IQueryable<PatientRes> q = PatientQuery(0, PatientListType.All);

		// A numeric key is read as a citizen number when it matches the configured pattern, and
		// otherwise as a patient Id. With the default pattern, 12345678901 is compared with
		// CitizenId and 123 with Id. "01234567890" parses to 1234567890, whose string has only 10
		// digits, so it becomes an Id search. The CitizenId comparison uses the raw key string,
		// not the parsed number.
		if (long.TryParse(key, out long id))
			if (await IsValidCitizenId(id))
				q = q.Where(w => w.CitizenId == key);
			else
				q = q.Where(w => w.Id == id);
		else
		{
			// Non-numeric keys are split on single spaces, so "ali  veli" with two spaces gives
			// three parts, and the empty second part, not "veli", is used as the surname.
			string[] names = key?.Split(' ');
			switch (names?.Length)
			{
				// With two or more words only the first two are used. The first must appear in
				// Name and the second in SurName, checked either with the lower forms or with the
				// upper forms from ToCase. && binds tighter than ||, so each case-form pair is
				// tested as a unit.
				case >= 2:
				{
					(string nameLow, string nameUp) name = names[0].ToCase();
					(string surnameLow, string surnameUp) surname = names[1].ToCase();
					q = q.Where(w =>
						w.Name.ToLower().Contains(name.nameLow) &&
						w.SurName.ToLower().Contains(surname.surnameLow) ||
						w.Name.ToUpper().Contains(name.nameUp) && w.SurName.ToUpper().Contains(surname.surnameUp));
					break;
				}
				// A single word matches when it appears in either Name or SurName, in either case
				// form.
				case 1:
				{
					(string lower, string upper) name = names[0].ToCase();
					q = q.Where(w =>
						w.Name.ToLower().Contains(name.lower) || w.SurName.ToLower().Contains(name.lower) ||
						w.Name.ToUpper().Contains(name.upper) || w.SurName.ToUpper().Contains(name.upper));
					break;
				}
			}
		}

		// ToTakeListAsync runs the query. An empty result is kept and returned together with
		// NoContent.
		status.Result = await q.ToTakeListAsync();
		if (!status.Result.Any()) status.Set(HttpStatusCode.NoContent);

		return status;
	}

	public async Task<StatusDto<List<PatientRes>>> GetPatientAsync(int departmentId, bool accepted)
	{
		StatusDto<List<PatientRes>> status = new();
		
		// accepted chooses between patients admitted to a bed and patients still waiting for
		// admission; both lists hold only open visits. A departmentId of 0 lists all
		// sub-departments.
		status.Result = await PatientQuery(departmentId, accepted ? PatientListType.Accepted : PatientListType.NotAccepted).ToListAsync();

		// NoContent is set, but the method goes on. With an empty list the note lookup below finds
		// nothing, and the empty list is returned.
		if (!status.Result.Any())
			status.Set(HttpStatusCode.NoContent);

		// Visit ids of the listed patients, converted with TypeConverter.toInt, drive the
		// doctor-note lookup.
		var preRegisterIds = status.Result.Select(x => TypeConverter.toInt(x.PreRegisterId)).ToList();
		

		// Only the most recent note per visit is kept. Notes are grouped by OnkayitId, and each
		// group yields its first item in descending TransactionDate order. In the filter, a note
		// with a null OnkayitId compares as 0.
		var doctorNoteData = await _context.DoctorNote.Where(w => preRegisterIds.Contains(w.OnkayitId ?? 0))
			.Select(s => new
			{
				s.OnkayitId,
				s.NotSecimi,
				s.TransactionDate
			}).GroupBy(g => g.OnkayitId)
			.Select(group => group.OrderByDescending(o =>  o.TransactionDate).FirstOrDefault()).ToListAsync();
		
		status.Result.ForEach(x =>
		{
			// Matched by PreRegisterId. A patient with no note, or whose latest note has a null
			// NotSecimi, keeps the Septic and Sepsis values it already had.
			var notSecimi = doctorNoteData.FirstOrDefault(d => d?.OnkayitId == x.PreRegisterId);
			if (notSecimi is {NotSecimi: { }})
			{
				// NotSecimi is expanded into DoctorNoteSelectionType values by GetEnumList, and
				// each flag is true when its selection is present in the latest note.
				x.Septic = notSecimi.NotSecimi.GetEnumList<DoctorNoteSelectionType>().Contains(DoctorNoteSelectionType.Sepsis);
				x.Sepsis = notSecimi.NotSecimi.GetEnumList<DoctorNoteSelectionType>().Contains(DoctorNoteSelectionType.SuspiciousSepsis);
			}
		});
		return status;
	}
	
	
	public async Task<StatusDto<IEnumerable<PatientRes>>> GetPatientDischargeAsync(PatientDischargeFilterReq dto)
	{
		// The bounds come from StartOfDay and EndOfDay of the request dates, and both are compared
		// inclusively below.
		var start = dto.StartDate.StartOfDay();
		var end = dto.EndDate.EndOfDay();

		// Only accepted visits whose discharge date falls inside the range qualify.
		// PatientListType.All is used so that discharged visits are not filtered out before this
		// check.
		StatusDto<IEnumerable<PatientRes>> status = new()
		{
			Result = await PatientQuery(dto.DepartmentId, PatientListType.All)
				.Where(w => w.IsAccepted && w.DischargeDate >= start && w.DischargeDate <= end).ToListAsync()
		};
		if (!status.Result.Any()) status.Set(HttpStatusCode.NoContent);

		return status;
	}

	public async Task<StatusDto<PatientRes>> GetByIdAsync(int id)
	{
		StatusDto<PatientRes> status = new()
		{
			Result = await PatientQuery(0, PatientListType.All).FirstOrDefaultAsync(x => x.Id == id)
		};
		

		return status.Result == null ? status.Set(HttpStatusCode.NoContent) : status;
	}

	public async Task<StatusDto<PatientRes>> GetByVisitIdAsync(int visitId)
	{
		StatusDto<PatientRes> status = new()
		{
			Result = await PatientQuery(0, PatientListType.All)
				.FirstOrDefaultAsync(x => x.PreRegisterId == visitId)
		};

		return status.Result == null ? status.Set(HttpStatusCode.NoContent) : status;
	}
	
	public async Task<StatusDto<byte[]>> GetPhotoAsync(int id)
	{
		StatusDto<byte[]> status = new()
		{
			Result = await _context.KimlikOzel.Where(w => w.Id == id).Select(s => s.HastaFoto).FirstOrDefaultAsync()
		};

		return status.Result == null ? status.Set(HttpStatusCode.NoContent) : status;
	}
	
	public async Task<StatusDto> SetPhotoAsync(int id, byte[] data)
	{
		StatusDto status = new();

		// Null and zero-length data are both rejected before any database access.
		if (data is null or {Length: 0 })
			return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue","data"]);

		// The patient must exist in KimlikBilgi. The KimlikOzel row that holds the photo is keyed
		// by the same id and is created on the first upload.
		if(!await _context.KimlikBilgi.AnyAsync(a => a.Id == id))
			return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);
		
		KimlikOzel patient = await _context.KimlikOzel.FirstOrDefaultAsync(f => f.Id == id);

		// A new row records who stored the photo and when. An existing row records who changed it
		// and when, and its original storing fields stay as they were.
		if (patient == null)
		{
			patient = new KimlikOzel {Id = id, HastafotoKayiteden = _currentUserSvc.UserId, HastafotoKayittarihi = DateTime.Now};
			await _context.KimlikOzel.AddAsync(patient);
		}
		else
		{
			patient.HastafotoDegistiren = _currentUserSvc.UserId;
			patient.HastafotoDegistirmetarihi = DateTime.Now;
		}

		patient.HastaFoto = data;

		// One save writes both the new or changed row and the photo bytes.
		await _context.SaveChangesAsync();

		return status;
	}

	public async Task<StatusDto<IEnumerable<AllergiesRes>>> GetAllergiesAsync(int patientId)
	{
		StatusDto<IEnumerable<AllergiesRes>> status = new()
		{
			Result = await _context.Allergies.Where(w => w.PatientId == patientId)
				.Select(s => new AllergiesRes {Id = s.Id, PatientId = s.PatientId, Name = s.Name}).ToListAsync()
		};

		// An empty allergy list gives NoContent, and the empty list is still returned.
		return status.Result.Any() == false ? status.Set(HttpStatusCode.NoContent) : status;
	}

	public async Task<StatusDto<IEnumerable<DeviceRes>>> GetDevicesAsync(int visitId)
	{
		StatusDto<IEnumerable<DeviceRes>> status = new()
		{
			Result = await _context.VitalSignLastValues.Where(w => w.PreRegisterId == visitId)
				.Select(s => new DeviceRes()).ToListAsync()
		};

		return status.Result.Any() == false ? status.Set(HttpStatusCode.NoContent) : status;
	}

	public async Task<StatusDto> TransferAsync(PatientTransferReq dto)
	{
		StatusDto status = new();
		
		// A null request is rejected before the follow-up record or the remote service is touched.
		if(dto == null)
			return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "dto"]);

		var client = _clientFactory.CreateClient("karmedapi");

		var url = $"{client.BaseAddress}/api/yatis/nakil/";

		var request = new HttpRequestMessage(HttpMethod.Post, url)
		{
			Content = new StringContent(JsonSerializer.Serialize(new
			{
				onkayit_id = dto.PreRegisterId,
				nakilTarihi = dto.Date,
				eskiBaskonsServisGrup = dto.DepartmentId,
				eskiBaskonsServisAlt = dto.SubDepartmentId,
				hekimKodu = dto.DoctorId,
				isOrderTransfer = dto.IsOrderTransfer
			}), Encoding.UTF8, "application/json")
		};
		
		// The local IcFollowUp exit date is set to the transfer date before the remote call. Every
		// failure path below clears it again, so a rejected transfer leaves no exit recorded.
		await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, dto.Date);
		// If sending itself throws, the helper clears the exit date and rethrows. The exception
		// then leaves this method instead of reaching the catch blocks below, which only guard the
		// response handling.
		var response = await SendClearingFollowUpExitOnFailureAsync(client, request, dto.PreRegisterId);

		try
		{
			// EnsureSuccessStatusCode throws HttpRequestException for a non-success status. That
			// catch reports the remote status code together with the exception message.
			response.EnsureSuccessStatusCode();
			var result = await JsonSerializer.DeserializeAsync<IslemCevap>(await response.Content.ReadAsStreamAsync());

			// Only an IslemCevap with Islem true counts as success. Islem false, or a body that
			// deserializes to null, becomes BadRequest carrying Hata; Hata is null when the body
			// was null.
			if (result is {Islem: true})
				return status;
			
			await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, null);
			
			return status.Set(HttpStatusCode.BadRequest, result?.Hata);
		}
		catch (HttpRequestException e)
		{
			await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, null);
			return status.Set(response.StatusCode, e.Message);
		}
		catch (Exception e)
		{
			// Covers deserialization and other errors; status.Set(e) builds the failure from the
			// exception itself.
			await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, null);
			return status.Set(e);
		}
	}

	public async Task<StatusDto> DiscardTransferAsync(int preRegisterId)
	{
		StatusDto status = new();

		var client = _clientFactory.CreateClient("karmedapi");

		var url = $"{client.BaseAddress}/api/yatis/nakil/?onkayitId={preRegisterId}";

		// Unlike TransferAsync, this leaves the IcFollowUp record alone. The DELETE carries the
		// visit id as a query parameter.
		var response = await client.DeleteAsync(url);

		try
		{
			response.EnsureSuccessStatusCode();
			
			// The remote service answers with a bare JSON boolean here. false becomes BadRequest
			// with the fixed detail "False".
			bool result = await JsonSerializer.DeserializeAsync<bool>(await response.Content.ReadAsStreamAsync());

			if (result)
				return status;

			return status.Set(HttpStatusCode.BadRequest, "False");
		}
		catch (HttpRequestException e)
		{
			return status.Set(response.StatusCode, e.Message);
		}
		catch (Exception e)
		{
			return status.Set(e);
		}
	}

	public async Task<StatusDto<Dictionary<string,string>>> DischargeAsync(PatientDischargeReq dto)
	{
		// Result starts as an empty dictionary so the success branch can add Code and Message to
		// it.
		StatusDto<Dictionary<string, string>> status = new(){ Result = new Dictionary<string, string>()};

		if(dto == null)
			return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "dto"]);

		var client = _clientFactory.CreateClient("karmedapi");

		var url = $"{client.BaseAddress}/api/yatis/taburcu";

		var request = new HttpRequestMessage(HttpMethod.Post, url)
		{
			Content = new StringContent(JsonSerializer.Serialize(new
			{
				onkayit_id = dto.PreRegisterId,
				taburcuDurumu = dto.DischargeStatus, 
				taburcuTarihi = dto.Date
			}), Encoding.UTF8, "application/json")
		};
		
		// Same pattern as TransferAsync: the exit date is written locally with the discharge date
		// first and cleared on every failure path.
		await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, dto.Date);
		
		var response = await SendClearingFollowUpExitOnFailureAsync(client, request, dto.PreRegisterId);

		try
		{
			response.EnsureSuccessStatusCode();
			var result = await JsonSerializer.DeserializeAsync<IslemCevap>(await response.Content.ReadAsStreamAsync());

			if (result is {Islem: true})
			{
				// On success the remote Hata text is passed back as the Message entry next to Code
				// "200", and it may be null.
				status.Result.Add("Code", "200");
				status.Result.Add("Message", result.Hata);

				return status;
			}
			
			await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, null);
			
			return status.Set(HttpStatusCode.BadRequest, result?.Hata);
		}
		catch (HttpRequestException e)
		{
			await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, null);
			
			return status.Set(response.StatusCode, e.Message);
		}
		catch (Exception e)
		{
			await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, null);
			
			return status.Set(e);
		}
	}

	public async Task<StatusDto<Dictionary<string,string>>> DiscardDischargeAsync(int preRegisterId)
	{
		StatusDto<Dictionary<string, string>> status = new(){ Result = new Dictionary<string, string>()};

		var client = _clientFactory.CreateClient("karmedapi");

		var url = $"{client.BaseAddress}/api/yatis/taburcu/{preRegisterId}";
		
		var request = new HttpRequestMessage(HttpMethod.Delete, url);
		// Cancelling a discharge clears the exit date before the DELETE is sent. default for
		// DateTime? is null, so the failure paths below write the same cleared state again rather
		// than restoring an earlier date.
		await AdjustIcFollowUpForDischargeAsync(preRegisterId, null);
		
		// Sent directly, not through SendClearingFollowUpExitOnFailureAsync. A send exception
		// propagates after the exit date has already been cleared.
		var response = await client.SendAsync(request);

		try
		{
			response.EnsureSuccessStatusCode();
			var result = await JsonSerializer.DeserializeAsync<IslemCevap>(await response.Content.ReadAsStreamAsync());
		
			if (result is {Islem: true})
			{
				status.Result.Add("Code", "200");
				// A fixed message is returned on success, unlike DischargeAsync, which passes back
				// the remote Hata text.
				status.Result.Add("Message", "Hasta taburcu iptal işlemi başarılı bir şekilde gerçekleştirildi.");

				return status;
			}
			
			await AdjustIcFollowUpForDischargeAsync(preRegisterId, default);
			return status.Set(HttpStatusCode.BadRequest, result?.Hata);
		}
		catch (HttpRequestException e)
		{
			await AdjustIcFollowUpForDischargeAsync(preRegisterId, default);
			return status.Set(response.StatusCode, e.Message);
		}
		catch (Exception e)
		{
			await AdjustIcFollowUpForDischargeAsync(preRegisterId, default);
			return status.Set(e);
		}
	}
	
	public async Task<StatusDto<Dictionary<string,string>>> DischargePreparationAsync(PatientDischargePreparationReq dto)
	{
		StatusDto<Dictionary<string, string>> status = new(){ Result = new Dictionary<string, string>()};

		if(dto == null)
			return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "dto"]);
		
		var client = _clientFactory.CreateClient("karmedapi");

		var url = $"{client.BaseAddress}/api/yatis/taburcu/hazirlik";
		
		// DischargeStatus is sent as its integer value under durum.
		var request = new HttpRequestMessage(HttpMethod.Post, url)
		{
			Content = new StringContent(JsonSerializer.Serialize(new
			{
				onkayit_id = dto.PreRegisterId, 
				durum = (int)dto.DischargeStatus, 
				taburcuHazirlikTarihi = dto.Date
			}), Encoding.UTF8, "application/json")
		};
		
		// The exit date is set before the call. The finally block below clears it after every
		// outcome, success included, so it stays set only while the remote call is in progress.
		await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, dto.Date);
		var response = await SendClearingFollowUpExitOnFailureAsync(client, request, dto.PreRegisterId);

		try
		{
			response.EnsureSuccessStatusCode();
			var result = await JsonSerializer.DeserializeAsync<IslemCevap>(await response.Content.ReadAsStreamAsync());

			if (result is {Islem: true})
			{
				if (result is {Islem: true})
				{
					status.Result.Add("Code", "200");
					status.Result.Add("Message", result?.Hata);

					return status;
				}
			}

			return status.Set(HttpStatusCode.BadRequest, result?.Hata);
		}
		catch (HttpRequestException e)
		{
			return status.Set(response.StatusCode, e.Message);
		}
		catch (Exception e)
		{
			return status.Set(e);
		}
		finally
		{
			// Runs after any of the returns above. Because default is null, the IcFollowUp exit
			// date and its user and session fields are cleared whether the remote call succeeded
			// or not.
			await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, default);
		}
	}

	public async Task<StatusDto> DischargeControlAsync(PatientDischargeReq dto)
	{
		StatusDto status = new();

		if(dto == null)
			return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "dto"]);

		var client = _clientFactory.CreateClient("karmedapi");

		var url = $"{client.BaseAddress}/api/yatis/taburcu/kontrol";
		
		// This body uses the key onkayitId, not onkayit_id as DischargeAsync does, although both
		// take a PatientDischargeReq.
		var request = new HttpRequestMessage(HttpMethod.Post, url)
		{
			Content = new StringContent(JsonSerializer.Serialize(new
			{
				onkayitId = dto.PreRegisterId, 
				taburcuDurumu = dto.DischargeStatus, 
				taburcuTarihi = dto.Date
			}), Encoding.UTF8, "application/json")
		};
		
		// Same set-then-always-clear sequence as DischargePreparationAsync: the finally block
		// resets the exit date after every outcome.
		await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, dto.Date);
		var response = await SendClearingFollowUpExitOnFailureAsync(client, request, dto.PreRegisterId);

		try
		{
			response.EnsureSuccessStatusCode();
			var result = await JsonSerializer.DeserializeAsync<IslemCevap>(await response.Content.ReadAsStreamAsync());

			if (result is {Islem: true})
				return status;

			return status.Set(HttpStatusCode.BadRequest, result?.Hata);
		}
		catch (HttpRequestException e)
		{
			return status.Set(response.StatusCode, e.Message);
		}
		catch (Exception e)
		{
			return status.Set(e);
		}
		finally
		{
			await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, default);
		}
	}

	public async Task<StatusDto> DischargeCancelAsync(int visitId)
	{
		StatusDto status = new();

		var client = _clientFactory.CreateClient("karmedapi");

		var url = $"{client.BaseAddress}/api/yatis/taburcu/{visitId}";

		// Deletes the remote discharge for the visit without touching the IcFollowUp record.
		// DiscardDischargeAsync sends the same route but also clears the exit date.
		var response = await client.DeleteAsync(url);

		try
		{
			response.EnsureSuccessStatusCode();
			var result = await JsonSerializer.DeserializeAsync<IslemCevap>(
				await response.Content.ReadAsStreamAsync());

			if (result is {Islem: true})
				return status;

			return status.Set(HttpStatusCode.BadRequest, result?.Hata);
		}
		catch (HttpRequestException e)
		{
			return status.Set(response.StatusCode, e.Message);
		}
		catch (Exception e)
		{
			return status.Set(e);
		}
	}

	public async Task<StatusDto> DischargePreprationCancelAsync(int visitId)
	{
		StatusDto status = new();
        
		var client = _clientFactory.CreateClient("karmedapi");

		var url = $"{client.BaseAddress}/api/yatis/taburcu/{visitId}";

		// Uses the same taburcu/{visitId} DELETE route as DischargeCancelAsync, and handles the
		// result in the same way.
		var response = await client.DeleteAsync(url);

		try
		{
			response.EnsureSuccessStatusCode();
			var result = await JsonSerializer.DeserializeAsync<IslemCevap>(
				await response.Content.ReadAsStreamAsync());

			if (result is {Islem: true})
				return status;

			return status.Set(HttpStatusCode.BadRequest, result?.Hata);
		}
		catch (HttpRequestException e)
		{
			return status.Set(response.StatusCode, e.Message);
		}
		catch (Exception e)
		{
			return status.Set(e);
		}
	}

	public async Task<StatusDto> PatientMakeSureDischarge(PatientMakeSureDischargeReq dto)
	{
		StatusDto status = new();

		var client = _clientFactory.CreateClient("karmedapi");

		var url = $"{client.BaseAddress}/api/yatis/taburcu/kesinlestir";
		
		// The body uses preRegisterId, date and preprationStatus as keys, unlike the onkayit_id
		// style keys of the other discharge calls.
		var request = new HttpRequestMessage(HttpMethod.Post, url)
		{
			Content = new StringContent(JsonSerializer.Serialize(new
			{
				preRegisterId = dto.PreRegisterId,
				date = dto.Date,
				preprationStatus = dto.PreprationStatus
			}), Encoding.UTF8, "application/json")
		};
		
		// Writes the exit date and then sends without the clearing wrapper. The date set here is
		// kept whatever the remote answer is.
		await AdjustIcFollowUpForDischargeAsync(dto.PreRegisterId, dto.Date);
		var response = await client.SendAsync(request);

		try
		{
			response.EnsureSuccessStatusCode();
			var result = await JsonSerializer.DeserializeAsync<IslemCevap>(await response.Content.ReadAsStreamAsync());

			if (result is {Islem: true})
				return status;
			
			return status.Set(HttpStatusCode.BadRequest, result?.Hata);
		}
		catch (HttpRequestException e)
		{
			return status.Set(response.StatusCode, e.Message);
		}
		catch (Exception e)
		{
			return status.Set(e);
		}
	}

	
	public async Task<StatusDto<int>> HseAsync(HseReq req)
	{
		// The visit is loaded first because both the pre-check and the open-visit check need its
		// KimlikNo.
		var patientInfo = await _context.Onkayit.FirstOrDefaultAsync(f => f.Id == req.VisitId);
		// Parameters for CheckVPatientHseAsync. Any non-blank Hata it returns stops the request
		// with Result -1 and that text as Detail.
		var parameter = new Dictionary<string, object>{ {"type", req.Type}, {"havaleId", req.HavaleId}, {"patientId",patientInfo.KimlikNo}, {"visitId", patientInfo.Id} };
		
		var status = await _pSvc.CheckVPatientHseAsync(parameter);
		if(!string.IsNullOrWhiteSpace(status.Result?.Hata))
			return new StatusDto<int>{ Result = -1, Detail = status.Result.Hata};
		
		// Looks for another open visit of the same patient, one with no CikisTarihi and
		// OnkayitTuru 1. The request is refused only when the current visit is also OnkayitTuru 1,
		// and the warning names the other visit's id.
		var inFile = await _context.Onkayit.FirstOrDefaultAsync(f => f.KimlikNo == patientInfo.KimlikNo && f.CikisTarihi == null && f.OnkayitTuru == 1 && f.Id != req.VisitId);
		
		if(inFile != null && patientInfo.OnkayitTuru == 1)
			return new StatusDto<int>{ Result = -1, Detail = _localizer["PatientHaveActiveStayOnTheBedWarn", inFile.Id]};
		
		// Failures in this method are signalled by Result -1 and Detail, not by an HTTP status on
		// the StatusDto. The client is disposed when the method ends.
		using var httpClient = _clientFactory.CreateClient("karmedapi");
		var url = $"{httpClient.BaseAddress}/api/yatis/havale/{req.Type}";

		var request = new HttpRequestMessage(HttpMethod.Post, url)
		{
			Content = new StringContent(JsonSerializer.Serialize(new
			{
				onkayit_id = req.VisitId, 
				birimTipi = req.Type, 
				istemAlanKullaniciBirimi = req.ServiceId, 
				istemAlanKullaniciOnkayitId = req.SourceVisitId,
				tahminiYatacagiGun = req.StayingDayCount
			}), Encoding.UTF8, "application/json")
		};
		try
		{
			var response = await httpClient.SendAsync(request);
			response.EnsureSuccessStatusCode();
			// On success, Result is the integer the remote service returns, read through
			// GetResultAsync.
			var result = await response.GetResultAsync<int>();

			return new StatusDto<int>{ Result = result };
		}
		catch (HttpRequestException e)
		{
			return new StatusDto<int>{ Result = -1, Detail = e.Message};
		}
		catch (Exception e)
		{
			return new StatusDto<int>{ Result = -1, Detail = e.Message};
		}
	}

	public async Task<StatusDto<bool>> AdmissionAsync(PatientAdmissionReq dto)
	{
		// Result stays false on every failure path. Only a completed admission, followed by its
		// follow-on steps, sets it to true.
		StatusDto<bool> status = new(){Result = false};

		if (dto == null)
			return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto)]);

		var client = _clientFactory.CreateClient("karmedapi");

		var url = $"{client.BaseAddress}/api/yatis/kabul";
		
		var request = new HttpRequestMessage(HttpMethod.Post, url)
		{
			Content = new StringContent(JsonSerializer.Serialize(new
			{
				onkayit_id = dto.PreRegisterId,
				yatakId = dto.RoomId,
				yatisBirimi = dto.SubDepartmentId,
				hemsirekodu = dto.NurseId
			}), Encoding.UTF8, "application/json")
		};
		// The send is outside the try block, so a send exception propagates to the caller.
		var response = await client.SendAsync(request);
		
		try
		{
			response.EnsureSuccessStatusCode();
			var result = await JsonSerializer.DeserializeAsync<IslemCevap>(await response.Content.ReadAsStreamAsync());
			// A body that deserializes to null is reported with the localized UnknownError text,
			// prefixed with "Api Service: ".
			if (result == null)
				return status.Set(HttpStatusCode.BadRequest, $"Api Service: {_localizer["UnknownError"]}");

			if (!result.Islem)
				return status.Set(HttpStatusCode.BadRequest, result.Hata);

			// Local follow-on work runs only after the remote side has confirmed the admission. An
			// exception in it is caught below and returned as a failure with Result false, even
			// though the remote admission has already been made.
			await AfterAdmissionAsync(dto);

			status.Result = true;
			return status;
		}
		catch (HttpRequestException e)
		{
			return status.Set(response.StatusCode, e.Message);
		}
		catch (Exception e)
		{
			return status.Set(e);
		}
	}

	/// <summary>Sends a request that follows a change of the follow-up exit date; if it cannot be sent, the exit date is cleared again.</summary>
	private async Task<HttpResponseMessage> SendClearingFollowUpExitOnFailureAsync(HttpClient client, HttpRequestMessage request, int preRegisterId)
	{
		try
		{
			// Any exception from the send clears the exit date written by the caller, and the
			// exception is then rethrown unchanged.
			return await client.SendAsync(request);
		}
		catch
		{
			await AdjustIcFollowUpForDischargeAsync(preRegisterId, null);
			throw;
		}
	}

	private async Task AdjustIcFollowUpForDischargeAsync(int preRegisterId, DateTime? date)
	{
		// Uses the first IcFollowUp row of the visit. A visit without one is skipped silently, so
		// the discharge flows still work for visits that have no follow-up record.
		var item = await _context.IcFollowUp.FirstOrDefaultAsync(f=>f.OnkayitId==preRegisterId);
		if(item==null) return;

		// A date records the exit and stamps the current user and session; null clears all three
		// fields. The save runs at once, so the change is committed before the caller makes its
		// remote call.
		item.CikisTarihi = date;
		if (date == null)
		{
			item.CikisIslemYapan = null;
			item.CikisOturumKodu = null;
		}
		else
		{
			item.CikisIslemYapan = _currentUserSvc.UserId;
			item.CikisOturumKodu = _currentUserSvc.Sid;
		}

		await _context.SaveChangesAsync();
	}
	

	private async Task AfterAdmissionAsync(PatientAdmissionReq dto)
	{
		// A visit that no longer exists skips all follow-on work.
		var preRegister = await _context.Onkayit.FirstOrDefaultAsync(a => a.Id == dto.PreRegisterId);
		if(preRegister == null) return;

		// Only a positive estimate overwrites TahminiYatacagiGun; 0 or a negative value keeps the
		// stored one.
		if (dto.EstimatedDay > 0)
		{
			preRegister.TahminiYatacagiGun = dto.EstimatedDay;
			await _context.SaveChangesAsync();
		}
		
		
		// The steps run one after another. If one throws, the later ones do not run, and any
		// earlier saves stay in place.
		await AddBloodGroupAsync(dto, preRegister);
		await AddEpicrisisAsync(dto);
		await AddRuleAssignAsync(dto);
		await AddIfNotExistsFollowUpAsync(dto, preRegister);
	}

	private async Task AddIfNotExistsFollowUpAsync(PatientAdmissionReq dto, Onkayit preRegister)
	{
		// AddIfNotExists decides whether a new record is stored. The entry date, user and session
		// are taken at admission time, and the room and CareLevel come from the request.
		await _followUpSvc.AddIfNotExists(new IcFollowUp
		{
			GirisTarihi = DateTime.Now,
			KimlikNo = preRegister.KimlikNo,
			OdaNo = dto.RoomId,
			OnkayitId = preRegister.Id,
			GirisIslemYapan = _currentUserSvc.UserId,
			GirisOturumKodu = _currentUserSvc.Sid,
			Derece=dto.CareLevel
		});
	}

	private async Task AddRuleAssignAsync(PatientAdmissionReq dto)
	{
		// Registers a one-time job rule assignment for the visit, dated now.
		await _jobRuleAssignSvc.CreateAsync(new CreateRuleAssignDto
		{
			ProcessDate = DateTime.Now,
			PreRegisterId = dto.PreRegisterId,
			TriggerTimeType = TriggerTimeType.Onetime
		});
	}

	private async Task AddEpicrisisAsync(PatientAdmissionReq dto)
	{
		// Starts the epicrisis from the complaint, history and doctor given at admission.
		await _epicrisisSvc.AddAsync(new()
		{
			Complaint = dto.Complaint, 
			History = dto.History, 
			DoctorId = dto.DoctorId,
			PreRegisterId = dto.PreRegisterId
		});
	}

	private async Task AddBloodGroupAsync(PatientAdmissionReq dto, Onkayit preRegister)
	{
		// Codes 9 and 10 are not stored on the patient; instead a procedure service line is added
		// to the visit. Any other value is written to KimlikBilgi.KanGrubu.
		if (dto.BloodGroupCode is 9 or 10)
		{
			// The service code comes from a program constant. A blank constant means nothing is
			// added.
			string code = await _pSvc.GetAsStringAsync("YATIS_KABUL_KANGRUBU_HIZMET_KODU");
			if (!string.IsNullOrWhiteSpace(code))
			{
				// If no HizmetKalemi has that code, FirstOrDefaultAsync yields the default Id
				// value, and that value is passed as ServiceId.
				var id = await _context.HizmetKalemi.Where(w => w.HizmetKodu == code).Select(s => s.Id).FirstOrDefaultAsync();
				await _patientServiceSvc.AddAsync(new()
				{
					PreRegisterId = dto.PreRegisterId, Services = new []
					{
						new PatientServiceAddingDto
						{
							Date = DateTime.Now, 
							ServiceId = id,
							ServiceType = ServiceType.Procedure,
							DoctorId = dto.DoctorId
						}
					}
				});
			}
		}
		else
		{
			// The identity row is reached through the visit's KimlikNo. If it is missing, the code
			// is dropped without an error.
			var kimlikBilgi = await _context
				.KimlikBilgi.FirstOrDefaultAsync(f => f.Id == preRegister.KimlikNo);
			if (kimlikBilgi!=null)
			{
				kimlikBilgi.KanGrubu = dto.BloodGroupCode;
				await _context.SaveChangesAsync();
			}
		}
	}

	/// <summary>
	/// Yatan hasta dosyaları (ONKAYIT, YAT_POL = Y): kimlik, servis, hekim, hemşire, oda/yatak, kurum ve son vital değerleriyle.
	/// departmentId: alt servis (POL_SER_ALT), 0 ise tümü. Kabul edilen: YATIS = Y; kabul bekleyen ve kabul edilen listeleri çıkışı yapılmamış dosyalardır.
	/// </summary>
	private IQueryable<PatientRes> PatientQuery(int departmentId, PatientListType type)
	{
		// Only visits with YatPol "Y" enter the query, so the YatPol test in PrtNo below always
		// takes YprotokolNo, or 0 when that is null.
		IQueryable<Onkayit> visits = _context.Onkayit.Where(w => w.YatPol == "Y");
		if (departmentId > 0)
			visits = visits.Where(w => w.PolSerAlt == departmentId);
		// Accepted means Yatis "Y". NotAccepted treats a null Yatis like any value other than "Y".
		// All applies no admission or exit filter, so it also returns discharged visits.
		visits = type switch
		{
			PatientListType.Accepted => visits.Where(w => w.Yatis == "Y" && w.CikisTarihi == null),
			PatientListType.NotAccepted => visits.Where(w => (w.Yatis ?? "") != "Y" && w.CikisTarihi == null),
			_ => visits
		};

		// KimlikBilgi is an inner join, so a visit whose identity row is missing is dropped.
		// ServisAlt and OdaBilgisi are left joins, which is why their fields are null-checked in
		// the projection.
		return from o in visits
			join k in _context.KimlikBilgi on o.KimlikNo equals k.Id
			join sa in _context.ServisAlt on o.PolSerAlt equals sa.Id into saj
			from sa in saj.DefaultIfEmpty()
			join r in _context.OdaBilgisi on o.OdaNo equals r.Id into rj
			from r in rj.DefaultIfEmpty()
			orderby o.KayitTarihi descending
			select new PatientRes
			{
				// Id is the identity id and PreRegisterId is the visit id; callers filter on one
				// or the other. Doctor, nurse, payer and policy names are correlated lookups that
				// stay null when nothing matches. A null Doktor gives DoctorId 0. RoomBed joins
				// room name and bed number with " / ". Each vital is the Value of the latest
				// IcLatestValues row of that type for the visit, ordered by Date.
				Id = k.Id,
				CitizenId = k.TckimlikNo,
				Name = k.HastaAdi,
				SurName = k.Soyadi,
				BirthDate = k.DogumTarihi,
				Gender = k.Cinsiyet,
				Doctor = _context.DoktorBilgi.Where(d => d.Id == o.Doktor).Select(d => d.Adsoyad).FirstOrDefault(),
				DoctorId = o.Doktor ?? 0,
				ResponsibleDoctor = _context.DoktorBilgi.Where(d => d.Id == o.SorumluDoktor).Select(d => d.Adsoyad).FirstOrDefault(),
				ResponsibleDoctorId = o.SorumluDoktor,
				RecordDate = o.KayitTarihi,
				PrtNo = (o.YatPol == "Y" ? o.YprotokolNo : o.ProtokolNo) ?? 0,
				PreRegisterId = o.Id,
				BloodGroupCode = k.KanGrubu,
				FileType = o.DosyaTuru,
				RoomBed = r == null ? null : r.OdaAdi + " / " + r.YatakNo,
				BedId = o.OdaNo,
				RoomNo = r == null ? null : r.Odano,
				EstimatedDay = o.TahminiYatacagiGun,
				Diagnoses = string.Join(", ", _context.TaniOnTani.Where(t => t.KayitId == o.Id)
					.Join(_context.Icd10, t => t.TaniOntani, i => i.Id, (t, i) => i.Kod)),
				IsAccepted = o.Yatis == "Y",
				NurseId = o.HemsireId,
				Nurse = _context.Kullanicilar.Where(u => u.Id == o.HemsireId).Select(u => u.AdSoyad).FirstOrDefault(),
				DischargeStatus = o.CikisDurumu,
				PreprationStatus = (DischargeStatus?)o.CikisDurumuHazirlik,
				DischargeDate = o.CikisTarihi,
				SubDepartmentId = o.PolSerAlt,
				SubDepartmentName = sa == null ? null : sa.ServisAdi,
				AdmissionDate = o.DosyaAcmaTarihi,
				PayerId = o.KurumKodu,
				Payer = _context.Kurumlar.Where(p => p.KurumKodu == o.KurumKodu).Select(p => p.KurumAdi).FirstOrDefault(),
				PolicyId = o.GrupTipi,
				Policy = _context.GrupTipi.Where(g => g.GrupKodu == o.GrupTipi).Select(g => g.GrupAdi).FirstOrDefault(),
				Hr = _context.IcLatestValues.Where(v => v.PreRegisterId == o.Id && v.VitalType == VitalDefType.Hr)
					.OrderByDescending(v => v.Date).Select(v => v.Value).FirstOrDefault(),
				Spo2 = _context.IcLatestValues.Where(v => v.PreRegisterId == o.Id && v.VitalType == VitalDefType.Spo2)
					.OrderByDescending(v => v.Date).Select(v => v.Value).FirstOrDefault(),
				Abps = _context.IcLatestValues.Where(v => v.PreRegisterId == o.Id && v.VitalType == VitalDefType.AbpS)
					.OrderByDescending(v => v.Date).Select(v => v.Value).FirstOrDefault(),
				Abpd = _context.IcLatestValues.Where(v => v.PreRegisterId == o.Id && v.VitalType == VitalDefType.AbpD)
					.OrderByDescending(v => v.Date).Select(v => v.Value).FirstOrDefault(),
				Temp = _context.IcLatestValues.Where(v => v.PreRegisterId == o.Id && v.VitalType == VitalDefType.Temp)
					.OrderByDescending(v => v.Date).Select(v => v.Value).FirstOrDefault(),
				Glucose = _context.IcLatestValues.Where(v => v.PreRegisterId == o.Id && v.VitalType == VitalDefType.Glucose)
					.OrderByDescending(v => v.Date).Select(v => v.Value).FirstOrDefault(),
				YatPol = o.YatPol
			};
	}

	private async Task<bool> IsValidCitizenId(long key)
	{
		// Zero and negative numbers never count as citizen numbers.
		if (key <= 0) return false;
		// The pattern comes from a program constant, with an 11-digit default. Regex.Match
		// succeeds on any matching substring, so with the unanchored default, a longer number that
		// contains 11 digits also matches.
		string reg = await _pSvc.GetAsStringAsync("VATANDASLIK_NO_DESENI", @"[0-9]{11}");
		return Regex.Match(key.ToString(), reg).Success;
	}
	
	public async Task<StatusDto<LisFileIdRes>> GetLisFileId(int patientId)
	{
		StatusDto<LisFileIdRes> status = new()
		{
			Result =  await _context.LabDosya.Where(w => w.KimlikNo == patientId && w.LabRont == "L")
				.OrderByDescending(o => o.Id).Select(s=> new LisFileIdRes
				{
					LisFileId = s.Id
				}).FirstOrDefaultAsync()
		};

		if (status.Result == null) status.Set(HttpStatusCode.NoContent);

		return status;

	}
	
	public async Task<StatusDto<PatientDepartmentRes>> GetDepartmentInfo(int preRegisterId)
	{
		StatusDto<PatientDepartmentRes> status = new()
		{
			Result = await _context.Onkayit.Join(_context.ServisAlt, ok => ok.PolSerAlt, sa => sa.Id,
					(ok, sa) => new {ok, sa})
				.Where(w => w.ok.Id == preRegisterId && w.ok.CikisTarihi == null).Select(s => new PatientDepartmentRes
				{
					Id = s.sa.Id,
					Name = s.sa.ServisAdi
				}).FirstOrDefaultAsync()
		};
		if (status.Result == null) status.Set(HttpStatusCode.NoContent);

		return status;
	}

	public async Task<StatusDto> UpdateOrderDateAsync(UpdateOrderDateReq dto)
	{
		StatusDto status = new();

		var client = _clientFactory.CreateClient("karmedapi");

		var url = $"{client.BaseAddress}/api/hastakabul/hizmettarihguncelle";

		// The date is sent as a string with milliseconds and the K specifier. A Utc value ends in
		// Z, a Local one ends in its offset such as +03:00, and an Unspecified one gets no suffix.
		string date = dto.Date.ToString("yyyy-MM-ddTHH:mm:ss.fffK");
		var request = new HttpRequestMessage(HttpMethod.Put, url)
		{
			Content = new StringContent(JsonSerializer.Serialize( new
			{
				onkayitid = dto.PreRegisterId,
				hizmetzamani = date,
				hizmetidleri = dto.Services
			}), Encoding.UTF8, "application/json")
		};

		var response = await client.SendAsync(request);


		try
		{
			response.EnsureSuccessStatusCode();
			// This endpoint answers with OrderDateUpdateRes, whose failure text is UyariMesaji
			// rather than Hata.
			var result = await JsonSerializer.DeserializeAsync<OrderDateUpdateRes>(await response.Content.ReadAsStreamAsync());

			if (result is {Islem: true})
				return status;

			return status.Set(HttpStatusCode.BadRequest, result?.UyariMesaji);
		}
		catch (HttpRequestException e)
		{
			return status.Set(response.StatusCode, e.Message);
		}
		catch (Exception e)
		{
			return status.Set(e);
		}
	}

}
