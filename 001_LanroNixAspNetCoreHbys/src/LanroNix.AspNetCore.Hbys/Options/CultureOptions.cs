/*
 * One culture entry: a numeric id paired with a name.
 */
namespace LanroNix.AspNetCore.Hbys.Options;

public class CultureOptions
{
    public int Id { get; set; }
    public string? Name { get; set; } 
}
