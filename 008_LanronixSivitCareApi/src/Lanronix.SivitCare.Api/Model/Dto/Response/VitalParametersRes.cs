/*
 * Response types for a vital definition and its latest reading. Min and Max are recomputed on each
 * read from a Range attribute on the Code enum member.
 */
using System.ComponentModel.DataAnnotations;
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

public class VitalParametersRes : RaldezaDto
{
    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// The latest reading as its own object with Id and Value, null when unset.
    /// </summary>
    public VitalParametersValueRes LastValue { get; set; }
    /// <summary>
    /// Code
    /// </summary>
    public VitalDefType? Code { get; set; }

    /// <summary>
    /// Unit
    /// </summary>
    public string Unit { get; set; }

    /// <summary>
    /// Enum ShowType
    /// </summary>
    public ShowType? ShowType { get; set; }

    /// <summary>
    /// Returns null when Code is null or its enum member has no RangeAttribute. Otherwise it
    /// converts Minimum to double, and Max follows the same path.
    /// </summary>
    public double? Min => Code?.GetAttribute<RangeAttribute>()?.Minimum is { } min ? Convert.ToDouble(min) : null;

    public double? Max => Code?.GetAttribute<RangeAttribute>()?.Maximum is { } max ? Convert.ToDouble(max) : null;
}

public class VitalParametersValueRes : RaldezaDto
{
    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Value
    /// </summary>
    public string Value { get; set; }
}
