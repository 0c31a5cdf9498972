#nullable enable
using System.Net;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public class DashboardSvc:BaseSvc, IDashboardSvc
{
    private readonly IDoctorNoteSvc _doctorNoteSvc;
    private readonly INurseEvaluationSvc _nurseEvaluationSvc;

    public DashboardSvc( SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IDoctorNoteSvc doctorNoteSvc, INurseEvaluationSvc nurseEvaluationSvc) : base(context, localizer, currentUserSvc)
    {
        _doctorNoteSvc = doctorNoteSvc;
        _nurseEvaluationSvc = nurseEvaluationSvc;
    }

    [Obsolete("Use ScoreSvc - Apache Calculate instead",true)]
    public async Task<StatusDto<ApacheScoreRes>> ApacheScoreAsync(int onkayitId)
    {
        var result = new StatusDto<ApacheScoreRes>
        {
            Result = await _context.ApacheScore
                .Where(w => w.OnkayitId == onkayitId)
                .Select(s => new ApacheScoreRes
                {
                    Score = s.Skor ?? 0,
                    ExpectedRate = s.BeklenenOran ?? 0,
                    EuroScore = s.Euroscore ?? 0
                }).FirstOrDefaultAsync()
        };
        return result.Result is null ? result.Set(HttpStatusCode.NoContent) : result;
    }

    public async Task<StatusDto<DoctorAndNurseLastNoteDto>> DoctorAndNurseLastNote(int protocolNo)
    {
        var status = new StatusDto<DoctorAndNurseLastNoteDto>();
        
        var protokol = await _context.Onkayit.Where(w => w.YatPol == "Y" && w.YprotokolNo == protocolNo)
            .Select(s => s.Id)
            .FirstOrDefaultAsync();
        if (protokol == 0)
        {
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", protocolNo]);
        }

        status.Result = new DoctorAndNurseLastNoteDto
        {
            DoctorNote = await _doctorNoteSvc.GetLastAsync(protokol),
            NurseNote = await _nurseEvaluationSvc.GetLastAsync(protocolNo)
        };

        return status;
    }
}
