/*
 * Explicit values 0 to 3; only DiffuseNeuropathy carries a Description attribute, which holds
 * longer display text.
 */
using System.ComponentModel;

namespace Lanronix.Clinical.Utils.Enums;

public enum NeurologicalState
{
    AdequatOrCooperative = 0,
    ConfusedConversation = 1,
    Sedated = 2,
    [Description("Diffuse Neuropathy includes Signs and Symptoms of Stroke or Cerebral Hemorrhage")]
    DiffuseNeuropathy = 3
}
