/*
 * Nutrition history entry for a pre-registration, with an integer Code, a date and the recording
 * user.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class NutritionHistoryRes : RaldezaDto
    {
        public int Id { get; set; }
        public int Code { get; set; }
        public int PreRegisterId { get; set; }
        public DateTime Date { get; set; }
        public string User { get; set; }
    }
}
