/*
 * Query input: a stock code and a boolean StockYes flag.
 */
namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class ListProductsInStockEntry
    {
        public int StockCode { get; set; }
        public bool StockYes { get; set; }
    }
}
