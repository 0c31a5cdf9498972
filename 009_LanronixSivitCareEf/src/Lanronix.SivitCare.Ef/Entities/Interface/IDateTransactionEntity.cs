namespace Lanronix.SivitCare.Ef.Entities.Interface;

/// <summary>Kayıt, kayıt zamanından 48 saat sonra değiştirilemez (CrudSvc).</summary>
public interface IDateTransactionEntity
{
    /// <summary>
    /// The 48-hour window is measured from this value, so changing it shifts the window.
    /// </summary>
    DateTime TransactionDate { get; set; }
}
