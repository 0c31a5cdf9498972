/*
 * Groups vital signs, blood values, age, Glasgow coma scale, organ-failure flags, an optional
 * SurgeryType and a diagnostic category weight into one mutable input record. Every member is a
 * plain auto-property with no checks, so values arrive exactly as a caller sets them.
 */
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto
{
    public class ApacheInputDto
    {
        public double Temp { get; set; }
        public int RespiratoryRate { get; set; }
        public double SerumHCO3 { get; set; }
        public double Potassium { get; set; }
        public double Hematocrit { get; set; }
        public int Age { get; set; }
        public int MeanArterialPressure { get; set; }
        public int O2 { get; set; }
        public double Fio2 { get; set; }
        public double ArterialPh { get; set; }
        public bool HasAcuteRenalFailure { get; set; }
        public double Creatinine { get; set; }
        public double WBC { get; set; }
        public int HeartRate { get; set; }
        public double PaO2 { get; set; }
        public int Sodium { get; set; }
        public int GlasgowComaScale { get; set; }
        public bool HasSevereOrganFailureHistory { get; set; }
        public SurgeryType? TypeOfSurgery { get; set; }
        public double DiagnosticCategoryWeight { get; set; }
    }
}
