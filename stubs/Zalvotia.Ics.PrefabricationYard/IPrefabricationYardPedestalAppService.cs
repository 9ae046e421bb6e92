// Stand-in for the pedestal service of the Zalvotia prefabrication-yard module (not served here).
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.PrefabricationYard.Pedestals.Dtos;

namespace Zalvotia.Ics.PrefabricationYard.Pedestals;

public interface IPrefabricationYardPedestalAppService
{
    Task<ListResultDto<PrefabricationYardPedestalDto>> GetAllListAsync();
}
