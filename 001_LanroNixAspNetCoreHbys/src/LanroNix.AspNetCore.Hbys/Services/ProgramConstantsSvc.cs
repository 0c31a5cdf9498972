/*
 * Ties the program-constant reads to the current user's institution. Each getter passes
 * InstutionId from the current-user service, together with the same name and default, to the core
 * service, so caching and conversion work the same way as there. The class also runs an optional
 * SQL check whose text is itself stored as a program constant.
 */
using LanroNix.AspNetCore.Hbys.Ef;
using LanroNix.AspNetCore.Hbys.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Model.Dto;

namespace LanroNix.AspNetCore.Hbys.Services;

internal class ProgramConstantsSvc : IProgramConstantsSvc
{
    private readonly IProgramConstantsCoreSvc _coreSvc;
    private readonly ICurrentUserSvc _currentUser;
    private readonly HbysContext _context;

    public ProgramConstantsSvc(ICurrentUserSvc currentUser, IProgramConstantsCoreSvc coreSvc, HbysContext context)
    {
        _currentUser = currentUser;
        _coreSvc = coreSvc;
        _context = context;
    }

    public async Task<ProgramSabiti> GetAsync(string name)
    {
        // InstutionId is read on every call, so each call resolves constants for whichever
        // institution the current-user service reports at that moment.
        return await _coreSvc.GetAsync(_currentUser.InstutionId, name);
    }

    public async Task<string?> GetAsStringAsync(string name)
    {
        return await _coreSvc.GetAsStringAsync(_currentUser.InstutionId, name);
    }

    public async Task<string?> GetAsStringAsync(string name, string defaultValue)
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

    public async Task<StatusDto<HseKontrolCevap>> CheckVPatientHseAsync(Dictionary<string, object> parameters)
    {
        // Result is pre-filled, so callers get a non-null HseKontrolCevap with Hata unset when no
        // check runs.
        var status = new StatusDto<HseKontrolCevap> { Result = new HseKontrolCevap() };
        string sql = await GetAsStringAsync("CHECK_V_PATIENT_HSE");
        // A missing or blank CHECK_V_PATIENT_HSE constant disables the check and returns the empty
        // status without touching the database.
        if (string.IsNullOrWhiteSpace(sql))
            return status;
        // Keys and Values of the same dictionary enumerate in matching order, so each name in the
        // first array lines up with its value in the second.
        object hata = await _context.Database.SqlScalarAsync(sql, parameters.Keys.ToArray(), parameters.Values.ToArray());
        // The text of the scalar result becomes the error message; a null result leaves Hata null.
        status.Result.Hata = hata?.ToString();
        return status;
    }
}
