/*
 * Lists the people on the diet list for the current user's institution, each paired with at most
 * one ration dated within the start–end range. People with no ration in range still appear, with
 * default values. The result is an unexecuted query sorted by room, bed and name.
 */
using Lanronix.SivitCare.Api.Model.Dto.Response;

namespace Lanronix.SivitCare.Api.Services
{
    public partial class PatientRationSvc
    {
        /// <summary>
        /// Diyet listesindeki (VDYT_HASTA_REF_LIST) hasta/refakatçileri, gün aralığındaki rasyonlarıyla birlikte getirir.
        /// </summary>
        private IQueryable<PatientRationRes> GetQuery(DateTime start, DateTime end)
        {
            // A null SabitKurumId counts as institution 1. A null KayitTarihi counts as start, so
            // such rows pass whenever start <= end. Take(1).DefaultIfEmpty keeps one row per
            // person even when no ration matches RefId, Tur and the date range.
            return from v in _context.VDiyetHastaRefList
                where (v.SabitKurumId ?? 1) == _currentUserSvc.InstutionId && (v.KayitTarihi ?? start) <= end
                from r in _context.DytHastaRasyon
                    .Where(w => w.RefId == v.RefId && w.Tur == v.Tur && w.RasyonTarihi >= start && w.RasyonTarihi <= end)
                    .Take(1).DefaultIfEmpty()
                orderby v.Odano, v.YatakNo, v.HastaAdiSoyadi
                select new PatientRationRes
                {
                    // When no ration matched (r null), Id and NutritionType are 0, NutritionDate
                    // falls back to start, RationDate is null and Status is false. ProtocolNo
                    // tries YProtokolNo, then Prtno, then 0.
                    RefId = v.RefId ?? 0,
                    Id = r == null ? 0 : r.Id,
                    Lock = r != null && r.Kilit == 0,
                    NutritionDate = r == null ? start : r.RasyonTarihi,
                    FullName = v.HastaAdiSoyadi,
                    FatherName = v.BabaAdi,
                    NutritionType = r == null ? 0 : r.BeslenmeSekli ?? 0,
                    NutritionTypeName = r == null
                        ? null
                        : _context.DytPaketTanimlari.Where(w => w.Id == r.BeslenmeSekli).Select(s => s.PaketAdi).FirstOrDefault(),
                    Building = v.Bina,
                    RationDate = r == null ? null : r.RasyonTarihi,
                    Status = r != null,
                    RoomNo = v.Odano,
                    ProtocolNo = v.YProtokolNo ?? v.Prtno ?? 0,
                    PreRegisterId = v.Id,
                    ExitDate = v.CikisTarihi,
                    DepartmentId = v.PolSerAlt,
                    InpatientDepartmentId = v.YattigiServis,
                    InpatientDepartment = _context.ServisAlt.Where(w => w.Id == v.YattigiServis).Select(s => s.ServisAdi).FirstOrDefault(),
                    Type = v.Tur,
                    BedNo = v.YatakNo,
                    BirthDate = v.DogumTarihi
                };
        }
    }
}
