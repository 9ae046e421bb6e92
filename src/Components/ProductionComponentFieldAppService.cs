/*
 * Builds the field list by reflecting over the public properties of CreateProductionComponentDto.
 * Each display name is looked up under ProductionComponent plus the property name, so No uses the
 * key ProductionComponentNo.
 */
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Components;

public class ProductionComponentFieldAppService : ProductionAppService, IProductionComponentFieldAppService
{
    public Task<ListResultDto<ProductionComponentFieldDto>> GetListAsync()
    {
        var fields = typeof(CreateProductionComponentDto).GetProperties()
            .Select(x => new ProductionComponentFieldDto { Name = x.Name, DisplayName = L["ProductionComponent" + x.Name] })
            .ToList();
        return Task.FromResult(new ListResultDto<ProductionComponentFieldDto>(fields));
    }
}
