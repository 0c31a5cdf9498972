/*
 * Answers per-patient completion checks, each returning a StatusDto whose Result tells whether a
 * required entry exists. Every public check calls Validate first. For a pre-registration that does
 * not exist or already has a discharge date, the check returns true at once, so only active
 * patients can fail. The score checks share ScoreAnyAsync, the progress-note check depends on the
 * active user's type from IUserSvc, and the vital check reads today's parameters and their details
 * through IVitalSvc.
 */
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Utils.Extensions;
using Score = Lanronix.SivitCare.Ef.Entities.Score;
using System.Linq;

namespace Lanronix.SivitCare.Api.Services
{
    public class RequirementCheckSvc : BaseSvc, IRequirementCheckSvc
    {
        private readonly IUserSvc _userSvc;
        private readonly IVitalSvc _vitalSvc;

        public RequirementCheckSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IUserSvc userSvc, IVitalSvc vitalSvc) : base(context, localizer, currentUserSvc)
        {
            _userSvc = userSvc;
            _vitalSvc = vitalSvc;
        }

        /// <summary>
        /// True when at least one non-deleted Apache score exists for the pre-registration.
        /// </summary>
        public async Task<StatusDto<bool>> HasCompletedApacheScore(int preRegisterId)
        {
            var status = new StatusDto<bool>();

            if (!await Validate(preRegisterId))
            {
                status.Result = true;

                return status;
            }

            status.Result = await ScoreAnyAsync(preRegisterId, ScoreType.Apache);

            return status;
        }

        /// <summary>
        /// Same as the Apache check, but for GKS scores.
        /// </summary>
        public async Task<StatusDto<bool>> HasCompletedGKSScore(int preRegisterId)
        {
            var status = new StatusDto<bool>();

            if (!await Validate(preRegisterId))
            {
                status.Result = true;

                return status;
            }

            status.Result = await ScoreAnyAsync(preRegisterId, ScoreType.GKS);

            return status;
        }

        public async Task<StatusDto<bool>> HasCompletedPressureSore(int preRegisterId)
        {
            var status = new StatusDto<bool>();

            if (!await Validate(preRegisterId))
            {
                status.Result = true;

                return status;
            }

            // True when any pressure-sore tracking row exists for the pre-registration.
            status.Result = await _context.BasiYarasiTakip.Where(x => x.OnkayitId == preRegisterId).AnyAsync();

            return status;
        }

        public async Task<StatusDto<bool>> HasCompletedProgressNote(int preRegisterId)
        {
            var status = new StatusDto<bool>();

            if (!await Validate(preRegisterId))
            {
                status.Result = true;

                return status;
            }

            // Only doctors are required to have written a note. Any other user type passes at
            // once, and for a doctor the result is whether a doctor note exists for this
            // pre-registration.
            var userType = await _userSvc.GetActiveUserType();

            var requirement = userType != DoctorAndNurseType.Doctor;

            if (!requirement) requirement = await _context.DoctorNote.Where(w => w.OnkayitId == preRegisterId).AnyAsync();

            status.Result = requirement;

            return status;
        }

        public async Task<StatusDto<bool>> HasCompletedPatientRelativeInformation(int preRegisterId)
        {
            var status = new StatusDto<bool>();

            if (!await Validate(preRegisterId))
            {
                status.Result = true;

                return status;
            }

            status.Result = await _context.HastaYakiniBilgilendirme.Where(w => w.OnkayitId == preRegisterId).AnyAsync();

            return status;
        }

        public async Task<StatusDto<bool>> HasCompletedVital(VitalType vitalType, int preRegisterId, int protocolNo)
        {
            var status = new StatusDto<bool>();

            if (!await Validate(preRegisterId))
            {
                status.Result = true;

                return status;
            }

            // Parameters are looked up from the start of the current day. The check passes when
            // any parameter's detail list has at least one non-empty Value.
            var date = DateTime.Now.StartOfDay();

            var parameters = (await _vitalSvc.GetVitalParameterAsync(vitalType, protocolNo, date, null)).Result;

            // Select starts each detail request lazily as Any enumerates, and x.Result waits for
            // it. Any stops at the first parameter with a filled value, so later detail requests
            // never start. A null detail list counts as not filled.
            var taskParameters = parameters.Select(async x => (await _vitalSvc.GetVitalParameterDetailAsync(x.Id, protocolNo, date, null)).Result);

            status.Result = taskParameters.Any(x => x.Result?.Any(a => !string.IsNullOrEmpty(a.Value)) == true);

            return status;
        }

        //Beslenme durumları girilsin
        public async Task<StatusDto<bool>> HasCompletedNutrition(int preRegisterId)
        {

            var status = new StatusDto<bool>();

            if (!await Validate(preRegisterId))
            {
                status.Result = true;

                return status;
            }



            // True when any nutrition history row exists for the pre-registration.
            status.Result = await _context.YbBeslenmeGecmisi.Where(w => w.OnkayitId == preRegisterId).AnyAsync();

            return status;

        }

        /// <summary>
        /// A null Deleted counts as not deleted, so rows with Deleted null or 0 both qualify.
        /// </summary>
        private Task<bool> ScoreAnyAsync(int preRegisterId, ScoreType type) =>
            _context.Score.Where(x => x.OnkayitId == preRegisterId &&
                                      (x.Deleted ?? 0) == 0 &&
                                      x.Tur == type)
                .AnyAsync();

        /// <summary>
        /// True only when a pre-registration with this id exists and has no discharge date. The
        /// checks treat false as nothing left to require.
        /// </summary>
        private async Task<bool> Validate(int preRegisterId)
        {
            return await _context.Onkayit.Where(x => x.Id == preRegisterId &&
                                                     x.CikisTarihi == null)
                .AnyAsync();
        }
    }
}
