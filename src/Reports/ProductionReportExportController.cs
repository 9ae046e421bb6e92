/*
 * Each HTTP GET endpoint turns production report data into a downloadable Excel file. Most
 * endpoints fetch rows from the report app service and describe the columns with localized titles
 * and widths. They then hand ExcelHelper.GetExportDataAsync a row count, a (row, column) value
 * callback and a sheet callback. That callback post-processes the built sheet with NPOI: it merges
 * runs of equal project or unit project cells, adds formulas or adds extra header rows. The
 * process query endpoint first pages through the component service, while the yearly statement
 * endpoint delegates sheet building to YearlyStatementExcelService and serializes the workbook
 * itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Abp.ExcelTool.Exports;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Reports.Dtos;
using Zalvotia.Ics.ProjectManagement.Projects;
using Zalvotia.Ics.ProjectManagement.Projects.Dtos;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using NPOI.SS.Util;

namespace Zalvotia.Ics.Production.Reports;

/// <summary>
/// Exposed under the ABP remote service name "Production" with every route below the export prefix;
/// L and LazyServiceProvider are inherited from ProductionController.
/// </summary>
[RemoteService(Name = "Production")]
[Route("/ics/productions/reports/export")]
public class ProductionReportExportController : ProductionController
{
    /// <summary>
    /// Report app service injected through the constructor; it supplies the data for every endpoint
    /// except process query and the per-unit-project yearly statement.
    /// </summary>
    private readonly IProductionReportAppService _service;
    /// <summary>
    /// Resolved through ABP's lazy provider on access, so the component service is only obtained
    /// when the process query export runs.
    /// </summary>
    private IProductionComponentAppService ComponentService =>
        LazyServiceProvider.LazyGetRequiredService<IProductionComponentAppService>();
    public ProductionReportExportController(IProductionReportAppService service)
    {
        _service = service;
    }


    /// <summary>
    /// Exports the project count report: one row per item, with vertical runs of equal project,
    /// unit project and part project cells merged in columns 0 to 2.
    /// </summary>
    [HttpGet]
    [Route("project-count")]
    public virtual async Task<IActionResult> GetProjectCountListAsync(ProjectCountListRequestDto input)
    {
        // Items are read by index inside both callbacks, so the order of the returned list decides
        // which rows end up grouped.
        var result = await _service.GetProjectCountListAsync(input);

        var list = result.Items;

        // Column order must match the indexes in the value switch below; any column index past 9
        // yields an empty string.
        var columns = new List<ExcelHelper.Column>
        {
            new ExcelHelper.Column { Title = L["ProductionComponentProjectId"], Width = 20 },
            new ExcelHelper.Column { Title = L["ProductionComponentUnitProjectId"], Width = 12 },
            new ExcelHelper.Column { Title = L["ProductionComponentPartProjectId"], Width = 12 },
            new ExcelHelper.Column { Title = L["ProductionComponentStraddleType"], Width = 12 },
            new ExcelHelper.Column { Title = L["ProductionReportProjectCountProgress"], Width = 8 },
            new ExcelHelper.Column { Title = L["ProductionReportProjectCountAllCount"], Width = 6 },
            new ExcelHelper.Column { Title = L["ProductionReportProjectCountPlanCount"], Width = 6 },
            new ExcelHelper.Column { Title = L["ProductionReportProjectCountInStorageCount"], Width = 6 },
            new ExcelHelper.Column { Title = L["ProductionReportProjectCountOutStorageCount"], Width = 6 },
            new ExcelHelper.Column { Title = L["ProductionReportProjectCountCurrentCount"], Width = 6 },
        };
        // The localized report name is passed to ExcelHelper and reused as the download file name.
        var moduleName = L["ProductionReportProjectCount"];
        var dataBytes = await ExcelHelper.GetExportDataAsync(
            moduleName,
            columns,
            list.Count,
            (r, c) =>
            {
                var item = list[r];
                // Progress becomes text with two decimals and a percent sign, so 45.678 is
                // exported as "45.68%", while the count columns are returned as raw values.
                return c switch
                {
                    0 => item.ProjectName,
                    1 => item.UnitProjectName,
                    2 => item.PartProjectName,
                    3 => item.StraddleType,
                    4 => item.Progress.ToString("n2") + "%",
                    5 => item.AllCount,
                    6 => item.PlanCount,
                    7 => item.InStorageCount,
                    8 => item.OutStorageCount,
                    9 => item.CurrentCount,
                    _ => ""
                };
            },
            sheet =>
            {
                // Previous ids mark the current run at each level; clearing the lower levels when
                // a higher one changes makes the first row under a new project or unit project
                // always start new runs below it.
                Guid? projectId = null;
                Guid? unitProjectId = null;
                Guid? partProjectId = null;
                for (int i = 0; i < list.Count; i++)
                {
                    // Data item i sits at sheet row i + 2, after the two rows before the data, so
                    // every merge range uses this offset.
                    int rowIndex = i + 2;
                    var item = list[i];
                    if (projectId != item.ProjectId)
                    {
                        projectId = item.ProjectId;
                        unitProjectId = null;
                        partProjectId = null;
                        // Counts the following consecutive items with the same ProjectId; for ids
                        // A, A, A, B at i = 0 the count is 2 and rows 2 to 4 of column 0 are
                        // merged.
                        int count = 0;
                        for (int j = i + 1; j < list.Count; j++)
                        {
                            if (projectId != list[j].ProjectId)
                            {
                                break;
                            }
                            count++;
                        }
                        // A run of a single row gets no merged region.
                        if (count > 0)
                        {
                            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex + count, 0, 0));
                        }
                    }
                    if (unitProjectId != item.UnitProjectId)
                    {
                        unitProjectId = item.UnitProjectId;
                        partProjectId = null;
                        // Same run count for the unit project column; it compares only
                        // UnitProjectId, not the enclosing project.
                        int count = 0;
                        for (int j = i + 1; j < list.Count; j++)
                        {
                            if (unitProjectId != list[j].UnitProjectId)
                            {
                                break;
                            }
                            count++;
                        }
                        if (count > 0)
                        {
                            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex + count, 1, 1));
                        }
                    }
                    if (partProjectId != item.PartProjectId)
                    {
                        partProjectId = item.PartProjectId;
                        // Part project runs are merged in column 2 the same way.
                        int count = 0;
                        for (int j = i + 1; j < list.Count; j++)
                        {
                            if (partProjectId != list[j].PartProjectId)
                            {
                                break;
                            }
                            count++;
                        }
                        if (count > 0)
                        {
                            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex + count, 2, 2));
                        }
                    }
                }
            }
        );
        // File name is the localized report name plus a local yyyyMMddHHmmss timestamp, sent with
        // the legacy Excel content type.
        return File(dataBytes, "application/vnd.ms-excel", $"{moduleName}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.xls");
    }
    /// <summary>
    /// Exports a progress report whose kind comes from the moduleCode route segment; columns 8 and
    /// 9 are written as zero by the value callback and replaced with formulas in the sheet
    /// callback.
    /// </summary>
    [HttpGet]
    [Route("progress/{moduleCode}")]
    public virtual async Task<IActionResult> GetProgressExcelAsync(
        [FromRoute] string moduleCode,
        ProductionReportMonthlyRequestDto input
    )
    {
        var list = await _service.GetProgressListAsync(input);
        // The localization key is built from moduleCode, so the unit text inserted into five
        // column titles depends on matching resource entries for that code.
        var unitString = L["ProgressReport:" + moduleCode + ":Unit"];
        var columns = new List<ExcelHelper.Column>
        {
            new ExcelHelper.Column { Title = L["ProductionComponentProjectId"], Width = 20 },
            new ExcelHelper.Column { Title = L["ProductionComponentUnitProjectId"], Width = 12 },
            new ExcelHelper.Column { Title = L["ProductionComponentBeamOrder"], Width = 12 },
            new ExcelHelper.Column { Title = L["ProgressReportCubicMeter"], Width = 4 },
            new ExcelHelper.Column { Title = L["ProgressReportTotalCount"], Width = 4 },
            new ExcelHelper.Column { Title = L["ProgressReportLastCount", unitString], Width = 6 },
            new ExcelHelper.Column { Title = L["ProgressReportNowCount", unitString], Width = 6 },
            new ExcelHelper.Column { Title = L["ProgressReportNowCompleteCount", unitString], Width = 8 },
            new ExcelHelper.Column { Title = L["ProgressReportTotalCubicMeter", unitString], Width = 8 },
            new ExcelHelper.Column { Title = L["ProgressReportUnitProjectTotalCubicMeter", unitString], Width = 12 },
        };
        // For "Daily" only the start date is shown; otherwise the range ends at EndDate minus one
        // day, treating EndDate as exclusive, so a range ending at midnight of a month's first day
        // shows the previous month's last day.
        var dateString = moduleCode == "Daily" ?
            input.StartDate.ToString("yyyy-MM-dd")
            : input.StartDate.ToString("yyyy-MM-dd") + " ~ " + input.EndDate.AddDays(-1).ToString("yyyy-MM-dd");
        // The report title combines the localized report kind with the date text.
        var moduleName = L["Excel:ProgressReport", L["ProgressReport:" + moduleCode], dateString];
        var dataBytes = await ExcelHelper.GetExportDataAsync(
            moduleName,
            columns,
            list.Count,
            (r, c) =>
            {
                var item = list[r];
                // Cubic meters are rounded to two decimals by scaling by 100, converting to int
                // and dividing back: 3.14159 becomes 314.159, then 314, then 3.14.
                return c switch
                {
                    0 => item.ProjectName,
                    1 => item.UnitProjectName,
                    2 => item.BeamOrder,
                    3 => Convert.ToInt32(item.CubicMeter * 100) / 100.0,
                    4 => item.TotelCount,
                    5 => item.LastCount,
                    6 => item.NowCount,
                    7 => item.NowCompleteCount,
                    8 => 0,
                    9 => 0,
                    _ => ""
                };
            },
            sheet =>
            {
                // Runs here are detected by comparing cell text in the finished sheet rather than
                // ids, scanning rows 2 through LastRowNum.
                string preProjectName = "";
                //单位工程
                string preUnitProject = "";
                for (int r = 2; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    // Excel references are one-based while NPOI rows are zero-based, hence r + 1:
                    // sheet row 2 gets "D3*H3", the cubic meter times the count completed this
                    // period.
                    row.GetCell(8).SetCellFormula($"D{r + 1}*H{r + 1}");
                    // GetCellString reads StringCellValue, so columns 0 and 1 must hold string
                    // cells on every data row.
                    string projectName = GetCellString(row, 0);
                    if (projectName != preProjectName)
                    {
                        preProjectName = projectName;
                        int mergeCount = 0;
                        // Counts the following rows with the same project text; the merge spans
                        // the current row plus that many.
                        for (int nextR = r + 1; nextR <= sheet.LastRowNum; nextR++)
                        {
                            string nextProjectName = GetCellString(
                                sheet.GetRow(nextR),
                                0
                            );
                            if (projectName != nextProjectName)
                            {
                                break;
                            }
                            mergeCount++;
                        }
                        if (mergeCount > 0)
                        {
                            sheet.AddMergedRegion(new CellRangeAddress(r, r + mergeCount, 0, 0));
                        }
                    }
                    string unitProject = GetCellString(row, 1);
                    // The unit project run is found the same way in column 1, and its previous
                    // value is not cleared when the project changes.
                    if (unitProject != preUnitProject)
                    {
                        preUnitProject = unitProject;
                        int mergeCount = 0;
                        for (int nextR = r + 1; nextR <= sheet.LastRowNum; nextR++)
                        {
                            string nextUnitProject = GetCellString(
                                sheet.GetRow(nextR),
                                1
                            );
                            if (unitProject != nextUnitProject)
                            {
                                break;
                            }
                            mergeCount++;
                        }
                        if (mergeCount > 0)
                        {
                            sheet.AddMergedRegion(new CellRangeAddress(r, r + mergeCount, 1, 1));
                            // Column 9 is merged over the same rows so the single unit project
                            // total spans the whole group.
                            sheet.AddMergedRegion(new CellRangeAddress(r, r + mergeCount, 9, 9));
                        }
                        // The total formula goes on the first row of every unit project run, even
                        // a run of one: with r = 2 and mergeCount = 2 it is SUM(I3:I5), adding the
                        // column 8 products of those three rows.
                        row.GetCell(9).SetCellFormula($"SUM(I{r + 1}:I{r + mergeCount + 1})");
                    }
                }
            }
        );
        return File(dataBytes, "application/vnd.ms-excel", $"{moduleName}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.xls");
    }
    /// <summary>
    /// Exports the process step dates of every component matching the filter, gathering the full
    /// result before the sheet is built.
    /// </summary>
    [HttpGet]
    [Route("process-query")]
    public virtual async Task<IActionResult> GetProcessQueryAsync(ProductionComponentGetListInput input)
    {
        //分段获取数据,每次100条
        input.MaxResultCount = 100;
        // The caller's paging values are overwritten, and pages of 100 are fetched until SkipCount
        // reaches TotalCount: with TotalCount 250, pages start at 0, 100 and 200, and SkipCount
        // 300 ends the loop.
        input.SkipCount = 0;
        var components = new List<ProductionComponentDto>();
        PagedResultDto<ProductionComponentDto> queryData;
        do
        {
            queryData = await ComponentService.GetListAsync(input);
            // An empty page ends the loop even when TotalCount reports more rows, so requests stop
            // once the data runs out.
            if (queryData.Items.Count == 0)
            {
                break;
            }
            components.AddRange(queryData.Items);
            input.SkipCount += input.MaxResultCount;
        } while (queryData.TotalCount > input.SkipCount);
        var columns = new List<ExcelHelper.Column>
        {
            new ExcelHelper.Column { Title = L["ProductionComponentNo"], Width = 12 },
            new ExcelHelper.Column { Title = L["ProductionComponentStraddleType"], Width = 12 },
            new ExcelHelper.Column { Title = L["ProductionComponentBeamOrder"], Width = 12 },
            new ExcelHelper.Column { Title = L["ProductionComponentPlanTime"], Width = 8 },
            new ExcelHelper.Column { Title = L["ProductionComponentBindingTime"], Width = 8 },
            new ExcelHelper.Column { Title = L["ProductionComponentBindingEndTime"], Width = 8 },
            new ExcelHelper.Column { Title = L["ProductionComponentFrameworkTime"], Width = 8 },
            new ExcelHelper.Column { Title = L["ProductionComponentFrameworkEndTime"], Width = 8 },
            new ExcelHelper.Column { Title = L["ProductionComponentPouringTime"], Width = 8 },
            new ExcelHelper.Column { Title = L["ProductionComponentPouringEndTime"], Width = 8 },
            new ExcelHelper.Column { Title = L["ProductionComponentSprayCuringTime"], Width = 8 },
            new ExcelHelper.Column { Title = L["ProductionComponentSprayCuringEndTime"], Width = 8 },
            new ExcelHelper.Column { Title = L["ProductionComponentInStorageTime"], Width = 8 },
            new ExcelHelper.Column { Title = L["ProductionComponentOutStorageTime"], Width = 8 },
        };
        var moduleName = L["ProcessQueryReport"];
        var dataBytes = await ExcelHelper.GetExportDataAsync(
            moduleName,
            columns,
            components.Count,
            (r, c) =>
            {
                var item = components[r];
                // Each timestamp column goes through FormatDateString, giving yyyy-MM-dd text or
                // an empty cell for null; the empty sheet callback leaves the sheet as built.
                return c switch
                {
                    0 => item.No,
                    1 => item.StraddleType,
                    2 => item.BeamOrder,
                    3 => FormatDateString(item.PlanTime),
                    4 => FormatDateString(item.BindingTime),
                    5 => FormatDateString(item.BindingEndTime),
                    6 => FormatDateString(item.FrameworkTime),
                    7 => FormatDateString(item.FrameworkEndTime),
                    8 => FormatDateString(item.PouringTime),
                    9 => FormatDateString(item.PouringEndTime),
                    10 => FormatDateString(item.SprayCuringTime),
                    11 => FormatDateString(item.SprayCuringEndTime),
                    12 => FormatDateString(item.InStorageTime),
                    13 => FormatDateString(item.OutStorageTime),
                    _ => ""
                };
            },
            sheet => { }
        );
        return File(dataBytes, "application/vnd.ms-excel", $"{moduleName}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.xls");
    }
    /// <summary>
    /// Exports a monthly statement with one narrow column per day of the range between five
    /// descriptive columns and three trailing total columns, then rebuilds the header as two rows.
    /// </summary>
    [HttpGet]
    [Route("monthly-statemnt")]
    public virtual async Task<IActionResult> GetMonthlyStatementListAsync(ProductionReportMonthlyRequestDto input)
    {
        var list = await _service.GetMonthlyStatementListAsync(input);
        // The day count is the span between StartDate and EndDate converted to an int; a 30-day
        // span gives 30 day columns at indexes 5 to 34.
        var time = input.EndDate - input.StartDate;
        var days = Convert.ToInt32(time.TotalDays);
        var columns = new List<ExcelHelper.Column>
        {
            new ExcelHelper.Column { Title = L["项目工程"], Width = 12 },
            new ExcelHelper.Column { Title = L["单位工程"], Width = 12 },
            new ExcelHelper.Column { Title = L["构件类型"], Width = 12 },
            new ExcelHelper.Column { Title = L["构件型号"], Width = 8 },
            new ExcelHelper.Column { Title = L["单方砼"], Width = 8 },
        };
        //动态获取日期,并设置表头宽度
        for (int index = 0; index < days; index++)
        {
            // Only the day columns at index 0, 10 and 20 get a period title; the rest stay blank
            // because the sheet callback merges those header cells into blocks.
            columns.Add(new ExcelHelper.Column { Title = index switch { 0 => "上旬", 10 => "中旬", 20 => "下旬", _ => "" }, Width = 2 });
        }
        // Three trailing columns follow the day columns at indexes 5 + days to 7 + days; their
        // visible labels are written later in the sub-header row.
        columns.Add(new ExcelHelper.Column { Title = L["月末累计"], Width = 3 });
        columns.Add(new ExcelHelper.Column { Title = L[""], Width = 4 });
        columns.Add(new ExcelHelper.Column { Title = L[""], Width = 6 });
        var moduleName = L["StatementMonthlyReport"];
        var dataBytes = await ExcelHelper.GetExportDataAsync(
            moduleName,
            columns,
            list.Count,
            (r, c) =>
            {
                var item = list[r];
                // Day columns read CompletedList by offset from column 5, so it needs at least
                // days entries. The trailing columns give TotalCompleted, then rounded
                // TotalCubicMeter, then an empty cell that the sheet callback fills with the unit
                // project total.
                if (c >= 5 && c < (5 + days))
                {
                    return item.CompletedList[c - 5];
                }
                else if (c >= (5 + days))
                {
                    return (c - (5 + days)) switch
                    {
                        0 => item.TotalCompleted,
                        1 => Convert.ToInt32(item.TotalCubicMeter * 100) / 100.0,
                        _ => "",
                    };
                }
                return c switch
                {
                    0 => item.ProjectName,
                    1 => item.UnitProjectName,
                    2 => item.StraddleType,
                    3 => item.BeamOrder,
                    4 => item.CubicMeter,
                    _ => ""
                };
            },
            sheet =>
            {
                // Row 1 holds the generated column titles; data rows from row 2 on are shifted
                // down one to free row 2 for a sub-header whose cells copy the styles of row 1.
                IRow headRow = sheet.GetRow(1);
                sheet.ShiftRows(2, sheet.LastRowNum, 1, true, false);
                var row = sheet.CreateRow(2);
                for (int i = 0; i < headRow.LastCellNum; i++)
                {
                    row.CreateCell(i).CellStyle = headRow.GetCell(i).CellStyle;
                }
                // Merges header row 1 across each ten-day block and across the trailing three
                // columns; with 30 days LastCellNum is 38, giving blocks 5–14, 15–24, 25–34 and
                // 35–37.
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 5, 14));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 15, 24));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 25, headRow.LastCellNum - 4));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, headRow.LastCellNum - 3, headRow.LastCellNum - 1));
                // The five descriptive titles are merged down across both header rows.
                for (int i = 0; i < 5; i++)
                {
                    sheet.AddMergedRegion(new CellRangeAddress(1, 2, i, i));
                }
                for (int index = 0; index < days; index++)
                {
                    // Sub-header day cells show the day of month of StartDate plus the column
                    // offset.
                    row.GetCell(5 + index).SetCellValue(input.StartDate.AddDays(index).Day);
                }
                for (int index = 0; index < 3; index++)
                {
                    var cell = row.GetCell(5 + days + index);
                    cell.SetCellValue(index switch { 0 => L["件数"], 1 => L["砼方量"], 2 => L["总砼方量"], _ => "" });
                }
                // Data now starts at row 3 after the shift; runs are found by ids and merged as in
                // the project count export.
                Guid? preProjectId = null;
                Guid? preUnitProjectId = null;
                for (int i = 0; i < list.Count; i++)
                {
                    int rowIndex = i + 3;
                    var item = list[i];
                    row = sheet.GetRow(rowIndex);
                    if (preProjectId != item.ProjectId)
                    {
                        preProjectId = item.ProjectId;
                        preUnitProjectId = null;
                        int mergeCount = 0;
                        for (int nextR = i + 1; nextR < list.Count; nextR++)
                        {
                            if (preProjectId != list[nextR].ProjectId)
                            {
                                break;
                            }
                            mergeCount++;
                        }
                        if (mergeCount > 0)
                        {
                            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex + mergeCount, 0, 0));
                        }
                    }
                    if (preUnitProjectId != item.UnitProjectId)
                    {
                        preUnitProjectId = item.UnitProjectId;
                        int mergeCount = 0;
                        // The total sums TotalCubicMeter over every item with this UnitProjectId,
                        // not only the consecutive run, is rounded to two decimals and written in
                        // the last column of the run's first row.
                        double total = list.Where(c => c.UnitProjectId == item.UnitProjectId).Sum(c => c.TotalCubicMeter);
                        row.GetCell(row.LastCellNum - 1).SetCellValue(Convert.ToInt32(total * 100) / 100.0);
                        for (int nextR = i + 1; nextR < list.Count; nextR++)
                        {
                            if (preUnitProjectId != list[nextR].UnitProjectId)
                            {
                                break;
                            }
                            mergeCount++;
                        }
                        if (mergeCount > 0)
                        {
                            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex + mergeCount, 1, 1));
                            // The last column is merged over the same rows so the total spans the
                            // unit project group.
                            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex + mergeCount, row.LastCellNum - 1, row.LastCellNum - 1));
                        }
                    }
                }
            }
        );
        return File(dataBytes, "application/vnd.ms-excel", $"{moduleName}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.xls");
    }
    /// <summary>
    /// Exports a flat yearly statement with an index column, straddle type joined with beam order,
    /// cubic meters, last count and one column per month.
    /// </summary>
    [HttpGet]
    [Route("yearly-statemnt2")]
    public virtual async Task<IActionResult> GetYearlyStatementListAsync2(ProductionReportMonthlyRequestDto input)
    {
        var list = await _service.GetYearlyStatementListAsync(input);
        var columns = new List<ExcelHelper.Column>
        {
            new ExcelHelper.Column { Title = L["StatementYearlyIndex"], Width = 3 },
            new ExcelHelper.Column { Title = L["StatementYearlyStraddleTypeBeamOrder"], Width = 12 },
            new ExcelHelper.Column { Title = L["StatementYearlyCubicMeter"], Width = 6 },
            new ExcelHelper.Column { Title = L["StatementYearlyLastCount"], Width = 4 },
        };
        int monthCount = 0;
        // Adds a column titled with the month number for each monthly step from StartDate while
        // still before EndDate; a span of exactly twelve months yields 12 month columns.
        for (var time = input.StartDate; time < input.EndDate; time = time.AddMonths(1))
        {
            columns.Add(new ExcelHelper.Column { Title = time.Month.ToString(), Width = 3 });
            monthCount++;
        }
        var moduleName = L["StatementYearly"];
        var dataBytes = await ExcelHelper.GetExportDataAsync(
            moduleName,
            columns,
            list.Count,
            (r, c) =>
            {
                var item = list[r];
                if (c >= 4 && c < (4 + monthCount))
                {
                    // Month columns read CompletedList from offset 4; column 0 shows the one-based
                    // row number.
                    return item.CompletedList[c - 4];
                }
                return c switch
                {
                    0 => r + 1,
                    1 => item.StraddleType + item.BeamOrder,
                    2 => item.CubicMeter,
                    3 => item.LastCount,
                    _ => ""
                };
            },
            sheet =>
            {
                // The first shift moves data from row 2 down three rows to row 5; the second moves
                // everything from row 1 down one, leaving rows 1 and 3 to 5 empty, the header at
                // row 2 and data from row 6.
                sheet.ShiftRows(2, sheet.LastRowNum, 3, true, false);
                sheet.ShiftRows(1, sheet.LastRowNum, 1, true, false);
            }
        );
        return File(dataBytes, "application/vnd.ms-excel", $"{moduleName}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.xls");
    }
    /// <summary>
    /// Builds the yearly statement with YearlyStatementExcelService rather than ExcelHelper,
    /// calling BuildOneAsync on one resolved instance for each unit project returned for
    /// "Production".
    /// </summary>
    [HttpGet]
    [Route("yearly-statemnt")]
    public virtual async Task<IActionResult> GetYearlyStatementListAsync(ProductionReportMonthlyRequestDto input)
    {
        var excelService = LazyServiceProvider.GetRequiredService<YearlyStatementExcelService>();
        var unitProjects = (await this.LazyServiceProvider.GetRequiredService<IProjectInfoAppService>().GetAllListAsync("Production")).Items;
        foreach (var unitProject in unitProjects)
        {
            await excelService.BuildOneAsync(unitProject, input);
        }
        // Freeze pane setup and workbook retrieval come only after every unit project has been
        // passed to BuildOneAsync.
        excelService.CreateFreezePane();
        var workBook = excelService.GetWorkbook();
        byte[] dataBytes;
        // The workbook is written into memory and the byte array captured before the workbook is
        // closed.
        using (MemoryStream ms = new MemoryStream())
        {
            workBook.Write(ms, false);
            ms.Seek(0, SeekOrigin.Begin);
            dataBytes = ms.ToArray();
            ms.Close();
        }
        workBook.Close();
        var moduleName = L["StatementYearly"];
        return File(dataBytes, "application/vnd.ms-excel", $"{moduleName}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.xls");
    }
    /// <summary>
    /// Requires the row and cell to exist and hold a string; NPOI's StringCellValue throws for
    /// numeric cells.
    /// </summary>
    private string GetCellString(IRow row, int cellnum)
    {
        return row.GetCell(cellnum).StringCellValue;
    }
    /// <summary>
    /// Returns the date as yyyy-MM-dd text, or an empty string for null, so process steps without a
    /// time appear as blank cells.
    /// </summary>
    private string FormatDateString(DateTime? date)
    {
        if (date != null)
        {
            return ((DateTime)date).ToString("yyyy-MM-dd");
        }
        return "";
    }
}
