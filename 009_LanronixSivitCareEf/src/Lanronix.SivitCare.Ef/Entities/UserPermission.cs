/*
 * Links one UserId to one PermissionId, and the row carries its own separate int Id.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class UserPermission : RaldezaEntity, IRaldezaIntId
{
    public int UserId { get; set; }

    public int PermissionId { get; set; }
    public int Id { get; set; }
    public UserPermission() { }
}
