namespace LanroNix.Inpatient.Ef.Entities.Enums;

// Boş (0) kontrol yok demektir: çağıran "?? default" ile okur.
public enum IlacRaporKontrol
{
    Raporlu = 1,
    GonderV2 = 2
}
