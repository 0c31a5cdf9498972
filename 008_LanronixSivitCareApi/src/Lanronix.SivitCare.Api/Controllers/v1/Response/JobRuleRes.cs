using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef.Entities.Enums;
using static Lanronix.SivitCare.Ef.Entities.Enums.LookupClass;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class JobRuleRes : JobRuleReq
    {
        public int Id { get; set; }
        public string BranchName { get; set; }
    
    }
}
