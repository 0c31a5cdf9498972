/*
 * Keeps one latest value per pre-registration and key in the IcLatestValues table, and reads those
 * values back. Each public write overload looks up a row by pre-registration plus one key (vital
 * type, value type or score type), builds a new entity if none matches, sets Value and passes it
 * to a private helper that chooses update or insert and saves at once. Reads either return a
 * single Value string or turn a filtered query into typed DTOs. The status-wrapped reads mark an
 * empty result with NoContent.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services
{
    public class LatestValuesSvc : BaseSvc, ILatestValuesSvc
    {
        public LatestValuesSvc(SivitCareContext context,
            IStringLocalizer<SivitCareRes> localizer,
            ICurrentUserSvc currentUserSvc)
        : base(context, localizer, currentUserSvc)
        {
        }

        /// <summary>
        /// Date is set only when a new row is built, so an update changes Value and leaves the
        /// stored Date as it was. New rows are typed as Vital.
        /// </summary>
        public async Task AddOrUpdateAsync(int preRegisterId, string value, VitalDefType vitalType)
        {
            var latestValue = await _context.IcLatestValues
                .FirstOrDefaultAsync(f => f.PreRegisterId == preRegisterId && f.VitalType == vitalType);
            if (latestValue is null)
            {
                latestValue = new IcLatestValue()
                {
                    PreRegisterId = preRegisterId,
                    Date = DateTime.Now,
                    VitalType = vitalType,
                    ValueType = LatestValueType.Vital
                };
            }
            latestValue.Value = value;

            await AddOrUpdateAsync(latestValue);
        }

        /// <summary>
        /// The lookup keys on ValueType alone, so it returns whichever row of that kind is found
        /// first for the pre-registration. New rows get neither VitalType nor ScoreType.
        /// </summary>
        public async Task AddOrUpdateAsync(int preRegisterId, string value, LatestValueType valueType)
        {
            var latestValue = await _context.IcLatestValues
               .FirstOrDefaultAsync(f => f.PreRegisterId == preRegisterId && f.ValueType == valueType);
            if (latestValue is null)
            {
                latestValue = new IcLatestValue()
                {
                    PreRegisterId = preRegisterId,
                    Date = DateTime.Now,
                    ValueType = valueType,
                };
            }
            latestValue.Value = value;

            await AddOrUpdateAsync(latestValue);
        }

        /// <summary>
        /// New rows are typed as Score, which lets the score reads below find them through the
        /// ValueType filter.
        /// </summary>
        public async Task AddOrUpdateAsync(int preRegisterId, string value, ScoreType scoreType)
        {
            var latestValue = await _context.IcLatestValues
               .FirstOrDefaultAsync(f => f.PreRegisterId == preRegisterId && f.ScoreType == scoreType);
            if (latestValue is null)
            {
                latestValue = new IcLatestValue()
                {
                    PreRegisterId = preRegisterId,
                    Date = DateTime.Now,
                    ScoreType = scoreType,
                    ValueType = LatestValueType.Score
                };
            }
            latestValue.Value = value;

            await AddOrUpdateAsync(latestValue);
        }

        /// <summary>
        /// Selecting Value before FirstOrDefaultAsync makes the result null when no row matches.
        /// </summary>
        public async Task<string> GetLastValueAsync(int preRegisterId, VitalDefType vitalType)
        {
            return await _context.IcLatestValues.Where(w => w.PreRegisterId == preRegisterId &&
                w.VitalType == vitalType)
                .Select(s => s.Value)
                .FirstOrDefaultAsync();
        }

        public async Task<string> GetLastValueAsync(int preRegisterId, LatestValueType valueType)
        {
            return await _context.IcLatestValues
                .Where(w => w.PreRegisterId == preRegisterId && w.ValueType == valueType)
                .Select(s => s.Value)
                .FirstOrDefaultAsync();
        }

        public async Task<string> GetLastValueAsync(int preRegisterId, ScoreType scoreType)
        {
            return await _context.IcLatestValues
                .Where(w => w.PreRegisterId == preRegisterId && w.ScoreType == scoreType)
                .Select(s => s.Value)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// This builds on the private query, so the Vital filter, the set filter and the projection
        /// run as one database query. For example, if two types are asked for and only one is
        /// stored, the list has one item. An empty set yields an empty list.
        /// </summary>
        public async Task<IEnumerable<LatestValueDto<VitalDefType>>> GetLastValuesAsync(int preRegisterId, IEnumerable<VitalDefType> vitalType)
        {
            return await GetLastValuesAsync(preRegisterId, LatestValueType.Vital)
                .Where(w => vitalType.Contains(w.VitalType.Value))
                .Select(s => new LatestValueDto<VitalDefType>()
                {
                    Type = s.VitalType.GetValueOrDefault(),
                    Value = s.Value
                })
                .ToListAsync();
        }

        /// <summary>
        /// GetValueOrDefault maps a row whose ScoreType is null to the enum's default member
        /// instead of failing.
        /// </summary>
        public async Task<StatusDto<IEnumerable<LatestValueDto<ScoreType>>>> GetLastScoreValuesAsync(int preRegisterId)
        {
            var res = new StatusDto<IEnumerable<LatestValueDto<ScoreType>>>();
            res.Result = await GetLastValuesAsync(preRegisterId, LatestValueType.Score)
                .Select(s => new LatestValueDto<ScoreType>()
                {
                    Type = s.ScoreType.GetValueOrDefault(),
                    Value = s.Value
                })
                .ToListAsync();

            // Result is still the empty list when NoContent is set, so callers get a non-null
            // collection in both cases.
            return (!res.Result.Any()) ? res.Set(HttpStatusCode.NoContent) : res;
        }

        public async Task<StatusDto<IEnumerable<LatestValueDto<VitalDefType>>>> GetLastVitalValuesAsync(int preRegisterId)
        {
            StatusDto<IEnumerable<LatestValueDto<VitalDefType>>> res = new();
            res.Result = await GetLastValuesAsync(preRegisterId, LatestValueType.Vital)
                .Select(s => new LatestValueDto<VitalDefType>()
                {
                    Type = s.VitalType.GetValueOrDefault(),
                    Value = s.Value
                })
                .ToListAsync();

            return (!res.Result.Any()) ? res.Set(HttpStatusCode.NoContent) : res;
        }


        #region Private Methods

        /// <summary>
        /// Callers pass either an entity loaded by their own query or a newly built one. The Id
        /// check, which runs a synchronous query, tells these apart. Saving here means each public
        /// write is committed on its own.
        /// </summary>
        private async Task AddOrUpdateAsync(IcLatestValue latestValue)
        {
            if (latestValue is null)
            {
                return;
            }

            if (_context.IcLatestValues.Any(a => a.Id == latestValue.Id))
            {
                _context.IcLatestValues.Update(latestValue);
            }
            else
            {
                await _context.IcLatestValues.AddAsync(latestValue);
            }
            await _context.SaveChangesAsync();
        }

        /// <summary>
        /// Despite the name, this runs nothing. It returns a query that callers extend and execute
        /// with ToListAsync.
        /// </summary>
        private IQueryable<IcLatestValue> GetLastValuesAsync(int preRegisterId, LatestValueType valueType)
        {
            return _context.IcLatestValues.Where(w => w.PreRegisterId == preRegisterId && w.ValueType == valueType);
        }

        #endregion
    }
}
