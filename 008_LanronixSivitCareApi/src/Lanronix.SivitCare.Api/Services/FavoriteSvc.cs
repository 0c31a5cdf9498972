/*
 * Manages the signed-in user's favorites on top of the generic CRUD base, hooking in through
 * overrides for validation, owner stamping, field mapping, row removal and post-save work.
 * GetAllAsync keeps the user's whole ordered list in the distributed cache under
 * "Favorite_{UserId}" and filters by type afterwards; SaveChangeAfter drops that key so the next
 * read rebuilds it through GetQuery.
 */
using System.Linq.Expressions;
using System.Net;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public class FavoriteSvc : CrudSvc<IcFavorite, FavoriteRes, FavoriteReq>, IFavoriteSvc
{
    private readonly IDistributedCacheSvc _cacheSvc;

    public FavoriteSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IDistributedCacheSvc cacheSvc) : base(context, localizer, currentUserSvc)
    {
        _cacheSvc = cacheSvc;
    }

    protected override DbSet<IcFavorite> Table => _context.Favorite;

    public async Task<StatusDto<IEnumerable<FavoriteRes>>> GetAllAsync(FavoriteRefType? type)
    {
        // One key per user holds every favorite type, so a filtered call never caches a partial
        // list.
        var key = $"Favorite_{_currentUserSvc.UserId}";

        var dto = new StatusDto<IEnumerable<FavoriteRes>>
        {
            Result = await _cacheSvc.GetAndIfNotExistsSetAsync<IEnumerable<FavoriteRes>>(key, () =>
            {
                var list = new List<FavoriteRes>();
                // Runs only when the key is missing; the query is materialized so a list, not a
                // query, is what gets cached.
                list.AddRange(GetQuery());
                return list;
            }, 60)
        };

        // Example: cached favorites of types A, B, A with type = A leave two items; if none match,
        // the empty result yields NoContent below.
        if (type.HasValue)
            dto.Result = dto.Result
                .Where(w => w.RefType == type)
                .ToList();

        if (!dto.Result.Any()) dto.Set(HttpStatusCode.NoContent);

        return dto;
    }

    protected override async Task AddValidAsync(StatusDto<FavoriteRes> status, FavoriteReq dto)
    {
        // A zero or negative RefId gets BadRequest and skips the duplicate lookup.
        if (dto.RefId <= 0)
        {
            status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto.RefId)]);
            return;
        }

        // Each user may favorite a given RefId and RefType pair once; a repeat gets Conflict.
        if (await _context.Favorite.AnyAsync(a => a.RefId == dto.RefId && a.RefType == dto.RefType && a.UserId == _currentUserSvc.UserId))
            status.Set(HttpStatusCode.Conflict, nameof(dto.RefId));
    }

    protected override void AddOtherProperty(IcFavorite entity)
    {
        base.AddOtherProperty(entity);

        // Ownership comes from the current user, never from the request, since ToEntity copies no
        // user id.
        entity.UserId = _currentUserSvc.UserId;
    }

    protected override void Delete(ref IcFavorite entity)
    {
        Table.Remove(entity);
    }

    protected override void ToEntity(ref IcFavorite entity, FavoriteReq dto)
    {
        entity.Config = dto.Config;
        entity.Order = dto.Order;
        entity.RefId = dto.RefId;
        entity.RefType = dto.RefType;
        entity.ShortcutName = dto.ShortcutName;
    }

    protected override Expression<Func<IcFavorite, FavoriteRes>> ToDto() => fav => new FavoriteRes
    {
        Config = fav.Config,
        Id = fav.Id,
        RefId = fav.RefId,
        RefType = fav.RefType,
        ShortcutName = fav.ShortcutName
    };

    protected override void SaveChangeAfter(IcFavorite entity)
    {
        base.SaveChangeAfter(entity);
        var key = $"Favorite_{_currentUserSvc.UserId}";
        _cacheSvc.RemoveAsync(key);
    }

    private IQueryable<FavoriteRes> GetQuery() => Table
        .Where(w => w.UserId == _currentUserSvc.UserId)
        .OrderBy(o => o.Order)
        .Select(ToDto());
}
