// Stand-in for ABP's CrudAppService (Volo.Abp.Ddd.Application, not served here): get, paged list
// through an overridable filtered query, create, update and delete over a repository.
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.Application.Services;

public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    : ApplicationService, ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    where TEntity : Entity<TKey>
    where TGetListInput : PagedResultRequestDto
{
    protected IRepository<TEntity, TKey> Repository { get; }

    protected CrudAppService(IRepository<TEntity, TKey> repository)
    {
        Repository = repository;
    }

    public virtual async Task<TEntityDto> GetAsync(TKey id)
    {
        return ObjectMapper.Map<TEntity, TEntityDto>(await Repository.GetAsync(id));
    }

    /// <summary>
    /// Unlike ABP's CrudAppService, this stub checks no permission policy and applies no sorting
    /// before Skip and Take.
    /// </summary>
    public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
    {
        var query = await CreateFilteredQueryAsync(input);
        var totalCount = await query.CountAsync();
        var entities = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<TEntityDto>(totalCount, entities.Select(ObjectMapper.Map<TEntity, TEntityDto>).ToList());
    }

    protected virtual async Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input)
    {
        return await Repository.GetQueryableAsync();
    }

    public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
    {
        // The entity is inserted as mapped, whereas ABP first gives an empty Guid key a generated
        // value.
        var entity = await Repository.InsertAsync(ObjectMapper.Map<TCreateInput, TEntity>(input));
        return ObjectMapper.Map<TEntity, TEntityDto>(entity);
    }

    public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
    {
        var entity = await Repository.GetAsync(id);
        ObjectMapper.Map(input, entity);
        return ObjectMapper.Map<TEntity, TEntityDto>(await Repository.UpdateAsync(entity));
    }

    public virtual Task DeleteAsync(TKey id)
    {
        return Repository.DeleteAsync(id);
    }
}
