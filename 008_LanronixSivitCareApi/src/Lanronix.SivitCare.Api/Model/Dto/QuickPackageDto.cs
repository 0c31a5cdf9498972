/*
 * Names a package and the ServiceDto entries it bundles.
 */
namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class QuickPackageDto
    {
        public string PackageName { get; set; }
        public IEnumerable<ServiceDto> ServiceDtos { get; set; }
    }
}
