/*
 * Pairs a user with a vital definition. Id and IsChecked are nullable, so both may be omitted.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class UserVitalFavoriteReq : RaldezaDto
    {
        public int? Id { get; set; }
        public int UserId { get; set; }
        public int VitalDefId { get; set; }
        public bool? IsChecked { get; set; }
    }
}
