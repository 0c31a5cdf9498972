/*
 * Three options numbered 0, 1 and 2 in declaration order, each with a DescriptionAttribute holding
 * its display text.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
  public enum CinsiyetSinirTipi
  {
    [Description("Erkek")] SadeceErkek,
    [Description("Kadın")] SadeceKadin,
    [Description("Tümü")] TumCinsiyetler,
  }
}
