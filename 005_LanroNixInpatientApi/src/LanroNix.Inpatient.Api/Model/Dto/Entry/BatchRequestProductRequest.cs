/*
 * Adds a product quantity from a warehouse to a batch request; every field must be at least 1, so
 * model validation rejects a zero quantity or an unset id.
 */
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class BatchRequestProductRequest
    {
        [Range(1, int.MaxValue, ErrorMessage = "Geçerli değil")]
        public int ReqquestId { get; set; }
        [Range(1, int.MaxValue, ErrorMessage = "Geçerli değil")]
        public int ProductId { get; set; }
        [Range(1, int.MaxValue, ErrorMessage = "Geçerli değil")]
        public int Quntity { get; set; }
        [Range(1, int.MaxValue, ErrorMessage = "Geçerli değil")]
        public int WarehouseId { get; set; }
    }
}
