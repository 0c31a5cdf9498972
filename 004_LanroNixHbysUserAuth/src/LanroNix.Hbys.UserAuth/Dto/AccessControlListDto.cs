using LanroNix.Hbys.UserAuth.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Hbys.UserAuth.Dto;

/// <summary>
/// Rows are tied together by AclId, while Id identifies the row itself. Sira is nullable, so a row
/// may have no order value.
/// </summary>
public class AccessControlListDto : RaldezaDto
{
    /// <summary>
    /// Erişim kontrol satır numarası
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Erişim kontrol numarası
    /// </summary>
    public int AclId { get; set; }

    /// <summary>
    /// Erişim alanı
    /// </summary>
    public string Desen { get; set; }

    /// <summary>
    /// Sıra
    /// </summary>
    public int? Sira { get; set; }

    /// <summary>
    /// Erişim türü
    /// </summary>
    public AccessType AccessType { get; set; }
}
