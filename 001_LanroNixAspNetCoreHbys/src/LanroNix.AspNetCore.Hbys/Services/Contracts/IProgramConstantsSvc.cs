using LanroNix.AspNetCore.Hbys.Ef.Entities;
using LanroNix.Model.Dto;

namespace LanroNix.AspNetCore.Hbys.Services.Contracts;

/// <summary>
/// Program sabitleri (PROGRAM_SABITLERI): oturumdaki kullanıcının kurumunun parametre değerlerini okur.
/// </summary>
public interface IProgramConstantsSvc
{
    Task<ProgramSabiti> GetAsync(string name);

    Task<string?> GetAsStringAsync(string name);
    Task<string?> GetAsStringAsync(string name, string defaultValue);

    Task<bool> GetAsBooleanAsync(string name);
    Task<bool> GetAsBooleanAsync(string name, bool defaultValue);

    Task<int> GetAsIntAsync(string name);
    Task<int> GetAsIntAsync(string name, int defaultValue);

    Task<long> GetAsLongAsync(string name);
    Task<long> GetAsLongAsync(string name, long defaultValue);

    Task<double> GetAsDoubleAsync(string name);
    Task<double> GetAsDoubleAsync(string name, double defaultValue);

    Task<DateTime> GetAsDateTimeAsync(string name);
    Task<DateTime> GetAsDateTimeAsync(string name, DateTime defaultValue);

    /// <summary>
    /// Hastanın havalesi (HSE) öncesi kurumun kontrolü: CHECK_V_PATIENT_HSE program sabitindeki sorgu, parametreler
    /// (:type, :havaleId, :patientId, :visitId) ile çalışır; dönen metin hatadır. Sabit yoksa kontrol yapılmaz.
    /// </summary>
    Task<StatusDto<HseKontrolCevap>> CheckVPatientHseAsync(Dictionary<string, object> parameters);
}

/// <summary>Havale (HSE) kontrolünün cevabı: boş değilse havale yapılamaz.</summary>
public class HseKontrolCevap
{
    public string Hata { get; set; }
}
