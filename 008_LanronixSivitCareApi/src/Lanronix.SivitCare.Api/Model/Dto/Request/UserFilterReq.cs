/*
 * Paged user search with a key, a user type marked Required and a deleted flag.
 */
using System.ComponentModel.DataAnnotations;
using Lanronix.SivitCare.Api.Model.Dto.FilterDto;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class UserFilterReq : QueryStringFilterDto
    {
        public string Key { get; set; }
        [Required]
        public UserType Type { get; set; }
        public bool Deleted { get; set; }
    }
}
