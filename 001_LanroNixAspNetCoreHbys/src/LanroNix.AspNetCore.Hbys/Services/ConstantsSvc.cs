/*
 * Exposes the same constant getters as IConstantsCoreSvc but without an institution argument. Each
 * method takes the institution id from the current user's claims and forwards the call, with the
 * same name and default, to the core service. All caching, querying and conversion therefore
 * happen in the core service.
 */
using System;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Services.Contracts;

namespace LanroNix.AspNetCore.Hbys.Services
{
  internal class ConstantsSvc : IConstantsSvc
  {
    /// <summary>
    /// Does the work: the database read, the caching and the type conversion.
    /// </summary>
    private readonly IConstantsCoreSvc _coreSvc;
    private readonly ICurrentUserSvc _currentUser;

    public ConstantsSvc(ICurrentUserSvc currentUser, IConstantsCoreSvc coreSvc)
    {
      _currentUser = currentUser;
      _coreSvc = coreSvc;
    }

    public async Task<object> GetAsync(string name)
    {
      // InstutionId turns a missing claim into 0 through Convert.ToInt32 of a null string, so a
      // request without that claim reads the constants row for institution 0.
      return await _coreSvc.GetAsync(_currentUser.InstutionId, name);
    }

    public async Task<string> GetAsStringAsync(string name)
    {
      // Calling without a default falls back to the core service's defaults: null for strings,
      // false for booleans, 0 for numbers and DateTime.MinValue for dates.
      return await _coreSvc.GetAsStringAsync(_currentUser.InstutionId, name);
    }

    public async Task<string> GetAsStringAsync(string name, string defaultValue)
    {
      return await _coreSvc.GetAsStringAsync(_currentUser.InstutionId, name, defaultValue);
    }

    public async Task<bool> GetAsBooleanAsync(string name)
    {
      return await _coreSvc.GetAsBooleanAsync(_currentUser.InstutionId, name);
    }

    public async Task<bool> GetAsBooleanAsync(string name, bool defaultValue)
    {
      return await _coreSvc.GetAsBooleanAsync(_currentUser.InstutionId, name, defaultValue);
    }

    public async Task<int> GetAsIntAsync(string name)
    {
      return await _coreSvc.GetAsIntAsync(_currentUser.InstutionId, name);
    }

    public async Task<int> GetAsIntAsync(string name, int defaultValue)
    {
      return await _coreSvc.GetAsIntAsync(_currentUser.InstutionId, name, defaultValue);
    }

    public async Task<long> GetAsLongAsync(string name)
    {
      return await _coreSvc.GetAsLongAsync(_currentUser.InstutionId, name);
    }

    public async Task<long> GetAsLongAsync(string name, long defaultValue)
    {
      return await _coreSvc.GetAsLongAsync(_currentUser.InstutionId, name, defaultValue);
    }

    public async Task<double> GetAsDoubleAsync(string name)
    {
      return await _coreSvc.GetAsDoubleAsync(_currentUser.InstutionId, name);
    }

    public async Task<double> GetAsDoubleAsync(string name, double defaultValue)
    {
      return await _coreSvc.GetAsDoubleAsync(_currentUser.InstutionId, name, defaultValue);
    }

    public async Task<DateTime> GetAsDateTimeAsync(string name)
    {
      return await _coreSvc.GetAsDateTimeAsync(_currentUser.InstutionId, name);
    }

    public async Task<DateTime> GetAsDateTimeAsync(string name, DateTime defaultValue)
    {
      return await _coreSvc.GetAsDateTimeAsync(_currentUser.InstutionId, name, defaultValue);
    }
  }
}
