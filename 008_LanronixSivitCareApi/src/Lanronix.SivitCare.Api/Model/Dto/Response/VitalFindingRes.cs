/*
 * Adds a read-only index computed from the inherited Agirlik and Boy.
 */
using Lanronix.SivitCare.Ef.Entities;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

public class VitalFindingRes : VitalFinding
{
    public decimal Vki
    {
        get
        {
            // A Boy of zero returns 0 early. Otherwise Agirlik/1000 is divided by (Boy/100)
            // squared, null becomes 0, and the result is rounded to two places.
            if (Boy == 0) return 0;
            var kilo = Agirlik / 1000;
            var boyMetre = Boy / 100;
            var denge = boyMetre * Boy / 100;
            var result = kilo / denge;
            return (decimal)Math.Round((double)(result ?? 0), 2);
        }
    }
}
