/*
 * Matches only GelirKodu 2561, one above the top of BedSpecification's range of 2048 to 2560; a
 * null code never equals it.
 */
using System;
using System.Linq.Expressions;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Specification.Base;

namespace Lanronix.SivitCare.Ef.Specification
{
    public class ServiceSpecification : Specification<VYuklenenHizmetler>
    {
        public override Expression<Func<VYuklenenHizmetler, bool>> Expression()
        {
            return w => w.GelirKodu == 2561;
        }
    }
}
