using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    /// <summary>
    /// Input for setting an order's status. OrderStatus decides which other fields matter, for
    /// example ApplicationDetailid may be 0 for NoWillBeDone or OnHold.
    /// </summary>
    public class SetStatusEntry
    {
        public OrderStatus OrderStatus { get; set; }
        /// <summary>
        /// Can be 0 when Status will be set as NoWillBeDone or OnHold.
        /// </summary>
        public decimal ApplicationDetailid { get; set; }
        public bool ByApplication { get; set; }
        public string StopMessage { get; set; }
        public string ReasonForReturn { get; set; }
        /// <summary>
        /// Bu bool tarih aralıklı istemlere özel, aralığın sonunda submit atılırken dolar. Taslaktakini batch request kuyruğundan çıkarıp, istem ekranına eklenmesi gerekir.
        /// </summary>
        public bool DropToStock { get; set; }
        public int IstemTuruNo { get; set; }
        public decimal RequestNo { get; set; }
        public int Durum { get; set; }
    }
}
