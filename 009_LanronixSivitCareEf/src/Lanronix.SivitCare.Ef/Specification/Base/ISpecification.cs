/*
 * A condition on T, given as a query expression and as an in-memory entity test.
 */
using System;
using System.Linq.Expressions;

namespace Lanronix.SivitCare.Ef.Specification.Base
{
    public interface ISpecification<T>
    {
        Expression<Func<T, bool>> Expression();

        bool Is(T entity);
    }
}
