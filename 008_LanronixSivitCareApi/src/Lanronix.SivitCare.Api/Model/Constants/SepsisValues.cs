namespace Lanronix.SivitCare.Api.Model.Constants;

/// <summary>
/// Sepsis takibi (YB_SEPSIS_TAKIP.DURUM) ve kültür sonucu (CULTURE.KULTUR_SONUCU) değerlerinin adları.
/// </summary>
public static class SepsisValues
{
    public record ValueName(int? Id, string Name);

    /// <summary>Durum: 1 var (SepsisStatusType.Yes), 2 yok (SepsisStatusType.No).</summary>
    public static ValueName StatusValues(int? status) => new(status, status switch
    {
        1 => "Var",
        2 => "Yok",
        _ => null
    });

    /// <summary>Kültür sonucu: 0 sonuçlanmadı, 1 üreme var, 2 üreme yok.</summary>
    public static ValueName CultureStatusValues(int? result) => new(result, result switch
    {
        0 => "Sonuçlanmadı",
        1 => "Üreme var",
        2 => "Üreme yok",
        _ => null
    });
}
