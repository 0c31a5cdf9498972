/*
 * Declares a controller on the HbysAuthorizedController base with no members of its own, so it
 * adds no actions beyond what that base supplies.
 */
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class CheckingMandatoryRequirementController : HbysAuthorizedController
    {
    }
}
