/*
 * Six states numbered 0 to 5 in declaration order, each with a DescriptionAttribute holding its
 * display text; Secilmedi is 0 and so is what default gives.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
  public enum DosyaIzlemeDurum
  {
    [Description("Seçilmedi")] Secilmedi,
    [Description("Sarı")] Sari,
    [Description("Yeşil")] Yesil,
    [Description("Mavi")] Mavi,
    [Description("Kırmızı")] Kirmizi,
    [Description("Siyah")] Siyah,
  }
}
