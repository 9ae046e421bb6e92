/*
 * Optional project filter; null reports on every project.
 */
using System;

namespace Zalvotia.Ics.Production.Reports.Dtos;

public class ProjectCountListRequestDto
{
    public Guid? ProjectId { get; set; }
}
