/*
 * Entity keyed by int Id holding many text sections plus nullable int and date columns, several
 * strings carrying StringLength limits. It also declares its own RaldezaLastUpdate,
 * RaldezaLastUpOturumId, RaldezaInsOturumId, RaldezaInsDate and RaldezaVersiyon columns.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace Lanronix.SivitCare.Ef.Entities;

public class EpkSablon : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    /// <summary>
    /// StringLength caps SablonAdi at 100 characters; EF Core uses it as the column's maximum
    /// length and data-annotation validation rejects longer values.
    /// </summary>
    [StringLength(100)] public string SablonAdi { get; set; }
    public int? SablonTetkikKodu { get; set; }
    public int? DoktorKodu { get; set; }
    public int? ServisKodu { get; set; }
    /// <summary>
    /// TaniKodu is limited to 10 characters, the shortest cap in the class.
    /// </summary>
    [StringLength(10)] public string TaniKodu { get; set; }
    public string Sikayeti { get; set; }
    public string Hikayesi { get; set; }
    public string KlinikBulgular { get; set; }
    public string Tedavi { get; set; }
    public string Oneriler { get; set; }
    public string TedaviYanEtkileri { get; set; }
    public string HastalikHakkindaBilgi { get; set; }
    public string YasamKalitesi { get; set; }
    public string AmeliyatNotu { get; set; }
    public string Ozgecmis { get; set; }
    /// <summary>
    /// Goster is a bool? here, whereas the other entities in this folder type Goster as int?.
    /// </summary>
    public bool? Goster { get; set; }
    public string Soygecmis { get; set; }
    public string YogunBakim { get; set; }
    public int? EskiSiraNo { get; set; }
    public int? CozumId { get; set; }
    public int? IslemYapan { get; set; }
    public int? OturumKodu { get; set; }
    public int? GosterimSekli { get; set; }
    /// <summary>
    /// The 250- and 1000-character caps that follow apply only to the annotated strings;
    /// unannotated ones such as Sikayeti get no length limit from this class.
    /// </summary>
    [StringLength(250)] public string HastaneyeGelisSekli { get; set; }
    [StringLength(250)] public string GelisNedeni { get; set; }
    [StringLength(250)] public string CalismaSartlari { get; set; }
    [StringLength(1000)] public string BtmrBulgulari { get; set; }
    [StringLength(1000)] public string RontgenBulgulari { get; set; }
    [StringLength(1000)] public string MuayeneBulgulari { get; set; }
    public DateTime? IslemTarihi { get; set; }
    [StringLength(1000)] public string DiyabetBilgisi { get; set; }
    [StringLength(1000)] public string Sigara { get; set; }
    [StringLength(1000)] public string AlkolUyusturucu { get; set; }
    [StringLength(1000)] public string Hipertansiyon { get; set; }
    [StringLength(1000)] public string DrProgress { get; set; }
    [StringLength(1000)] public string ServisProgress { get; set; }
    public string DiagnostikUygulamalar { get; set; }
    public string TaburcuSonrasiBakim { get; set; }
    public string TaburcudaFizkPskDurum { get; set; }
    public DateTime? RaldezaLastUpdate { get; set; }
    public int? RaldezaLastUpOturumId { get; set; }
    public int? RaldezaInsOturumId { get; set; }
    public DateTime? RaldezaInsDate { get; set; }
    public int? RaldezaVersiyon { get; set; }
}
