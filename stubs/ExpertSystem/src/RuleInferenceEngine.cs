// Stand-in for chen0040.ExpertSystem.RuleInferenceEngine (cs-expert-system-shell, not served here).
// Forward chaining over a working memory of facts: rules whose antecedents all hold fire and add their
// consequent as a new fact, until nothing changes.
namespace chen0040.ExpertSystem;

public class RuleInferenceEngine
{
    private readonly List<Rule> _rules = new();
    private readonly List<Clause> _facts = new();

    public void AddRule(Rule rule) => _rules.Add(rule);

    public void AddFact(Clause fact)
    {
        // A newer fact on a variable replaces a contradicting older one.
        _facts.RemoveAll(f => f.MatchClause(fact) == IntersectionType.MutuallyExclude);
        if (!IsFact(fact)) _facts.Add(fact);
    }

    public bool IsFact(Clause clause) => _facts.Any(f => f.MatchClause(clause) == IntersectionType.Include);

    /// <summary>
    /// Runs forward chaining and returns the conclusion on <paramref name="goalVariable"/> given by the first rule
    /// (in the order the rules were added) that fired for it, or null. Antecedents of the goal's rules that no fact
    /// decides are added to <paramref name="unprovedConditions"/>.
    /// </summary>
    public Clause Infer(string goalVariable, List<Clause> unprovedConditions)
    {
        var fired = ForwardChain();

        var conclusion = _rules
            .Where(r => r.Consequent?.Variable == goalVariable && fired.Contains(r))
            .Select(r => r.Consequent)
            .FirstOrDefault();

        if (conclusion == null && unprovedConditions != null)
        {
            foreach (var antecedent in _rules.Where(r => r.Consequent?.Variable == goalVariable)
                         .SelectMany(r => r.Antecedents))
            {
                var decided = _facts.Any(f => f.Variable == antecedent.Variable);
                if (!decided && !unprovedConditions.Any(u => u.Variable == antecedent.Variable && u.Value == antecedent.Value))
                    unprovedConditions.Add(antecedent);
            }
        }

        return conclusion;
    }

    /// <summary>Fires rules until the working memory no longer grows; returns the rules that fired.</summary>
    public HashSet<Rule> ForwardChain()
    {
        var fired = new HashSet<Rule>();
        bool changed;
        do
        {
            changed = false;
            foreach (var rule in _rules)
            {
                if (fired.Contains(rule) || rule.Consequent == null) continue;
                if (!rule.Antecedents.All(IsFact)) continue;

                fired.Add(rule);
                if (!IsFact(rule.Consequent))
                {
                    _facts.Add(rule.Consequent);
                    changed = true;
                }
            }
        } while (changed);

        return fired;
    }
}
