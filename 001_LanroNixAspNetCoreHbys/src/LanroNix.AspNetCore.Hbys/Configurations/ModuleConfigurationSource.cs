using LanroNix.AspNetCore.Hbys.Options;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace LanroNix.AspNetCore.Hbys.Configurations;

/// <summary>
/// Configuration source that hands its host context and options action to a new
/// ModuleConfigurationProvider on every build, so the action runs again whenever that provider
/// loads.
/// </summary>
public class ModuleConfigurationSource : IConfigurationSource
{
	private readonly HostBuilderContext _context;
	private readonly Action<ModuleOptions> _optionAction;
        
	public ModuleConfigurationSource(HostBuilderContext context, Action<ModuleOptions> optionAction)
	{
		_context = context;
		_optionAction = optionAction;
	}

	public IConfigurationProvider Build(IConfigurationBuilder builder)
	{
		return new ModuleConfigurationProvider(_context, _optionAction);
	}
}
