// Stand-in for the pedestal service of the Zalvotia prefabrication-yard module (not served here):
// the pedestals come from the setting PrefabricationYard:Pedestals.
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.PrefabricationYard.Pedestals.Dtos;

namespace Zalvotia.Ics.PrefabricationYard.Pedestals;

public class PrefabricationYardPedestalAppService : IPrefabricationYardPedestalAppService, ITransientDependency
{
    private readonly IConfiguration _configuration;

    public PrefabricationYardPedestalAppService(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public Task<ListResultDto<PrefabricationYardPedestalDto>> GetAllListAsync()
    {
        var pedestals = _configuration.GetSection("PrefabricationYard:Pedestals").Get<List<PrefabricationYardPedestalDto>>();
        return Task.FromResult(new ListResultDto<PrefabricationYardPedestalDto>(pedestals ?? new()));
    }
}
