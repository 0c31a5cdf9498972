using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services
{
    /// <summary>
    /// Hasta doktor personel islemleri icin servis.
    /// </summary>
    public class PersonnelSvc : BaseSvc, IPersonnelSvc
    {
        /// <summary>
        /// Hasta doktor personel islemleri icin servis.
        /// </summary>
        /// <param name="context">Veritabani baglami</param>
        /// <param name="localizer">Yerellestirici</param>
        /// <param name="currentUserSvc">Mevcut kullanici servisi</param>
        public PersonnelSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
        {
        }

        /// <summary>
        /// Hasta doktorlari arar.
        /// </summary>
        /// <param name="key">Isim veya soyisimden en az 3 karakter</param>
        /// <returns>HTTP 200 ile doktorlarin listesi, HTTP 204 with empty content if no personnel was found.</returns>
        /// <response code="200">OK</response>
        /// <response code="204">OK, with no content if there is no personnel with matching name or surname</response>
        public async Task<StatusDto<IEnumerable<PersonnelDto>>> GetSearchAsync(string key)
        {
            var result = new StatusDto<IEnumerable<PersonnelDto>>();
            if (string.IsNullOrWhiteSpace(key))
            {
                return result.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(key)]);
            }

            // Keys shorter than 3 characters are rejected before any query runs.
            if (key.Length < 3)
            {
                return result.Set(HttpStatusCode.BadRequest, _localizer["MinCharacters", 3]);
            }

            // The key is lowercased once here so that it compares against the lowercased name
            // columns in the query.
            key = key.ToLowerInvariant();

            // A null IstenAyrildi counts as "F", so only personnel with no leave flag or with "F"
            // are returned. Both names are lowercased to match the lowered key, which makes the
            // prefix match case-insensitive. At most 25 rows come back.
            result.Result = await _context.Personel
                .Where(w => (w.IstenAyrildi ?? "F") == "F" && (w.PersonelAdi.ToLower().StartsWith(key) || w.Soyadi.ToLower().StartsWith(key)))
                .Select(s => new PersonnelDto
                {
                    Id = s.Id,
                    Name = s.PersonelAdi,
                    Surname = s.Soyadi,
                    CitizenId = s.TcKimlikNo
                })
                .Take(25)
                .ToListAsync();

            // An empty list stays in Result, but the status changes to 204.
            if (!result.Result.Any())
            {
                result.Set(HttpStatusCode.NoContent);
            }

            return result;
        }

        #region Skorlanacak
        /// <summary>
        /// Doktor resmini indirmek icin.
        /// </summary>
        /// <param name="citizenId">Doktor TC Kimlik numarasi</param>
        /// <returns>HTTP 200 with doctor's picture if found, HTTP 204 with empty content if the picture is unavailable.</returns>
        /// <response code="200">OK</response>
        /// <response code="204">OK, with no content if the picture record is unavailable or empty</response>
        public async Task<StatusDto<byte[]>> GetPhotoAsync(long citizenId)
        {
            // TcKimlikNo is compared as a string, so the numeric id is turned into text before the
            // query.
            var citizenIdStr = citizenId.ToString();
            var result = new StatusDto<byte[]>
            {
                Result = await _context.PersonelResimleri.Where(w => w.TcKimlikNo == citizenIdStr).Select(s => s.Resim).FirstOrDefaultAsync()
            };

            // The result is null both when no photo row exists and when its Resim is null, and
            // either case gives 204.
            return result.Result == null ? result.Set(HttpStatusCode.NoContent) : result;
        }
        #endregion
    }
}
