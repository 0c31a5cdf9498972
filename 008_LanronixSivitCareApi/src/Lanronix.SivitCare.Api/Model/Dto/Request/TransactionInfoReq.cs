/*
 * Two-level request: an abstract base holding a parent id, a type and five description slots, and
 * a concrete request that adds a Code.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    
    /// <summary>
    /// Abstract, so only derived types such as TransactionInfoReq can be created.
    /// </summary>
    public abstract class TransactionInfoAbstractReq : RaldezaDto
    {
        public int ParentId { get; set; }
        public int Type { get; set; }
        public string Description { get; set; }
        public string Description1 { get; set; }
        public string Description2 { get; set; }
        public string Description3 { get; set; }
        public string Description4 { get; set; }
    }
    
    public class TransactionInfoReq:TransactionInfoAbstractReq
    {
        /// <summary>
        /// The only member the concrete class adds to the base.
        /// </summary>
        public int Code { get; set; }
    }
 
}
