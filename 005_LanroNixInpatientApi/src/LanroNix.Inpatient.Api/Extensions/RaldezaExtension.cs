/*
 * List helpers: one builds enum values from a nullable numeric code through EnumSet, the other
 * appends missing items.
 */
using LanroNix.Utils.Types;
using System;
using System.Collections.Generic;

namespace LanroNix.Inpatient.Api.Extensions
{
    public static class RaldezaExtension
    {
        public static List<T> GetEnumSet<T>(this decimal? val, bool addAll = false) where T : struct, IConvertible
        {
            EnumSet<T> enums = new();
            // Positive adds that one code; zero or negative adds nothing; null calls AddAll only
            // when addAll is set.
            if (val > 0)
                enums.Add(Convert.ToInt64(val.Value));
            else if (addAll && !val.HasValue)
                enums.AddAll();

            return enums.GetList();
        }

        /// <summary>
        /// Shortcut Faster Alternative Way for 'target.AddRange(collection.Where(w => !target.Contains(w))) ' methode.
        /// </summary>
        public static List<T> AddList<T>(this List<T> target, List<T> collection)
        {
            if (target == null || collection == null) return target;

            collection.ForEach(f =>
            {
                // Keeps target order and skips items already present, including repeats within
                // collection.
                if (!target.Contains(f))
                    target.Add(f);
            });

            return target;
        }
    }
}
