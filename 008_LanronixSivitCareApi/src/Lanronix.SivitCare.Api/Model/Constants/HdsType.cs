namespace Lanronix.SivitCare.Api.Model.Constants;

/// <summary>
/// Hasta türü (HDS/RCP): cihaz verisi raporundaki HDS sayacı.
/// </summary>
public enum HdsType
{
    Hds = 1
}
