namespace LanroNix.Hbys.UserAuth.Enums;

/// <summary>
/// The values are implicit (0 to 2), so reordering or inserting members changes their numbers.
/// </summary>
public enum DogumRaporYetki
{
    Ekler, // Doğum raporunu ekler
    Duzenler, // Doğum raporunu düzenler
    Onaylar // Doğum raporunu onaylar
}
