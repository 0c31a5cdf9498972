/*
 * Serves bed listings and manages the links between devices and beds. GetDetailInfoAsync and
 * GetAllAsync build the same kind of OdaBilgisi query, joined to ServisAlt rows. Non-admin users
 * only see ServisAlt rows tied to their memberships, and the YURT_DISI program constant decides
 * whether beds without a Yatakkodu appear. The device methods create, remove and look up
 * YbYatakDetay rows, which pair a YbCihazTanim device Id with an OdaBilgisi Id. Every method
 * reports its outcome through a StatusDto that stays at its default when the call succeeds, and
 * writes are saved through the shared _context from BaseSvc.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Hbys.UserAuth.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services
{
	public class RoomBedSvc : BaseSvc, IRoomBedSvc
	{
		/// <summary>
		/// Used only to read the YURT_DISI flag as a boolean.
		/// </summary>
		private readonly IProgramConstantsSvc _pSvc;
		/// <summary>
		/// Supplies the membership list that limits non-admin users to the ServisAlt rows they are
		/// authorised for.
		/// </summary>
		private readonly IUserAuthSvc _userAuthSvc;
		public RoomBedSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IProgramConstantsSvc pSvc, IUserAuthSvc authSvc)
			: base(context, localizer, currentUserSvc)
		{
			_pSvc = pSvc;
			_userAuthSvc = authSvc;
		}

		public async Task<StatusDto<System.Collections.Generic.IEnumerable<RoomBedDetailInfoDto>>> GetDetailInfoAsync()
		{
			var status = new StatusDto<System.Collections.Generic.IEnumerable<RoomBedDetailInfoDto>>();

			// Only OdaBilgisi rows whose Turu is one of these values are listed.
			var roomType = new decimal[] { 1, 2, 3, 9 };

			// Admins keep every ServisAlt row.
			var desks = _context.ServisAlt.AsQueryable();

			if (!_currentUserSvc.IsAdmin)
			{
				var userIdList = await _userAuthSvc.KullaniciUyeliklerAsync();

				// A ServisAlt row is kept when some ServisYetki row points to it with a Kullanici
				// in the membership list. A null Kullanici is compared as 0.
				desks = _context.ServisAlt.AsQueryable()
					.Join(_context.ServisYetki, sa => sa.Id, sy => sy.ServisAlt, (sa, sy) => new { sa, sy })
					.Where(ss => userIdList.Liste.Contains(ss.sy.Kullanici ?? 0))
					.Select(ss => ss.sa);
			}

			var isAbroad = await _pSvc.GetAsBooleanAsync("YURT_DISI");
			// When YURT_DISI is false, beds with a null Yatakkodu are dropped. When it is true,
			// every OdaBilgisi row is a candidate.
			var roomQuery = !isAbroad
				? _context.OdaBilgisi.Where(w => w.Yatakkodu != null)
				: _context.OdaBilgisi;

			// Beds are joined to ServisAlt through Konum and kept only if their ServisAlt belongs
			// to the current institution. Occupants come from correlated subqueries: the
			// highest-Id Ybyatis row with Siralamadegeri 0 whose KimlikNo has an open Onkayit row
			// (no CikisTarihi, Yatis "Y") with OdaNo equal to this bed's Id. PatientId and
			// PatientFullName ("HastaAdi Soyadi") come from that row and are null if it is
			// missing. VisitId is the highest Id among that KimlikNo's Ybyatis rows without
			// CikisTarihi.
			var result = await roomQuery
				 .Join(desks, ob => ob.Konum, sa => sa.Id, (ob, sa) => new { ob, sa })
				.Where(os =>
					roomType.Contains((int)os.ob.Turu) &&
					os.ob.Goster == 1 &&
					os.sa.SabitKurumId == _currentUserSvc.InstutionId &&
					os.sa.YogunBakimTipi != 0
				)
				.Select(s => new RoomBedDetailInfoDto
				{
					Isolation = s.ob.Izolasyon,
					PatientId = (long?)_context.Ybyatis
						.Join(_context.KimlikBilgi, y => y.KimlikNo, k => k.Id, (y, k) => new { y, k })
						.Where(yyk =>
							yyk.k.Id == yyk.y.KimlikNo &&
							yyk.y.Siralamadegeri == 0 &&
							_context.Onkayit.Any(o => o.CikisTarihi == null && o.Yatis == "Y" && o.OdaNo == s.ob.Id && o.KimlikNo == yyk.y.KimlikNo)
						)
						.OrderByDescending(y => y.y.Id)
						.Select(s => s.y.KimlikNo)
						.FirstOrDefault(),
					PatientFullName = _context.Ybyatis
						.Join(_context.KimlikBilgi, y => y.KimlikNo, k => k.Id, (y, k) => new { y, k })
						.Where(yyk =>
							yyk.k.Id == yyk.y.KimlikNo &&
							yyk.y.Siralamadegeri == 0 &&
							_context.Onkayit.Any(o => o.CikisTarihi == null && o.Yatis == "Y" && o.OdaNo == s.ob.Id && o.KimlikNo == yyk.y.KimlikNo)
						)
						.OrderByDescending(y => y.y.Id)
						.Select(s => s.k)
						.Select(s => $"{s.HastaAdi} {s.Soyadi}")
						.FirstOrDefault(),
					VisitId = _context.Ybyatis
						.Where(w => !w.CikisTarihi.HasValue && w.KimlikNo == _context.Ybyatis
							.Join(_context.KimlikBilgi, y => y.KimlikNo, k => k.Id, (y, k) => new { y, k })
							.Where(yyk =>
								yyk.k.Id == yyk.y.KimlikNo &&
								yyk.y.Siralamadegeri == 0 &&
								_context.Onkayit.Any(o => o.CikisTarihi == null && o.Yatis == "Y" && o.OdaNo == s.ob.Id && o.KimlikNo == yyk.y.KimlikNo)
							)
							.OrderByDescending(y => y.y.Id)
							.Select(s => s.y.KimlikNo)
							.FirstOrDefault()
						)
						.OrderByDescending(o => o.Id)
						.Select(s => (long?)s.Id)
						.FirstOrDefault(),
					Palliative = s.sa.Palyatif == "T",
					Pandemic = s.ob.Covid,
					Step = s.ob.Basamak,
					BedId = s.ob.Id,
					BedNo = s.ob.YatakNo,
					Department = s.sa.ServisAdi,
					DepartmentId = s.sa.Id,
					IcType = s.sa.YogunBakimTipi,
					RoomNo = s.ob.Odano,
					RoomStatus = s.ob.OdaDurum,
					BedCode = s.ob.Yatakkodu
				})
				.ToListAsync();

			status.Result = result;

			// An empty list is still returned as Result, but the status becomes NoContent.
			if (!result.Any())
				status.Set(HttpStatusCode.NoContent);

			return status;
		}

		public async Task<StatusDto<System.Collections.Generic.IEnumerable<RoomBedDto>>> GetAllAsync(RoomStatus? roomStatus)
		{
			var status = new StatusDto<System.Collections.Generic.IEnumerable<RoomBedDto>>();
			var roomType = new decimal[] { 1, 2, 3, 9 };

			var desks = _context.ServisAlt.AsQueryable();

			if (!_currentUserSvc.IsAdmin)
			{
				var userIdList = await _userAuthSvc.KullaniciUyeliklerAsync();

				desks = _context.ServisAlt.AsQueryable()
					.Join(_context.ServisYetki, sa => sa.Id, sy => sy.ServisAlt, (sa, sy) => new { sa, sy })
					.Where(ss => userIdList.Liste.Contains(ss.sy.Kullanici ?? 0))
					.Select(ss => ss.sa);
			}

			var isAbroad = await _pSvc.GetAsBooleanAsync("YURT_DISI");
			var roomQuery = !isAbroad
				? _context.OdaBilgisi.Where(w => w.Yatakkodu != null)
				: _context.OdaBilgisi;

			// A null roomStatus leaves every OdaDurum value in the result.
			if (roomStatus is not null)
				roomQuery = roomQuery.Where(w => w.OdaDurum == roomStatus);

			// Null columns get defaults before comparing. A null Turu becomes 0, which is not in
			// roomType, so the bed is excluded. A null YogunBakimTipi fails the "> 0" test. A null
			// SabitKurumId counts as 1, so such departments appear only when InstutionId is 1. No
			// occupant data is loaded here.
			var rooms = await roomQuery
				 .Join(desks, ob => ob.Konum, sa => sa.Id, (ob, sa) => new { ob, sa })
				.Where(os =>
					roomType.Contains(os.ob.Turu ?? 0) &&
					os.ob.Goster == 1 &&
					(os.sa.SabitKurumId ?? 1) == _currentUserSvc.InstutionId &&
					(os.sa.YogunBakimTipi ?? 0) > 0
				)
				.Select(s => new RoomBedDto
				{
					Isolation = s.ob.Izolasyon,
					Palliative = s.sa.Palyatif == "T",
					Pandemic = s.ob.Covid,
					Step = s.ob.Basamak,
					BedNo = s.ob.YatakNo,
					Department = s.sa.ServisAdi,
					DepartmentId = s.sa.Id,
					IcType = s.sa.YogunBakimTipi,
					BedId = s.ob.Id,
					RoomNo = s.ob.Odano,
					RoomStatus = s.ob.OdaDurum,
					BedCode = s.ob.Yatakkodu
				})
				.ToListAsync();

			status.Result = rooms;

			if (!rooms.Any())
				status.Set(HttpStatusCode.NoContent);

			return status;
		}

		/// <summary>
		/// Links the device with this serial number to the bed held in the patient's open Onkayit
		/// row. Checks run in order, and the first failure returns: the patient exists, the device
		/// exists, the device is linked to no bed yet, a bed is recorded, and the type-exclusivity
		/// rule holds.
		/// </summary>
		public async Task<StatusDto> DeviceMatchAsync(int patientId, string serialNo)
		{
			var status = new StatusDto();

			var patient = await _context
				.KimlikBilgi
				.FirstOrDefaultAsync(f => f.Id == patientId);

			if (patient == null)
			{
				return status
					.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", patientId]);
			}

			var device = await _context
				.YbCihazTanim
				.FirstOrDefaultAsync(f => f.SeriNo == serialNo);

			if (device == null)
			{
				return status
					.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", serialNo]);
			}

			// Any existing YbYatakDetay row for this device blocks the match, whatever bed it
			// points to and whether the device is active.
			var controlDevice = await _context
				.YbYatakDetay
				.AnyAsync(a => a.CihazId == device.Id);

			if (controlDevice)
			{
				return status
					.Set(HttpStatusCode.BadRequest, _localizer["DeviceConnectedToAnotherPatient"]);
			}

			var bedNo = await _context
				 .Onkayit
				 .Where(w => w.CikisTarihi == null && w.KimlikNo == patientId && w.Yatis == "Y")
				 .Select(s => s.OdaNo)
				 .FirstOrDefaultAsync();

			// Null means no open inpatient Onkayit row was found. 0 means the row has no room
			// recorded.
			if (bedNo == null || bedNo == 0)
			{
				return status.Set(HttpStatusCode.NotFound, _localizer["BedInfoNotEntered"]);
			}

			// A bed can hold at most one active device of type Bed and one of type Anne. Devices
			// of other types skip this check and can be added alongside.
			if (device.CihazTuru == DeviceType.Bed || device.CihazTuru == DeviceType.Anne)
			{
				var isBedDevice = _context.YbYatakDetay
					.Join(_context.YbCihazTanim, yd => yd.CihazId, c => c.Id, (yd, c) => new { yd, c })
					.Where(ydc => (int?)ydc.yd.YatakId == bedNo && ydc.c.CihazTuru == device.CihazTuru && ydc.c.Aktif == 1)
					.Select(ydc => ydc.yd)
					.Any();

				if (isBedDevice)
				{
					return status.Set(HttpStatusCode.BadRequest, _localizer["OtherDeviceNotMatched"]);
				}
			}

			// The cast is valid because null and 0 were rejected above.
			var bedDeviceEntity = new YbYatakDetay
			{
				CihazId = device.Id,
				YatakId = (int)bedNo
			};

			await _context.YbYatakDetay.AddAsync(bedDeviceEntity);
			await _context.SaveChangesAsync();

			return status;
		}

		/// <summary>
		/// Creates the same link as DeviceMatchAsync but takes the bed and device Ids directly. It
		/// does not apply the per-type limit.
		/// </summary>
		public async Task<StatusDto> AddBedDeviceAsync(int bedId, int deviceId)
		{
			var status = new StatusDto();

			var bedControl = await _context.OdaBilgisi.AnyAsync(a => a.Id == bedId);

			if (!bedControl)
			{
				return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", bedId]);
			}

			var deviceControl = await _context.YbCihazTanim.AnyAsync(a => a.Id == deviceId);
			if (!deviceControl)
			{
				return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", deviceId]);
			}

			// A device may be linked to only one bed, so an existing row for it ends the call with
			// BadRequest.
			var deviceExist = await _context.YbYatakDetay.AnyAsync(a => a.CihazId == deviceId);
			if (deviceExist)
			{
				return status.Set(HttpStatusCode.BadRequest, _localizer["DeviceConnectedToAnotherPatient"]);
			}

			var bedDeviceEntity = new YbYatakDetay { CihazId = deviceId, YatakId = bedId };
			await _context.YbYatakDetay.AddAsync(bedDeviceEntity);
			await _context.SaveChangesAsync();

			return status;
		}

		public async Task<StatusDto> RemoveBedDeviceAsync(int bedId, int deviceId)
		{
			var status = new StatusDto();

			// Only the exact bed and device pair is removed. A device linked to a different bed
			// gives NotFound.
			var data = await _context.YbYatakDetay.FirstOrDefaultAsync(f => f.YatakId == bedId && f.CihazId == deviceId);
			if (data is null)
			{
				return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", $"{bedId}-{deviceId}"]);
			}

			_context.YbYatakDetay.Remove(data);

			await _context.SaveChangesAsync();
			return status;
		}

		public async Task<StatusDto<int>> GetDeviceBedIdAsync(string serialNo)
		{
			var status = new StatusDto<int>();

			var device = await _context.YbCihazTanim.FirstOrDefaultAsync(f => f.SeriNo == serialNo);
			if (device is null)
			{
				return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", serialNo]);
			}

			// If the device exists but has no bed link, FirstOrDefaultAsync yields 0, and that is
			// returned with a success status.
			status.Result = await _context.YbYatakDetay
				.Where(w => w.CihazId == device.Id)
				.Select(s => s.YatakId)
				.FirstOrDefaultAsync();

			return status;
		}

		/// <summary>
		/// The visitId argument is compared with Onkayit.KimlikNo, using the same open-inpatient
		/// filter as DeviceMatchAsync.
		/// </summary>
		public async Task<StatusDto<System.Collections.Generic.IEnumerable<RoomBedDeviceDto>>> GetByVisitIdAsync(int visitId)
		{
			var status = new StatusDto<System.Collections.Generic.IEnumerable<RoomBedDeviceDto>>();
			var visit = await _context.Onkayit
				.AnyAsync(f => f.CikisTarihi == null && f.KimlikNo == visitId && f.Yatis == "Y");

			if (!visit)
			{
				return status.Set(HttpStatusCode.NotFound, _localizer["VisitNotExistOrClosed"]);
			}

			var roomId = await _context.Onkayit
				.Where(w => w.CikisTarihi == null && w.KimlikNo == visitId && w.Yatis == "Y")
				.Select(s => s.OdaNo)
				.FirstOrDefaultAsync();

			// 0 means the open row has no room recorded.
			if (roomId == 0)
			{
				return status.Set(HttpStatusCode.NotFound, _localizer["BedInfoNotEntered"]);
			}

			// Lists only active devices (Aktif == 1) linked to the room. A null ZilUc is reported
			// as a RingCount of 0. Unlike the listing methods, an empty list keeps the success
			// status.
			var result = _context.OdaBilgisi
					.Where(w => w.Id == roomId)
					.Join(_context.YbYatakDetay, ob => ob.Id, yd => yd.YatakId, (ob, yd) => new { ob, yd })
					.Join(_context.YbCihazTanim, os => os.yd.CihazId, s => s.Id, (os, s) => new { os, s })
					.Where(onci => onci.s.Aktif == 1)
					.Select(s => new RoomBedDeviceDto
					{
						SerialNo = s.s.SeriNo,
						ClinicDeviceId = s.s.Id,
						DeviceType = s.s.CihazTuru,
						DeviceName = s.s.CihazAdi,
						RingCount = s.s.ZilUc ?? 0
					})
					.ToList();

			status.Result = result;
			return status;
		}

		public async Task<StatusDto> UpdateStatus(int id, RoomStatus roomStatus)
		{
			var status = new StatusDto();

			var bed = await _context.OdaBilgisi.FirstOrDefaultAsync(f => f.Id == id);

			if (bed is null)
			{
				return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);
			}

			// An Occupied bed cannot be moved to any other status. A bed in any other status can
			// be set to any value, including Occupied.
			if (bed.OdaDurum == RoomStatus.Occupied)
			{
				return status.Set(HttpStatusCode.BadRequest, _localizer["OccupiedNotChange"]);
			}

			bed.OdaDurum = roomStatus;
			await _context.SaveChangesAsync();
			return status;
		}
	}
}
