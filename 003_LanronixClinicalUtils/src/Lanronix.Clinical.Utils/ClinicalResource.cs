using System.Diagnostics.CodeAnalysis;

namespace Lanronix.Clinical.Utils
{
    /// <summary>
    /// In fact Dummy class.
    /// </summary>
    [SuppressMessage("Design", "CA1052:Static holder types should be static", Justification = "Class type is checked at runtime")]
    public class ClinicalResource { }
}
