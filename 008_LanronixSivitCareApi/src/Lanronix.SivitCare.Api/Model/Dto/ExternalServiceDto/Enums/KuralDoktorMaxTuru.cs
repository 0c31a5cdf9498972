/*
 * Three values numbered 0 to 2; Belirtilmemis is 0 and therefore the default.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
    public enum KuralDoktorMaxTuru
    {
        Belirtilmemis,
        Gun,
        Dakika,
    }
}
