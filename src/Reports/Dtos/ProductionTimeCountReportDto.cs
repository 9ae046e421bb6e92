/*
 * Component count for one month, keyed by that month's first day.
 */
using System;

namespace Zalvotia.Ics.Production.Reports.Dtos;

public class ProductionTimeCountReportDto
{
    public DateTime Time { get; set; }

    public int Count { get; set; }
}
