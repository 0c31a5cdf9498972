/*
 * Entity holding a named parameter value with its description: Ad, Deger and Aciklama.
 */
namespace LanroNix.AspNetCore.Hbys.Ef.Entities;

/// <summary>
/// Tablo:            RALDEZA_PARAMETRELER
/// </summary>
public class RaldezaParametre : RaldezaEntity
{
    public string Ad { get; set; }
    public string Deger { get; set; }
    public string Aciklama { get; set; }
}
