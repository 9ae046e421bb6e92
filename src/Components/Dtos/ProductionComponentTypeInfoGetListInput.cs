/*
 * Paged filter for type-info records; a null PartProjectId matches every part project.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionComponentTypeInfoGetListInput : PagedResultRequestDto
{
    public Guid? PartProjectId { get; set; }
}
