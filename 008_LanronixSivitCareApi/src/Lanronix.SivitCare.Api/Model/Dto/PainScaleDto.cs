/*
 * Holds one pain scale assessment whose area, property and applied-measure values are stored raw
 * and exposed as enum lists.
 */
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums.Pain;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class PainScaleDto : RaldezaDto
{
    public int Id { get; set; }
    public DateTime? Date { get; set; }
    public string? User { get; set; }
    public string? Description { get; set; }
    public int? Score { get; set; }

    public string? InfluencingFactors { get; set; }
    public PainFrequency? PainFrequency { get; set; }
    public PainScaleType? PainScale { get; set; }

    /// <summary>
    /// A comma-and-space separated text of names, read back through PainArea.
    /// </summary>
    internal string? PainAreaValue { get; set; }
    /// <summary>
    /// Splits on ", " exactly, so "A, B" yields two parts but "A,B" stays one; a null value makes
    /// the whole chain return null before the extension runs.
    /// </summary>
    public List<PainArea>? PainArea => PainAreaValue?.Split(", ").GetEnumListByDesc<PainArea>();

    internal long? PainPropertiesValue { get; set; }
    /// <summary>
    /// Unlike PainArea, the nullable long goes straight into GetEnumList, so null handling is left
    /// to that method.
    /// </summary>
    public List<PainProperties>? PainProperties => PainPropertiesValue.GetEnumList<PainProperties>();

    internal long? PainApplyValue { get; set; }
    public List<PainApply>? PainApply => PainApplyValue.GetEnumList<PainApply>();
}
