/*
 * Death causes are numbered 0 to 14, and each carries a Turkish display text in a Description
 * attribute that is available to reflection. Bilinmiyor shares value 13 with NedeniBilinmeyenOlum,
 * so converting 13 back to a name may yield either member.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DeathCause
{
    [Description("Tanimsiz")]Tanimsiz,
    [Description("Hastalık")]Hastalik,
    [Description("Doğal Felaket")]DogalFelaket,
    [Description("İş Kazası")]IsKazasi,
    [Description("Trafik Kazası")]TrafikKazasi,
    [Description("Diğer Kazalar")]DigerKazalar,
    [Description("Savaş (Sivil Halk için)")]Savas,
    [Description("Şehit")]Sehit,
    [Description("Suikast Sonucu Ölüm")]Suikast,
    [Description("Cinayet")]Cinayet,
    [Description("Katliam Sonucu")]Katliam,
    [Description("İntihar")]Intihar,
    [Description("Asayiş Kuv. Çatışma Son. Ölüm")]Asayis,
    [Description("Nedeni Bilinmeyen Ölüm")]NedeniBilinmeyenOlum,
    [Description("Ölü Kabul Edilme Hali")]OluKabulEdilmeHali,
    [Description("Bilinmiyor")]Bilinmiyor = NedeniBilinmeyenOlum
}
