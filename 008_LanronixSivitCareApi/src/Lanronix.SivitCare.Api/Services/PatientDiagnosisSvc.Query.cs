/*
 * Builds a query, not yet executed, over diagnosis records matching a caller-supplied filter, with
 * each row joined to its ICD-10 entry and recording user. Nothing runs until a caller in the class
 * enumerates it.
 */
using System.Linq.Expressions;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Services
{
    public partial class PatientDiagnosisSvc
    {
        /// <summary>
        /// Tanı/ön tanı kayıtlarını ICD-10 kodu, adı ve kaydeden kullanıcı ile dto'ya çevirir (en yeni önce).
        /// </summary>
        private IQueryable<PatientDiagnosisRes> GetQuery(Expression<Func<TaniOnTani, bool>> filter)
        {
            // Both joins are left joins (DefaultIfEmpty): a diagnosis with no ICD-10 row or no
            // user still appears, with Code, Name or User null. Id descending breaks ties between
            // equal dates.
            return from t in _context.TaniOnTani.Where(filter)
                join i in _context.Icd10 on t.TaniOntani equals i.Id into icd
                from i in icd.DefaultIfEmpty()
                join k in _context.Kullanicilar on t.KullaniciKodu equals k.Id into user
                from k in user.DefaultIfEmpty()
                orderby t.KayitTarihi descending, t.Id descending
                select new PatientDiagnosisRes
                {
                    // A null TaniTuru becomes Normal and a null KayitTarihi becomes
                    // DateTime.MinValue. IsDss is always false from this query.
                    Id = t.Id,
                    Code = i.Kod,
                    Name = i.Aciklama,
                    DiagnosisType = t.TaniTuru ?? DiagnosisType.Normal,
                    Main = t.AnaEkTani == DiagnosisMainAdditional.Main,
                    Date = t.KayitTarihi ?? DateTime.MinValue,
                    User = k.AdSoyad,
                    UserId = t.KullaniciKodu,
                    PreRegisterId = t.KayitId,
                    Approved = t.Turu == DiagnosisPreDefinitive.Preliminary,
                    IsDss = false
                };
        }
    }
}
