/*
 * The latest value of one vital type, where VitalType is non-nullable and defaults to its zero
 * member.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

public class VitalLastRes : RaldezaDto
{
    /// <summary>
    /// Type
    /// </summary>
    public VitalDefType VitalType { get; set; }

    /// <summary>
    /// Value
    /// </summary>
    public string Value { get; set; }
}
