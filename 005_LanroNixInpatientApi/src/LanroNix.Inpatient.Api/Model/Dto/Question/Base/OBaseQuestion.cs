/*
 * Base for confirmation questions: the question text and whether it was approved.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Question.Base
{
    public class OBaseQuestion : RaldezaDto
    {
        public bool Approval { get; set; }
        public string Question { get; set; }
    }
}
