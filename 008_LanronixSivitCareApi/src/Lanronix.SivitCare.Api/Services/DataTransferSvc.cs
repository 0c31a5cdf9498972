/*
 * Serves device-facing data exchange for the current user's institution. DeviceAllAsync finds
 * active devices by machine name or IP and attaches to each the vital definitions and device codes
 * linked to it. SetAlarmAsync and SetVitalAsync both find an open Onkayit record by joining its
 * OdaNo to the YbYatakDetay row bound to the device. They then write a history event or vital
 * parameter details through the injected services. SetLabResultAsync stores a lab value against a
 * visit, finding the definition by LOINC code. Failures come back as a StatusDto carrying an HTTP
 * status and a localized message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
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

public class DataTransferSvc : BaseSvc, IDataTransferSvc {
    private readonly IHistoryEventSvc _historyEventSvc;
    private readonly IVitalSvc _vitalSvc;

    public DataTransferSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IVitalSvc vitalSvc, IHistoryEventSvc historyEventSvc) : base(context, localizer, currentUserSvc) {
        _vitalSvc = vitalSvc;
        _historyEventSvc = historyEventSvc;
    }
    public async Task<StatusDto<IEnumerable<TransferDeviceVitalRes>>> DeviceAllAsync(string value) {
        var status = new StatusDto<IEnumerable<TransferDeviceVitalRes>>();

        if (string.IsNullOrWhiteSpace(value)) {
            return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "MachineNameOrIpAddress"]);
        }

        // The value may match either PcAdi or TcpClIp. A null SabitKurumId is counted as
        // institution 1, so such rows match only when the current InstutionId is 1.
        var devices = await _context.YbCihazTanim
            .Where(w => w.Aktif == 1 && (w.PcAdi == value || w.TcpClIp == value) && (w.SabitKurumId ?? 1) == _currentUserSvc.InstutionId)
            .ToListAsync();

        // Definitions and link rows are loaded whole and then matched to devices in memory, which
        // avoids a query per device.
        var vitals = await _context.YbIzlemTanim
            .Where(w => w.Aktif == 1 && (w.SabitKurumId ?? 1) == _currentUserSvc.InstutionId)
            .ToListAsync();

        // Link rows are not filtered by institution or device here; the CihazId filter is applied
        // later, per device.
        var codes = await _context.YbCihazIzlem
            .Where(w => w.Aktif == 1)
            .ToListAsync();

        // For each device, link rows are grouped by IzlemId so that each definition appears once.
        // Codes then gathers every non-empty IzlemCihazKodu for that device and definition. For
        // example, rows (3,"HR"), (3,"PULSE") and (3,"") give one entry with Id 3 and Codes
        // ["HR","PULSE"]. Name is null when the definition is not among the loaded active rows for
        // this institution.
        status.Result = devices.Select(d => {
            return new TransferDeviceVitalRes {
                ClientIp = d.TcpClIp,
                ClientPort = d.TcpClPort,
                ServerPort = d.TcpServPort,
                ConType = d.BaglantiTuru,
                DeviceType = d.CihazTuru,
                DeviceId = d.Id,
                LanronixId = d.LanronixCihazId,
                Model = d.ModelAdi,
                Trademark = d.MarkaAdi,
                PcName = d.PcAdi,
                SerialNo = d.SeriNo,
                Vitals = codes.Where(w => w.CihazId == d.Id).GroupBy(g => g.IzlemId).Select(g => g.First()).Select(ss => {
                    return new VitalCodeRes {
                        Id = ss.IzlemId,
                        Name = vitals.Where(w => w.Id == ss.IzlemId).Select(sv => sv.Adi).FirstOrDefault(),
                        Codes = codes.Where(w => w.CihazId == d.Id && w.IzlemId == ss.IzlemId && !string.IsNullOrEmpty(w.IzlemCihazKodu)).Select(sc => sc.IzlemCihazKodu).ToList()
                    };
                }).ToList()
            };
        }).ToList();

        // No matching device gives NoContent with an empty list rather than a null Result.
        if (!status.Result.Any()) {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }
    public async Task<StatusDto> SetAlarmAsync(DeviceAlarmReq req) {
        if (req == null) {
            return new StatusDto().Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "req"]);
        }

        // Only records with no CikisTarihi count as open. The query has no ordering, so if several
        // open records join to the device, any one of them may be taken.
        var preReg = await _context.Onkayit
            .Join(_context.YbYatakDetay, o => o.OdaNo, yd => yd.YatakId, (o, yd) => new { o, yd })
            .Where(w => w.o.CikisTarihi == null && w.yd.CihazId == req.DeviceId)
            .Select(s => new { s.o.Id, s.o.YatPol, s.o.YprotokolNo })
            .FirstOrDefaultAsync();

        if (preReg == null) {
            return new StatusDto().Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", req.DeviceId]);
        }

        // Every alarm type other than Decrease maps to VitalUp.
        var kod = req.DeviceAlarmType == DeviceAlarmType.Decrease ? VitalDefType.VitalDown : VitalDefType.VitalUp;

        // Selecting an int Id makes FirstOrDefaultAsync return 0 when nothing matches, which is
        // why the check below tests for 0.
        var defId = await _context.YbIzlemTanim
            .Where(w => w.Tip == VitalType.Parameter && w.Kod == kod && (w.SabitKurumId ?? 1) == _currentUserSvc.InstutionId)
            .Select(s => s.Id)
            .FirstOrDefaultAsync();

        if (defId == 0) {
            return new StatusDto().Set(HttpStatusCode.NotFound, _localizer["AlarmTypeNotDefined", req.DeviceAlarmType]);
        }

        // The history service's status is returned as is. ProtocolNo falls back to 0 when
        // YprotokolNo is null, and Date is the server's local time.
        return await _historyEventSvc.AddAsync(
            new IcHistoryEvent {
                Aktif = 1,
                Date = System.DateTime.Now,
                Description = req.Description,
                Value = "",
                PriorityType = req.PriorityType,
                ProtocolNo = preReg.YprotokolNo ?? 0,
                YatPol = preReg.YatPol,
                VitalDefinitionId = defId
            }
        );
    }
    public async Task<StatusDto> SetVitalAsync(VitalTransferReq vitalTransfer) {
        // Validation checks only that the request is non-null and that the device Id exists,
        // regardless of institution or active flag.
        var status = await VitalValidate(vitalTransfer);

        if (!status.IsSuccess) {
            return status;
        }

        // This uses the same open-record lookup as SetAlarmAsync but needs only the Id.
        var preReg = await _context.Onkayit
            .Join(_context.YbYatakDetay, o => o.OdaNo, yd => yd.YatakId, (o, yd) => new { o, yd })
            .Where(w => w.o.CikisTarihi == null && w.yd.CihazId == vitalTransfer.DeviceId)
            .Select(s => new { s.o.Id })
            .FirstOrDefaultAsync();

        if (preReg == null) {
            return status.Set(HttpStatusCode.NotFound, _localizer["NoPatientMatchingTheDeviceFound"]);
        }

        // Results with a null or empty Result are dropped. Time is read separately for each item
        // when ToList runs.
        var list = vitalTransfer.VitalResult.Where(w => !string.IsNullOrEmpty(w.Result)).Select(s =>
            new CreateVitalParametersDetailReq {
                DeviceId = vitalTransfer.DeviceId,
                Value = s.Result,
                DefinitionId = s.VitalId,
                Time = System.DateTime.Now,
                PreRegisterId = preReg.Id
            }
        ).ToList();

        // When every result was empty, nothing is written and the validation's success status is
        // returned.
        if (list.Count <= 0) {
            return status;
        }

        // Items are saved one at a time. The first failure stops the loop and its status is
        // returned; items saved before it are not undone here.
        foreach (var item in list) {
            var res = await _vitalSvc.AddParameterDetailAsync(item);

            if (!res.IsSuccess) {
                return res;
            }
        }

        return status;
    }
    public async Task<StatusDto> SetLabResultAsync(VitalLabResultReq dto) {
        var status = new StatusDto();

        if (dto == null) {
            return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "dto"]);
        }

        if (string.IsNullOrWhiteSpace(dto.Value)) {
            return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "Value"]);
        }

        if (string.IsNullOrWhiteSpace(dto.LoincCode)) {
            return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "LoincCode"]);
        }

        // An unset DateTime equals MinValue, so it is treated as missing.
        if (dto.Date == System.DateTime.MinValue) {
            return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "Date"]);
        }

        if (dto.Date > System.DateTime.Now) {
            return status.Set(HttpStatusCode.BadRequest, _localizer["NotGreaterThanToday", "Date"]);
        }

        // The visit only has to exist; unlike the device paths, an open stay is not required.
        var exist = await _context.Onkayit.AnyAsync(f => f.Id == dto.VisitId);

        if (!exist) {
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.VisitId]);
        }

        // The first definition with this LOINC code for the institution is used, again counting a
        // null SabitKurumId as 1.
        var item = await _context.YbIzlemTanim.FirstOrDefaultAsync(f => f.LoincCode == dto.LoincCode && (f.SabitKurumId ?? 1) == _currentUserSvc.InstutionId);

        if (item == null) {
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.LoincCode]);
        }

        // -1 is passed as DeviceId, and Time comes from the request rather than the current time.
        var req = new CreateVitalParametersDetailReq {
            DeviceId = -1,
            Value = dto.Value,
            DefinitionId = item.Id,
            Time = dto.Date,
            PreRegisterId = dto.VisitId,
            LabResultFlag = dto.LabResultFlag
        };

        return await _vitalSvc.AddParameterDetailAsync(req);
    }

    /// <summary>
    /// On success this returns a fresh StatusDto, which SetVitalAsync reuses as its own result.
    /// </summary>
    private async Task<StatusDto> VitalValidate(VitalTransferReq vitalTransfer) {
        var status = new StatusDto();

        if (vitalTransfer == null) {
            return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "vital"]);
        }

        var exist = await _context.YbCihazTanim.AnyAsync(a => a.Id == vitalTransfer.DeviceId);

        if (!exist) {
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", vitalTransfer.DeviceId]);
        }

        return status;
    }
}
