/*
 * Entity for a WEB_SAYFALAR_YETKI row pairing an AclId with a KullaniciId, both non-nullable, plus
 * an optional Sira and an int Id key.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities;

internal class WebSayfaYetki : RaldezaEntity, IRaldezaIntId
{
    public WebSayfaYetki()
    {
    }

    public int AclId { get; set; }
    public int KullaniciId { get; set; }
    public int? Sira { get; set; }
    public int Id { get; set; }
}
