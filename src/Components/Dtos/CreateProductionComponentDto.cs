/*
 * Carries the fields needed to create one production component. It is used by the CRUD create and
 * by CreateListAsync, and its property names also drive the field list of
 * ProductionComponentFieldAppService.
 */
using System;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class CreateProductionComponentDto
{
    public Guid ProjectId { get; set; }

    public string ProjectName { get; set; }

    public Guid UnitProjectId { get; set; }

    public string UnitProjectName { get; set; }

    public Guid PartProjectId { get; set; }

    public string PartProjectName { get; set; }

    public string Type { get; set; }

    public string No { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public double CubicMeter { get; set; }
}
