/*
 * Adds only an integer IcuDay to the CasusAdditiveInputDto members.
 */
namespace Lanronix.Clinical.Utils.Dto
{
    public class CasusLogisticInputDto : CasusAdditiveInputDto
    {
        public int IcuDay { get; set; }
    }
}
