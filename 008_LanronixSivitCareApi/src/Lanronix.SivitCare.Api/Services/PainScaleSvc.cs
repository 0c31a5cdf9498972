/*
 * Stores and reads pain assessments for a pre-registration through the generic CRUD base, mapping
 * between request, DTO and the AgriTanilama entity. When the scale type is the NIPS neonatal
 * scale, the insert, update and delete hooks also maintain a NipsYenidogan row linked by
 * AgriTaniLamaId and a NipsYenidoganAgriSkalasi row linked to that row by UstSiraNo. Insert saves
 * the NIPS parent first so that its generated id can go onto the scale row. Delete marks the scale
 * row, then the NIPS row, then the assessment for removal.
 */
using FirebaseAdmin.Messaging;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using LanroNix.Utils;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Net;
using Microsoft.AspNetCore.StaticFiles;

namespace Lanronix.SivitCare.Api.Services
{
    public class PainScaleSvc : CrudSvc<AgriTanilama, PainScaleDto, PainScaleReq>, IPainScaleSvc
    {
        public PainScaleSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc) { }

        protected override DbSet<AgriTanilama> Table => _context.AgriTanilama;

        private DbSet<NipsYenidogan> NipsYenidogan => _context.NipsYenidogan;

        private DbSet<NipsYenidoganAgriSkalasi> NipsYenidoganAgriSkalasi => _context.NipsYenidoganAgriSkalasi;
        /// <summary>
        /// Returns every assessment of the given pre-registration, newest KayitTarihi first,
        /// projected through ToDto. An empty list is still returned, with the status set to
        /// NoContent.
        /// </summary>
        public async Task<StatusDto<IEnumerable<PainScaleDto>>> GetAllAsync(int preRegisterId)
        {
            var status = new StatusDto<IEnumerable<PainScaleDto>>()
            {
                Result = await Table.Where(w => w.OnkayitId == preRegisterId).OrderByDescending(d => d.KayitTarihi)
                .Select(ToDto()).ToListAsync()
            };
            if (!status.Result.Any())
                status.Set(HttpStatusCode.NoContent);
            return status;
        }

        /// <summary>
        /// Adds no checks, so every request passes this validation hook.
        /// </summary>
        protected override Task AddValidAsync(StatusDto<PainScaleDto> status, PainScaleReq dto)
        {

            return Task.CompletedTask;
        }

        /// <summary>
        /// After the base stamping, records the current user, local time and session code on the
        /// entity. The insert and update hooks copy these values from the entity onto the NIPS
        /// rows.
        /// </summary>
        protected override async void AddOtherProperty(AgriTanilama entity)
        {
            base.AddOtherProperty(entity);
            entity.TransactionByUser = _currentUserSvc.UserId;
            entity.TransactionDate = DateTime.Now;
            entity.OturumKodu = _currentUserSvc.Sid;
        }

        /// <summary>
        /// Only the NIPS neonatal scale type gets child rows. Other scale types end after the base
        /// call.
        /// </summary>
        protected override async Task InsertAfterAsync(AgriTanilama entity, PainScaleReq dto)
        {
            await base.InsertAfterAsync(entity, dto);
            if (entity.SkalaTuru == Ef.Entities.Enums.Pain.PainScaleType.NIPSneonatalAgriSkalasi)
            {
                var nipsYenidogan = new NipsYenidogan
                {
                    AgriTaniLamaId = entity.Id,
                    OnkayitSiraNo = entity.OnkayitId,
                    IslemYapan = entity.TransactionByUser,
                    IslemTarihi = entity.TransactionDate,
                    OturumKodu = entity.OturumKodu
                };
                await NipsYenidogan.AddAsync(nipsYenidogan);
                await _context.SaveChangesAsync(); // the id comes from the sequence on insert (PostgreSQL), and the scale row points at it

                var nipsSkalasi = Ef.Entities.NipsYenidoganAgriSkalasi.MapFromDto(dto.NipsDto);
                // UstSiraNo is the key that UpdateAfterAsync and Delete query by to find this row
                // again.
                nipsSkalasi.UstSiraNo = nipsYenidogan.Id;
                nipsYenidogan.OnkayitSiraNo = entity.OnkayitId;
                nipsSkalasi.IslemYapan = entity.TransactionByUser;
                nipsSkalasi.IslemTarihi = entity.TransactionDate;
                nipsSkalasi.OturumKodu = entity.OturumKodu;
                await NipsYenidoganAgriSkalasi.AddAsync(nipsSkalasi);
                await _context.SaveChangesAsync();
            }

        }
        /// <summary>
        /// Only updates NIPS rows that already exist. If no NipsYenidogan row matches the
        /// assessment, nothing is created and nothing is saved here.
        /// </summary>
        protected override async Task UpdateAfterAsync(AgriTanilama entity, PainScaleReq dto)
        {
            await base.UpdateAfterAsync(entity, dto);
            if (entity.SkalaTuru == Ef.Entities.Enums.Pain.PainScaleType.NIPSneonatalAgriSkalasi)
            {
                // Takes the first match only, so one NIPS row per assessment is assumed.
                var nipsYenidogan = await NipsYenidogan.Where(x => x.AgriTaniLamaId == entity.Id).FirstOrDefaultAsync();

                if (nipsYenidogan != null)
                {
                    nipsYenidogan.OnkayitSiraNo = entity.OnkayitId;
                    nipsYenidogan.IslemYapan = entity.TransactionByUser;
                    nipsYenidogan.IslemTarihi = entity.TransactionDate;
                    nipsYenidogan.OturumKodu = entity.OturumKodu;

                    var nipsSkalasi = await NipsYenidoganAgriSkalasi.Where(x => x.UstSiraNo == nipsYenidogan.Id).FirstOrDefaultAsync();

                    if (nipsSkalasi != null)
                    {
                        // With no NipsDto, the stored scale values are kept and only the audit
                        // fields below are refreshed.
                        if (dto.NipsDto != null)
                            nipsSkalasi.UpdateFromDto(dto.NipsDto);

                        nipsYenidogan.OnkayitSiraNo = entity.OnkayitId;
                        nipsSkalasi.IslemYapan = entity.TransactionByUser;
                        nipsSkalasi.IslemTarihi = entity.TransactionDate;
                        nipsSkalasi.OturumKodu = entity.OturumKodu;
                    }
                    // A single save persists the changes to both the parent and the scale row.
                    await _context.SaveChangesAsync();
                }

            }


        }

        /// <summary>
        /// Marks the child scale row, then the NIPS row, then the assessment for removal, using
        /// synchronous queries. No SaveChanges is called in this method.
        /// </summary>
        protected override void Delete(ref AgriTanilama entity)
        {
            if (entity.SkalaTuru == Ef.Entities.Enums.Pain.PainScaleType.NIPSneonatalAgriSkalasi)
            {
                var agriTanilamaId = entity.Id;
                var nips = NipsYenidogan.Where(x => x.AgriTaniLamaId == agriTanilamaId).FirstOrDefault();
                if (nips is not null)
                {
                    var nipsChild = NipsYenidoganAgriSkalasi.Where(x => x.UstSiraNo == nips.Id).FirstOrDefault();
                    if (nipsChild is not null)
                        NipsYenidoganAgriSkalasi.Remove(nipsChild);
                    NipsYenidogan.Remove(nips);
                }
            }
            Table.Remove(entity);
        }

        /// <summary>
        /// Sets only the user-editable columns. Id and the audit fields are left to the base class
        /// and AddOtherProperty. PainArea is converted with a different extension helper from
        /// PainProperties and PainApply.
        /// </summary>
        protected override void ToEntity(ref AgriTanilama entity, PainScaleReq dto)
        {
            entity.Aciklama = dto.Description;
            entity.Skor = dto.Score;
            entity.AgrininOzelligi = dto.PainProperties.GetEnumValue<Ef.Entities.Enums.Pain.PainProperties>();
            entity.AgrininSikligi = dto.PainFrequency;
            entity.AgrininYeri = dto.PainArea.GetEnumValueDesc<Ef.Entities.Enums.Pain.PainArea>();
            entity.AgriyiEtkileyen = dto.InfluencingFactors;
            entity.OnkayitId = dto.PreRegisterId;
            entity.SkalaTuru = dto.PainScale;
            entity.KayitTarihi = dto.Date;
            entity.YapilanUygulamalar = dto.PainApply.GetEnumValue<Ef.Entities.Enums.Pain.PainApply>();

        }

        /// <summary>
        /// Built as an expression so that the projection, including the user-name lookup, can be
        /// translated into the query. User is the AdSoyad of the Kullanicilar row whose Id equals
        /// TransactionByUser, or null when no row matches.
        /// </summary>
        protected override Expression<Func<AgriTanilama, PainScaleDto>> ToDto() => scale => new PainScaleDto
        {
            Date = scale.KayitTarihi,
            Id = scale.Id,
            Description = scale.Aciklama,
            Score = scale.Skor,
            InfluencingFactors = scale.AgriyiEtkileyen,
            PainFrequency = scale.AgrininSikligi,
            PainScale = scale.SkalaTuru,
            PainAreaValue = scale.AgrininYeri,
            PainPropertiesValue = scale.AgrininOzelligi,
            PainApplyValue = scale.YapilanUygulamalar,
            User = _context!.Kullanicilar.Where(w => w.Id == scale.TransactionByUser).Select(s => s.AdSoyad).FirstOrDefault()
        };

    }
}
