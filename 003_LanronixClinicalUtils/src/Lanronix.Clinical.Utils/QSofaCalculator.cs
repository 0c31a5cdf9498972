/*
 * Counts how many of the three boolean criteria in a QSofaInputDto are true and sets HighRisk when
 * at least two hold, so one true criterion gives false and two or three give true.
 */
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils
{
    public static class QSofaCalculator
    {
        public static QSofaResultDto Calculate(QSofaInputDto input)
        {
            int criteriaMet = 0;
            if (input.IsGCSlessThan15) { criteriaMet++; }
            if (input.IsRespiratoryRateGreaterOrEqualsThan22) { criteriaMet++; }
            if (input.IsSystolicBPLessOrEqualsThan100) { criteriaMet++; }

            return new QSofaResultDto
            {
                HighRisk = criteriaMet >= 2
            };
        }
    }
}
