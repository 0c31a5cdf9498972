/*
 * Element type of KullaniciYetkiDto.ServisStokIslemleri. The explicit values run 0 to 11 with no
 * gaps, so each stored number from 0 to 11 maps to exactly one member.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum StokIslemYetki
{
    YeniStokKaydiYapabilsin = 0,
    StokKaydiSilebilsin = 1,
    StokMiktarlariniDuzenleyebilsin = 2,
    MinMaxAyarlayabilsin = 3,
    FiyatiOlmayanlaraAdetSinirlamsiYapma = 4,
    NakilYapabilir = 5,
    DepoyaIadeYapabilir = 6,
    TuketimCikisiYapabilir = 7,
    SayimIslemiYapabilir = 8,
    DuzeltmeYapabilir = 9,
    MiatDuzeltebilir = 10,
    KKETuketimCikisiYapabilir = 11
}
