/*
 * Answers yes/no alert questions for a patient's pre-registration by checking whether any doctor
 * note linked to it has a given flag set to 1. Each public method takes the same filtered note
 * query from a shared helper, adds its own flag test and wraps the boolean in a status object.
 */
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using Lanronix.SivitCare.Ef.Entities;
using System;
using System.Linq;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Services.Base;

namespace Lanronix.SivitCare.Api.Services
{
    public class PatientAlertsSvc : BaseSvc, IPatientAlertsSvc
    {
        public PatientAlertsSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
        {
        }

        public async Task<StatusDto<bool>> HasSepsis(int preRegisterId)
        {
            StatusDto<bool> status = new();
            // A null flag counts as not set, and only exactly 1 matches. A value of 2 gives false,
            // as does a pre-registration with no notes.
            var result = await DoctorNoteQuery(preRegisterId).AnyAsync(w => w.Sepsis.HasValue && w.Sepsis.Value == 1);
            status.Result = result;
            return status;
        }

        public async Task<StatusDto<bool>> HasSepticShock(int preRegisterId)
        {
            StatusDto<bool> status = new();
            var result = await DoctorNoteQuery(preRegisterId).AnyAsync(w => w.Septik.HasValue && w.Septik.Value == 1);
            status.Result = result;
            return status;
        }

        public async Task<StatusDto<bool>> HasVAP(int preRegisterId)
        {
            StatusDto<bool> status = new();
            var result = await DoctorNoteQuery(preRegisterId).AnyAsync(w => w.Vip.HasValue && w.Vip.Value == 1);
            status.Result = result;
            return status;
        }

        /// <summary>
        /// Returns an unexecuted query, so callers can add their own predicate. It runs against the
        /// database only when AnyAsync is awaited.
        /// </summary>
        private IQueryable<DoctorNote> DoctorNoteQuery(int preRegisterId)
        {
            return _context.DoctorNote.Where(w => w.OnkayitId == preRegisterId);
        }
    }
}
