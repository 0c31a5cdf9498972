using Lanronix.Clinical.Utils;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Backend.Tests.Clinical;

/// <summary>
/// The localizer the hosts get from AddLocalization(o => o.ResourcesPath = "Resources"):
/// ResourceManagerStringLocalizerFactory with that option, wrapped as IStringLocalizer&lt;ClinicalResource&gt;.
/// </summary>
internal static class ClinicalLocalizer
{
    /// <summary>
    /// Shared by every test. ResourcesPath must stay "Resources" so lookups resolve through the
    /// same resx layout the hosts use.
    /// </summary>
    public static readonly IStringLocalizer<ClinicalResource> Instance = new StringLocalizer<ClinicalResource>(
        new ResourceManagerStringLocalizerFactory(
            Options.Create(new LocalizationOptions { ResourcesPath = "Resources" }), NullLoggerFactory.Instance));
}
