/*
 * Serves a patient's chronic-disease records (HastaKronik rows) as ChronicDiseaseDto through the
 * shared CrudSvc base, which calls the hooks overridden here. Reads return only rows with Aktif
 * equal to 1, adds set the audit fields and Aktif, and Delete only clears Aktif, so removed rows
 * stay in the table.
 */
using System.Linq.Expressions;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.Extensions.Localization;
using System.Net;

namespace Lanronix.SivitCare.Api.Services;

public class ChronicDiseasesSvc : CrudSvc<HastaKronik, ChronicDiseaseDto, ChronicDiseaseDto>
    , IChronicDiseasesSvc
{
    public ChronicDiseasesSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
        
    }

    protected override DbSet<HastaKronik> Table
    {
        get
        {
            return _context.HastaKronik;
        }
    }

    public async Task<StatusDto<IEnumerable<ChronicDiseaseDto>>> GetAll(int patientId)
    {
        var status = new StatusDto<IEnumerable<ChronicDiseaseDto>>();
        // Rows are matched on Id, the same column ToDto returns as PatientId.
        status.Result = await _context.HastaKronik
            .Where(k => k.Id == patientId && k.Aktif == 1)
            .Select(ToDto())
            .ToListAsync();

        // An empty list still leaves Result set, so callers get NoContent with an empty collection
        // rather than null.
        if (!status.Result.Any())
        {
            status.Set(System.Net.HttpStatusCode.NoContent);
            return status;
        }
        return status;
    }
    
    protected override async Task AddValidAsync(StatusDto<ChronicDiseaseDto> status, ChronicDiseaseDto dto)
    {
        // Rejects with NotFound when no KimlikBilgi row has Id equal to dto.PatientId; otherwise
        // status is left as it was.
        if (!await _context.KimlikBilgi.AnyAsync(a => a.Id == dto.PatientId))
        {
            status.Set(HttpStatusCode.NotFound, "PatientId not found on this database!");
            return;
        }
    }

    protected override void AddOtherProperty(HastaKronik entity)
    {
        base.AddOtherProperty(entity);

        // DateTime.Now is local server time, not UTC.
        entity.TransactionDate   = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;
        entity.OturumKodu        = _currentUserSvc.Sid;
        entity.Aktif             = 1;
    }

    /// <summary>
    /// Soft delete: the row is kept and GetAll hides it because Aktif is 0.
    /// </summary>
    protected override void Delete(ref HastaKronik entity)
    {
        entity.Aktif = 0;
    }

    protected override void ToEntity(ref HastaKronik entity, ChronicDiseaseDto dto)
    {
        // Only the diagnosis code comes from the DTO; the date, user, session and Aktif are set in
        // AddOtherProperty.
        entity.TaniKodu = dto.DiagnosisCode;
    }

    protected override Expression<Func<HastaKronik, ChronicDiseaseDto>> ToDto()
    {
        // Diagnosis is the Aciklama of the first Icd10 row whose Kod matches, or null if there is
        // none; as an expression tree, EF Core can translate it as part of the GetAll query.
        return entity => new ChronicDiseaseDto
        {
            PatientId      = entity.Id,
            Date           = entity.TransactionDate,
            DiagnosisCode  = entity.TaniKodu,
            Diagnosis      = _context.Icd10.Where(f=>f.Kod == entity.TaniKodu)
                                                .Select(sx=>sx.Aciklama).FirstOrDefault(),
        };
    }
}
