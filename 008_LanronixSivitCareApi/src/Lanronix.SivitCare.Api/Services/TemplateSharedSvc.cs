/*
 * Fills placeholder tags in text templates with a patient's latest clinical values.
 * FillTemplatesAsync fetches the latest vitals, state of consciousness, IC follow-up and
 * consultation once for all templates. It then rewrites each template's Template property through
 * FillTemplateAsync. Tags are literal strings such as <Consciousness/>. A tag whose source record
 * is null stays in the text, and a null or empty value is written as "___".
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Utils.Types;
using Microsoft.Extensions.Localization;
#pragma warning disable CS8602

namespace Lanronix.SivitCare.Api.Services;

public class TemplateSharedSvc<T> : ITemplateSharedSvc<T> where T : ITemplateSharedDto
{
    private readonly IVitalSvc _vitalSvc;
    private readonly IStateOfConsciousnessSvc _stateOfConsciousnessSvc;
    private readonly IIcFollowUpSvc _icFollowUpSvc;
    private readonly IStringLocalizer<SivitCareRes> _localizer;
    private readonly IConsultationSvc _consultationSvc;

    public TemplateSharedSvc(IStringLocalizer<SivitCareRes> localizer, IVitalSvc vitalSvc,
        IStateOfConsciousnessSvc stateOfConsciousnessSvc, IIcFollowUpSvc icFollowUpSvc,
        IConsultationSvc consultationSvc)
    {
        _localizer = localizer;
        _vitalSvc = vitalSvc;
        _stateOfConsciousnessSvc = stateOfConsciousnessSvc;
        _icFollowUpSvc = icFollowUpSvc;
        _consultationSvc = consultationSvc;
    }

    public async Task FillTemplatesAsync(IEnumerable<T> templates, int doctorId, int preRegisterId, int protocolNo)
    {
        var types = new EnumSet<VitalDefType>(true).GetList();
        // Vitals, IC follow-up and consultation are looked up by pre-registration id, but state of
        // consciousness is looked up by protocol number.
        var lastVitals = (await _vitalSvc.GetLastVitalsValueAsync(preRegisterId, types)).Result;

        var stateOfConsciousness =
            (await _stateOfConsciousnessSvc.GetLatestAsync(protocolNo)).Result;
        var icFollowUp =
            (await _icFollowUpSvc.GetLatestAsync(preRegisterId)).Result;
        var consultation =
            (await _consultationSvc.GetLatestAsync(preRegisterId)).Result;

        // The filled text is written back onto each template object, so callers see it through the
        // collection they passed in.
        await Task.WhenAll(templates.Select(async x =>
            x.Template = await FillTemplateAsync(x.Template, lastVitals, stateOfConsciousness, icFollowUp,
                consultation)));
    }

    private async Task<string> FillTemplateAsync(string template, IEnumerable<LatestValueDto<VitalDefType>> vitals,
        StateOfConsciousnessDto? stateOfConsciousness, IcFollowUpDto? icFollowUp, Lanronix.SivitCare.Api.Model.Dto.Response.ConsultationRes? consultation)
    {
        // Null, empty or whitespace-only templates are returned as they are.
        if (string.IsNullOrWhiteSpace(template)) return template;
        if (vitals != null)
        {
            foreach (var vital in vitals)
            {
                // The tag is built from the enum member's name, so a vital of type X replaces
                // every occurrence of "<X/>".
                template = template.Replace($"<{vital.Type}/>", IfEmpty(vital.Value));
            }
        }

        if (stateOfConsciousness != null)
        {
            // The enum name serves as a localization key, so the tag receives the localized label
            // rather than the raw name.
            template = template.Replace("<Consciousness/>", IfEmpty(_localizer[stateOfConsciousness.Type.ToString()]));
        }

        if (icFollowUp != null)
        {
            template = template.Replace("<Degree/>", IfEmpty(icFollowUp.Degree.ToString()));
        }

        if (consultation != null)
        {
            template = template.Replace("<ConsultationLastNote/>", IfEmpty(consultation.Reason));
        }

        return template;
    }

    static string IfEmpty(string? value) => string.IsNullOrEmpty(value) ? "___" : value!;
}
