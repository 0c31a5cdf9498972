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
    public LabResultFlag? LabResultFlag { get; set; }
    public string Aciklama { get; set; }
    public int? AtcId { get; set; }
    public int Id { get; set; }
}
