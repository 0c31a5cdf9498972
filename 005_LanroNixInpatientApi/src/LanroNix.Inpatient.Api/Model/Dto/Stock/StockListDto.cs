/*
 * One stock list row, mixing product data, stock levels, expiry and tender details. Most numbers
 * are nullable, so a missing value stays null rather than zero.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Stock;

public class StockListDto : RaldezaDto
{
    public decimal Id { get; set; }
    public decimal? ProductId { get; set; }
    public string ProductCode { get; set; }
    public string ProductName { get; set; }
    public string Unit { get; set; }
    public string EquivalentProductGroup { get; set; }
    public string ProductAlerts { get; set; }
    public decimal? UnitPcs { get; set; }
    /// <summary>
    /// MinQuantity, MaxQuantity and CriticalMount are floats. StockListEntry's FallingUnderTheMin,
    /// ExceedingTheMaxQuantity and LessThanCriticalAmount flags refer to these same levels.
    /// </summary>
    public float? MinQuantity { get; set; }
    public float? MaxQuantity { get; set; }
    public float? CriticalMount { get; set; }
    public decimal? IncomeCode { get; set; }
    /// <summary>
    /// One of the few non-nullable numbers in the row, so an unset value reads as 0.
    /// </summary>
    public decimal ExaminationCode { get; set; }
    public string Opiate { get; set; }
    public string BarcodeNo { get; set; }
    public string StockName { get; set; }
    public string ServiceName { get; set; }
    public DateTime? Expiry { get; set; }
    public string WasteStorageIsDiscarded { get; set; }
    public string ActiveIngredient { get; set; }
    public string ProductTenderName { get; set; }
    public float? StockQuantity { get; set; }
    public string SutCode { get; set; }
    public decimal? EntryDatailNo { get; set; }
    /// <summary>
    /// An int, not a bool. Callers must compare it to a number rather than test it as a flag.
    /// </summary>
    public int? IsReserved { get; set; }
    public string HighRiskDrug { get; set; }
    public decimal? TenderImiraDescriptionId { get; set; }
    public float? SalePrice { get; set; }
    public decimal? SsggId { get; set; }
    public decimal? MaterialRegistrationId { get; set; }
    public decimal? DisposableQuantity { get; set; }
    /// <summary>
    /// Nullable here, while StockListEntry holds StockSubcCode and StockCode as non-nullable
    /// decimals. Mapping a null from this row into an entry needs a default.
    /// </summary>
    public decimal? StockSubcCode { get; set; }
    public decimal? StockCode { get; set; }
    public string NotapplyPatient { get; set; }
    public decimal? StockTrackingId { get; set; }
    public string PersonalProtectiveEquipment { get; set; }
}
