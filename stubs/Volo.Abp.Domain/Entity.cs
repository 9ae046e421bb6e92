// Stand-in for ABP's Entity<TKey> (Volo.Abp.Ddd.Domain, not served here).
namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    public virtual TKey Id { get; set; }
}
