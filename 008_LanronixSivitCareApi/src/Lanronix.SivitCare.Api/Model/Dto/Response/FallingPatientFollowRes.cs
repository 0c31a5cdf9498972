/*
 * Returns the follow-up request fields together with the record's Id and the notifier's full name.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class FallingPatientFollowRes : Request.FallingPatientFollowReq
    {
        public int Id { get; set; }
        public string NotifierFullName { get; set; }
    }
}
