/*
 * Entity for a WEB_SAYFALAR_ACL row: an int Id and an AclName that is unique within the table.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities;

internal class WebSayfaAcl : RaldezaEntity, IRaldezaIntId
{
    public WebSayfaAcl()
    {
    }

    public string AclName { get; set; }
    public int Id { get; set; }
}
