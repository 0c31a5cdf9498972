/*
 * Order lifecycle states with Turkish description texts and explicit values from 0 to 13. Because
 * every value is written out, reordering the lines does not change any number. An unset field
 * defaults to 0 and so reads as Baslandi.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum OrderStatus
{
    [Description("Başlandı")]
    Baslandi = 0,

    [Description("Tamamlandı")]
    Tamamlandi = 1,

    [Description("Durduruldu")]
    Durduruldu = 2,

    [Description("Bitti Olarak İşaretli")]
    BittiOlarakIsaretli = 3,

    [Description("Nakil Edildi")]
    NakilEdildi = 4,

    /// <summary>
    /// GeriIade (5), GeriIadeIptal (6) and GeriIadeKabulEdildi (8) are separate values, as are
    /// BittiOlarakIsaretli (3) and BittiOlarakIsaretliIptal (7).
    /// </summary>
    [Description("Geri İade Yapılıyor")]
    GeriIade = 5,
    [Description("Geri İade İptal")]
    GeriIadeIptal = 6,

    [Description("Bitti Olarak İşaretli İptal")]
    BittiOlarakIsaretliIptal = 7,

    [Description("Geri İade Kabul Edildi")]
    GeriIadeKabulEdildi=8,
    [Description("EHU Onayı Bekleniyor")]
    EhuOnayiBekleniyor = 9,
    [Description("EHU Onaylı")]
    EhuOnayli = 10,
    [Description("Tedavi Zamanı Geçmiş")]
    TedaviZamaniGecmis = 11,
    [Description("Ehu Onay Reddedildi")]
    EhuOnayReddedildi = 12,
    [Description("İmha Edildi")]
    ImhaEdildi = 13,
}
