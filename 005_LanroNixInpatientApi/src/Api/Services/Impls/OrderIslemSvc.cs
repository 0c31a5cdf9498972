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
        public async Task<StatusDto<IEnumerable<TreatmentListDto>>> GetAllTreatmentsAsync()
        {
            var status = new StatusDto<IEnumerable<TreatmentListDto>>();

            var GelirKodlari = new List<decimal> { 5, 6, 7, 10 };

            status.Result = await _context.HizmetKalemi
                                    .Select(hk => new { hk, gkod = Math.Round((decimal)((hk.GelirKodu ?? 1) / 256)) })
                                        .Where(h => h.hk.Goster == null && h.hk.GrupKodu != "PAK" && GelirKodlari.Contains(h.gkod))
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

            status.Result = await _context.Tanimlamalar.Where(x => x.Grup == 43 && x.Goster == null && x.SabitKurumId == _currentUser.InstutionId).Select(s => new VitalSignsTreatmentListDto
            {
                Id = s.Id,
                Name = s.Aciklama
            }).ToListAsync();

            return status;
        }

        public async Task<StatusDto<IEnumerable<ActiveCurePlansDto>>> GetActiveCurePlansAsync()
        {
            var status = new StatusDto<IEnumerable<ActiveCurePlansDto>>();
            List<int?> kurumkodCompletedList = await _context.Gorev.Where(w => w.SabitKurumId == _currentUser.InstutionId
                                            && w.KurumKodu != null && w.KategoriNo == 500 && w.BitirmeTarihi != null)
                                            .Select(s => s.KurumKodu).ToListAsync();

            var list = await _context.Gorev.Where(w => w.SabitKurumId == _currentUser.InstutionId
                                            && w.KategoriNo == 500 && w.BitirmeTarihi == null && !kurumkodCompletedList.Contains(w.KurumKodu))
                                            .GroupBy(g => new { g.KurumKodu, g.KayitNo, g.Konu, g.HizmetIstek.TetkikIsmi, g.HizmetIstek.KodAra, g.HizmetIstek.EkKod })
                                            .Select(s => new { s.Key.KurumKodu, s.Key.KayitNo, s.Key.Konu, s.Key.TetkikIsmi, s.Key.KodAra, s.Key.EkKod })
                                            .ToListAsync();

            status.Result = list.Select(s => new ActiveCurePlansDto { KurumKodu = s.KurumKodu, KayitNo = s.KayitNo, Konu = s.Konu, TetkikIsmi = s.TetkikIsmi, Kod = s.KodAra, EkKod = s.EkKod });

            return status;
        }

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
