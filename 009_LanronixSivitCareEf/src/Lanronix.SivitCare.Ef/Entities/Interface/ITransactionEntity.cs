namespace Lanronix.SivitCare.Ef.Entities.Interface;

/// <summary>Kaydı yapan kullanıcı ve kayıt zamanı tutulan tablo.</summary>
public interface ITransactionEntity
{
    /// <summary>
    /// Member names match IUserTransactionEntity and IDateTransactionEntity, so one property can
    /// implement both.
    /// </summary>
    int TransactionByUser { get; set; }
    DateTime TransactionDate { get; set; }
}
