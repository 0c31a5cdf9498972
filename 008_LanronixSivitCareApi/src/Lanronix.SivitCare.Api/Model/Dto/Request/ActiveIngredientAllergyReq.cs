using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// Every numeric field here is nullable, so a field the client omits binds as null rather than 0.
/// </summary>
public class ActiveIngredientAllergyReq : RaldezaDto
{
    /// <summary>
    /// Id
    /// </summary>
    public int? Id { get; set; }

    /// <summary>
    /// Etkin Madde Kodu
    /// </summary>
    public string EtkinMaddeKodu { get; set; }

    /// <summary>
    /// Etkin Madde Adı
    /// </summary>
    public string EtkinMaddeAdi { get; set; }

    /// <summary>
    /// Kimlik No
    /// </summary>
    public int? KimlikNo { get; set; }

    /// <summary>
    /// Doktor
    /// </summary>
    public int? Doktor { get; set; }

    /// <summary>
    /// Açıklama
    /// </summary>
    public string Aciklama { get; set; }

    /// <summary>
    /// Belirtiler
    /// </summary>
    public int? Belirtiler { get; set; }
}
