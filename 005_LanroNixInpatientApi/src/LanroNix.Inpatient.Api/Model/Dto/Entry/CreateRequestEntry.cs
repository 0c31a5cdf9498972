/*
 * Pairs an order id with a stock id for creating a request.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class CreateRequestEntry
    {
        public int OrderId { get; set; }
        public int StockId { get; set; }
    }
}
