/*
 * Holds the single AutoMapper configuration that maps history event entities to their dto.
 */
using AutoMapper;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Ef.Entities;

namespace Lanronix.SivitCare.Api.AutoMapperCfg;

/// <summary>
/// ProjectTo ile kullanılan AutoMapper ayarları (HistoryEventSvc.GetAllAsync).
/// </summary>
public static class AutoMapperCfg
{
    /// <summary>
    /// Lazy builds the configuration once, on the first read of Config, and shares it after that.
    /// </summary>
    private static readonly Lazy<MapperConfiguration> _config = new(() => new MapperConfiguration(cfg =>
    {
        // Active is true only when Aktif is 1; DefinitionName is ignored, so the projection leaves
        // it unset.
        cfg.CreateMap<IcHistoryEvent, HistoryEventDto>()
            .ForMember(d => d.DefinitionId, o => o.MapFrom(s => s.VitalDefinitionId))
            .ForMember(d => d.DefinitionName, o => o.Ignore())
            .ForMember(d => d.Active, o => o.MapFrom(s => s.Aktif == 1))
            .ForMember(d => d.RuleType, o => o.MapFrom(s => s.KuralTipi));
    }));

    public static AutoMapper.IConfigurationProvider Config => _config.Value;
}
