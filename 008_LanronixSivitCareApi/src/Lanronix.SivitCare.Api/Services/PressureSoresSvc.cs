/*
 * Manages pressure-sore tracking records and the images, detail entries and assessment notes
 * attached to them, on top of a generic CRUD base class that receives the tracking-row hooks
 * overridden at the end. Reads filter the EF context's tables and project rows into response DTOs.
 * Results travel in a StatusDto, with NoContent when nothing is found. Writes check the request,
 * map it onto the entity and commit with SaveChangesAsync on the shared context. Adding a tracking
 * row or a detail row also sends a rule assignment to the job rule service, after the row is
 * saved.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Net;

namespace Lanronix.SivitCare.Api.Services
{
    /// <summary>
    /// Tracking rows are BasiYarasiTakip entities, read as PressureSoresRes and written from
    /// PressureSoresReq. Images and details are child rows linked through their TakipId.
    /// </summary>
    public class PressureSoresSvc : CrudSvc<BasiYarasiTakip, PressureSoresRes, PressureSoresReq>, IPressureSoresSvc
    {
        /// <summary>
        /// Used only by GetAreas.
        /// </summary>
        private readonly IDistributedCacheSvc _cacheSvc;
        /// <summary>
        /// Receives a CreateRuleAssignDto after a tracking row or a detail row is inserted. Each
        /// call passes a different TriggerTimeType.
        /// </summary>
        private readonly IJobRuleAssignSvc _jobRuleAssignSvc;

        public PressureSoresSvc(SivitCareContext context,
                       IStringLocalizer<SivitCareRes> localizer,
                       ICurrentUserSvc currentUserSvc,
                       IDistributedCacheSvc cacheSvc,
                       IJobRuleAssignSvc jobRuleAssignSvc) : base(context, localizer, currentUserSvc)
        {
            _cacheSvc = cacheSvc;
            _jobRuleAssignSvc = jobRuleAssignSvc;
        }

        /// <summary>
        /// The generic base class operates on this set, and Delete removes rows through it.
        /// </summary>
        protected override DbSet<BasiYarasiTakip> Table => _context.BasiYarasiTakip;

        /// <summary>
        /// Filters by ProtokolNo, which AddOtherPropertyAsync copies from the pre-registration.
        /// Rows are projected through ToDto, so each row carries one image and the recorder's name
        /// from subqueries. Sorting on RecordDate happens after projection; that field maps
        /// TransactionDate.
        /// </summary>
        public async Task<StatusDto<IEnumerable<PressureSoresRes>>> GetAllAsync(int protocolNo)
        {
            StatusDto<IEnumerable<PressureSoresRes>> status = new()
            {
                Result = await _context.BasiYarasiTakip
                                      .Where(w => w.ProtokolNo == protocolNo)
                                      .Select(ToDto())
                                      .OrderByDescending(o => o.RecordDate)
                                      .ToListAsync()
            };

            // Result stays an empty list rather than null; only the status code changes.
            if (!status.Result.Any())
                status.Set(HttpStatusCode.NoContent);

            return status;
        }

        public async Task<StatusDto<IEnumerable<AreaRes>>> GetAreas()
        {
            // Only entries whose UstNoId is 102 and whose Aktif is 1 are taken, ordered by
            // Siralama, with only code and description kept.
            var data = await _context.FaturaAciklama.Where(w => w.UstNoId == 102 && w.Aktif == 1).OrderBy(o => o.Siralama)
                            .Select(s => new AreaRes()
                            {
                                Code = s.Kodu,
                                Description = s.Aciklama
                            })
                            .ToListAsync();

            // Stored under the fixed key "Areas" with 60 as the expiry argument. Callers in every
            // context share this one entry.
            return new StatusDto<IEnumerable<AreaRes>>()
            {
                Result = await _cacheSvc.GetAndIfNotExistsSetAsync("Areas", () => data, 60)
            };
        }

        /// <summary>
        /// Returns every image of one tracking row, newest KayitTarihi first, including the image
        /// bytes.
        /// </summary>
        public async Task<StatusDto<IEnumerable<PressureSoreImageRes>>> GetImageAsync(int pressureSoreId)
        {
            StatusDto<IEnumerable<PressureSoreImageRes>> status = new();
            status.Result = await _context.BasiYarasiImage.Where(w => w.TakipId == pressureSoreId)
                .Select(s => new PressureSoreImageRes()
                {
                    Id = s.Id,
                    Description = s.Aciklama,
                    Image = s.Resim,
                    RecordDate = s.KayitTarihi,
                })
                .OrderByDescending(o => o.RecordDate)
                .ToListAsync();
            // An empty list yields NoContent, with Result left as the empty list.
            if (!status.Result.Any())
                status.Set(HttpStatusCode.NoContent);

            return status;
        }

        public async Task<StatusDto<PressureSoreImageRes>> GetImageByIdAsync(int id)
        {
            StatusDto<PressureSoreImageRes> status = new();

            BasiYarasiImage entity = await _context.BasiYarasiImage.FirstOrDefaultAsync(k => k.Id == id);

            // A missing id gives NoContent here, while the update and remove methods give
            // NotFound.
            if (entity == null)
                return status.Set(HttpStatusCode.NoContent);

            status.Result = new()
            {
                Id = entity.Id,
                Description = entity.Aciklama,
                Image = entity.Resim,
                RecordDate = entity.KayitTarihi,
            };

            return status;
        }

        /// <summary>
        /// Checks run in this order: request present, parent tracking row exists, at least one
        /// file, size limit, extension. Nothing is added until every file passes. One bad file
        /// therefore rejects the whole batch.
        /// </summary>
        public async Task<StatusDto> AddImagesAsync(CreatePressureSoreImageReq req)
        {
            StatusDto status = new();

            if (req == null)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(req)]);

            if (!await _context.BasiYarasiTakip.AnyAsync(a => a.Id == req.PressureSoreId))
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", nameof(req.PressureSoreId)]);

            if (req.Files == null || req.Files.Count == 0)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(req.Files)]);

            // The limit is 5,120,000 bytes (5000 × 1024). A file of 5,120,001 bytes fails, and so
            // does the whole request.
            if (req.Files.Any(a => a.Length > 5120000))
                return status.Set(HttpStatusCode.BadRequest, _localizer["MaximumFileSize", "5Mb"]);

            // Contains compares strings exactly, so only these four spellings pass. ".Jpg",
            // ".jpeg" and ".gif" are all rejected. Path.GetExtension includes the leading dot.
            var extensions = new[] { ".jpg", ".png", ".JPG", ".PNG" };
            if (req.Files.Any(s => (!extensions.Contains(Path.GetExtension(s.FileName)))))
                return status.Set(HttpStatusCode.BadRequest, _localizer["UnsupportedFileType"]);

            // Each file becomes its own row, and every row gets the same tracking id and
            // description. DateTime.Now is read once per file.
            foreach (IFormFile file in req.Files)
            {
                BasiYarasiImage entity = new()
                {
                    TakipId = req.PressureSoreId,
                    Aciklama = req.Description,
                    Resim = await file.GetBytes(),
                    KayitEden = _currentUserSvc.UserId,
                    KayitTarihi = DateTime.Now,
                };

                // AddAsync only tracks the row; nothing reaches the database until the single save
                // below.
                await _context.BasiYarasiImage.AddAsync(entity);
            }

            // One SaveChangesAsync commits all the images of the request together.
            await _context.SaveChangesAsync();

            return status;
        }

        /// <summary>
        /// Replaces the description, and the image too when a new file is sent, using the same size
        /// and extension rules as AddImagesAsync.
        /// </summary>
        public async Task<StatusDto> UpdateImagesAsync(int id, UpdatePressureSoreImageReq req)
        {
            StatusDto status = new();

            if (req == null)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(req)]);

            BasiYarasiImage entity = await _context.BasiYarasiImage.FirstOrDefaultAsync(a => a.Id == id);

            if (entity == null)
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", nameof(id)]);

            // Overwritten even when req.Description is null.
            entity.Aciklama = req.Description;

            // With no file the stored image bytes stay as they are.
            if (req.File != null)
            {
                // A failed check returns before SaveChangesAsync, so the new description is not
                // committed by this call either.
                if (req.File.Length > 5120000)
                    return status.Set(HttpStatusCode.BadRequest, _localizer["MaximumFileSize", "5Mb"]);

                var extensions = new[] { ".jpg", ".png", ".JPG", ".PNG" };
                if (!extensions.Contains(Path.GetExtension(req.File.FileName)))
                    return status.Set(HttpStatusCode.BadRequest, _localizer["UnsupportedFileType"]);

                // GetBytes is an extension from Utils.Extensions that reads the uploaded file into
                // a byte array.
                entity.Resim = await req.File.GetBytes();
            }

            await _context.SaveChangesAsync();

            return status;
        }

        public async Task<StatusDto> RemoveImagesAsync(int id)
        {
            StatusDto status = new();

            // A missing id gives NotFound, and nothing is removed.
            BasiYarasiImage entity = await _context.BasiYarasiImage.FirstOrDefaultAsync(a => a.Id == id);

            if (entity == null)
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", nameof(id)]);

            _context.BasiYarasiImage.Remove(entity);

            await _context.SaveChangesAsync();

            return status;
        }

        /// <summary>
        /// Recorder and assessor names come from correlated subqueries on Kullanicilar inside the
        /// projection. EF builds them into the list query, and a name is null when no user matches.
        /// Sorting uses Date, which holds the caller-supplied KayitTarihi, not the server time.
        /// </summary>
        public async Task<StatusDto<IEnumerable<PressureSoreDetailRes>>> GetDetailAsync(int pressureSoreId)
        {
            StatusDto<IEnumerable<PressureSoreDetailRes>> status = new();
            status.Result = await _context.BasiYarasiDetay.Where(w => w.TakipId == pressureSoreId)
                .Select(s => new PressureSoreDetailRes()
                {
                    Description = s.Aciklama,
                    Date = s.KayitTarihi,
                    Evaluation = s.Degerlendirme,
                    Result = s.Sonuc,
                    Width = s.En,
                    Height = s.Boy,
                    Id = s.Id,
                    RiskFactorsValue = s.RiskFaktorleri,
                    TreatmentMethodsValue = s.TedaviYontemi,
                    User = _context.Kullanicilar.Where(w => w.Id == s.KayitEden).Select(us => us.AdSoyad).FirstOrDefault(),
                    AssessmentDate = s.DegerlendirmeKayitTarihi,
                    AssessmentNote = s.DegerlendirmeNotu,
                    AssessmentUser = _context.Kullanicilar.Where(w => w.Id == s.DegerlendirmeKayitEden).Select(us => us.AdSoyad).FirstOrDefault(),
                    ScaleType = s.SkalaTuru,
                    Score = s.RiskSkoru
                })
                .OrderByDescending(o => o.Date)
                .ToListAsync();

            if (!status.Result.Any())
                status.Set(HttpStatusCode.NoContent);

            return status;
        }

        /// <summary>
        /// Loads the entity first, then runs two further queries for the recorder and assessor
        /// names.
        /// </summary>
        public async Task<StatusDto<PressureSoreDetailRes>> GetDetailByIdAsync(int id)
        {
            StatusDto<PressureSoreDetailRes> status = new();

            BasiYarasiDetay entity = await _context.BasiYarasiDetay.FirstOrDefaultAsync(k => k.Id == id);

            // NoContent, not NotFound, when the id does not exist.
            if (entity == null)
                return status.Set(HttpStatusCode.NoContent);

            status.Result = new()
            {
                Description = entity.Aciklama,
                Date = entity.KayitTarihi,
                Evaluation = entity.Degerlendirme,
                Result = entity.Sonuc,
                Width = entity.En,
                Height = entity.Boy,
                Id = entity.Id,
                RiskFactorsValue = entity.RiskFaktorleri,
                TreatmentMethodsValue = entity.TedaviYontemi,
                User = await _context.Kullanicilar.Where(w => w.Id == entity.KayitEden).Select(s => s.AdSoyad).FirstOrDefaultAsync(),
                AssessmentDate = entity.DegerlendirmeKayitTarihi,
                AssessmentNote = entity.DegerlendirmeNotu,
                AssessmentUser = await _context.Kullanicilar.Where(w => w.Id == entity.DegerlendirmeKayitEden).Select(s => s.AdSoyad).FirstOrDefaultAsync(),
                ScaleType = entity.SkalaTuru,
                Score = entity.RiskSkoru
            };

            return status;
        }

        /// <summary>
        /// KayitTarihi comes from req.Date, whereas images and assessment notes stamp DateTime.Now.
        /// RiskFactors and TreatmentMethods are converted with GetEnumValue, and a null value stays
        /// null.
        /// </summary>
        public async Task<StatusDto> AddDetailAsync(PressureSoreDetailReq req)
        {
            StatusDto status = new();

            if (req == null)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(req)]);

            if (!await _context.BasiYarasiTakip.AnyAsync(a => a.Id == req.PressureSoreId))
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", nameof(req.PressureSoreId)]);

            BasiYarasiDetay entity = new()
            {
                TakipId = req.PressureSoreId,
                Aciklama = req.Description,
                En = req.Width,
                Boy = req.Height,
                Degerlendirme = req.Evaluation,
                Sonuc = req.Result,
                KayitEden = _currentUserSvc.UserId,
                KayitTarihi = req.Date,
                RiskFaktorleri = req.RiskFactors?.GetEnumValue(),
                TedaviYontemi = req.TreatmentMethods?.GetEnumValue(),
                RiskSkoru = req.Score,
                SkalaTuru = req.ScaleType
            };

            await _context.BasiYarasiDetay.AddAsync(entity);

            // Saving before the rule call means the detail row is committed even if CreateAsync
            // later fails.
            await _context.SaveChangesAsync();

            // ProcessDate is the detail's own date. PreRegisterId is the parent tracking row's
            // OnkayitId, with 0 when that is null.
            await _jobRuleAssignSvc.CreateAsync(new CreateRuleAssignDto
            {
                ProcessDate = entity.KayitTarihi,
                PreRegisterId = await _context.BasiYarasiTakip.Where(w => w.Id == entity.TakipId).Select(s => s.OnkayitId).FirstOrDefaultAsync() ?? 0,
                TriggerTimeType = TriggerTimeType.BasiYarasiGorme
            });

            return status;
        }

        /// <summary>
        /// Overwrites every editable field, nulls included. KayitEden and the assessment fields
        /// stay untouched, and no rule assignment is sent.
        /// </summary>
        public async Task<StatusDto> UpdateDetailAsync(int id, PressureSoreDetailReq req)
        {
            StatusDto status = new();

            if (req == null)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(req)]);

            BasiYarasiDetay entity = await _context.BasiYarasiDetay.FirstOrDefaultAsync(a => a.Id == id);

            if (entity == null)
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", nameof(id)]);

            // A partial request therefore clears fields: a null Width sets En to null.
            entity.Aciklama = req.Description;
            entity.En = req.Width;
            entity.Boy = req.Height;
            entity.Degerlendirme = req.Evaluation;
            entity.Sonuc = req.Result;
            entity.KayitTarihi = req.Date;
            entity.RiskFaktorleri = req.RiskFactors?.GetEnumValue();
            entity.TedaviYontemi = req.TreatmentMethods?.GetEnumValue();
            entity.RiskSkoru = req.Score;
            entity.SkalaTuru = req.ScaleType;

            await _context.SaveChangesAsync();

            return status;
        }

        /// <summary>
        /// Stores one note per detail row; a second call overwrites the note, its author and its
        /// time.
        /// </summary>
        public async Task<StatusDto> AddAssessmentNoteToDetailAsync(PressureSoreAssessmentNoteReq req)
        {
            StatusDto status = new();

            if (req == null)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(req)]);

            BasiYarasiDetay entity = await _context.BasiYarasiDetay.FirstOrDefaultAsync(a => a.Id == req.DetailId);

            if (entity == null)
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", nameof(req.DetailId)]);

            entity.DegerlendirmeNotu = req.Note;
            // Author and time come from the current user and the server clock, not from the
            // request.
            entity.DegerlendirmeKayitEden = _currentUserSvc.UserId;
            entity.DegerlendirmeKayitTarihi = DateTime.Now;

            await _context.SaveChangesAsync();

            return status;
        }

        public async Task<StatusDto> RemoveDetailAsync(int id)
        {
            StatusDto status = new();

            // NotFound when absent. Otherwise the row is removed and saved in this call.
            BasiYarasiDetay entity = await _context.BasiYarasiDetay.FirstOrDefaultAsync(a => a.Id == id);

            if (entity == null)
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", nameof(id)]);

            _context.BasiYarasiDetay.Remove(entity);

            await _context.SaveChangesAsync();

            return status;
        }

        /// <summary>
        /// Reports problems by setting the status without throwing. A null dto returns at once, so
        /// the Onkayit lookup is never reached with a null reference.
        /// </summary>
        protected override async Task AddValidAsync(StatusDto<PressureSoresRes> status, PressureSoresReq dto)
        {
            if (dto == null)
            {
                status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto)]);
                return;
            }

            // PreRegisterId must match an existing Onkayit row; a value of 0, or an id with no
            // row, gives NotFound.
            if (!await _context.Onkayit.AnyAsync(a => a.Id == dto.PreRegisterId))
            {
                status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", nameof(dto.PreRegisterId)]);
            }
        }

        /// <summary>
        /// Stamps session, user and time, then copies KimlikNo and YprotokolNo from the Onkayit row
        /// selected by entity.OnkayitId. ToEntity sets that id, so it must run before this method.
        /// When no row matches, both copied fields become null.
        /// </summary>
        protected override async Task AddOtherPropertyAsync(BasiYarasiTakip entity)
        {
            entity.OturumKodu = _currentUserSvc.Sid;
            entity.TransactionByUser = _currentUserSvc.UserId;
            entity.TransactionDate = DateTime.Now;

            // Only the two needed columns are selected, through an anonymous projection.
            var preRegister = await _context.Onkayit.Where(w => w.Id == entity.OnkayitId)
            .Select(s => new { s.YprotokolNo, s.KimlikNo })
            .FirstOrDefaultAsync();

            entity.KimlikNo = preRegister?.KimlikNo;
            entity.ProtokolNo = preRegister?.YprotokolNo;
        }

        /// <summary>
        /// Removes the tracked entity through Table; the ref parameter is not reassigned.
        /// </summary>
        protected override void Delete(ref BasiYarasiTakip entity)
        {
            Table.Remove(entity);
        }

        /// <summary>
        /// Copies only request fields. Audit fields, KimlikNo and ProtokolNo are not set here;
        /// AddOtherPropertyAsync sets them.
        /// </summary>
        protected override void ToEntity(ref BasiYarasiTakip entity, PressureSoresReq dto)
        {
            entity.Aciklama = dto.Description;
            entity.Bolge = dto.Area;
            entity.Boyutu = dto.Size;
            entity.Degerlendirme = dto.Evaluation;
            entity.Evresi = dto.Stage;
            entity.OlusmaYeri = dto.PlaceOfRegion;
            entity.OnkayitId = dto.PreRegisterId;
            entity.RiskSkoru = dto.Score;
            entity.SkalaTuru = dto.ScaleType;
        }

        /// <summary>
        /// Returned as an expression tree, not a delegate, so EF can translate the whole projection
        /// into SQL, subqueries included. GetAllAsync and the base class can reuse it inside
        /// IQueryable queries.
        /// </summary>
        protected override Expression<Func<BasiYarasiTakip, PressureSoresRes>> ToDto()
        {
            return s => new PressureSoresRes
            {
                Description = s.Aciklama,
                Area = s.Bolge,
                Size = s.Boyutu,
                Evaluation = s.Degerlendirme,
                Stage = s.Evresi,
                Id = s.Id,
                RecordDate = s.TransactionDate,
                PatientId = s.KimlikNo,
                PlaceOfRegion = s.OlusmaYeri,
                PreRegisterId = s.OnkayitId,
                ProtocolNo = s.ProtokolNo,
                ScaleType = s.SkalaTuru,
                Score = s.RiskSkoru,
                Image = _context.BasiYarasiImage.Where(o => o.TakipId == s.Id).Select(bs => bs.Resim).FirstOrDefault(),
                User = _context.Kullanicilar.Where(w => w.Id == s.TransactionByUser).Select(us => us.AdSoyad).FirstOrDefault()
            };
        }

        /// <summary>
        /// Runs the base behaviour first, then registers the rule with the BasiYarasiEkleme
        /// trigger.
        /// </summary>
        protected override async Task InsertAfterAsync(BasiYarasiTakip entity, PressureSoresReq dto)
        {
            await base.InsertAfterAsync(entity, dto);

            await _jobRuleAssignSvc.CreateAsync(new CreateRuleAssignDto
            {
                ProcessDate = entity.TransactionDate,
                PreRegisterId = entity.OnkayitId ?? 0,
                TriggerTimeType = TriggerTimeType.BasiYarasiEkleme
            });
        }
    }
}
