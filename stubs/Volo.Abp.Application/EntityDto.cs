// Stand-in for ABP's EntityDto<TKey> (Volo.Abp.Ddd.Application.Contracts, not served here).
namespace Volo.Abp.Application.Dtos;

public abstract class EntityDto<TKey>
{
    public TKey Id { get; set; }
}
