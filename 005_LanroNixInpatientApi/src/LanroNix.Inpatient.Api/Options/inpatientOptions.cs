namespace LanroNix.Inpatient.Api.Options;

/// <summary>
/// The "inpatient" section of the module's configuration (Startup binds it).
/// </summary>
public class inpatientOptions
{
}
