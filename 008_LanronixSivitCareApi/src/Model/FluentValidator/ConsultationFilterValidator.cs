using FluentValidation;
using Lanronix.VelviLio.Api.Model.Dto.Request;
using Lanronix.VelviLio.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.VelviLio.Api.Model.FluentValidator;

public class ConsultationFilterValidator : RaldezaBaseValidator<ConsultationFilterReq>
{
    public ConsultationFilterValidator(VelviLioContext context, IStringLocalizer<VelviLioRes> localizer) : base(context, localizer)
    {
    }
}
