/*
 * One day's count from CountByDay; Time is the calendar date, with its time part at midnight.
 */
using System;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionComponentTimeCountReportDto
{
    public DateTime Time { get; set; }

    public int Count { get; set; }
}
