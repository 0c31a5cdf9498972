namespace LanroNix.Inpatient.Ef.Entities.Enums;

// ECZ_URUN_KAYIT.GELIR_KODU (eczane gelir kodları 256 + n). İlaç grubu (Asi, Serum, Ilac) rapor takibi yapılan
// 257, 259, 260 kodlarıdır; 258 girişe göre muadil aranan sarf kodudur.
public enum GelirKodlari
{
    Ilac = 257,
    TibbiSarf = 258,
    Serum = 259,
    Asi = 260,
    Hesaplanmayanlar = 261
}
