/*
 * Holds a permission row with a string key, a description and a ModuleCode. The null! initializers
 * only silence nullable warnings; both strings stay null until assigned.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class PermissionType:RaldezaEntity,IRaldezaIntId
{
    public string PermissionKey { get; set; } = null!;
    public string Description { get; set; } = null!;
    public int ModuleCode { get; set; }
    
    public int Id { get; set; }
}
