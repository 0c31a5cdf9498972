namespace Lanronix.SivitCare.Ef.Entities.Interface;

/// <summary>Kaydı yalnızca kaydı yapan kullanıcı değiştirebilir (CrudSvc).</summary>
public interface IUserTransactionEntity
{
    /// <summary>
    /// The owner check reads this value, so it must be set when the row is created.
    /// </summary>
    int TransactionByUser { get; set; }
}
