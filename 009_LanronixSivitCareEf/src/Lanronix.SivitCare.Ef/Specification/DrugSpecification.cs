/*
 * Matches GelirKodu 257, 259 or 260, leaving 258 to ConsumableSpecification; a null code becomes 0
 * and is excluded.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Specification.Base;

namespace Lanronix.SivitCare.Ef.Specification
{
    public class DrugSpecification : Specification<VYuklenenHizmetler>
    {
        public override Expression<Func<VYuklenenHizmetler, bool>> Expression()
        {
            var drug = new[] { 257, 259, 260 };
            return w => drug.Contains(w.GelirKodu ?? 0);
        }
    }
}
