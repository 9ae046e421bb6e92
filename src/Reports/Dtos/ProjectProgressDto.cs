/*
 * Per project: component total, count with in-storage time, and percentage.
 */
using System;

namespace Zalvotia.Ics.Production.Reports.Dtos;

public class ProjectProgressDto
{
    public Guid ProjectId { get; set; }

    public string ProjectName { get; set; }

    public int AllCount { get; set; }

    public int CompletedCount { get; set; }

    public double Progress { get; set; }
}
