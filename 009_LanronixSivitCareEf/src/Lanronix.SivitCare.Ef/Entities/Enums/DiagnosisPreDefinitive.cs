namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DiagnosisPreDefinitive
{
    /// <summary>
    /// NotSelected is 0, so an unset value reads as NotSelected.
    /// </summary>
    NotSelected,
    PreDiagnosis,
    DefinitiveDiagnosis,
    Preliminary = DefinitiveDiagnosis, // TANI_ONTANI.TURU 2 (kesin): the approved diagnosis (api/hastakabul/kesintani)
    Temporary = PreDiagnosis // TURU 1 (taslak)
}
