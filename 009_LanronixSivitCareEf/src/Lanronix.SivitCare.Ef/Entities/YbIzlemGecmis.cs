/*
 * Entity holding one stored text value, Deger, with its time, Zaman, and the record keys
 * OnkayitId, YatPol and ProtokolNo. It also carries optional links, among them the YbIzlemTanim it
 * refers to.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbIzlemGecmis : RaldezaEntity, IRaldezaIntId
{
    public DateTime? Zaman { get; set; }
    public int? IzlemTanimId { get; set; }
    public string Deger { get; set; }
    public int OnkayitId { get; set; }
    public string YatPol { get; set; }
    public int ProtokolNo { get; set; }
    public int? CihazId { get; set; }
    public int? IslemYapan { get; set; }
    public int? OturumKodu { get; set; }
    /// <summary>
    /// Uses the enum type of the same name; it is nullable, so rows without a flag are allowed.
    /// </summary>
    public LabResultFlag? LabResultFlag { get; set; }
    public string Aciklama { get; set; }
    public int? AtcId { get; set; }
    public int? Durum { get; set; }
    public string Etiket { get; set; }
    public int? TinMalzemeId { get; set; }
    public string DisKurumDeger { get; set; }
    public int? PlanlananId { get; set; }
    public int? SaglikKurulusKod { get; set; }
    public int? OrderGroupNo { get; set; }
    public int? SonucTipi { get; set; }
    public bool? Lis { get; set; }
    public bool? Nr { get; set; }
    public string TestNo { get; set; }
    public string LowLevel { get; set; }
    public string HighLevel { get; set; }
    /// <summary>
    /// By EF Core convention, unless other configuration overrides it, this navigation pairs with
    /// IzlemTanimId as its foreign key. Because that id is nullable, the link is optional.
    /// </summary>
    public YbIzlemTanim IzlemTanim { get; set; }
    public int Id { get; set; }
}
