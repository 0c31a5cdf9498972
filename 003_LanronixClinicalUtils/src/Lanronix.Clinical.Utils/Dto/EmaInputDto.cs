/*
 * Holds twelve double values, from body temperature and organ-system signs to leukocyte, platelet
 * and other laboratory measures, as one mutable input record with no checks of its own.
 */
namespace Lanronix.Clinical.Utils.Dto
{
    public class EmaInputDto
    {
        public double BodyTemperature { get; set; }
        public double Respiratory { get; set; }
        public double Cardiovascular { get; set; }
        public double Gastrointestinal { get; set; }
        public double SkinAndSubcutaneousLesions { get; set; }
        public double NonSpecific { get; set; }
        public double LeukocyteCount { get; set; }
        public double ImmatureTotalNeutrophilRatio { get; set; }
        public double PlateletCount { get; set; }
        public double CrpOrProcalcitonin { get; set; }
        public double BloodSugarFollowUp { get; set; }
        public double MetabolicAcidosis { get; set; }
    }
}
