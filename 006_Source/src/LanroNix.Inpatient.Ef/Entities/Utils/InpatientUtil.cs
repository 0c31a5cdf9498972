/*
 * Static helpers that turn stored integer codes into Turkish display labels for each
 * TabelaIslemTuru. Some kinds store one exact code, which is looked up directly in its table.
 * Other kinds store a bit mask: IslemHesapla splits the mask into its powers of two, and the
 * matching labels are joined with " , ". Every list, array and dictionary property builds a new
 * instance on each access, so a caller that changes one does not affect other callers. The class
 * also holds arrays that group GelirKodlari codes, a list of fixed code strings, and an age
 * helper.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Utils.Extensions;

namespace LanroNix.Inpatient.Ef.Entities.Utils;

public static class InpatientUtil
{
    /// <summary>
    /// Each read returns a new list of the same seven code strings.
    /// </summary>
    public static List<string> SeriNoZorunluCovidIlaclar => new()
    {
        "8699505952840",
        "8699505762296",
        "8699505762319",
        "8699505762272",
        "6939030230870",
        "8680656080094",
        "8699809098688"
    };

    /// <summary>
    /// The numeric codes come from GetHashCode on the GelirKodlari members: Asi, Serum and Ilac
    /// form one group, and TibbiSarf and Hesaplanmayanlar form the second array.
    /// </summary>
    public static int[] GelirKodlariIlacGrubu => new[]
    { GelirKodlari.Asi.GetHashCode(), GelirKodlari.Serum.GetHashCode(), GelirKodlari.Ilac.GetHashCode() };

    public static int[] GelirKodlariSarfGrubu => new[]
        { GelirKodlari.TibbiSarf.GetHashCode(), GelirKodlari.Hesaplanmayanlar.GetHashCode() };

    public static int YasHesapla(DateTime? aDogumTarihi)
    {
        // A missing birth date gives age 0 instead of an exception. Otherwise the calculation is
        // passed to the YasHesapla extension with today's date and false.
        if (!aDogumTarihi.HasValue)
            return 0;

        return aDogumTarihi.Value.YasHesapla(DateTime.Today, false);
    }

    /// <summary>
    /// Keys here and in the IdrarTakibi, KanSekeri, Mayi, Monitorizasyon, Rejim and Kan tables are
    /// powers of two, so one stored value can select several labels at once.
    /// </summary>
    public static Dictionary<int, string> OrderTabelaExtremiteRepo => new()
    {
        { 1, "Sağ Alt Extremite" },
        { 2, "Sağ Üst Extremite" },
        { 4, "Sol Alt Extremite" },
        { 8, "Sol Üst Extremite" }
    };

    public static Dictionary<int, string> OrderTabelaIdrarTakibi => new()
    {
        { 1, "1 Saat" }, { 2, "24 Saat" }
    };

    public static Dictionary<int, string> OrderTabelaKanSekeri => new()
    {
        { 1, "2X1" }, { 2, "4X1" }, { 4, "6X1" }, { 8, "12X1" }, { 16, "24X1" }, { 32, "7X1" }, { 64, "8X1" }
    };

    public static Dictionary<int, string> OrderTabelaMayi => new()
    {
        { 1, "24 Saat Uygulancak" }, { 2, "IV" }, { 4, "Oral" }, { 8, "NG" }
    };

    public static Dictionary<int, string> OrderTabelaMonitorizasyon => new()
    {
        { 1, "4 Saat" }, { 2, "8 Saat" }, { 4, "16 Saat" }, { 8, "24 Saat" }
    };

    public static Dictionary<int, string> OrderTabelaRejimRepo => new()
    {
        { 1, "Oral Yok" }, { 2, "Berrak Sıvı Gıda" }, { 4, "Sıvı Gıda" }, { 8, "Rejim 2" }, { 16, "Rejim 3 (Normal Diyet)" },
        { 32, "Rejim 3 (Bol Proteinli Diyet)" }, { 64, "Diyabetik Diyet" }, { 128, "Tuzsuz Diyet" }, { 256, "ASKH Diyeti" }
    };

    /// <summary>
    /// The Act, Ant, Mobilizasyon and Sonda tables use consecutive keys starting at 0, so their
    /// stored value is a single choice, not a mask.
    /// </summary>
    public static Dictionary<int, string> OrderTabelaActRepo => new()
    {
        { 0, "1X1" }, { 1, "1X3" }, { 2, "1X4" }
    };

    public static Dictionary<int, string> OrderTabelaAntRepo => new()
    {
        { 0, "1 Saatte" }, { 1, "2 Saatte" }, { 2, "4 Saatte" }, { 3, "8 Saatte" }, { 4, "6 Saatte" },
        { 5, "12 Saatte" },
        { 6, "24 Saatte" }
    };

    public static Dictionary<int, string> OrderTabelaMobilizasyonRepo => new()
    {
        { 0, "İnMobil" }, { 1, "Mobil" }
    };

    public static Dictionary<int, string> OrderTabelaSondaRepo => new()
    {
        { 0, "1 Saatte" }, { 1, "2 Saatte" }, { 2, "4 Saatte" }, { 3, "8 Saatte" }, { 4, "24 Saatte" }
    };

    public static Dictionary<int, string> OrderTabelaKan => new()
    {
        { 1, "Taze Donmuş Plazma" }, { 2, "Havuzlanmış Trombosit" }, { 4, "Eritrosit" }
    };

    /// <summary>
    /// Extension on TabelaIslemTuru. For exact-code kinds, a code that is not in the table returns
    /// null, because FirstOrDefault yields a default KeyValuePair whose Value is null. For mask
    /// kinds, a mask that matches no key returns "". A kind with no case returns "".
    /// </summary>
    public static string? TabelaIslemTuruString(this TabelaIslemTuru aTur, int aDeger)
    {
        // secimMetni and count are shared by every mask case; this is safe because each case
        // returns before another could reuse them.
        string secimMetni = "";
        int count = 0;
        switch (aTur)
        {
            case TabelaIslemTuru.Ant:
                KeyValuePair<int, string> valuePair = OrderTabelaAntRepo.FirstOrDefault(x => x.Key == aDeger);
                return valuePair.Value;
            case TabelaIslemTuru.Rejim:
                {
                    // Example: Rejim value 5 splits into [1, 4], which selects "Oral Yok" and
                    // "Sıvı Gıda" and gives "Oral Yok , Sıvı Gıda". Bits with no table entry, such
                    // as 512 here, are ignored.
                    List<int> lDegerler = IslemHesapla(aDeger);

                    foreach (string strData in OrderTabelaRejimRepo.Where(x => lDegerler.Contains(x.Key))
                                 .Select(s => s.Value).ToList())
                    {
                        if (count == 0)
                            secimMetni = strData;
                        else
                            secimMetni += " , " + strData;
                        count++;
                    }

                    return secimMetni;
                }
            case TabelaIslemTuru.Act:
                valuePair = OrderTabelaActRepo.FirstOrDefault(x => x.Key == aDeger);
                return valuePair.Value;
            case TabelaIslemTuru.IdrarTakip:
                {
                    List<int> lDegerler = IslemHesapla(aDeger);

                    foreach (string strData in OrderTabelaIdrarTakibi.Where(x => lDegerler.Contains(x.Key))
                                 .Select(s => s.Value)
                                 .ToList())
                    {
                        if (count == 0)
                            secimMetni = strData;
                        else
                            secimMetni += " , " + strData;
                        count++;
                    }

                    return secimMetni;
                }
            case TabelaIslemTuru.Mayi:
                {
                    List<int> lDegerler = IslemHesapla(aDeger);

                    foreach (string strData in OrderTabelaMayi.Where(x => lDegerler.Contains(x.Key))
                                 .Select(s => s.Value)
                                 .ToList())
                    {
                        if (count == 0)
                            secimMetni = strData;
                        else
                            secimMetni += " , " + strData;
                        count++;
                    }

                    return secimMetni;
                }
            case TabelaIslemTuru.Mobilizasyon:
                valuePair = OrderTabelaMobilizasyonRepo.FirstOrDefault(x => x.Key == aDeger);
                return valuePair.Value;
            // Diren, Ng, GogusTupu and Cvp all read the same Sonda table, so the same code gives
            // the same label for each of them.
            case TabelaIslemTuru.Diren:
            case TabelaIslemTuru.Ng:
            case TabelaIslemTuru.GogusTupu:
            case TabelaIslemTuru.Cvp:
                valuePair = OrderTabelaSondaRepo.FirstOrDefault(x => x.Key == aDeger);
                return valuePair.Value;
            case TabelaIslemTuru.Ekstremite:
                {
                    List<int> lDegerler = IslemHesapla(aDeger);

                    foreach (string strData in OrderTabelaExtremiteRepo.Where(x => lDegerler.Contains(x.Key))
                                 .Select(s => s.Value)
                                 .ToList())
                    {
                        if (count == 0)
                            secimMetni = strData;
                        else
                            secimMetni += " , " + strData;
                        count++;
                    }

                    return secimMetni;
                }
            case TabelaIslemTuru.KanSekeri:
                {
                    List<int> lDegerler = IslemHesapla(aDeger);

                    foreach (string strData in OrderTabelaKanSekeri.Where(x => lDegerler.Contains(x.Key))
                                 .Select(s => s.Value)
                                 .ToList())
                    {
                        if (count == 0)
                            secimMetni = strData;
                        else
                            secimMetni += " , " + strData;
                        count++;
                    }

                    return secimMetni;
                }
            case TabelaIslemTuru.Monitorizasyon:
                {
                    List<int> lDegerler = IslemHesapla(aDeger);

                    foreach (string strData in OrderTabelaMonitorizasyon.Where(x => lDegerler.Contains(x.Key))
                                 .Select(s => s.Value)
                                 .ToList())
                    {
                        if (count == 0)
                            secimMetni = strData;
                        else
                            secimMetni += " , " + strData;
                        count++;
                    }

                    return secimMetni;
                }
            case TabelaIslemTuru.Kan:
                {
                    List<int> lDegerler = IslemHesapla(aDeger);

                    foreach (string strData in OrderTabelaKan.Where(x => lDegerler.Contains(x.Key))
                                 .Select(s => s.Value)
                                 .ToList())
                    {
                        if (count == 0)
                            secimMetni = strData;
                        else
                            secimMetni += " , " + strData;
                        count++;
                    }

                    return secimMetni;
                }
        }

        return "";
    }

    /// <summary>
    /// Splits a non-negative value into the powers of two whose bits are set, lowest first. It
    /// works by halving the value and tracking the exponent in y. Examples: 5 gives [1, 4], 6 gives
    /// [2, 4], 1 gives [1], and 0 gives an empty list. For a negative value, % 2 is never 1 and the
    /// halves never reach 1 or 2, so the result is empty.
    /// </summary>
    private static List<int> IslemHesapla(int aDeger)
    {
        List<int> lResult = new();
        int b;
        int y = 0;
        do
        {
            // The odd remainder means the bit for 2^y is set.
            if (aDeger % 2 == 1)
                lResult.Add(Convert.ToInt32(Math.Pow(2, y)));
            b = aDeger / 2;
            aDeger = b;
            y++;
            // When the quotient reaches 1, the loop stops, because b >= 2 fails. So the top bit
            // 2^y is added here and not in the next pass. Example: for 6, y becomes 2 when b is 1,
            // so 4 is added.
            if (b == 1)
                lResult.Add(Convert.ToInt32(Math.Pow(2, y)));
        } while (b >= 2);

        return lResult;
    }
}
