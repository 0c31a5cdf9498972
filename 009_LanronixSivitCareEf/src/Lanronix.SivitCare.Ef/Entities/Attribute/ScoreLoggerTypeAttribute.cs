/*
 * Attribute for fields that stores one Type, set once in the constructor and read-only afterwards.
 */
namespace Lanronix.SivitCare.Ef.Entities.Attribute;

[AttributeUsage(AttributeTargets.Field )]
public class ScoreLoggerTypeAttribute : System.Attribute
{
    public ScoreLoggerTypeAttribute( Type type)
    {
        Type = type;
    }
    public Type Type { get; }
}
