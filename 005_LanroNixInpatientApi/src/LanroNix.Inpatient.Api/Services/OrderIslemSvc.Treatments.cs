/*
 * Reads two pick-list sources for the current order service: a list of service items filtered by a
 * derived revenue-code group, and a list of vital-sign definitions scoped to the caller's
 * institution. Both methods only project columns into list DTOs and return them in a new status
 * object. Neither sets a non-default status when nothing matches.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using LanroNix.AspNetCore.Hbys.Services.Contracts;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, Contracts.IOrderIslemSvc
    {
        public async Task<StatusDto<IEnumerable<TreatmentListDto>>> GetAllTreatmentsAsync()
        {
            var status = new StatusDto<IEnumerable<TreatmentListDto>>();

            // Only items whose derived group (see below) is one of these four values are returned.
            var gelirKoduGruplari = new List<decimal> { 5, 6, 7, 10 };

            // The group is GelirKodu divided by 256 and rounded: 1536 gives 6 and is kept, while
            // 2048 gives 8 and is dropped. A null GelirKodu becomes 1, which rounds to 0, so it is
            // dropped. Rows with a non-null Goster or GrupKodu "PAK" are also excluded.
            status.Result = await _context.HizmetKalemi
                                    .Select(hk => new { hk, gkod = Math.Round((decimal)((hk.GelirKodu ?? 1) / 256)) })
                                        .Where(h => h.hk.Goster == null && h.hk.GrupKodu != "PAK" && gelirKoduGruplari.Contains(h.gkod))
                                    .Select(x => new TreatmentListDto
                                    {
                                        Id = x.hk.Id,
                                        Name = x.hk.TetkikIsmi,
                                        Code = x.hk.KodAra
                                    }).ToListAsync();

            return status;
        }

        public async Task<StatusDto<IEnumerable<VitalSignsTreatmentListDto>>> GetAllVitalSignsTreatmentsAsync()
        {
            var status = new StatusDto<IEnumerable<VitalSignsTreatmentListDto>>();

            // Keeps definition rows in Grup 43 with a null Goster whose SabitKurumId matches the
            // current user's InstutionId, so each institution sees only its own entries.
            status.Result = await _context.Tanimlamalar.Where(x => x.Grup == 43 && x.Goster == null && x.SabitKurumId == _currentUser.InstutionId).Select(s => new VitalSignsTreatmentListDto
            {
                Id = s.Id,
                Name = s.Aciklama
            }).ToListAsync();

            return status;
        }

    }
}
