/*
 * One follow-up of a pressure sore, with result, evaluation, Width/Height, description, an
 * optional assessment block and a scale score. Treatment methods and risk factors are held as
 * internal long values and exposed as enum lists.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PressureSoreDetailRes: RaldezaDto
    {
        public int Id { get; set; }
        public PressureSoresResult? Result { get; set; }
        public PressureSoreEvaluation? Evaluation { get; set; }
        public decimal? Width { get; set; }
        public decimal? Height { get; set; }
        public string Description { get; set; }
        public DateTime Date { get; set; }
        public string User { get; set; }
        public string AssessmentNote { get; set; }
        public string AssessmentUser { get; set; }
        public DateTime? AssessmentDate { get; set; }
        /// <summary>
        /// This property is init-only and internal, so it can be set only while the object is being
        /// created inside this assembly. Default serializer settings omit it from the output.
        /// </summary>
        internal long? TreatmentMethodsValue { get; init; }
        /// <summary>
        /// The list is recomputed from TreatmentMethodsValue on each read; RiskFactors works the
        /// same way.
        /// </summary>
        public List<PressureSoreTreatmentMethod> TreatmentMethods => TreatmentMethodsValue.GetEnumList<PressureSoreTreatmentMethod>();
        internal long? RiskFactorsValue { get; init; }
        public List<PressureSoreRiskFactor> RiskFactors => RiskFactorsValue.GetEnumList<PressureSoreRiskFactor>();
        public PressureSoresScaleType? ScaleType { get; set; }
        public int? Score { get; set; }
    }
}
