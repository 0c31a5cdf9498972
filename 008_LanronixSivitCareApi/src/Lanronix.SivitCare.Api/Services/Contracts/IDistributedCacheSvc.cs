/*
 * Generic cache contract keyed by string that sets, gets, gets-or-creates and removes entries,
 * with expire defaulting to 60 when omitted.
 */
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IDistributedCacheSvc
{
  Task SetAsync<T>(string key, T data, int expire = 60);
  Task<T> GetAsync<T>(string key);
  Task<T> GetAndIfNotExistsSetAsync<T>(string key, System.Func<T> func, int expire = 60);
  Task RemoveAsync(string key);
}
