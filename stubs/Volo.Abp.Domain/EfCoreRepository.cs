// Stand-in for ABP's EF Core repository (Volo.Abp.EntityFrameworkCore, not served here): works on
// the DbContext registered as DbContext and saves on each write.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

public class EfCoreRepository<TEntity, TKey> : IRepository<TEntity, TKey> where TEntity : Entity<TKey>
{
    private readonly DbContext _dbContext;

    public EfCoreRepository(DbContext dbContext)
    {
        _dbContext = dbContext;
    }

    public Task<IQueryable<TEntity>> GetQueryableAsync()
    {
        return Task.FromResult<IQueryable<TEntity>>(_dbContext.Set<TEntity>());
    }

    public async Task<TEntity> GetAsync(TKey id)
    {
        return await FindAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);
    }

    public async Task<TEntity> FindAsync(TKey id)
    {
        return await _dbContext.Set<TEntity>().FindAsync(id);
    }

    public async Task<TEntity> InsertAsync(TEntity entity)
    {
        _dbContext.Add(entity);
        // This stub saves at once on each write, whereas ABP leaves saving to the unit of work
        // unless autoSave is set.
        await _dbContext.SaveChangesAsync();
        return entity;
    }

    public async Task InsertManyAsync(IEnumerable<TEntity> entities)
    {
        _dbContext.AddRange(entities);
        await _dbContext.SaveChangesAsync();
    }

    public async Task<TEntity> UpdateAsync(TEntity entity)
    {
        _dbContext.Update(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }

    public async Task UpdateManyAsync(IEnumerable<TEntity> entities)
    {
        _dbContext.UpdateRange(entities);
        await _dbContext.SaveChangesAsync();
    }

    public async Task DeleteAsync(TKey id)
    {
        // An unknown id throws here, while ABP's delete by id just returns.
        _dbContext.Remove(await GetAsync(id));
        await _dbContext.SaveChangesAsync();
    }
}
