// Stand-in for ABP's EntityNotFoundException (Volo.Abp.Ddd.Domain, not served here).
using System;

namespace Volo.Abp.Domain.Entities;

public class EntityNotFoundException : Exception
{
    public EntityNotFoundException(Type entityType, object id)
        : base($"There is no such an entity. Entity type: {entityType.FullName}, id: {id}")
    {
    }
}
