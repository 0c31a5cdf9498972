namespace Lanronix.SivitCare.Ef.Entities.Interface;

/// <summary>Kuruma (SABIT_KURUM_ID) bağlı tanım.</summary>
public interface ISabitKurumId
{
    /// <summary>
    /// Nullable: a definition may carry no institution id.
    /// </summary>
    int? SabitKurumId { get; set; }
}
