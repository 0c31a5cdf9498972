/*
 * Stores values in a distributed cache as UTF-8 JSON. SetAsync serializes the value and applies
 * the expirations, and GetAsync reverses the encoding. GetAndIfNotExistsSetAsync combines the two
 * into a read-through helper that calls the factory only on a miss.
 */
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services
{
    public class DistributedCacheSvc : IDistributedCacheSvc
    {
        private readonly IDistributedCache _cache;

        public DistributedCacheSvc(IDistributedCache cache)
        {
            _cache = cache;
        }

        public async Task<T> GetAsync<T>(string key)
        {
            var bytes = await _cache.GetAsync(key);

            if (bytes == null)
            {
                // A missing key returns default(T), for example null for a class or 0 for an int.
                return default;
            }

            return JsonSerializer.Deserialize<T>(Encoding.UTF8.GetString(bytes));
        }

        public async Task RemoveAsync(string key)
        {
            await _cache.RemoveAsync(key);
        }

        public async Task SetAsync<T>(string key, T data, int expire = 60)
        {
            var str = JsonSerializer.Serialize(data);

            var bytes = Encoding.UTF8.GetBytes(str);

            // With expire = 60, the entry lives at most 60 minutes from now and is dropped after
            // 59 minutes without a read. An expire below 2 leaves a sliding window of zero or
            // less.
            var options = new DistributedCacheEntryOptions()
                .SetAbsoluteExpiration(DateTime.Now.AddMinutes(expire))
                .SetSlidingExpiration(TimeSpan.FromMinutes(expire - 1));

            await _cache.SetAsync(key, bytes, options);
        }

        public async Task<T> GetAndIfNotExistsSetAsync<T>(string key, Func<T> func, int expire = 60)
        {
            T data = await GetAsync<T>(key);

            if (data != null)
            {
                return data;
            }

            // On a miss the factory result is used, but a null result is returned without caching,
            // so the factory runs again on the next call.
            data = func();

            if (data == null)
            {
                return default;
            }

            // * Eğer object list ise kontrol et dolu ise set et
            if ((data is ICollection) == false)
            {
                // Values that are not collections are cached whatever they contain.
                await SetAsync(key, data, expire);
            }
            else if (data is ICollection list && list.Count > 0)
            {
                // An empty collection is returned but not cached, so it is rebuilt on every call.
                await SetAsync(key, data, expire);
            }

            return data;
        }
    }
}
