/*
 * Seeds one project and two of its components, then downloads each report as a workbook, opens its
 * first sheet with NPOI and checks titles, cell text, formulas and merged ranges against that
 * seed. Text reads a cell through ToString, so a row or cell that was never created throws, while
 * an empty created cell reads "". Merged compares ranges in A1 notation, so zero-based row 2 is
 * spreadsheet row 3.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Zalvotia.Ics.Production.Tests;

public class ExportApiFactory : ProductionApiFactory
{
    /// <summary>
    /// The Settings writes must come before the Services call below: touching Services builds the
    /// host, and ConfigureWebHost copies Settings only at that point.
    /// </summary>
    public ExportApiFactory()
    {
        // One Guid serves as project, unit and part id, so both seeded rows share all three, which
        // the project-count test expects to see merged.
        var project = Guid.NewGuid();
        (Settings["ProjectManagement:Projects:0:Id"], Settings["ProjectManagement:Projects:0:Name"]) = (project.ToString(), "Bridge");
        Settings["ProjectManagement:Projects:0:Module"] = "Production";
        // Every seeded beam is planned on 2 March 2024 under the same project, unit and part
        // names.
        ProductionComponent Beam(string no, string straddleType, string beamOrder, double cubicMeter) => new()
        {
            ProjectId = project, ProjectName = "Bridge", UnitProjectId = project, UnitProjectName = "Pier", PartProjectId = project,
            PartProjectName = "Span", Type = "T", No = no, StraddleType = straddleType, BeamOrder = beamOrder, CubicMeter = cubicMeter,
            PlanTime = new DateTime(2024, 3, 2)
        };
        // Only C1 also gets a storage time, 5 March; C2 stays planned only.
        var done = Beam("C1", "20m", "B1", 10.5);
        done.InStorageTime = new DateTime(2024, 3, 5);
        using var scope = Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ProductionDbContext>();
        db.AddRange(done, Beam("C2", "30m", "B2", 20));
        db.SaveChanges();
    }
}

public class ExportTests : IClassFixture<ExportApiFactory>
{
    private const string Exports = "/ics/productions/reports/export";
    /// <summary>
    /// EndDate is the day after the period; the progress title shows this range as 2024-03-01 ~
    /// 2024-03-31.
    /// </summary>
    private const string March = "StartDate=2024-03-01&EndDate=2024-04-01";
    private const string Year = "StartDate=2024-01-01&EndDate=2025-01-01";
    private readonly ExportApiFactory _api;

    public ExportTests(ExportApiFactory api)
    {
        _api = api;
    }

    private async Task<ISheet> SheetAsync(string url)
    {
        // GetByteArrayAsync throws on a non-success status, so a failing export fails the test at
        // this call.
        return new HSSFWorkbook(new MemoryStream(await _api.CreateClient().GetByteArrayAsync($"{Exports}/{url}"))).GetSheetAt(0);
    }

    private static string Text(ISheet sheet, int row, int column)
    {
        return sheet.GetRow(row).GetCell(column).ToString();
    }

    private static bool Merged(ISheet sheet, string range)
    {
        return sheet.MergedRegions.Any(x => x.FormatAsString() == range);
    }

    [Fact]
    public async Task ProjectCount_merges_the_rows_of_one_project_unit_and_part()
    {
        var sheet = await SheetAsync("project-count");
        Assert.Equal(("项目生产统计", "项目工程"), (Text(sheet, 0, 0), Text(sheet, 1, 0)));
        // Rows 2 and 3 hold the two beams, at 100.00% and 0.00% respectively, and their project,
        // unit and part cells are merged over both rows.
        Assert.Equal(("Bridge", "100.00%", "0.00%"), (Text(sheet, 2, 0), Text(sheet, 2, 4), Text(sheet, 3, 4)));
        Assert.True(Merged(sheet, "A3:A4") && Merged(sheet, "B3:B4") && Merged(sheet, "C3:C4"));
    }

    [Fact]
    public async Task Progress_has_the_period_title_and_volume_formulas()
    {
        var sheet = await SheetAsync($"progress/Monthly?{March}");
        Assert.Equal("生产进度月报（2024-03-01 ~ 2024-03-31）", Text(sheet, 0, 0));
        Assert.Equal("上月累计完成", Text(sheet, 1, 5));
        Assert.Equal(("B1", 10.5, 1.0), (Text(sheet, 2, 2), sheet.GetRow(2).GetCell(3).NumericCellValue, sheet.GetRow(2).GetCell(7).NumericCellValue));
        Assert.Equal(("D3*H3", "SUM(I3:I4)"), (sheet.GetRow(2).GetCell(8).CellFormula, sheet.GetRow(2).GetCell(9).CellFormula));
        Assert.True(Merged(sheet, "A3:A4") && Merged(sheet, "J3:J4"));
    }

    [Fact]
    public async Task ProcessQuery_lists_each_component_with_its_step_dates()
    {
        var sheet = await SheetAsync("process-query");
        Assert.Equal(("工序查询", "存梁时间"), (Text(sheet, 0, 0), Text(sheet, 1, 12)));
        // Column 3 holds the plan date and column 12 the storage date, which is empty for C2
        // because it was never stored.
        Assert.Equal(("C1", "2024-03-02", "2024-03-05", "C2", ""), (Text(sheet, 2, 0), Text(sheet, 2, 3), Text(sheet, 2, 12), Text(sheet, 3, 0), Text(sheet, 3, 12)));
    }

    [Fact]
    public async Task MonthlyStatement_counts_a_day_a_column_under_the_day_numbers()
    {
        // Day 1 sits in column 5 (F), so day d lands in column d + 4: C1's storage on 5 March
        // shows as 1 in column 9. Column 36 holds the count and columns 37 and 38 the volume 10.5,
        // and F2:O2 spans days 1 to 10.
        var sheet = await SheetAsync($"monthly-statemnt?{March}");
        Assert.Equal(("月度生产报表", "上旬", "件数"), (Text(sheet, 0, 0), Text(sheet, 1, 5), Text(sheet, 2, 36)));
        Assert.Equal((1.0, 5.0), (sheet.GetRow(2).GetCell(5).NumericCellValue, sheet.GetRow(2).GetCell(9).NumericCellValue));
        Assert.Equal(("1", "1", "10.5", "10.5"), (Text(sheet, 3, 9), Text(sheet, 3, 36), Text(sheet, 3, 37), Text(sheet, 3, 38)));
        Assert.True(Merged(sheet, "F2:O2") && Merged(sheet, "B4:B5"));
    }

    [Fact]
    public async Task YearlyStatement2_has_a_column_a_month_below_the_shifted_header()
    {
        // The header is shifted down, so row 2 holds the column titles, with month 3 in column 6.
        // Each beam row joins straddle type and beam order, so C1 reads 20mB1 and counts 1 under
        // month 3.
        var sheet = await SheetAsync($"yearly-statemnt2?{Year}");
        Assert.Equal(("年度生产报表", "序号", "3"), (Text(sheet, 0, 0), Text(sheet, 2, 0), Text(sheet, 2, 6)));
        Assert.Equal(("20mB1", "1", "30mB2"), (Text(sheet, 6, 1), Text(sheet, 6, 6), Text(sheet, 7, 1)));
    }

    [Fact]
    public async Task YearlyStatement_builds_a_block_a_project_with_sums_and_signatures()
    {
        var sheet = await SheetAsync("yearly-statemnt?StartDate=2024-01-01&EndDate=2024-12-31");
        // Month columns start at column 4 (E) with the period's first month, so January is E,
        // March G and December P, and the year title E3:P3 spans all twelve. Row 8 sums the two
        // beam rows, and the signature labels sit in column 19 (T).
        Assert.Equal(("预制梁年度生产统计表", "2024年", "Bridge"), (Text(sheet, 0, 0), Text(sheet, 2, 4), Text(sheet, 5, 0)));
        Assert.Equal(("1", "3", "12"), (Text(sheet, 4, 4), Text(sheet, 4, 6), Text(sheet, 4, 15)));
        Assert.Equal(("20mB1", "1", "10.50"), (Text(sheet, 6, 1), Text(sheet, 6, 6), Text(sheet, 6, 17)));
        Assert.Equal(("合计", "SUM(E7:E8)"), (Text(sheet, 8, 1), sheet.GetRow(8).GetCell(4).CellFormula));
        Assert.Equal(("制表日期：", "生产经理："), (Text(sheet, 9, 19), Text(sheet, 11, 19)));
        Assert.True(Merged(sheet, "A1:T1") && Merged(sheet, "E3:P3") && Merged(sheet, "Q3:R3"));

        // A period from November 2023 to March 2024 puts November in E, so the 2024 label starts
        // at G and March moves to column 8 (I), where C1's count now appears.
        var turn = await SheetAsync("yearly-statemnt?StartDate=2023-11-01&EndDate=2024-04-01");
        Assert.Equal(("2023年", "2024年", "11", "3", "1"), (Text(turn, 2, 4), Text(turn, 2, 6), Text(turn, 4, 4), Text(turn, 4, 8), Text(turn, 6, 8)));
    }
}
