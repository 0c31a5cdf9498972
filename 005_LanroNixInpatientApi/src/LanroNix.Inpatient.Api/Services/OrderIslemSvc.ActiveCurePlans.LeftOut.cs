// Left out of the build (see LanroNix.Inpatient.Api.csproj): written against another data model (DbSet Gorev, process reports)
// These members were moved here unchanged from OrderIslemSvc.Treatments.cs in the same folder.
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Enums;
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
        /// <summary>
        /// Lists the open category-500 tasks of the current user's institution. Two queries run in
        /// order: the first collects the KurumKodu values that already have a finished task, and
        /// the second drops every open task sharing one of those codes.
        /// </summary>
        public async Task<StatusDto<IEnumerable<ActiveCurePlansDto>>> GetActiveCurePlansAsync()
        {
            var status = new StatusDto<IEnumerable<ActiveCurePlansDto>>();
            // Finished tasks are those with a non-null BitirmeTarihi; tasks without a KurumKodu
            // are left out of this exclusion list.
            List<int?> kurumkodCompletedList = await _context.Gorev.Where(w => w.SabitKurumId == _currentUser.InstutionId
                                            && w.KurumKodu != null && w.KategoriNo == 500 && w.BitirmeTarihi != null)
                                            .Select(s => s.KurumKodu).ToListAsync();

            // Grouping by the six selected fields gives each combination once, so several open
            // tasks with the same code, record, subject and service request appear as a single
            // row.
            var list = await _context.Gorev.Where(w => w.SabitKurumId == _currentUser.InstutionId
                                            && w.KategoriNo == 500 && w.BitirmeTarihi == null && !kurumkodCompletedList.Contains(w.KurumKodu))
                                            .GroupBy(g => new { g.KurumKodu, g.KayitNo, g.Konu, g.HizmetIstek.TetkikIsmi, g.HizmetIstek.KodAra, g.HizmetIstek.EkKod })
                                            .Select(s => new { s.Key.KurumKodu, s.Key.KayitNo, s.Key.Konu, s.Key.TetkikIsmi, s.Key.KodAra, s.Key.EkKod })
                                            .ToListAsync();

            // KodAra is mapped to Kod. The mapping runs over the in-memory list, so no further
            // query is made.
            status.Result = list.Select(s => new ActiveCurePlansDto { KurumKodu = s.KurumKodu, KayitNo = s.KayitNo, Konu = s.Konu, TetkikIsmi = s.TetkikIsmi, Kod = s.KodAra, EkKod = s.EkKod });

            return status;
        }

        /// <summary>
        /// Updates referral times, then complication times, saves both with one SaveChangesAsync,
        /// and only then creates the process reports with the Update action; the response echoes
        /// Islem and Islemler from the entry.
        /// </summary>
        public async Task<StatusDto<OrderBaseResponseDto>> UpdateOrderApplicationDateTimeAsync(UpdateOrderApplicationDateTimeEntry entry)
        {
            var status = new StatusDto<OrderBaseResponseDto>();

            await UpdateSevkDateTimeAsync(entry);

            await UpdateKomplikasyonDateTimeAsync(entry);

            await _context.SaveChangesAsync();

            await CreateProcessReportsAsync(entry.Islem, ProcessReportsAction.Update);

            status.Result = new OrderBaseResponseDto
            {
                Islem = entry.Islem,
                Islemler = entry.Islemler
            };

            return status;
        }
    }
}
