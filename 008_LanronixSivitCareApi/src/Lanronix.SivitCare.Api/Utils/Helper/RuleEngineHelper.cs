/*
 * Evaluates a set of named lambda expressions against one object and returns each rule's outcome.
 * Each key becomes a rule name and its value the expression, all run in a single workflow built
 * fresh on every call.
 */
using RulesEngine.Extensions;
using RulesEngine.Models;

namespace Lanronix.SivitCare.Api.Utils.Helper;

public static class RuleEngineHelper
{
    private const string WorkFlowName = "LanronixWorkFlow";

    public static async Task<IEnumerable<RuleResultTree>> Run(IEnumerable<KeyValuePair<string,string>> expression, object data)
    {
        var rule = expression.Select(item => new Rule
        {
            RuleName = item.Key, SuccessEvent = "Valid Rule", ErrorMessage = "Out of expected.", Expression = item.Value,
            RuleExpressionType = RuleExpressionType.LambdaExpression,
        }).ToList();
        
        var workflow = new Workflow
        {
            WorkflowName = WorkFlowName,
            Rules = rule
        };

        var engine = new RulesEngine.RulesEngine(new[] { workflow });

        // Expressions must refer to the object as "data", e.g. "data.Age > 18".
        var rp = new RuleParameter("data", data);

        var result = await engine.ExecuteAllRulesAsync(WorkFlowName, rp);
        return result;
    }
}
