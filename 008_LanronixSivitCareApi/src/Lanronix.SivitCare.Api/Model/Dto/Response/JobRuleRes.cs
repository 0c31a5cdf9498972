/*
 * Returns the job rule request fields plus the stored Id and the branch's display name.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class JobRuleRes : JobRuleReq
    {
        public int Id { get; set; }
        public string BranchName { get; set; }
    
    }
}
