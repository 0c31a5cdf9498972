using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// All four filters are nullable, so any that is omitted binds as null.
/// </summary>
public class AnamnesisReq : RaldezaDto
{
    /// <summary>
    /// Üst Kategori Id (parent)
    /// </summary>
    public int? UstId { get; set; }

    /// <summary>
    /// Alt Grup (child) Id
    /// </summary>
    public int? GroupId { get; set; }

    /// <summary>
    /// PatientId
    /// </summary>
    public decimal? PatientId { get; set; }

    /// <summary>
    /// Muayene Eden Doktor
    /// </summary>
    public int? DoctorId { get; set; }
}
