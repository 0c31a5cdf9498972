namespace Lanronix.SivitCare.Api.Model.Dto.Response;

/// <summary>
/// One material line of an ambulance transfer, linked by AmbulanceRequestId. ItemQuantity is
/// decimal, so fractional amounts are allowed. The session, transaction and ItemCode fields are
/// null when not recorded.
/// </summary>
public class SevkBilgileriUssMlzRes
{
    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Ambulance Request Id
    /// </summary>
    public int AmbulanceRequestId { get; set; }

    /// <summary>
    /// Medikal / Sarf malzeme transferi ile ilgili açıklama alanı
    /// </summary>
    public string ItemDescription { get; set; }

    /// <summary>
    /// Transfer edilecek medikal / sarf malzeme ile ilgili olan miktar/adet bilgisi
    /// </summary>
    public decimal ItemQuantity { get; set; }

    /// <summary>
    /// Session Id
    /// </summary>
    public int? SessionId { get; set; }

    /// <summary>
    /// Transaction Date
    /// </summary>
    public DateTime? TransactionDate { get; set; }

    /// <summary>
    /// Transaction By
    /// </summary>
    public int? TransactionBy { get; set; }

    /// <summary>
    /// Malzemenin stok kodu
    /// </summary>
    public int? ItemCode { get; set; }
}
