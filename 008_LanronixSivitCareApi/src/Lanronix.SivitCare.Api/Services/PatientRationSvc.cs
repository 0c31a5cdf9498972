/*
 * Serves patient ration records on top of the generic CRUD base, using the shared context,
 * localizer and current-user service. GetAllAsync lists one day's rations, narrowed by department
 * and by a discharge window that program constants control. Other methods read meal and package
 * lookups, list a ration's meals, and add or remove a single meal. Adding and saving a ration is
 * checked against the institution's diet constants. Every method returns its result or error in a
 * StatusDto that carries an HTTP status code.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using LanroNix.Utils;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Net;
using System.Linq.Expressions;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Utils.Extensions;

namespace Lanronix.SivitCare.Api.Services
{
    public partial class PatientRationSvc : CrudSvc<DytHastaRasyon, PatientRationRes, PatientRationReq>,
        IPatientRationSvc
    {
        /// <summary>
        /// Reads the boolean program constants that decide how far back GetAllAsync looks for
        /// discharged patients.
        /// </summary>
        private readonly IProgramConstantsSvc _pConstSvc;
        public PatientRationSvc(SivitCareContext context,
            IStringLocalizer<SivitCareRes> localizer,
            ICurrentUserSvc currentUserSvc,
            IProgramConstantsSvc pConstSvc) : base(context, localizer, currentUserSvc)
        {
            _pConstSvc = pConstSvc;
        }

        /// <summary>
        /// The base CRUD operations and RemoveAsync work on this entity set.
        /// </summary>
        protected override DbSet<DytHastaRasyon> Table => _context.DytHastaRasyon;

        public async Task<StatusDto<IEnumerable<PatientRationRes>>> GetAllAsync(PatientRationFilterReq req)
        {
            StatusDto<IEnumerable<PatientRationRes>> status = new();

            (DateTime start, DateTime end) = req.Date.StartEndOfDays();
            // GetQuery receives the bounds of the requested day. An empty department list skips
            // the department filter; a null DepartmentId is compared as 0.
            var query = GetQuery(start, end);

            //Dept.
            if (req.Departments.Any())
                query = query.Where(w => req.Departments.Contains(w.DepartmentId ?? 0));

            // A null ExitDate becomes the day's end, so patients not yet discharged always pass.
            // With this constant on, a patient is kept only if the exit falls on or after the
            // requested day's start.
            if (await _pConstSvc.GetAsBooleanAsync("DIYET_YEMEK_YIYEN_TABURCU_GOSTERME"))
                query = query.Where(w => start <= (w.ExitDate ?? end));
            else
            {
                bool showDischarged = await _pConstSvc.GetAsBooleanAsync("DIYET_YEMEK_YIYEN_DUN_AYRILANLARI_GOSTER");
                // For a request on the 10th, startDate is the 9th at 00:00, or the 8th when the
                // second constant is true. A patient who left on the 9th at 15:00 is then still
                // listed.
                var startDate = start.AddDays(showDischarged ? -2 : -1);
                query = query.Where(w => startDate <= (w.ExitDate ?? end));
            }

            status.Result = await query.ToListAsync();
            // An empty result keeps the empty list but reports NoContent instead of the default
            // status.
            if (!status.Result.Any())
                status.Set(HttpStatusCode.NoContent);

            return status;
        }

        public async Task<StatusDto<IEnumerable<IdNameDto>>> GetMealsAsync()
        {
            StatusDto<IEnumerable<IdNameDto>> status = new();
            // A null Silindi counts as not deleted, so only rows with a set, nonzero flag are left
            // out.
            status.Result = await _context.DytOgunler
                .Where(w => (w.Silindi ?? 0) == 0)
                .Select(s => new IdNameDto { Id = s.Id, Name = s.OgunAdi }).ToListAsync();

            return status;
        }

        public async Task<StatusDto<IEnumerable<IdNameDto>>> GetPackagesAsync()
        {
            StatusDto<IEnumerable<IdNameDto>> status = new();
            // All package definitions are returned, with no deletion filter.
            status.Result = await _context.DytPaketTanimlari
                .Select(s => new IdNameDto { Id = s.Id, Name = s.PaketAdi }).ToListAsync();

            return status;
        }

        public async Task<StatusDto<IEnumerable<PatientRationMealRes>>> GetAllRationMealsAsync(int rationId)
        {
            StatusDto<IEnumerable<PatientRationMealRes>> status = new();

            // rationId is not checked. An unknown id yields an empty list with the default status.
            status.Result = await _context.DytRasyonOgunleri
                .Include(o => o.OgunNavigation)
                .Where(w => w.RasyonId == rationId)
                .Select(s => new PatientRationMealRes()
                {
                    Id = s.Id,
                    RationId = rationId,
                    MealId = s.Ogun,
                    MealName = s.OgunNavigation.OgunAdi,
                    PackageId = s.BeslenmeSekli,
                    PackageName = s.BeslenmeSekliNavigation.PaketAdi
                }).ToListAsync();

            return status;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure returns: a null dto gives BadRequest;
        /// a missing ration, meal or package gives NotFound; an existing meal for that ration gives
        /// Conflict. The row is inserted only after all of these pass.
        /// </summary>
        public async Task<StatusDto> AddMealAsync(PatientRationMealReq dto)
        {
            StatusDto status = new();

            if (dto is null)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "dto"]);

            if (!await _context.DytHastaRasyon.AnyAsync(a => a.Id == dto.RationId))
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.RationId]);

            if (!await _context.DytOgunler.AnyAsync(a => a.Id == dto.MealId))
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.MealId]);

            if (!await _context.DytPaketTanimlari.AnyAsync(a => a.Id == dto.PackageId))
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.PackageId]);

            // A meal may appear only once per ration, whatever its package.
            if (await _context.DytRasyonOgunleri.AnyAsync(a => a.RasyonId == dto.RationId && a.Ogun == dto.MealId))
                return status.Set(HttpStatusCode.Conflict, "RationId - MealId");

            // The new row records the current user's session code.
            await _context.DytRasyonOgunleri.AddAsync(new DytRasyonOgunleri
            {
                Ogun = dto.MealId,
                RasyonId = dto.RationId,
                BeslenmeSekli = dto.PackageId,
                OturumKodu = _currentUserSvc.Sid,
            });
            await _context.SaveChangesAsync();

            return status;
        }

        public async Task<StatusDto> RemoveMealAsync(int id)
        {
            StatusDto status = new();

            // An id of 0 is rejected before any query is made.
            if (id == 0)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "id"]);

            if (await _context.DytRasyonOgunleri.FirstOrDefaultAsync(f => f.Id == id) is not { } meal)
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);

            if (await _context.DytHastaRasyon.FirstOrDefaultAsync(f => f.Id == meal.RasyonId) is not { } ration)
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", meal.RasyonId]);

            // Converts the ration type to the code stored in the distribution table's HastaRefakat
            // column.
            string rationType = GetRationTypeStr(ration.Tur);

            // Removal is refused while a visible distribution record exists for today with the
            // same pre-registration, type code, package and meal; that distribution must be
            // cancelled first. The comparison uses today's date, not the ration's date.
            if (await _context.DytYemekServisDagitim.AnyAsync(w => w.OnkayitId == ration.OnkayitId &&
                w.IslemTarihi == DateTime.Now.Date &&
                w.HastaRefakat == rationType &&
                w.PaketKodu == meal.BeslenmeSekli &&
                w.OgunKodu == meal.Ogun &&
                w.Goster == 1))
                return status.Set(HttpStatusCode.BadRequest, _localizer["FirstRationCancel"]);

            _context.DytRasyonOgunleri.Remove(meal);
            await _context.SaveChangesAsync();

            return status;
        }

        public async Task<StatusDto> RemoveAsync(int id, int type, DateTime date)
        {
            StatusDto status = new();

            // Only the columns needed for the lock check and the RefId grouping are loaded.
            if (await Table.Where(w => w.Id == id)
                                .Select(s => new { s.Id, s.Kilit, s.RasyonTarihi, s.RefId }).FirstOrDefaultAsync() is not { } rationEntity)
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "id"]);

            // Kilit == 0 counts as locked, the same rule ToDto uses for Lock.
            if (rationEntity.Kilit == 0)
                return status.Set(HttpStatusCode.BadRequest, _localizer["TheRecordIsLocked"]);

            // Deletes every ration with the row's RefId that matches the caller's type and the
            // calendar day of date. type and date come from the caller, so the set can be empty or
            // leave out the row that was looked up.
            var dytRasyon = await Table.Where(w =>
                w.RefId == rationEntity.RefId &&
                w.Tur == type &&
                w.RasyonTarihi.Date == date.Date)
                .ToListAsync();

            Table.RemoveRange(dytRasyon);
            await _context.SaveChangesAsync();

            return status;
        }

        /// <summary>
        /// A null SabitKurumId is treated as institution 1 when matched against the current user's
        /// institution.
        /// </summary>
        private IQueryable<DytSabitler> GetDietConst() => _context.DytSabitler.Where(w => (w.SabitKurumId ?? 1) == _currentUserSvc.InstutionId);

        /// <summary>
        /// Returns 0 when there are no rows or every value is null.
        /// </summary>
        private int GetMaxNutritionType() => GetDietConst().Max(m => m.RefakatBeslenmeTuru) ?? 0;

        /// <summary>
        /// True if any constant row for the institution requires a nutrition type on every ration.
        /// </summary>
        private bool IsRequiredNutritionType() => GetDietConst().Any(a => a.TumRasyonaBesSekliZorunlu > 0);

        protected override async Task AddValidAsync(StatusDto<PatientRationRes> status, PatientRationReq dto)
        {
            // Unless some constant row allows editing past days, a new ration must be dated today.
            if (!await GetDietConst().AnyAsync(a => a.EskiYemekYiyenleriDuzenle > 0) &&
                dto.Date.Date != DateTime.Now.Date)
            {
                status.Set(HttpStatusCode.BadRequest, _localizer["RationOnlyActiveDay"]);
                return;
            }

            (DateTime start, DateTime end) = dto.Date.StartEndOfDays();

            // Only one ration per RefId and type may exist within a calendar day; a duplicate sets
            // Conflict.
            if (await _context.DytHastaRasyon.AnyAsync(a => a.Tur == dto.Type
            && a.RefId == dto.RefId
            && a.RasyonTarihi >= start
            && a.RasyonTarihi <= end))
                status.Set(HttpStatusCode.Conflict);
        }

        protected override void SaveChangeValid(StatusDto<PatientRationRes> status, PatientRationReq dto)
        {
            // Runs in stages and stops once status fails: base checks, then Date, RefId and
            // PreRegisterId, then NutritionType if a constant requires it, then a lookup that the
            // pre-registration exists.
            base.SaveChangeValid(status, dto);

            dto.PropertyRequiredValidation(status, _localizer, static d => new
            {
                d.Date,
                d.RefId,
                d.PreRegisterId
            });

            if (!status.IsSuccess)
                return;

            if (IsRequiredNutritionType())
            {
                dto.PropertyRequiredValidation(status, _localizer, static d => new
                {
                    d.NutritionType
                });

                if (!status.IsSuccess)
                    return;
            }

            if (!_context.Onkayit.Any(a => a.Id == dto.PreRegisterId))
                status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "PreRegisterId"]);
        }

        protected override void AddOtherProperty(DytHastaRasyon entity)
        {
            base.AddOtherProperty(entity);
            // Stamps the time, user id and session code on each newly added entity.
            entity.IslemTarihi = DateTime.Now;
            entity.IslemYapan = _currentUserSvc.UserId;
            entity.OturumKodu = _currentUserSvc.Sid;
        }

        /// <summary>
        /// The empty body means this step makes no changes to the entity.
        /// </summary>
        protected override void Delete(ref DytHastaRasyon entity) { }

        protected override void ToEntity(ref DytHastaRasyon entity, PatientRationReq dto)
        {
            // Kilit is not set from the request.
            entity.RasyonTarihi = dto.Date;
            entity.RefId = dto.RefId;
            entity.OnkayitId = dto.PreRegisterId;
            entity.Tur = dto.Type;
            entity.BeslenmeSekli = dto.NutritionType;
            entity.DagitimYeri = dto.DistributionPlace;
        }

        /// <summary>
        /// Lock is true when Kilit == 0, and Status is always true. A null BeslenmeSekli maps to 0,
        /// with the package name looked up by a subquery that gives null if nothing matches.
        /// NutritionDate and RationDate both take RasyonTarihi.
        /// </summary>
        protected override Expression<Func<DytHastaRasyon, PatientRationRes>> ToDto() => ration => new PatientRationRes
        {
            RefId = ration.RefId,
            Id = ration.Id,
            Lock = ration.Kilit == 0,
            NutritionDate = ration.RasyonTarihi,
            NutritionType = ration.BeslenmeSekli ?? 0,
            NutritionTypeName = _context.DytPaketTanimlari.Where(w => w.Id == ration.BeslenmeSekli).Select(s => s.PaketAdi).FirstOrDefault(),
            RationDate = ration.RasyonTarihi,
            Status = true,
            PreRegisterId = ration.OnkayitId ?? 0,
            Type = ration.Tur
        };

        /// <summary>
        /// Type 1 maps to "H", 2 to "R" and 3 to "P"; null or any other value gives an empty
        /// string.
        /// </summary>
        private static string GetRationTypeStr(int? type) => type switch
        {
            1 => "H",
            2 => "R",
            3 => "P",
            _ => ""
        };
    }
}
