/*
 * Entity holding an int Id, an int AclId, a string Desen, an AccessType value ErisimTuru and an
 * optional Sira; UserAuthContext applies WebSayfaAclDetayMap for it.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Hbys.UserAuth.Enums;
using LanroNix.Model.Interfaces;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities;

internal class WebSayfaAclDetay : RaldezaEntity, IRaldezaIntId
{
    public WebSayfaAclDetay()
    {
    }

    public int AclId { get; set; }
    public string Desen { get; set; }
    public AccessType ErisimTuru { get; set; }
    public int? Sira { get; set; }
    public int Id { get; set; }
}
