/*
 * Lets one predicate serve both as an expression for LINQ query translation and, through Is, as an
 * in-memory check; Is compiles a fresh delegate on each call.
 */
using System;
using System.Linq.Expressions;

namespace Lanronix.SivitCare.Ef.Specification.Base
{
    public abstract class Specification<T> : ISpecification<T>
    {
        public abstract Expression<Func<T, bool>> Expression();

        public bool Is(T entity)
        {
            return Expression()
                .Compile()
                .Invoke(entity);
        }
    }
}
