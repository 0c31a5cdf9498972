/*
 * Fifteen groups numbered 0 to 14 in declaration order, each with a System.ComponentModel
 * DescriptionAttribute whose display text can be read back through reflection. Bos is 0, so an
 * unset value or default(AnamnesisGroupType) falls on it.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Api.Model.Enums
{
  public enum AnamnesisGroupType
  {
    [Description("Boş")] Bos,
    [Description("Akciğer Hastalıkları")] AkcigerHastaliklari,
    [Description("Alışkanlıklar")] Aliskanliklar,
    [Description("Diğer Hastalıklar")] DigerHastaliklar,
    [Description("Endokriner Hastalıklar")] EndokrinerHastaliklar,
    [Description("Gastro Intestinal")] GastroIntestinal,
    [Description("Kbb Hastalıları")] KbbHastaliklari,
    [Description("Kan Hastalıkları")] KanHastaliklari,
    [Description("Karaciğer Hastalıkları")] KaracigerHastaliklari,
    /// <summary>
    /// The identifier and its display text use different wording, so lookups by name must use the
    /// identifier and not the text.
    /// </summary>
    [Description("Kardiovasküler Hastalıları")] KardioVaskulerRahatsizliklar,
    [Description("Kullanılan İlaçlar")] KullanilanIlaclar,
    [Description("Nöroloji Hastalıkları")] NorolojiHastaliklari,
    [Description("Tansiyon Arteriyel")] TansiyonArteriyel,
    [Description("Fizik Tedavi Özel Durumları")] FizikTedaviOzelDurumlari,
    /// <summary>
    /// Last member, value 14; a member added after it takes 15 and leaves every earlier number
    /// unchanged.
    /// </summary>
    [Description("Diş Anamnez Bilgileri")] DisAnamnezBilgileri
  }
}
