using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils
{
    public static class QSofaCalculator
    {
        public static QSofaResultDto Calculate(QSofaInputDto input)
        {
            int calc = 0;
            if (input.IsGCSlessThan15) { calc++; }
            if (input.IsRespiratoryRateGreaterOrEqualsThan22) { calc++; }
            if (input.IsSystolicBPLessOrEqualsThan100) { calc++; }

            return new QSofaResultDto
            {
                HighRisk = calc >= 2
            };
        }
    }
}
