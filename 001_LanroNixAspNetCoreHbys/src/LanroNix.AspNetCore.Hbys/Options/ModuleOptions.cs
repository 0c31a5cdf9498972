/*
 * Identifies a module by a numeric code, a name and a developer string.
 */
namespace LanroNix.AspNetCore.Hbys.Options;

public class ModuleOptions
{
    public int Code { get; set; }
    public string? Name { get; set; }
    public string? Developer { get; set; }
}
