/*
 * Holds age, weight, creatinine and a nullable Gender, so gender may be left unset.
 */
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto
{
    public class CcInputDto
    {
        public int Age { get; set; }
        public Gender? Gender { get; set; }
        public double Weight { get; set; }
        public double Creatinine { get; set; }
    }
}
