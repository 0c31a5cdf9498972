/*
 * Request to add a quantity of a stock-followed item to a visit, optionally dated.
 */
using System;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class AddItemsFromStockEntry
    {
        public int VisistId { get; set; }
        public int StockFollowId { get; set; }
        public float Quantity { get; set; }
        public DateTime? TransactionDate { get; set; }
    }
}
