/*
 * Attribute that holds a single string key for a field or a property, set once in the constructor
 * and readable through reflection.
 */
namespace Lanronix.SivitCare.Ef.Entities.Attribute;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class LocalizerAttribute : System.Attribute
{
    public LocalizerAttribute(string name)
    {
        Key = name;
    }

    public string Key { get; }
}
