namespace Lanronix.SivitCare.Api.Model.Constants;

/// <summary>
/// Evet/Hayır alanlarının (1 evet; 0 ya da 2 hayır) rapor metni.
/// </summary>
public static class YesNoValues
{
    public const int Yes = 1;

    public static string GetName(int? value) => value switch
    {
        null => null,
        Yes => "Evet",
        _ => "Hayır"
    };
}
