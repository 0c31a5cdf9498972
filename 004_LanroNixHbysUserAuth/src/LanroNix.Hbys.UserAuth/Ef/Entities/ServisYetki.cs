/*
 * Entity for a SERVIS_YETKI row: an int Id, optional ServisId, ServisAltId and KullaniciId, and a
 * one-character string Servis, as set by ServisYetkiMap.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities;

internal class ServisYetki : RaldezaEntity, IRaldezaIntId
{
    public ServisYetki()
    {
    }

    public int Id { get; set; }
    public int? ServisId { get; set; }
    public int? ServisAltId { get; set; }
    public int? KullaniciId { get; set; }
    public string Servis { get; set; }
}
