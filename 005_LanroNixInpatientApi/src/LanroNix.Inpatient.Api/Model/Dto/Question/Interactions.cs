/*
 * Drug-interaction question pairing an order detail's barcode with the interacting drug's barcode
 * and name, a note, and a SinirlamaTuru InteractionActionType.
 */
using LanroNix.Inpatient.Api.Model.Dto.Question.Base;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto.Question
{
    public class Interactions : OBaseQuestion
    {
        public string Barcode { get; set; }
        public decimal OrderDetailId { get; set; }
        public string InteractedBarcode { get; set; }
        public string InteractedName { get; set; }
        public string InteractionNote { get; set; }
        public InteractionActionType SinirlamaTuru { get; set; }
    }
}
