namespace Lanronix.SivitCare.Api.Model.Constants;

/// <summary>
/// Sepsis evresi (YB_SEPSIS_TAKIP.SEPSIS_EVRE).
/// </summary>
public enum SepsisState
{
    Sepsis = 1,
    SepticShock = 2
}
