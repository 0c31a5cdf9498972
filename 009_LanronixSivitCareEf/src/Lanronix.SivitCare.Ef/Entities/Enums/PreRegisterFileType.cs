/*
 * Categories of a pre-registration file, each with a Turkish DescriptionAttribute text. Only
 * Normal has an explicit value (0), and every later member is the previous value plus one, which
 * puts BkkBorclu at 33. If values are stored as integers, a member must be added at the end to
 * keep the existing numbers.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PreRegisterFileType
{
    [Description("Normal")]
    Normal = 0,
    [Description("Acil")]
    Acil,
    [Description("Trafik Kazası")]
    TrafikKazasi,
    [Description("İş Kazası")]
    IsKazasi,

    [Description("Meslek Hastalığı")]
    MeslekHastaligi,

    [Description("Diyaliz")]
    Diyaliz,

    [Description("Adli Vaka")]
    Adli,

    [Description("Fizik Tedavi")]
    FizikTedavi,

    [Description("ESWL")]
    ESWL,
    [Description("Diş Tedavisi")]
    DisTedavisi,

    [Description("Ağız Protez Tedavi")]
    AgizProtezTedavisi,

    [Description("Ketem")]
    Ketem,

    [Description("Onkolojik Tedavi")]
    OnkolojikTedavi,

    [Description("ESWT")]
    ESWT,
    /// <summary>
    /// AcilHal is 14, a separate value from Acil at 1.
    /// </summary>
    [Description("Acil Hal")]
    AcilHal,

    [Description("Bulasıcı Hastalık")]
    BulasiciHastalik,

    [Description("Koruyucu Sağlık")]
    KoruyucuSaglik,

    [Description("Analık")]
    Analik,

    [Description("Afet Savaş Lokavt")]
    AfetSavasGrevLokavt,

    [Description("Bakıma Muhtaç")]
    BakimaMuhtac,

    [Description("Kurum Sevki")]
    KurumSevki,

    [Description("Kurum Sevkli Kontrol Muayenesi")]
    KurumSevkliKontrolMuayenesi,

    [Description("Evde Bakım Hizmeti")]
    EvdeBakimHizmeti,

    [Description("Toplum Ruh Sağlığı")]
    ToplumRuhSagligi,

    [Description("Doğal Afet")]
    DogalAfet,
    /// <summary>
    /// The emergency dental variants come after DogalAfet: DisTedavisiAcil is 25 and
    /// AgizProtezTedavisiAcil is 26, while DisTedavisi and AgizProtezTedavisi are 9 and 10.
    /// </summary>
    [Description("Diş Tedavisi Acil")]
    DisTedavisiAcil,

    [Description("Ağız Protez Tedavi Acil")]
    AgizProtezTedavisiAcil,
    [Description("Hiperbarik Oksijen Tedavisi")]
    HOT,

    [Description("Alkol Ve Madde Bağımlılığı")]
    AlkolVeMaddeBagimliligi,

    [Description("İş Göremezlik")]
    IsGoremezlik,

    [Description("Ortodontik Tedavi")]
    OrtodontikTedavi,
    [Description("Tüp Bebek 1")]
    TupBebek1,
    [Description("Tüp Bebek 2")]
    TupBebek2,
    [Description("Kullanmayınız")]
    BkkBorclu
}
