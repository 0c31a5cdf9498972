/*
 * Invasive entry keyed by protocol number, with an optional date, intervention, tube data, body
 * area and change date.
 */
using System;
using Lanronix.SivitCare.Api.Model.Attribute;
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class InvasiveReq : RaldezaDto
{
    public int ProtocolNo { get; set; }

    public DateTime? Date { get; set; }

    public int? Intervention { get; set; }

    /// <summary>
    /// The only non-nullable enum here, so an omitted Group binds as the enum's zero value.
    /// </summary>
    public InvasiveGroup Group { get; set; }

    public int? TubeNo { get; set; }

    public HumanPartType? BodyArea { get; set; }

    public int? TubeLevel { get; set; }

    /// <summary>
    /// Carries IgnoreMaxDateValidation, as does DrugDeliveryDetailReq.ExpiryDate.
    /// </summary>
    [IgnoreMaxDateValidation]
    public DateTime? DateToChange { get; set; }

    public string Description { get; set; }
}
