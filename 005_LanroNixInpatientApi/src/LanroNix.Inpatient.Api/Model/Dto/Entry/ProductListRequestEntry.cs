/*
 * Product listing query for a stock, optionally limited to item numbers, hiding out-of-stock
 * items, and typed by the documented 0 to 3 code.
 */
using LanroNix.Model.Dto.Abstractions;
using System.Collections.Generic;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class ProductListRequestEntry
    {
        /// <summary>
        /// ItemNumbers starts as an empty list rather than null.
        /// </summary>
        public ProductListRequestEntry()
        {
            ItemNumbers = new List<int>();
        }

        public int StockId { get; set; }
        public List<int> ItemNumbers { get; set; }
        public bool HideIfOutOfStock { get; set; }
        /// <summary>
        /// 0 -> Non Determined,  1 -> All, 2 -> Drug, 3 -> Medical Supplies
        /// </summary>
        public int Type { get; set; } = 0;
    }
}
