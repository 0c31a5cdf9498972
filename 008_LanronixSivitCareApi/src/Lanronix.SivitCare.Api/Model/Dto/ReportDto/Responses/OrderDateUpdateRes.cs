/*
 * Outcome of an order date update, with flags for the action, warning and success, and their
 * messages.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses
{
    public class OrderDateUpdateRes
    { 
        /// <summary>
        /// String members start as empty, not null, so they can be shown without null checks unless
        /// a caller sets them to null.
        /// </summary>
        public string HataKodu { get; set; } = string.Empty;
        public string Aciklama { get; set; } = string.Empty;
        public bool Islem { get; set; }
        public bool Uyari { get; set; }
        public bool Basarili { get; set; }
        public string UyariMesaji { get; set; } = string.Empty;
        public string BasariMesaji { get; set; } = string.Empty;
        /// <summary>
        /// Nullable but starts at 0, so it is null only when explicitly assigned.
        /// </summary>
        public int? Deger { get; set; } = 0;
    }

    
}
