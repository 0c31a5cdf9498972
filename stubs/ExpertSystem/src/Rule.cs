// Stand-in for chen0040.ExpertSystem.Rule (cs-expert-system-shell, not served here).
namespace chen0040.ExpertSystem;

/// <summary>IF all antecedents THEN consequent.</summary>
public class Rule
{
    private readonly List<Clause> _antecedents = new();

    public Rule(string name) => Name = name;

    public string Name { get; }
    public IReadOnlyList<Clause> Antecedents => _antecedents;
    public Clause Consequent { get; private set; }

    public void AddAntecedent(Clause antecedent) => _antecedents.Add(antecedent);

    // The package spells the setter this way.
    public void setConsequent(Clause consequent) => Consequent = consequent;

    public Clause getConsequent() => Consequent;

    public override string ToString() =>
        $"{Name}: IF {string.Join(" AND ", _antecedents)} THEN {Consequent}";
}
