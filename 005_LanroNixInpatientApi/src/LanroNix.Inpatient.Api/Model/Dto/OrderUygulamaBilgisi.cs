/*
 * Describes one order application for the apply and return flow by adding these fields to
 * BaseorderDto: the product, order kind, request status and number, stock code, planned time and
 * application status. It also carries flags that say whether an approved item may be returned or
 * marked finished, and whether leftover stock is billed or reserved.
 */
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class OrderUygulamaBilgisi : BaseorderDto
{
    public int OrderUygulamaSiraNo { get; set; }
    public int? UrunSirano { get; set; }
    public OrderGeriIadeDurum? OrderAyrintiGeriIade { get; set; }
    public OrderType? OrderTuru { get; set; }
    public PharmacyRequestStatus? OrderAyrintiIstemDurum { get; set; }
    /// <summary>
    /// OrderAyrintiIstemNo and IstemNo are both nullable decimals, and nothing here ties them
    /// together, so each must be set on its own.
    /// </summary>
    public decimal? OrderAyrintiIstemNo { get; set; }
    public int? OrderAyrintiStokKodu { get; set; }
    public DateTime? OrderUygulamaPlanlamaSaati { get; set; }
    public OrderStatus? UygulamaDurumu { get; set; }
    public string BarkodNo { get; set; }
    public string UrunAdi { get; set; }
    public bool OrderOnayliBitis { get; set; }
    public float OrderAdet { get; set; }
    public bool OrderOnayliUrunGeriIadeEdilebilirmi { get; set; }
    public bool OrderOnayliUrunBittiOlarakIsaretlenebilirmi { get; set; }
    public decimal? UrunEkleyen { get; set; }
    public int? KullanimSekli { get; set; }
    /// <summary>
    /// StoktanUygulanacak is a bool here but a string in OrderUrunBilgi, so values need converting
    /// when copied.
    /// </summary>
    public bool StoktanUygulanacak { get; set; }
    public decimal? IstemNo { get; set; }
    public bool ReziduIlac { get; set; }
    public bool ArtanStokFaturaEdilsin { get; set; }
    public bool Rezerveli { get; set; }
    public string LuzumuHalinde { get; set; }
    public bool TedaviZamaniGecerli { get; set; }
}
