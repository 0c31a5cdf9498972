/*
 * One meal within a patient's ration, joining the meal and package ids with their display names
 * and an integer NutritionType.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientRationMealRes : RaldezaDto
    {
        public int Id { get; set; }
        public int MealId { get; set; }
        public string MealName { get; set; }
        public string PackageName { get; set; }
        public int NutritionType { get; set; }
        public int RationId { get; set; }
        public int PackageId { get; set; }
    }
}
