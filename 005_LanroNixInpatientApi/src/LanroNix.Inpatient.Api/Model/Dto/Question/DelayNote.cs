/*
 * Question asking for a delay note on a drug, keyed by a decimal id.
 */
using LanroNix.Inpatient.Api.Model.Dto.Question.Base;

namespace LanroNix.Inpatient.Api.Model.Dto.Question
{
    public class DelayNote : OBaseQuestion
    {
        public decimal Id { get; set; }
        public string DrugName { get; set; }
        public string DelayNotes { get; set; }
    }
}
