using LanroNix.EntityFrameworkCore.Abstractions;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Hastanın son vital bulgu değerleri: IC_LATEST_VALUES içinden vital türündekiler.</summary>
public class VitalSignLastValues : RaldezaEntity
{
    /// <summary>
    /// The only mapped column. The view is keyless, so rows are not tracked by this value.
    /// </summary>
    public int PreRegisterId { get; set; }
}
