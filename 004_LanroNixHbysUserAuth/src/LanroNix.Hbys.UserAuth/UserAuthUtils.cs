/*
 * Helpers for testing "T" strings, building enum lists from a number, and adding to lists without
 * duplicates.
 */
using LanroNix.Utils.Types;

namespace LanroNix.Hbys.UserAuth
{
    internal static class UserAuthUtils
    {
        /// <summary>
        /// True only for exactly "T"; null, "t" or "F" give false.
        /// </summary>
        public static bool IsBool(this string val) => "T".Equals(val);

        public static List<T> GetEnumSet<T>(decimal? val, bool addAll = false)
            where T : struct, IConvertible
        {
            EnumSet<T> set = new();

            // A positive value is added as a long, and null with addAll fills the whole set. Zero,
            // a negative value, or null without addAll leave the set empty.
            if (val is > 0)
                set.Add(Convert.ToInt64(val!.Value));
            else if (addAll && val == null)
                set.AddAll();

            return set.GetList();
        }

        public static List<T> AddList<T>(this List<T> target, List<T> collection)
        {
            // A null target or null collection changes nothing. For example, target [1,2] plus
            // [2,3,3] becomes [1,2,3].
            if (target != null && collection != null)
                collection.ForEach(f =>
                {
                    if (!target.Contains(f))
                        target.Add(f);
                });

            return target!;
        }

        public static List<T> AddSingle<T>(this List<T> target, T item)
        {
            if (target != null && item != null && !target.Contains(item))
                target.Add(item);

            return target!;
        }
    }
}
