namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DiagnosisPreDefinitive
{
    NotSelected,
    PreDiagnosis,
    DefinitiveDiagnosis,
    Preliminary,
    Temporary
}
