/*
 * Declares an authorized controller class that defines no actions of its own.
 */
using LanroNix.AspNetCore.Hbys.Controllers;

namespace Lanronix.SivitCare.Api.Controllers;

public class PatientAllergyController : HbysAuthorizedController
{
}
