namespace Lanronix.SivitCare.Api;

public class SivitCareRes
{
    // Kaynak anahtarlari (nameof ile kullanilir; .resx agacta yok, localizer anahtari dondurur)
    public static string MustHaveAValue => nameof(MustHaveAValue);
    public static string NotFoundDatabase => nameof(NotFoundDatabase);
}
