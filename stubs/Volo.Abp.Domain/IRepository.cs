// Stand-in for ABP's IRepository<TEntity, TKey> (Volo.Abp.Ddd.Domain, not served here).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

/// <summary>
/// No method takes autoSave or cancellation arguments, unlike ABP's.
/// </summary>
public interface IRepository<TEntity, TKey> where TEntity : Entity<TKey>
{
    Task<IQueryable<TEntity>> GetQueryableAsync();

    Task<TEntity> GetAsync(TKey id);

    Task<TEntity> FindAsync(TKey id);

    Task<TEntity> InsertAsync(TEntity entity);

    Task InsertManyAsync(IEnumerable<TEntity> entities);

    Task<TEntity> UpdateAsync(TEntity entity);

    Task UpdateManyAsync(IEnumerable<TEntity> entities);

    Task DeleteAsync(TKey id);
}
