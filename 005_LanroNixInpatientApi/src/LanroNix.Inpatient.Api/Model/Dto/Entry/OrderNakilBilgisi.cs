/*
 * An order's transfer record: sequence number, target pre-registration number, stock code and
 * date.
 */
using System;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class OrderNakilBilgisi
    {
        public int OrderNakilSiraNo { get; set; }
        public int OrderTransferEdilenOnkayitSiraNo { get; set; }
        public int OrderTransferStokKodu { get; set; }
        public DateTime OrderTransferTarihi { get; set; }
    }
}
