/*
 * Stores history events for a protocol number, lists them and marks them as seen. AddAsync saves
 * the event, looks up the patient by joining pre-registration and identity records on the protocol
 * number, builds an Event with the vital name and department id, and pushes it through the SignalR
 * service. GetAllAsync returns events whose Aktif is 1 or 2, newest Id first.
 */
using System.Net;
using AutoMapper.QueryableExtensions;
using Lanronix.SivitCare.Api.Model.Dto.Hubs;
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

public class HistoryEventSvc : BaseSvc, IHistoryEventSvc
{
    #region Lifecycle

    private readonly ISignalRSvc _signalRSvc;
    private readonly IPatientSvc _patientSvc;

    public HistoryEventSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc,ISignalRSvc signalRSvc, IPatientSvc patientSvc) : base(context, localizer,
        currentUserSvc)
    {
        _signalRSvc = signalRSvc;
        _patientSvc = patientSvc;
    }

    #endregion

    #region Publics

    public async Task<StatusDto<IcHistoryEvent>> AddAsync(IcHistoryEvent entity)
    {
        var status = new StatusDto<IcHistoryEvent>();

        await _context.IcHistoryEvent.AddAsync(entity);
        // The save comes before the Event is built so that the database-assigned Id is already on
        // entity when the Event copies it.
        await _context.SaveChangesAsync();

        status.Result = entity;

        // Onkayit.KimlikNo is joined to KimlikBilgi.Id. If several rows share the protocol number,
        // FirstOrDefaultAsync takes one with no ordering set.
        var patient = await _context.Onkayit.Join(_context.KimlikBilgi, o => o.KimlikNo, kb => kb.Id, (o, kb) => new { o, kb })
            .Where(x => x.o.YprotokolNo == entity.ProtocolNo)
            .Select(x => new { HastaAdi = x.kb.HastaAdi, Soyadi = x.kb.Soyadi, Id = x.kb.Id, OnkayitId = x.o.Id })
            .FirstOrDefaultAsync();

        // Active is true only when Aktif is exactly 1. A null VitalDefinitionId becomes VitalId 0.
        // Topic is the patient's department Id as a string.
        var data = new Event()
        {
            Id = entity.Id,
            PreRegisterId = patient.OnkayitId,
            PatientId = patient.Id,
            PatientName = patient.HastaAdi,
            PatientSurname = patient.Soyadi,
            Description = entity.Description,
            Priority = entity.PriorityType.GetValueOrDefault(),
            Time = entity.Date,
            ProtocolNo = entity.ProtocolNo,
            VitalValue = entity.Value,
            Active = entity.Aktif == 1,
            VitalId = entity.VitalDefinitionId ?? 0,
            VitalName = await _context.YbIzlemTanim.Where(w => w.Id == entity.VitalDefinitionId)
                .Select(s => s.Adi).FirstOrDefaultAsync(),
            RuleType = entity.KuralTipi,
            Topic = _patientSvc.GetDepartmentInfo(patient.OnkayitId).Result.Result.Id.ToString()
        };
        // The Event is sent only after the save has completed, and status.Result already holds the
        // saved entity.
        await _signalRSvc.SendEvent(data);
        return status;
    }

    public async Task<StatusDto<IEnumerable<Model.Dto.HistoryEventDto>>> GetAllAsync(int protocolNo)
    {
        var status = new StatusDto<IEnumerable<Model.Dto.HistoryEventDto>>();

        // The anonymous object passes kullaniciId, dilId and audienceId as projection parameters.
        // Sorting runs on the projected DTO Id.
        var result = await _context.IcHistoryEvent.Where(x => x.ProtocolNo == protocolNo && (x.Aktif == 1 || x.Aktif == 2)).ProjectTo<Model.Dto.HistoryEventDto>(
            AutoMapperCfg.AutoMapperCfg.Config, new { kullaniciId = _currentUserSvc.UserId, dilId =_currentUserSvc.DilId, audienceId = _currentUserSvc.AudienceId}).OrderByDescending(x => x.Id).ToListAsync();

        return status.Set(result);
    }

    public async Task<StatusDto> SetSeenAsync(int id)
    {
        var status = new StatusDto();

        var entity = await _context.IcHistoryEvent.FirstOrDefaultAsync(f => f.Id == id);
        // When no row matches, the result is NotFound with the localized RecordNotFound text
        // formatted with id, and nothing is saved.
        if (entity == null) return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);

        // Aktif 0 is outside the 1-or-2 filter in GetAllAsync, so a seen event no longer appears
        // there.
        entity.Aktif = 0;
        await _context.SaveChangesAsync();

        return status;
    }

    #endregion
}
