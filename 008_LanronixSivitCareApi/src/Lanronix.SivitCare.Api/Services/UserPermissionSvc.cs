/*
 * Serves a module's permission types and a user's effective permission keys, caching both through
 * the distributed cache service with 60 passed as the lifetime argument. GetTypesAsync and
 * GetAllAsync hand a local Action to GetAndIfNotExistsSetAsync, which runs the database query only
 * when the key is absent. AddAsync and RemoveAsync change UserPermission rows, save, then drop
 * that user's cached key so the next GetAllAsync queries again.
 */
using System.Net;
using Lanronix.SivitCare.Api.Model;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Hbys.UserAuth.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services
{
    internal class UserPermissionSvc : BaseSvc, IUserPermissionSvc
    {
        /// <summary>
        /// Filters PermissionType rows to this module and is part of the type-list cache key.
        /// </summary>
        private const int ModuleCode = 1001145;

        private readonly IDistributedCacheSvc _cacheSvc;
        private readonly IUserAuthSvc _userAuthSvc;

        public UserPermissionSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
            ICurrentUserSvc currentUserSvc, IUserAuthSvc userAuthSvc, IDistributedCacheSvc cacheSvc) : base(context,
            localizer, currentUserSvc)
        {
            _userAuthSvc = userAuthSvc;
            _cacheSvc = cacheSvc;
        }

        public async ValueTask<StatusDto<IEnumerable<PermissionTypeDto>>> GetTypesAsync()
        {
            var status = new StatusDto<IEnumerable<PermissionTypeDto>>();

            // One key per module, shared by every caller, since the type list doesn't depend on
            // the user.
            var key = $"Permissions_{ModuleCode}";

            status.Result = await _cacheSvc.GetAndIfNotExistsSetAsync(key, Action, 60);

            return status;

            List<PermissionTypeDto> Action()
            {
                var query = from s in _context.PermissionType
                    where s.ModuleCode == ModuleCode
                    select new PermissionTypeDto
                    {
                        Id = s.Id,
                        PermissionKey = s.PermissionKey,
                        Description = s.Description
                    };

                return query.AsNoTracking().ToList();
            }
        }

        public async ValueTask<StatusDto<IEnumerable<string>>> GetAllAsync(int? userid)
        {
            var status = new StatusDto<IEnumerable<string>>();

            // A null userid falls back to the signed-in user, so callers can omit it to read their
            // own permissions.
            userid ??= _currentUserSvc.UserId;

            if (!await _context.Kullanicilar.AnyAsync(a => a.Id == userid))
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "userid"]);

            // This is fetched before the cache lookup, so it runs on a hit too; grants held by any
            // id in this list count toward the result.
            var userMembers = (await _userAuthSvc.KullaniciUyeliklerAsync(userid)).Liste;

            var key = $"Permissions_UserId_{userid}";

            status.Result = await _cacheSvc.GetAndIfNotExistsSetAsync(key, Action, 60);

            return status;

            List<string> Action()
            {
                var query = from b in _context.UserPermission
                    join p in _context.PermissionType on b.PermissionId equals p.Id
                    where userMembers.Contains(b.UserId) && p.ModuleCode == ModuleCode
                    select p.PermissionKey;

                // Distinct folds a key reached through several memberships into one entry, e.g.
                // the same key granted to two ids in the list yields one string.
                return query.AsNoTracking().Distinct().ToList();
            }
        }

        public async ValueTask<StatusDto> AddAsync(UserPermissionReq req)
        {
            var status = new StatusDto();

            // An existing (UserId, PermissionId) pair returns 409 and writes nothing.
            if (await _context.UserPermission.AnyAsync(a => a.UserId == req.UserId && a.PermissionId == req.PermissionId))
            {
                return status.Set(HttpStatusCode.Conflict);
            }

            await _context.UserPermission.AddAsync(new UserPermission
            {
                PermissionId = req.PermissionId,
                UserId = req.UserId
            });

            await _context.SaveChangesAsync();
            // The cache is cleared only after the save completes; if SaveChangesAsync throws, the
            // cached list is left as it was.
            await ClearCachePermissionAsync(req.UserId);
            return status;
        }

        public async ValueTask<StatusDto> RemoveAsync(int userId, int permissionId)
        {
            var status = new StatusDto();

            var entity = await _context.UserPermission.FirstOrDefaultAsync(a => a.UserId == userId && a.PermissionId == permissionId);

            if (entity is null)
            {
                // No matching pair returns 404 without touching the cache.
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "userId-permissionId"]);
            }

            _context.UserPermission.Remove(entity);

            await _context.SaveChangesAsync();
            await ClearCachePermissionAsync(entity.UserId);
            return status;
        }

        /// <summary>
        /// The key format must match the one built in GetAllAsync, or removals would leave stale
        /// entries behind.
        /// </summary>
        private async ValueTask ClearCachePermissionAsync(int userId)
        {
            var key = $"Permissions_UserId_{userId}";

            await _cacheSvc.RemoveAsync(key);
        }
    }
}
