namespace Lanronix.SivitCare.Api.Model.Constants;

/// <summary>
/// Kültür tipi (CULTURE.KULTUR_TIPI).
/// </summary>
public enum TestType
{
    BloodGas = 1
}
