/*
 * Reflection helpers for an enum type parameter T. They turn text back into a member, either by
 * DescriptionAttribute text or by name. They also turn an int or a member into its description
 * text, and list all description texts. The struct and IConvertible constraints also admit
 * non-enum types, so most methods check typeof(T).IsEnum at run time and throw
 * InvalidOperationException otherwise. GetEnum and GetEnumDescription(T) skip that check.
 */
using System.ComponentModel;
using System.Reflection;
using LanroNix.Utils.Types;

namespace LanroNix.Inpatient.Ef.Entities.Utils;

/// <summary>
/// enumlara bakıp description döndürür
/// </summary>
/// <typeparam name="T"></typeparam>
public class RalletraEnum<T> where T : struct, IConvertible
{
    public static T GetValueFromDescription(string description)
    {
        Type type = typeof(T);
        if (!type.IsEnum) throw new InvalidOperationException();
        foreach (FieldInfo field in type.GetFields())
            if (Attribute.GetCustomAttribute(field,
                    typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
            {
                // A member that has a DescriptionAttribute is matched only by that text, never by
                // its name; only members without one are compared by name. If nothing matches, an
                // ArgumentException is thrown.
                if (attribute.Description == description) return (T)field.GetValue(null)!;
            }
            else
            {
                if (field.Name == description) return (T)field.GetValue(null)!;
            }

        throw new ArgumentException("Not found.", nameof(description));
    }

    public static T GetValueFromName(string name)
    {
        if (!typeof(T).IsEnum) throw new InvalidOperationException();

        EnumSet<T> lSet = new();
        lSet.AddAll();

        // Accepts an exact match or a match ignoring case through ToUpper; the first matching
        // member from the set filled by AddAll is returned.
        foreach (T en in lSet)
            if (en.ToString() == name || en.ToString().ToUpper() == name.ToUpper())
                return en;

        throw new ArgumentException("Not found.", nameof(name));
    }

    public static T GetEnum(int? value)
    {
        // Null becomes 0. The int is boxed and then unboxed as T, which works for enums whose
        // underlying type is int.
        return (T)(object)(value ?? 0);
    }

    public static string GetEnumDescription(T aEnumValue)
    {
        // A value that is not a single named member, such as an undefined 42, has no matching
        // field and gives "". A member without a DescriptionAttribute gives its own name.
        FieldInfo? fi = aEnumValue.GetType().GetField(aEnumValue.ToString());

        if (fi == null) return "";
        if (Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute), true) is DescriptionAttribute
            attributes) return attributes.Description;

        return aEnumValue.ToString();
    }

    public static string GetEnumDescription(int? value)
    {
        if (!typeof(T).IsEnum) throw new InvalidOperationException();

        return GetEnumDescription(GetEnum(value));
    }

    public static IList<string> GetEnumValuesDescription()
    {
        Type type = typeof(T);
        if (!type.IsEnum) throw new InvalidOperationException();

        List<string> descs = new();

        // Members without a DescriptionAttribute are skipped, so the list can be shorter than the
        // number of members.
        foreach (FieldInfo field in type.GetFields())
            if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                descs.Add(attribute.Description);

        return descs;
    }
}
