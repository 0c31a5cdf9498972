/*
 * Describes one patient alert event: the patient and registration it concerns, the vital and value
 * involved, its time, priority, optional rule type, active state and topic.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Hubs
{
    public class Event
    {
        public int Id { get; set; }
        public int PatientId { get; set; }
        public int PreRegisterId { get; set; }
        public string PatientName { get; set; }
        public string PatientSurname { get; set; }
        public int ProtocolNo { get; set; }
        public int VitalId { get; set; }
        public string VitalName { get; set; }
        /// <summary>
        /// The vital value is held as text, so no numeric format is imposed here.
        /// </summary>
        public string VitalValue { get; set; }
        public DateTime Time { get; set; }
        public PriorityType Priority { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; }
        /// <summary>
        /// Nullable, so an event may carry no rule type, while Priority is always set.
        /// </summary>
        public RuleType? RuleType { get; set; }
        public string Topic { get; set; }
        
    }
}
