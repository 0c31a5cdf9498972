/*
 * Stores patient documents as a header row with any number of file attachments, and reads them
 * back with or without the file bytes. Pre-registration data comes from the inherited _context,
 * while documents and attachments live in the separate _docContext, so pre-registration values are
 * always fetched first and then used as plain filter values. Writes return the fresh record by
 * calling the matching read method afterwards. Deletion is soft: a row counts as live when its
 * Silindi flag is null or "F", and RemoveAsync sets it to "T".
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Net;
using Lanronix.SivitCare.Ef;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;

namespace Lanronix.SivitCare.Api.Services
{
    public class PatientDocSvc : BaseSvc, IPatientDocSvc
    {
        /// <summary>
        /// Document store holding Belgeler (headers) and BelgeEk (attachments), kept apart from the
        /// pre-registration context the base class supplies.
        /// </summary>
        private readonly DocContext _docContext;

        public PatientDocSvc(SivitCareContext context,
            IStringLocalizer<SivitCareRes> localizer,
            ICurrentUserSvc currentUserSvc,
            DocContext docContext) : base(context, localizer, currentUserSvc)
        {
            _docContext = docContext;
        }

        public async Task<StatusDto<PatientDocRes<PatientDocAttachmentRes>>> AddAsync(PatientDocReq dto)
        {
            // When no pre-registration matches, preRegister is null and the document is still
            // saved with null identity, protocol and YatPol values.
            var preRegister = await _context.Onkayit
                .Where(w => w.Id == dto.PreRegisterId)
                .Select(s => new
                {
                    s.KimlikNo,
                    s.YatPol,
                    s.YuklenenProtokol
                }).FirstOrDefaultAsync();

            var entity = new Belgeler
            {
                Aciklama = dto.Description,
                Kategori = DigitalArchiveCategory.Assignment,
                IslemTarihi = DateTime.Now,
                IslemYapan = _currentUserSvc.UserId,
                KimlikNo = preRegister?.KimlikNo,
                ProtokolNo = preRegister?.YuklenenProtokol,
                YatPol = preRegister?.YatPol
            };

            await _docContext.Belgeler.AddAsync(entity);
            await _docContext.SaveChangesAsync(); // BELGE_NO comes from the GEN_BELGENO default: saved first so the attachments get it

            // Each attachment points to its header through BelgeNo, which is why the header's Id
            // must be known before this loop runs.
            foreach (var file in dto.Attachments)
            {
                var now = DateTime.Now;
                var entityEk = new BelgeEk
                {
                    Yil = now.Year,
                    BelgeAdi = file.FileName,
                    BelgeNo = entity.Id,
                    DosyaTuru = file.GetFileTypeByExtension(),
                    DosyaUzanti = file.GetExtension(),
                    IslemYapan = _currentUserSvc.UserId,
                    KayitTarihi = DateTime.Now,
                    OturumKodu = _currentUserSvc.Sid,
                    Belge = await file.GetBytes()
                };

                await _docContext.BelgeEk.AddAsync(entityEk);
            }

            // One save commits all the attachments queued in the loop; an empty Attachments list
            // leaves the header with no files.
            await _docContext.SaveChangesAsync();

            // Reloads through GetByIdAsync so the response carries the stored category, date and
            // attachments in the same shape as the read methods.
            return await GetByIdAsync(entity.Id);
        }

        public async Task<StatusDto<PatientDocRes<PatientDocAttachmentRes>>> EditAsync(int id, PatientDocEditReq dto)
        {
            // A row already marked "T" is treated as missing, so a removed document cannot be
            // edited.
            var entity = await _docContext.Belgeler
                .FirstOrDefaultAsync(f => f.Id == id && (f.Silindi ?? "F") == "F");

            if (entity == null)
            {
                var statusNotFound = new StatusDto<PatientDocRes<PatientDocAttachmentRes>>();
                return statusNotFound.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);
            }

            // Only the description is editable here; attachments change through EditAttachAsync,
            // AddAttachAsync and RemoveAsync.
            entity.Aciklama = dto.Description;

            await _docContext.SaveChangesAsync();

            return await GetByIdAsync(id);
        }

        public async Task<StatusDto<IEnumerable<PatientDocRes<PatientDocAttachmentRes>>>> GetAllAsync(int patientId, int preRegisterId)
        {
            var status = new StatusDto<IEnumerable<PatientDocRes<PatientDocAttachmentRes>>>();

            var query = await GetQueryFilterAsync(patientId, preRegisterId);
            var queryMap = GetQuery(query);

            status.Result = await queryMap
                .AsNoTracking()
                .ToListAsync();

            // An empty match still returns an empty list as Result, with the status switched to
            // NoContent.
            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        /// <summary>
        /// Same filtering as GetAllAsync, but each attachment is projected without its file bytes,
        /// which keeps listings light.
        /// </summary>
        public async Task<StatusDto<IEnumerable<PatientDocRes<PatientDocAttachmentWithoutDocRes>>>> GetAllWithoutDocAsync(int patientId, int preRegisterId)
        {
            var status = new StatusDto<IEnumerable<PatientDocRes<PatientDocAttachmentWithoutDocRes>>>();

            var query = await GetQueryFilterAsync(patientId, preRegisterId);
            var queryMap = GetQueryWithoutDoc(query);

            status.Result = await queryMap
                .AsNoTracking()
                .ToListAsync();

            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        public async Task<StatusDto<PatientDocRes<PatientDocAttachmentRes>>> GetByIdAsync(int id)
        {
            // The deleted-flag check is left to GetQuery, so a removed document yields a null
            // Result and NoContent here.
            var query = _docContext.Belgeler.Where(w => w.Id == id);

            var status = new StatusDto<PatientDocRes<PatientDocAttachmentRes>>();

            var queryMap = GetQuery(query);

            status.Result = await queryMap.AsNoTracking().FirstOrDefaultAsync();

            if (status.Result == null)
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        public async Task<StatusDto<PatientDocAttachmentRes>> GetByAttachIdAsync(int attachId)
        {
            var status = new StatusDto<PatientDocAttachmentRes>();

            // Returns one live attachment including its file bytes, for downloading a single file.
            var query = _docContext.BelgeEk.Where(be => be.Id == attachId && (be.Silindi ?? "F") == "F");

            status.Result = await query
                .Select(be => new PatientDocAttachmentRes
                {
                    Id = be.Id,
                    Doc = be.Belge,
                    Extension = be.DosyaUzanti,
                    Name = be.BelgeAdi,
                    FileType = be.DosyaTuru
                })
                .AsNoTracking()
                .FirstOrDefaultAsync();

            if (status.Result == null)
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        public async Task<StatusDto<PatientDocAttachmentRes>> EditAttachAsync(int id, PatientDocAttachmentReq dto)
        {
            var entity = await _docContext.BelgeEk
                .FirstOrDefaultAsync(f => f.Id == id && (f.Silindi ?? "F") == "F");

            if (entity == null)
            {
                var statusNotFound = new StatusDto<PatientDocAttachmentRes>();
                return statusNotFound.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);
            }

            // With no file or a zero-length file nothing changes, yet the save and reload still
            // run and the current attachment comes back unchanged.
            if (dto.File != null && dto.File.Length > 0)
            {
                entity.BelgeAdi = dto.File.FileName;
                entity.DosyaUzanti = dto.File.GetExtension();
                entity.Belge = await dto.File.GetBytes();
                entity.DosyaTuru = dto.File.GetFileTypeByExtension();
            }

            await _docContext.SaveChangesAsync();
            return await GetByAttachIdAsync(id);
        }

        public async Task<StatusDto<PatientDocAttachmentRes>> AddAttachAsync(PatientDocAttachmentReq dto)
        {
            // dto.File is read without a null check, so callers must supply a file; DocId is cast
            // to decimal to match the BelgeNo column type.
            var entity = new BelgeEk
            {
                Yil = DateTime.Now.Year,
                BelgeAdi = dto.File.FileName,
                BelgeNo = (decimal)dto.DocId,
                DosyaTuru = dto.File.GetFileTypeByExtension(),
                DosyaUzanti = dto.File.GetExtension(),
                IslemYapan = _currentUserSvc.UserId,
                KayitTarihi = DateTime.Now,
                OturumKodu = _currentUserSvc.Sid,
                Belge = await dto.File.GetBytes()
            };
            await _docContext.BelgeEk.AddAsync(entity);
            await _docContext.SaveChangesAsync();
            // The Id assigned on save is used to reload the attachment in response form.
            return await GetByAttachIdAsync(entity.Id);
        }

        /// <summary>
        /// Removes a single attachment, not a document header; the header and its other attachments
        /// stay live.
        /// </summary>
        public async Task<StatusDto> RemoveAsync(int id)
        {
            var status = new StatusDto();

            var entity = await _docContext.BelgeEk
                .FirstOrDefaultAsync(f => f.Id == id && (f.Silindi ?? "F") == "F");

            // A missing id and an already removed attachment both give NotFound, so a second
            // removal of the same id fails.
            if (entity == null)
            {
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);
            }

            entity.Silindi = "T";
            await _docContext.SaveChangesAsync();

            return status;
        }

        /// <summary>
        /// Builds the header filter used by both list methods; the two conditions combine with AND,
        /// and when both ids are zero or negative every document is returned.
        /// </summary>
        private async Task<IQueryable<Belgeler>> GetQueryFilterAsync(int patientId, int preRegisterId)
        {
            var query = _docContext.Belgeler.AsQueryable();

            if (patientId > 0)
            {
                query = query.Where(w => w.KimlikNo == patientId);
            }

            if (preRegisterId > 0)
            {
                // Looked up in the pre-registration context and applied to the document context as
                // values, since the two contexts cannot be joined in one query.
                var preRegister = await _context.Onkayit
                    .Where(w => w.Id == preRegisterId)
                    .Select(s => new
                    {
                        s.YatPol,
                        s.YuklenenProtokol
                    }).FirstOrDefaultAsync();

                if (preRegister != null)
                {
                    // Matches documents by ward/outpatient type and uploaded protocol number, not
                    // by patient identity; for example, preRegisterId 5 with YatPol "Y" and
                    // protocol 1200 keeps only documents stored with those two values.
                    query = query.Where(w =>
                        w.YatPol == preRegister.YatPol &&
                        w.ProtokolNo == preRegister.YuklenenProtokol
                    );
                }
                else
                {
                    // An unknown pre-registration id gives an empty result instead of silently
                    // dropping the filter and returning all documents.
                    query = query.Where(w => false);
                }
            }

            return query;
        }

        /// <summary>
        /// Filters out deleted headers and projects each one with its live attachments as a nested
        /// sub-select, which EF Core translates so that header and attachments come back in one
        /// query.
        /// </summary>
        private IQueryable<PatientDocRes<PatientDocAttachmentRes>> GetQuery(IQueryable<Belgeler> query)
        {
            return query.Where(b => (b.Silindi ?? "F") == "F")
                .Select(b => new PatientDocRes<PatientDocAttachmentRes>
                {
                    Id = b.Id,
                    Category = b.Kategori ?? DigitalArchiveCategory.Obtants,
                    Date = b.IslemTarihi.GetValueOrDefault(),
                    Description = b.Aciklama,
                    Attachments = _docContext.BelgeEk
                        .Where(be => be.BelgeNo == b.Id && (be.Silindi ?? "F") == "F")
                        .Select(be => new PatientDocAttachmentRes
                        {
                            Id = be.Id,
                            Doc = be.Belge,
                            Extension = be.DosyaUzanti,
                            Name = be.BelgeAdi,
                            FileType = be.DosyaTuru
                        }).ToList()
                });
        }

        /// <summary>
        /// Mirrors GetQuery except that the attachment projection leaves out the Belge bytes.
        /// </summary>
        private IQueryable<PatientDocRes<PatientDocAttachmentWithoutDocRes>> GetQueryWithoutDoc(IQueryable<Belgeler> query)
        {
            return query.Where(b => (b.Silindi ?? "F") == "F")
                .Select(b => new PatientDocRes<PatientDocAttachmentWithoutDocRes>
                {
                    Id = b.Id,
                    Category = b.Kategori ?? DigitalArchiveCategory.Obtants,
                    Date = b.IslemTarihi.GetValueOrDefault(),
                    Description = b.Aciklama,
                    Attachments = _docContext.BelgeEk
                        .Where(be => be.BelgeNo == b.Id && (be.Silindi ?? "F") == "F")
                        .Select(be => new PatientDocAttachmentWithoutDocRes()
                        {
                            Id = be.Id,
                            Extension = be.DosyaUzanti,
                            Name = be.BelgeAdi,
                            FileType = be.DosyaTuru
                        }).ToList()
                });
        }
    }
}
