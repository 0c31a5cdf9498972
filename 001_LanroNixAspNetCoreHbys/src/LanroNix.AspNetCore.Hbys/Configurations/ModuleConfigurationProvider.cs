using LanroNix.AspNetCore.Hbys.Options;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace LanroNix.AspNetCore.Hbys.Configurations;

/// <summary>
/// Fills configuration keys under LanroNix:Hbys:Module from a ModuleOptions object that the
/// supplied action populates on each Load. Code is stored as its ToString text, while Name and
/// Developer go in as they are.
/// </summary>
public class ModuleConfigurationProvider : ConfigurationProvider
{
	private readonly HostBuilderContext _context;
	private readonly Action<ModuleOptions> _optionAction;

	public ModuleConfigurationProvider(HostBuilderContext context, Action<ModuleOptions> optionAction)
	{
		_context = context;
		_optionAction = optionAction;
	}

	public override void Load()
	{
		var options = new ModuleOptions();
		
		_optionAction.Invoke(options);
		
		Set("LanroNix:Hbys:Module:Code", options.Code.ToString());
		Set("LanroNix:Hbys:Module:Name", options.Name);
		Set("LanroNix:Hbys:Module:Developer", options.Developer);
	}
}
