/*
 * Id and name pair for one selectable food allergy item.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class FoodAllergyItemRes : RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
