/*
 * Returns the stock rows found for a barcode inside a base response. Each
 * ProductStockListByBarcode row gives a product, its type and its stock.
 */
using System.Collections.Generic;
using LanroNix.Model.Dto.Abstractions;
using LanroNix.Inpatient.Api.Model.Dto.Response.Base;

namespace LanroNix.Inpatient.Api.Model.Dto.Response;

public class ProductStockInformationByBarcodeResponse : InpatientBaseResponse
{
    public ProductStockInformationByBarcodeResponse()
    {
        // Starts with an empty list, so callers can Add rows without a null check. The public
        // setter can still replace it with null.
        ProductStockListByBarcode = new List<ProductStockListByBarcode>();
    }
    public List<ProductStockListByBarcode> ProductStockListByBarcode { get; set; }
}



public class ProductStockListByBarcode
{
    public int Id { get; set; }
    public string Name { get; set; }
    public int ProductId { get; set; }
    public int Type { get; set; }
    public string TypeName { get; set; }
    /// <summary>
    /// Nullable, so a row with unknown stock stays distinct from one with zero stock.
    /// </summary>
    public float? Stock { get; set; }
}
