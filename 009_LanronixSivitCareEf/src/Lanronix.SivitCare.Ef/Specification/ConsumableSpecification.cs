/*
 * Matches GelirKodu 258 or 261.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Specification.Base;

namespace Lanronix.SivitCare.Ef.Specification
{
    public class ConsumableSpecification : Specification<VYuklenenHizmetler>
    {
        public override Expression<Func<VYuklenenHizmetler, bool>> Expression()
        {
            var consumable = new[] { 258, 261 };
            // The ?? operator turns a null code into 0, which is not in the array, so a null code
            // never matches; for example, 261 gives true and 262 gives false.
            return w => consumable.Contains(w.GelirKodu ?? 0);
        }
    }
}
