/*
 * Keeps each user's favorite vital-sign definitions as rows in which a Silindi value of 1 marks
 * the favorite as unchecked, built on the generic CRUD base class by supplying its table, mapping
 * and hook overrides. UpdateFavorite finds the row for a user and definition pair and sends the
 * request to AddAsync when none exists or to UpdateAsync with the found Id. Reads go through
 * ToDto, which also looks up the acting user's name.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Net;


namespace Lanronix.SivitCare.Api.Services
{
    public class UserVitalFavoriteSvc : CrudSvc<Lanronix.SivitCare.Ef.Entities.YbVitalFavori, UserVitalFavoriteRes, UserVitalFavoriteReq>
        , IUserVitalFavoriteSvc
    {
        public UserVitalFavoriteSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc)
            : base(context, localizer, currentUserSvc)
        {
        }

        protected override DbSet<YbVitalFavori> Table => _context.YbVitalFavori;

        public async Task<StatusDto<IEnumerable<UserVitalFavoriteRes>>> GetAllAsync(int userId)
        {
            var status = new StatusDto<IEnumerable<UserVitalFavoriteRes>>();
            // Silindi is not filtered, so unchecked favorites are returned too, with IsChecked
            // false.
            status.Result = await Table.Where(x => x.KullaniciId == userId).Select(ToDto()).ToListAsync();

            if(!status.Result.Any())
            {
                // An empty list still sits in Result; only the status code changes to NoContent.
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        protected override Task AddValidAsync(StatusDto<UserVitalFavoriteRes> status, UserVitalFavoriteReq dto)
        {
            return Task.CompletedTask;
        }

        protected override void Delete(ref YbVitalFavori entity)
        {
            // Removes the row outright instead of setting Silindi.
            Table.Remove(entity);
        }

        protected override void AddOtherProperty(YbVitalFavori entity)
        {
            base.AddOtherProperty(entity);

            // Uses local server time, not UTC.
            entity.IslemTarihi = DateTime.Now;
            entity.OturumKodu = _currentUserSvc.Sid;
            entity.IslemYapan= _currentUserSvc.UserId;
        }

        protected override Expression<Func<YbVitalFavori, UserVitalFavoriteRes>> ToDto()
        {
            return entity => new UserVitalFavoriteRes
            {
                Id = entity.Id,
                IsChecked = entity.Silindi != 1,
                VitalDefId = entity.IzlemTanimId,
                UserId = entity.KullaniciId,
                CheckedDate = entity.SilinmeTarihi,
                TransactionDate = entity.IslemTarihi,
                TransactionUserId = entity.IslemYapan,
                TransactionUser = _context.Kullanicilar.Where(x => x.Id == entity.IslemYapan).Select(x => x.AdSoyad).FirstOrDefault()
            };
        }

        protected override void ToEntity(ref YbVitalFavori entity, UserVitalFavoriteReq dto)
        {
            entity.Id = dto.Id ?? entity.Id;
            entity.KullaniciId = dto.UserId;
            entity.IzlemTanimId = dto.VitalDefId;
            // IsChecked true gives 0 and false gives 1; when IsChecked is null the stored flag
            // toggles, so 0 becomes 1, while 1 or null becomes 0.
            entity.Silindi = (dto.IsChecked.HasValue ? !dto.IsChecked.Value : entity.Silindi.HasValue && entity.Silindi != 1) ? 1 : 0;
        }

        public async Task<StatusDto<UserVitalFavoriteRes>> UpdateFavorite(UserVitalFavoriteReq request)
        {
            // The match ignores Silindi, so an unchecked row is reused instead of a duplicate
            // being added.
            var favori = await Table.Where(x => x.KullaniciId == request.UserId && x.IzlemTanimId == request.VitalDefId).Select(ToDto())
                .FirstOrDefaultAsync();

            if (favori == null)
            {
                return await AddAsync(request);
            }
            else
            {
                return await UpdateAsync(favori.Id, request);
            }
        }
    }
}
