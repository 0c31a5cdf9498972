/*
 * Result record with two double totals, ClinicalFindings and LaboratoryFindings, plus warnings.
 */
namespace Lanronix.Clinical.Utils.Dto
{
    public class EmaResultDto : BaseResultDto
    {
        public double ClinicalFindings { get; set; }
        public double LaboratoryFindings { get; set; }
    }
}
