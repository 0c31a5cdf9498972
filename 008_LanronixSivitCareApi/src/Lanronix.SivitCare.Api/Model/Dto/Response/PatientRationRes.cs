/*
 * Row for a patient's nutrition ration. It holds identity and family fields, ward location
 * (building, room, bed, departments), ration and exit dates, Lock and Status flags, and a nullable
 * meal status code.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Api.Utils.Extensions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientRationRes : RaldezaDto
    {
        public int RefId { get; set; }
        public int Id { get; set; }
        public bool Lock { get; set; }
        public DateTime NutritionDate { get; set; }
        public string FullName { get; set; }
        public string FatherName { get; set; }
        public int NutritionType { get; set; }
        public string NutritionTypeName { get; set; }
        public string Building { get; set; }
        public DateTime? RationDate { get; set; }
        public bool Status { get; set; }
        public string RoomNo { get; set; }
        public int ProtocolNo { get; set; }
        public int PreRegisterId { get; set; }
        public DateTime? ExitDate { get; set; }
        public int? DepartmentId { get; set; }
        public string InpatientDepartment { get; set; }
        public int? InpatientDepartmentId { get; set; }
        public int? Type { get; set; }
        public string BedNo { get; set; }
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// Age is recomputed on every read by AgeCalculate against the current clock. A missing
        /// BirthDate yields 0, so a value of 0 does not by itself show that the birth date is
        /// known.
        /// </summary>
        public int Age => BirthDate?.AgeCalculate(DateTime.Now) ?? 0;
        public int? MealStatus { get; set; }
    }
}
