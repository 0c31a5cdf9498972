/*
 * Entity linking KullaniciId to an IzlemTanimId value, with audit and deletion fields. Both ids
 * are required ints, while the rest are nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbVitalFavori : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public int? IslemYapan { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public int KullaniciId { get; set; }
    public int IzlemTanimId { get; set; }
    public int? OturumKodu { get; set; }
    public int? Silindi { get; set; }
    public DateTime? SilinmeTarihi { get; set; }
}
