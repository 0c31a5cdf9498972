using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto;

/// <summary>
/// Holds one ReceteAyrintiNo where OrderIstemIlacBilgisiDto holds a list. OnayliBitis is text here
/// but a bool in that class, so mapping between the two needs a conversion. Adet is a non-nullable
/// float.
/// </summary>
public class OrderIstemBilgisiDto
{
    /// <summary>
    /// Recete ayrıntı
    /// </summary>
    public int ReceteAyrintiNo { get; set; }

    /// <summary>
    /// Depo kodu
    /// </summary>
    public int DepoNo { get; set; }

    /// <summary>
    /// depo adı
    /// </summary>
    public string DepoAdi { get; set; }

    /// <summary>
    /// İlaç kodu
    /// </summary>
    public int IlacKodu { get; set; }

    /// <summary>
    /// Ürün kodu
    /// </summary>
    public string UrunKodu { get; set; }

    /// <summary>
    /// Ürün adı
    /// </summary>
    public string UrunAdi { get; set; }

    /// <summary>
    /// Onaylı bitiş
    /// </summary>
    public string OnayliBitis { get; set; }

    /// <summary>
    /// Adedi
    /// </summary>
    public float Adet { get; set; }

    /// <summary>
    /// Recete turu
    /// </summary>
    public RecipeType ReceteTuru { get; set; }

    /// <summary>
    /// Barkod no
    /// </summary>
    public string BarkodNo { get; set; }

    /// <summary>
    /// Order türü tipi
    /// </summary>
    public OrderType? OrderTuru { get; set; }

    /// <summary>
    /// Protokol no
    /// </summary>
    public decimal? ProtokolNo { get; set; }

    /// <summary>
    /// Yatan/polikinikl
    /// </summary>
    public string YatPol { get; set; }
    
    /// <summary>
    /// Soğuk zincir yapılması gerekiyor mu?
    /// </summary>
    public string SogukZincireTabi { get; set; }
}
