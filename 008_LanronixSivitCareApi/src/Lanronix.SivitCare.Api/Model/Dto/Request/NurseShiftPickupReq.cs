/*
 * Names a handover by its Id and adds a note; it has no base class.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NurseShiftPickupReq
    {
        public int Id { get; set; }
        public string Note { get; set; }
    }
}
