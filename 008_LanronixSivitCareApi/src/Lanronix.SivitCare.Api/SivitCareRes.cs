namespace Lanronix.SivitCare.Api;

/// <summary>
/// This is the resource type for IStringLocalizer&lt;SivitCareRes&gt;, and it also holds the key
/// names.
/// </summary>
public class SivitCareRes
{
    // Kaynak anahtarlari (nameof ile kullanilir; SivitCareRes.resx yalniz ClinicalNoteTemplate'i tasir, oteki anahtarlarda localizer anahtari dondurur)
    public static string MustHaveAValue => nameof(MustHaveAValue);
    public static string NotFoundDatabase => nameof(NotFoundDatabase);
}
