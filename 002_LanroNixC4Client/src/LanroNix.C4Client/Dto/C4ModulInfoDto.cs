namespace LanroNix.C4Client.Dto;

/// <summary>
/// C4 sunucusunda tanımlı bir modülün bilgisi (C4Service.C4ModulInfo'nun karşılığı).
/// </summary>
public class C4ModulInfoDto
{
    public int ModulKodu { get; set; }
    public string Adi { get; set; }
    public string Aciklama { get; set; }
    public string ModulUrl { get; set; }
    /// <summary>
    /// Joined to ModulUrl with a single slash by GetModuleUrlDefaultAsync.
    /// </summary>
    public string ModulDefaultPage { get; set; }
}
