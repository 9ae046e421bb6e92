/*
 * Totals: all components, those in storage, and their summed volume.
 */
namespace Zalvotia.Ics.Production.Reports.Dtos;

public class GetTotlaCountDto
{
    public int AllCount { get; set; }

    public int CompletedCount { get; set; }

    public double CompletedCubicMeter { get; set; }
}
