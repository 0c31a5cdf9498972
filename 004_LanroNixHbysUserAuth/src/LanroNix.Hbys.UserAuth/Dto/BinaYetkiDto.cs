using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Hbys.UserAuth.Dto;

/// <summary>
/// Both ids are nullable, so a row may carry only a KullaniciId, only a BinaId, or neither.
/// </summary>
public class BinaYetkiDto : RaldezaDto
{
    /// <summary>
    /// Kullanıcı
    /// </summary>
    public int? KullaniciId { get; set; }

    /// <summary>
    /// Bina
    /// </summary>
    public int? BinaId { get; set; }
}
