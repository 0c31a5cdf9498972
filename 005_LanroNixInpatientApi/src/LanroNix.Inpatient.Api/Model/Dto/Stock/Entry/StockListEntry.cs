/*
 * Filter settings for a stock list query. The flags narrow the result by expiry, min, max and
 * critical levels, and reservation.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto.Stock.Entry;

public class StockListEntry
{
    public decimal StockCode { get; set; }
    public decimal StockSubcCode { get; set; }
    public string ProductGroup { get; set; }
    public string ProductName { get; set; }
    /// <summary>
    /// Assigning 0 makes the default the enum's zero member, whichever name it has.
    /// </summary>
    public StokHareketTurleri StockMoveTour { get; set; } = 0;
    /// <summary>
    /// These false initialisers match the default for bool. Every filter starts off until the
    /// caller turns it on.
    /// </summary>
    public bool ListByExpiryDate { get; set; } = false;
    public bool HideIfOutOfStock { get; set; } = false;
    public bool ExceedingTheMaxQuantity { get; set; } = false;
    public bool FallingUnderTheMin { get; set; } = false;
    public bool LessThanCriticalAmount { get; set; } = false;
    public bool Expired { get; set; } = false;
    public bool ExpiryOneMonth { get; set; } = false;
    public bool ExpiryThreeMonth { get; set; } = false;
    public bool ExpirySixMonth { get; set; } = false;
    public bool NoIsReserved { get; set; } = false;
    public bool IsReserved { get; set; } = false;
    public bool NoStockList { get; set; } = false;

}
