/*
 * Per project, unit project, part project and straddle type: counts of all, planned, in-storage,
 * out-of-storage and currently held components, and the in-storage percentage.
 */
using System;

namespace Zalvotia.Ics.Production.Reports.Dtos;

public class ProjectCountListDto
{
    public Guid ProjectId { get; set; }

    public string ProjectName { get; set; }

    public Guid UnitProjectId { get; set; }

    public string UnitProjectName { get; set; }

    public Guid PartProjectId { get; set; }

    public string PartProjectName { get; set; }

    public string StraddleType { get; set; }

    public double Progress { get; set; }

    public int AllCount { get; set; }

    public int PlanCount { get; set; }

    public int InStorageCount { get; set; }

    public int OutStorageCount { get; set; }

    public int CurrentCount { get; set; }
}
