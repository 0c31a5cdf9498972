/*
 * Serves reference-data lists to callers, each wrapped in a StatusDto. Three lookups (invoice
 * descriptions, sending institutions and definitions) hand a database query to the distributed
 * cache service under a key built from their parameters, and that call's return value becomes the
 * Result. The search methods first check the key with SearchKeyValid against SearchMinLength.
 * Unless the key is the "all" key, they narrow the query by matching upper- and lower-cased text,
 * then load the rows through ToTakeListAsync. Each method that reaches its query sets NoContent
 * when the resulting list is empty.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Net;
using Entities = Lanronix.SivitCare.Ef.Entities;
using IConstantsSvc = Lanronix.SivitCare.Api.Services.Contracts.IConstantsSvc;

namespace Lanronix.SivitCare.Api.Services
{
    public class ConstantsSvc : BaseSvc, IConstantsSvc
    {
        /// <summary>
        /// Passed to SearchKeyValid by every search method in this class.
        /// </summary>
        private const int SearchMinLength = 3;
        /// <summary>
        /// Only the invoice-description, sending-institution and definition lookups go through this
        /// cache; the search methods query the context on every call.
        /// </summary>
        private readonly IDistributedCacheSvc _cacheSvc;
        public ConstantsSvc(SivitCareContext context,
            IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IDistributedCacheSvc cacheSvc) : base(context, localizer, currentUserSvc)
        {
            _cacheSvc = cacheSvc;
        }

        /// <summary>
        /// Fatura açıklamasını getirir
        /// </summary>
        /// <returns>Fatura açıklaması objesi</returns>
        public async Task<StatusDto<IEnumerable<CodeNameDto>>> GetInvoiceDescriptionAsync(int parentId)
        {
            // The key carries parentId, so each parent's child descriptions are cached under their
            // own entry.
            string invoiceDescKey = $"{CacheConstants.InvoiceDescription}_{parentId}";
            StatusDto<IEnumerable<CodeNameDto>> returnData = new StatusDto<IEnumerable<CodeNameDto>>()
            {
                Result = await _cacheSvc.GetAndIfNotExistsSetAsync(invoiceDescKey, () =>
                {
                    // Only rows with Aktif == 1 under the given parent are kept, ordered by
                    // Siralama before projection.
                    return _context.FaturaAciklama.Where(w => w.UstNoId == parentId && w.Aktif == 1).OrderBy(o => o.Siralama).Select(s => new CodeNameDto
                    {
                        Code = s.Kodu,
                        Description = s.Aciklama,

                    }).ToList();
                }, 60)
            };

            // An empty list still leaves Result set; only the status changes to NoContent.
            if (!returnData.Result.Any())
                returnData.Set(HttpStatusCode.NoContent);
            return returnData;
        }


        public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSendingInstitutionAsync(int typ)
        {
            // Each value of typ gets its own cache entry, since the query below filters on Turu ==
            // typ.
            string institutionKey = $"SendingInstitution_{typ}";
            StatusDto<IEnumerable<IdNameDto>> returnData = new StatusDto<IEnumerable<IdNameDto>>()
            {
                Result = await _cacheSvc.GetAndIfNotExistsSetAsync(institutionKey, () =>
                {
                    // Rows whose Goster is null are kept and sorted by KurumAdi.
                    return _context.GonderenKurum.Where(w => w.Turu == typ && w.Goster == null).OrderBy(o => o.KurumAdi).Select(s => new IdNameDto
                    {
                        Id = s.Id,
                        Name = s.KurumAdi,

                    }).ToList();
                }, 60)
            };

            if (!returnData.Result.Any())
                returnData.Set(HttpStatusCode.NoContent);
            return returnData;
        }

        /// <summary>
        /// GruopId'ye göre tanımları getirir
        /// </summary>
        /// <returns>Tanım objesi</returns>
        public async Task<StatusDto<IEnumerable<IdNameDto>>> GetDefinitionsAsync(int groupId)
        {
            // For these two groups, definitions belong to a single institution, so both the cache
            // key and the query also depend on the current user's institution.
            var groups = new int[] { (int)TanimGruplari.ACILI, (int)TanimGruplari.ACILIALACAK };
            bool institutionSpecific = groups.Contains(groupId);
            var institutionId = _currentUserSvc.InstutionId;
            // For example, groupId ACILI with institution 5 gives the key
            // "{Definitions}_{groupId}_5". Without the suffix, the first institution to fill the
            // cache would have its list served to every other institution.
            string definitionsKey = institutionSpecific
                ? $"{CacheConstants.Definitions}_{groupId}_{institutionId}"
                : $"{CacheConstants.Definitions}_{groupId}";
            StatusDto<IEnumerable<IdNameDto>> returnData = new StatusDto<IEnumerable<IdNameDto>>()
            {
                Result = await _cacheSvc.GetAndIfNotExistsSetAsync(definitionsKey, () =>
                {
                    IQueryable<Entities.Definitions> queryParam = _context.Definitions.Where(w => w.Grup == groupId && w.Goster == null);
                    // This filter matches the key choice above: institution-specific groups are
                    // narrowed by SabitKurumId, and all other groups are shared.
                    if (institutionSpecific)
                        queryParam = queryParam.Where(w => w.SabitKurumId == institutionId);
                    // Sorting happens after projection, so rows are ordered by the Aciklama text
                    // exposed as Name.
                    return queryParam.Select(s => new IdNameDto
                    {
                        Id = s.Id,
                        Name = s.Aciklama,
                    }).OrderBy(a => a.Name).ToList();

                }, 60)
            };

            if (!returnData.Result.Any())
                returnData.Set(HttpStatusCode.NoContent);

            return returnData;
        }


        public async Task<StatusDto<IEnumerable<IcdDto>>> GetSearchIcdAsync(string key)
        {
            var retVal = new StatusDto<IEnumerable<IcdDto>>();
            // When the check fails, retVal is returned as SearchKeyValid left it, and no query is
            // run.
            if (!SearchKeyValid(retVal, key, SearchMinLength))
                return retVal;
            IQueryable<Entities.Icd10> queryParam = _context.Icd10.Where(w => w.Goster == null);
            // For the "all" key the text filter is skipped. The same flag is passed to
            // ToTakeListAsync, so the "all" case is loaded differently.
            if (!key.IsAllKey())
            {
                var (keyLow, keyUp) = key.ToCase();
                // A row matches when either Kod or Aciklama contains the key in upper-case or
                // lower-case form, which makes the search insensitive to letter case.
                queryParam = queryParam.Where(w => w.Kod.ToUpper().Contains(keyUp) || w.Aciklama.ToUpper().Contains(keyUp)
                || w.Kod.ToLower().Contains(keyLow) || w.Aciklama.ToLower().Contains(keyLow));
            }
            // No ordering is applied here, so rows come back in whatever order the database
            // returns them.
            retVal.Result = await queryParam.Select(s => new IcdDto { Code = s.Kod, Id = s.Id, Name = s.Aciklama })
                .ToTakeListAsync(key.IsAllKey());
            if (!retVal.Result.Any())
                retVal.Set(HttpStatusCode.NoContent);
            return retVal;
        }

        public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchAtcAsync(string key)
        {
            var retVal = new StatusDto<IEnumerable<IdNameDto>>();
            if (!SearchKeyValid(retVal, key, SearchMinLength))
                return retVal;
            IQueryable<Entities.Atc> queryParam = _context.Atc.Where(w => w.Goster == null);
            if (!key.IsAllKey())
            {
                var (keyLow, keyUp) = key.ToCase();
                // Both AtcKodu and AtcAdi are searched, but only Id and AtcAdi are returned.
                queryParam = queryParam.Where(w => w.AtcKodu.ToUpper().Contains(keyUp) || w.AtcAdi.ToUpper().Contains(keyUp)
                || w.AtcKodu.ToLower().Contains(keyLow) || w.AtcAdi.ToLower().Contains(keyLow));
            }
            retVal.Result = await queryParam.Select(s => new IdNameDto { Id = s.Id, Name = s.AtcAdi })
                .ToTakeListAsync(key.IsAllKey());
            if (!retVal.Result.Any())
                retVal.Set(HttpStatusCode.NoContent);
            return retVal;
        }

        public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchNursingDiagnosisAsync(string key)
        {
            var retVal = new StatusDto<IEnumerable<IdNameDto>>();
            if (!SearchKeyValid(retVal, key, SearchMinLength))
                return retVal;
            // AKTIF is cast to int? to match the nullable Aktif column, so rows with a null Aktif
            // never match.
            IQueryable<Entities.TaniNanda> queryParam = _context.TaniNanda.Where(w => w.Aktif == (int?)AktifEnum.AKTIF);
            if (!key.IsAllKey())
            {
                var (keyLow, keyUp) = key.ToCase();
                // Only Adi is searched, compared in both lowered and uppercased form.
                queryParam = queryParam.Where(w => w.Adi.ToLower().Contains(keyLow) || w.Adi.ToUpper().Contains(keyUp));
            }
            retVal.Result = await queryParam.Select(s => new IdNameDto { Name = s.Adi, Id = s.Id })
                .ToTakeListAsync(key.IsAllKey());
            if (!retVal.Result.Any())
                retVal.Set(HttpStatusCode.NoContent);
            return retVal;
        }


        public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchNcpConstantsAsync(string key, int ndId, NcpConstType type)
        {
            var retVal = new StatusDto<IEnumerable<IdNameDto>>();
            if (!SearchKeyValid(retVal, key, SearchMinLength))
                return retVal;
            // Results are scoped to one nursing diagnosis (TaniKodu == ndId) and one constant type
            // before any text filter is applied.
            IQueryable<Entities.HsbPlaniSabitleri> queryParam = _context.HsbPlaniSabitleri.Where(w => w.TaniKodu == ndId && w.Turu == type);
            if (!key.IsAllKey())
            {
                var (keyLow, keyUp) = key.ToCase();
                queryParam = queryParam.Where(w => w.Aciklama.ToLower().Contains(keyLow) || w.Aciklama.ToUpper().Contains(keyUp));
            }
            retVal.Result = await queryParam.Select(s => new IdNameDto { Name = s.Aciklama, Id = s.Id }).ToTakeListAsync(key.IsAllKey());
            if (!retVal.Result.Any())
                retVal.Set(HttpStatusCode.NoContent);
            return retVal;
        }
        public async Task<StatusDto<IEnumerable<ServiceDto>>> GetSearchServicesAsync(string key, ServiceListType type)
        {
            var retVal = new StatusDto<IEnumerable<ServiceDto>>();
            if (!SearchKeyValid(retVal, key, SearchMinLength))
                return retVal;
            IQueryable<Entities.Clinic> query = _context.Clinic.Where(w => w.Goster == null);
            // LAB has no linkage type of its own here, so it is mapped to CLINIC. For example,
            // type LAB filters on BaglantiTuru == (int)CLINIC, and any other type filters on its
            // own value.
            ServiceListType linkageType = type == ServiceListType.LAB ? ServiceListType.CLINIC : type;
            query = query.Where(w => w.BaglantiTuru == (int)linkageType);
            if (!key.IsAllKey())
            {
                var (keyLow, keyUp) = key.ToCase();
                query = query.Where(w => w.Adi.ToLower().Contains(keyUp) || w.Adi.ToUpper().Contains(keyUp));
            }
            // Tutar is carried through as Cost, so callers receive the service price along with
            // code and name.
            retVal.Result = await query.Select(s => new ServiceDto { Code = s.Kodu, Id = s.Id, Name = s.Adi,Cost = s.Tutar })
                .ToTakeListAsync(key.IsAllKey());
            if (!retVal.Result.Any())
                retVal.Set(HttpStatusCode.NoContent);
            return retVal;
        }

        /// <summary>
        /// Adı aranan metni içeren hizmet paketlerini (PAKET_GRUBU) hizmetleriyle (PAKET_HIZMETI → HIZMET_KALEMI) getirir
        /// </summary>
        public async Task<StatusDto<IEnumerable<QuickPackageDto>>> GetSearchPackageServicesAsync(string key)
        {
            var retVal = new StatusDto<IEnumerable<QuickPackageDto>>();
            if (!SearchKeyValid(retVal, key, SearchMinLength))
                return retVal;
            // Only packages whose Goster is null are searched, and the match is on PaketIsmi.
            IQueryable<Entities.PaketGrubu> query = _context.PaketGrubu.Where(w => w.Goster == null);
            if (!key.IsAllKey())
            {
                var (keyLow, keyUp) = key.ToCase();
                query = query.Where(w => w.PaketIsmi.ToLower().Contains(keyLow) || w.PaketIsmi.ToUpper().Contains(keyUp));
            }
            // Each package is projected with a nested subquery. It takes that package's
            // PaketHizmeti rows, joins TetkikSira to HizmetKalemi.Id, and orders the services by
            // Siralama. Because this is an inner join, package rows without a matching
            // HizmetKalemi are dropped, and a package with no services gets an empty ServiceDtos
            // list.
            retVal.Result = await query.OrderBy(o => o.PaketIsmi).Select(s => new QuickPackageDto
            {
                PackageName = s.PaketIsmi,
                ServiceDtos = _context.PaketHizmeti.Where(w => w.PaketKodu == s.Id)
                    .Join(_context.HizmetKalemi, ph => ph.TetkikSira, hk => hk.Id, (ph, hk) => new { ph, hk })
                    .OrderBy(o => o.ph.Siralama)
                    .Select(x => new ServiceDto { Id = x.hk.Id, Code = x.hk.HizmetKodu, Name = x.hk.TetkikIsmi }).ToList()
            }).ToTakeListAsync(key.IsAllKey());
            // Emptiness is judged on packages only; a package with an empty service list still
            // counts as a result.
            if (!retVal.Result.Any())
                retVal.Set(HttpStatusCode.NoContent);
            return retVal;
        }




    }
}
