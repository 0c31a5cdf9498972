/*
 * Returns every culture row, sorted by Id, from a single cache entry that lives twenty minutes.
 * The first call after expiry queries the database; later calls get the cached list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Ef;
using LanroNix.AspNetCore.Hbys.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;

namespace LanroNix.AspNetCore.Hbys.Services
{
  internal class CultureSvc : ICultureSvc
  {
    /// <summary>
    /// 20 * 60 = 1200 seconds, used as an absolute expiry.
    /// </summary>
    private const int CCacheTimeout = 20 * 60;
    private const string CRootKey = "CultureSvc";

    private readonly ILogger<CultureSvc> _logger;
    private readonly IMemoryCache _cache;
    private readonly HbysContext _context;

    public CultureSvc(ILogger<CultureSvc> logger, IMemoryCache cache, HbysContext context)
    {
      _logger = logger;
      _cache = cache;
      _context = context;
    }


    public async Task<List<RaldezaDbCulture>> GetAll()
    {
      string key = $"{CRootKey}_GetAll";
      if (!_cache.TryGetValue(key, out List<RaldezaDbCulture> re))
      {
        // AsNoTracking keeps these entities out of the context's change tracker. Because the list
        // itself is cached, every caller shares this same instance until it expires.
        re = await _context.Cultures.AsNoTracking().OrderBy(c => c.Id).ToListAsync();
        _cache.Set(key, re, DateTime.Now.AddSeconds(CCacheTimeout));
        _logger.LogDebug(key + " read from db.");
      }
      else
        _logger.LogDebug(key + " read from cache.");

      return re;
    }
  }
}
