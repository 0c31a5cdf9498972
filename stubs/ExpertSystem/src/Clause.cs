// Stand-in for chen0040.ExpertSystem.Clause / IsClause (cs-expert-system-shell, not served here).
namespace chen0040.ExpertSystem;

public enum IntersectionType
{
    Include,
    MutuallyExclude,
    Unknown
}

/// <summary>A statement "Variable (condition) Value".</summary>
public abstract class Clause
{
    protected Clause(string variable, string value)
    {
        Variable = variable;
        Value = value;
    }

    public string Variable { get; }
    public string Value { get; }

    /// <summary>How this clause relates to another on the same variable.</summary>
    public abstract IntersectionType MatchClause(Clause other);

    public override string ToString() => $"{Variable} = {Value}";
}

/// <summary>Variable is (equals) Value.</summary>
public class IsClause : Clause
{
    public IsClause(string variable, string value) : base(variable, value)
    {
    }

    public override IntersectionType MatchClause(Clause other)
    {
        if (other == null || other.Variable != Variable) return IntersectionType.Unknown;
        return other.Value == Value ? IntersectionType.Include : IntersectionType.MutuallyExclude;
    }
}
