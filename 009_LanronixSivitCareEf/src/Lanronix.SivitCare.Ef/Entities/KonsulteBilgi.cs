/*
 * Maps KONSULTE_BILGI rows onto this class. Apart from Id, every property is nullable, so a row
 * can be saved with only some columns filled and read back with the rest as null. IsteyenOnkayitId
 * and IstenenOnkayitId are plain int? columns with no navigation properties, so any join to the
 * rows they refer to has to be written in the query.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("KONSULTE_BILGI")]
public class KonsulteBilgi : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// MuaTarihSaat, GelmeTarihi, CagirmaTarihi and IslemTarihi are separate DateTime? columns, and
    /// this class imposes no order among them, so a GelmeTarihi later than CagirmaTarihi is stored
    /// as given.
    /// </summary>
    [Column("MUA_TARIH_SAAT"), Display(Name = "")]
    public DateTime? MuaTarihSaat { get; set; }

    /// <summary>
    /// İstemde yüklenen id.
    /// </summary>
    [Column("YUKLENEN_ID"), Display(Name = "")]
    public int? YuklenenId { get; set; }

    [Column("ISTEM_SEBEBI"), Display(Name = "")]
    public string IstemSebebi { get; set; }

    [Column("KONS_MUA_BULGULARI"), Display(Name = "")]
    public string KonsMuaBulgulari { get; set; }

    [Column("KONS_MUA_OZETI"), Display(Name = "")]
    public string KonsMuaOzeti { get; set; }

    /// <summary>
    /// İstek yapıldıktan sonra istemi yapan kişin onkayid değeri.
    /// </summary>
    [Column("ISTEYEN_ONKAYIT_ID"), Display(Name = "")]
    public int? IsteyenOnkayitId { get; set; }

    /// <summary>
    /// Konsültasyonu kabul eden kişinin onkayıt değeri.
    /// </summary>
    [Column("ISTENEN_ONKAYIT_ID"), Display(Name = "")]
    public int? IstenenOnkayitId { get; set; }

    /// <summary>
    /// Hasta konsültasyon için gelme saati
    /// </summary>
    [Column("GELME_TARIHI"), Display(Name = "")]
    public DateTime? GelmeTarihi { get; set; }

    /// <summary>
    /// Konsültan hasta için çağırma saati. 
    /// </summary>
    [Column("CAGIRMA_TARIHI"), Display(Name = "")]
    public DateTime? CagirmaTarihi { get; set; }

    /// <summary>
    /// Under EF Core's default convention, the nullable ConsultationType is stored as its
    /// underlying integer, and NULL reads back as null.
    /// </summary>
    [Column("KONSULTE_TURU"), Display(Name = "")]
    public ConsultationType? KonsulteTuru { get; set; }

    [Column("KIMLIK_NO"), Display(Name = "")]
    public int? KimlikNo { get; set; }

    [Column("KONSULTE_EDILEN_DR"), Display(Name = "")]
    public int? KonsulteEdilenDr { get; set; }

    [Column("OTURUM_KODU"), Display(Name = "")]
    public int? OturumKodu { get; set; }

    [Column("ISLEM_YAPAN"), Display(Name = "")]
    public int? IslemYapan { get; set; }

    [Column("ISLEM_TARIHI"), Display(Name = "")]
    public DateTime? IslemTarihi { get; set; }

    /// <summary>
    /// ServisKodu, KonsulteEdenBrans and KonsulteEdenDoktor are independent int? columns; setting
    /// KonsulteEdenDoktor does not fill KonsulteEdenBrans.
    /// </summary>
    [Column("SERVIS_KODU"), Display(Name = "")]
    public int? ServisKodu { get; set; }

    /// <summary>
    /// konsultasyon isteyen doktorun brans kodu
    /// </summary>
    [Column("KONSULTE_EDEN_BRANS"), Display(Name = "")]
    public int? KonsulteEdenBrans { get; set; }

    /// <summary>
    /// konsultasyon isteyen doktorun kodu
    /// </summary>
    [Column("KONSULTE_EDEN_DOKTOR"), Display(Name = "")]
    public int? KonsulteEdenDoktor { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion
}
