using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using LanroNix.Utils.Types;
using Microsoft.OpenApi.Extensions;

namespace Lanronix.SivitCare.Api.Utils.Extensions;
/// <summary>
/// Enum Extension
/// </summary>
public static class EnumExtension
{
    public static T? GetAttribute<T>(this Enum enumeration) where T : Attribute
    {
        return enumeration.GetAttributeOfType<T>();
    }

    /// <summary>
    /// List<T> type'ý EnumSet value ye çevirir.
    /// </summary>
    /// <param name="list"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static long? GetEnumValue<T>(this List<T> list) where T : struct, IConvertible
    {
        // A null or empty list gives null, not a value of zero.
        return list?.Count > 0 ? new EnumSet<T>(list?.ToArray()).GetValue() : default(long?);
    }

    /// <summary>
    /// long type'ý List<T> e çevirir
    /// </summary>
    /// <param name="value"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static List<T> GetEnumList<T>(this long? value) where T : struct, IConvertible
    {
        // Null, zero or negative input gives a null list, not an empty one.
        return value > 0 ? new EnumSet<T>(value.Value).GetList() : null;
    }

    /// <summary>
    /// value'yu string desc ciksislerindan alýp Listeye cevirir
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static List<T> GetEnumListByDesc<T>(this string[] value) where T : struct, Enum, IConvertible
    {
        // Every member of T must carry a DescriptionAttribute, or the lookup below has no
        // Description to read.
        var result = new EnumSet<T>(true);
        foreach (var enm in result)
        {
            // Matching is exact and case-sensitive against the Description text. Members whose
            // text is absent from the input are removed.
            if (!value.Contains(enm.GetAttribute<DescriptionAttribute>().Description))
                result.Remove(enm);
        }
        return result.GetList();
    }

    /// <summary>
    /// Gelen {brans1, brans2} list'i " brans1, brans2 " seklinde string devgerini döndürür
    /// </summary>
    public static string GetEnumValueDesc<T>(this List<T> list) where T : struct, Enum, IConvertible
        
    {
        // A null or empty list returns an empty string.
        if (list == null || list.Count == 0)
            return "";

        var result = new EnumSet<T>(list?.ToArray());
        var stext = new StringBuilder();
        foreach (var enm in result)
        {
            // The separator goes only before the second and later items, so two members give "A,
            // B".
            stext.Append((stext.Length == 0 ? "" : ", ") + enm.GetAttribute<DescriptionAttribute>().Description);
        }
        return stext.ToString();
    }
}
