/*
 * Dated detail entry for an existing pressure sore, with result, evaluation, size, description,
 * treatment and risk lists, and an optional scale type and score.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PressureSoreDetailReq : RaldezaDto
    {
        public int PressureSoreId { get; set; }
        public PressureSoresResult? Result { get; set; }
        public PressureSoreEvaluation? Evaluation { get; set; }
        /// <summary>
        /// Width and Height are nullable decimals, while PressureSoresReq sends size as a single
        /// Size string.
        /// </summary>
        public decimal? Width { get; set; }
        public decimal? Height { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// These enum lists allow several treatment methods and risk factors per entry.
        /// </summary>
        public List<PressureSoreTreatmentMethod> TreatmentMethods { get; set; }
        public List<PressureSoreRiskFactor> RiskFactors { get; set; }
        public DateTime Date { get; set; }
        public PressureSoresScaleType? ScaleType { get; set; }
        public int? Score { get; set; }
    }
}
