/*
 * Pairs one ration id with one meal id and one package id.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientRationMealReq: RaldezaDto
    {
        public int RationId { get; set; }
        public int MealId { get; set; }
        public int PackageId { get; set; }
    }
}
