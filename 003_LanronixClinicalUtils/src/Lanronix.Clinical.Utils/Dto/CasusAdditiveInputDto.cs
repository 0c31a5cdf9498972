/*
 * Holds hemodynamic, respiratory, renal, liver and platelet values, device and intubation flags,
 * and a NeurologicalState as one input record. CasusLogisticInputDto extends it with an ICU day,
 * so both share these members.
 */
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto
{
    public class CasusAdditiveInputDto
    {
        public double LacticAcid { get; set; }
        public double MaxCvp { get; set; }
        public double HeartRate { get; set; }
        public double MeanArterialPressure { get; set; }
        public bool HasIntraAorticBalloonPump { get; set; }
        public bool HasVentricularAssistDevice { get; set; }
        public bool IsIntubated { get; set; }
        public double Fio2 { get; set; }
        public double Pao2 { get; set; }
        public double Creatinine { get; set; }
        public bool HasDialysis { get; set; }
        public double Bilirubin { get; set; }
        public double Platelets { get; set; }
        public NeurologicalState NeurologicalState { get; set; }
    }
}
