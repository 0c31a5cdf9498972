/*
 * Selection flag attached to an item id.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class TransactionInfoItemDto : RaldezaDto
    {
        public int Id { get; set; }
        public bool Select { get; set; }
    }
}
