/*
 * Builds a rule-based inference engine that assigns a care level of "1", "2" or "3" from yes/no
 * facts named after CareLevelRuleType members. GetCareLevelInferenceEngine creates the engine and
 * fills it through three private helpers, one per level. Each helper chains calls to the private
 * AddRule extension. AddRule turns a dictionary of conditions into one rule whose antecedents are
 * "name is value" clauses and whose consequent sets the variable "level".
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Utils.Extensions
{
    public static class RuleInferenceEngineExtension
    {
        /// <summary>
        /// Creates a new engine on every call, so no rules are shared between callers. All 18 rules
        /// are registered before the engine is returned.
        /// </summary>
        public static chen0040.ExpertSystem.RuleInferenceEngine GetCareLevelInferenceEngine()
        {
            chen0040.ExpertSystem.RuleInferenceEngine engine = new();

            // Rules are added as level three, then two, then one. Each helper is an extension
            // method that adds to this same engine instance.
            engine.AddLevelThree();
            engine.AddLevelTwo();
            engine.AddLevelOne();


            return engine;

        }
        /// <summary>
        /// Registers nine rules that conclude level "3". On the NecessitatesPain "true" path,
        /// Diabetes "true" gives 3, and so does Diabetes "false" with SkinSusceptibility "true".
        /// With NecessitatesPain "false", Necessitates "true" plus VisionDisorder "true" gives 3.
        /// With both "false", SmokingPerson "true" gives 3.
        /// </summary>
        private static void AddLevelThree(this chen0040.ExpertSystem.RuleInferenceEngine rie)
        {
            // Later rules restate the "false" answers that lead to them. For example, Three4 needs
            // SmokingPerson "false" with AlcoholConsumption and HearingDisorder both "true".
            // Three5 has a single antecedent, so SpeechDisorders "true" alone concludes 3. Three7
            // and Three8 reach VisionDisorder and SexuallyTransmittedDisease only after every
            // earlier factor is "false".
            rie.AddRule("Three", "3", new Dictionary<CareLevelRuleType, string> {
            {CareLevelRuleType.NecessitatesPain,"true"},
            {CareLevelRuleType.Diabetes,"true"}
            })
            .AddRule("Three1", "3",  new Dictionary<CareLevelRuleType, string>(){
                {CareLevelRuleType.NecessitatesPain,"true"},
                {CareLevelRuleType.Diabetes,"false"},
                {CareLevelRuleType.SkinSusceptibility,"true"}
            })
            .AddRule("Three2", "3", new Dictionary<CareLevelRuleType, string>(){
                {CareLevelRuleType.NecessitatesPain,"false"},
                {CareLevelRuleType.Necessitates,"true"},
                {CareLevelRuleType.VisionDisorder,"true"}
            })
            .AddRule("Three3", "3", new Dictionary<CareLevelRuleType, string>(){
                {CareLevelRuleType.NecessitatesPain,"false"},
                {CareLevelRuleType.Necessitates,"false"},
                {CareLevelRuleType.SmokingPerson,"true"}
            })
            .AddRule("Three4", "3",  new Dictionary<CareLevelRuleType, string>(){
                {CareLevelRuleType.NecessitatesPain,"false"},
                {CareLevelRuleType.Necessitates,"false"},
                {CareLevelRuleType.SmokingPerson,"false"},
                {CareLevelRuleType.AlcoholConsumption,"true"},
                {CareLevelRuleType.HearingDisorder,"true"}
            })
            .AddRule("Three5","3", new Dictionary<CareLevelRuleType, string>{
                {CareLevelRuleType.SpeechDisorders,"true"}
            })
            .AddRule("Three6","3", new Dictionary<CareLevelRuleType, string>{
                {CareLevelRuleType.SpeechDisorders,"false"},
                {CareLevelRuleType.ReasoningCapacity,"true"}
            })
            .AddRule("Three7","3", new Dictionary<CareLevelRuleType, string>{
                {CareLevelRuleType.NecessitatesPain,"false"},
            {CareLevelRuleType.Necessitates,"false"},
            {CareLevelRuleType.SmokingPerson,"false"},
            {CareLevelRuleType.AlcoholConsumption,"false"},
            {CareLevelRuleType.SpeechDisorders,"false"},
            {CareLevelRuleType.ReasoningCapacity,"false"},
            {CareLevelRuleType.VisionDisorder,"true"}
            })

            .AddRule("Three8","3", new Dictionary<CareLevelRuleType, string>{
                {CareLevelRuleType.NecessitatesPain,"false"},
                {CareLevelRuleType.Necessitates,"false"},
                {CareLevelRuleType.SmokingPerson,"false"},
                {CareLevelRuleType.AlcoholConsumption,"false"},
                {CareLevelRuleType.SpeechDisorders,"false"},
                {CareLevelRuleType.ReasoningCapacity,"false"},
                {CareLevelRuleType.VisionDisorder,"false"},
                {CareLevelRuleType.SexuallyTransmittedDisease,"true"}
            });


        }

        /// <summary>
        /// Registers six rules that conclude level "2". For example, NecessitatesPain "true",
        /// Diabetes "false", SkinSusceptibility "false" and AlcoholConsumption "true" match Two.
        /// The same facts with AlcoholConsumption "false" match One instead.
        /// </summary>
        private static void AddLevelTwo(this chen0040.ExpertSystem.RuleInferenceEngine rie)
        {
            // Two1 and Two2 repeat Three2 and Three4 with one factor flipped: VisionDisorder
            // becomes "false" with MobilityLimitation "true", and HearingDisorder becomes "false".
            // Two3 to Two5 extend the all-"false" chain of Three8 with SkinProblems,
            // IntellectualDisability and ProgressiveNeurologicalDiseases in turn.
            rie.AddRule("Two", "2", new Dictionary<CareLevelRuleType, string> {
            {CareLevelRuleType.NecessitatesPain,"true"},
            {CareLevelRuleType.Diabetes,"false"},
            {CareLevelRuleType.SkinSusceptibility,"false"},
            {CareLevelRuleType.AlcoholConsumption,"true"}
            })
            .AddRule("Two1", "2", new Dictionary<CareLevelRuleType, string>(){
                {CareLevelRuleType.NecessitatesPain,"false"},
                {CareLevelRuleType.Necessitates,"true"},
                {CareLevelRuleType.VisionDisorder,"false"},
                {CareLevelRuleType.MobilityLimitation,"true"}
            })
            .AddRule("Two2", "2", new Dictionary<CareLevelRuleType, string>(){
                {CareLevelRuleType.NecessitatesPain,"false"},
                {CareLevelRuleType.Necessitates,"false"},
                {CareLevelRuleType.SmokingPerson,"false"},
                {CareLevelRuleType.AlcoholConsumption,"true"},
                {CareLevelRuleType.HearingDisorder,"false"}
            })
            .AddRule("Two3", "2", new Dictionary<CareLevelRuleType, string>(){
                 {CareLevelRuleType.NecessitatesPain,"false"},
                {CareLevelRuleType.Necessitates,"false"},
                {CareLevelRuleType.SmokingPerson,"false"},
                {CareLevelRuleType.AlcoholConsumption,"false"},
                {CareLevelRuleType.SpeechDisorders,"false"},
                {CareLevelRuleType.ReasoningCapacity,"false"},
                {CareLevelRuleType.VisionDisorder,"false"},
                {CareLevelRuleType.SexuallyTransmittedDisease,"false"},
                {CareLevelRuleType.SkinProblems,"true"}
            })

            .AddRule("Two4", "2", new Dictionary<CareLevelRuleType, string>(){
                 {CareLevelRuleType.NecessitatesPain,"false"},
                {CareLevelRuleType.Necessitates,"false"},
                {CareLevelRuleType.SmokingPerson,"false"},
                {CareLevelRuleType.AlcoholConsumption,"false"},
                {CareLevelRuleType.SpeechDisorders,"false"},
                {CareLevelRuleType.ReasoningCapacity,"false"},
                {CareLevelRuleType.VisionDisorder,"false"},
                {CareLevelRuleType.SexuallyTransmittedDisease,"false"},
                {CareLevelRuleType.SkinProblems,"false"},
                {CareLevelRuleType.IntellectualDisability,"true"}
            })
             .AddRule("Two5", "2", new Dictionary<CareLevelRuleType, string>(){
                 {CareLevelRuleType.NecessitatesPain,"false"},
                {CareLevelRuleType.Necessitates,"false"},
                {CareLevelRuleType.SmokingPerson,"false"},
                {CareLevelRuleType.AlcoholConsumption,"false"},
                {CareLevelRuleType.SpeechDisorders,"false"},
                {CareLevelRuleType.ReasoningCapacity,"false"},
                {CareLevelRuleType.VisionDisorder,"false"},
                {CareLevelRuleType.SexuallyTransmittedDisease,"false"},
                {CareLevelRuleType.SkinProblems,"false"},
                {CareLevelRuleType.IntellectualDisability,"false"},
                {CareLevelRuleType.ProgressiveNeurologicalDiseases,"true"}
            });




        }

        /// <summary>
        /// Registers three rules that conclude level "1". Each one is the all-"false" end of a
        /// branch: the pain branch after AlcoholConsumption, the Necessitates branch after
        /// MobilityLimitation, and the long chain after ProgressiveNeurologicalDiseases.
        /// </summary>
        private static void AddLevelOne(this chen0040.ExpertSystem.RuleInferenceEngine rie)
        {
            rie.AddRule("One", "1", new Dictionary<CareLevelRuleType, string> {
            {CareLevelRuleType.NecessitatesPain,"true"},
            {CareLevelRuleType.Diabetes,"false"},
            {CareLevelRuleType.SkinSusceptibility,"false"},
            {CareLevelRuleType.AlcoholConsumption,"false"},
            })
            .AddRule("One2", "1", new Dictionary<CareLevelRuleType, string>(){
           {CareLevelRuleType.NecessitatesPain,"false"},
                {CareLevelRuleType.Necessitates,"true"},
                {CareLevelRuleType.VisionDisorder,"false"},
                {CareLevelRuleType.MobilityLimitation,"false"}
            })

               .AddRule("One3", "1", new Dictionary<CareLevelRuleType, string>(){
                 {CareLevelRuleType.NecessitatesPain,"false"},
                {CareLevelRuleType.Necessitates,"false"},
                {CareLevelRuleType.SmokingPerson,"false"},
                {CareLevelRuleType.AlcoholConsumption,"false"},
                {CareLevelRuleType.SpeechDisorders,"false"},
                {CareLevelRuleType.ReasoningCapacity,"false"},
                {CareLevelRuleType.VisionDisorder,"false"},
                {CareLevelRuleType.SexuallyTransmittedDisease,"false"},
                {CareLevelRuleType.SkinProblems,"false"},
                {CareLevelRuleType.IntellectualDisability,"false"},
                {CareLevelRuleType.ProgressiveNeurologicalDiseases,"false"}
            });

        }
        /// <summary>
        /// Builds one rule from a condition dictionary, adds it to the engine and returns the same
        /// engine so calls can be chained. It shares its name with the engine's own AddRule method.
        /// C# binds to this extension only for the (name, level, dictionary) argument list, so the
        /// call below with a Rule goes to the instance method. A duplicate key never arrives here,
        /// because the dictionary initializers call Add, which throws on a repeated key.
        /// </summary>
        private static chen0040.ExpertSystem.RuleInferenceEngine AddRule(this chen0040.ExpertSystem.RuleInferenceEngine rie, string name, string level, Dictionary<CareLevelRuleType, string> ruleDef)
        {
            chen0040.ExpertSystem.Rule rule = new(name);
            foreach (var item in ruleDef)
            {
                (CareLevelRuleType ruleType, string valueType) = item;

                // Each entry becomes one antecedent. Its variable is the enum member name, so
                // CareLevelRuleType.Diabetes becomes "Diabetes", and its value is the string
                // exactly as written.
                rule.AddAntecedent(new chen0040.ExpertSystem.IsClause(ruleType.ToString(), valueType));
            }

            // Every rule concludes the same variable "level", holding "1", "2" or "3" as a string.
            rule.setConsequent(new chen0040.ExpertSystem.IsClause("level", level));

            rie.AddRule(rule);

            return rie;
        }
    }
}
