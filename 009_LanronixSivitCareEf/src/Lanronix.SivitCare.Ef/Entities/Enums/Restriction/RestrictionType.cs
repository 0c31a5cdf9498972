/*
 * Two restriction types with Turkish Description labels: Physical is 0 and Chemical is 1.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

/// <summary>Kısıtlama tipi (IC_PATIENT_RESTRICTION.KISITLAMA_TIPI).</summary>
public enum RestrictionType
{
    [Description("Fiziksel")] Physical = 0,
    [Description("Kimyasal")] Chemical
}
