/*
 * Report window, start inclusive and end exclusive, plus optional project filter.
 */
using System;

namespace Zalvotia.Ics.Production.Reports.Dtos;

public class ProductionReportMonthlyRequestDto
{
    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }

    public Guid? ProjectId { get; set; }
}
