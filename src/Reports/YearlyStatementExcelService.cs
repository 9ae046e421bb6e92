/*
 * Builds a binary .xls workbook whose one sheet holds a yearly statement. Each BuildOneAsync call
 * fetches one project's rows from the report service and appends a block: title rows, three merged
 * header rows, a project-name row, one row per record, a total row of SUM formulas and three
 * sign-off rows. Each step places its rows below the sheet's current last row, so blocks stack
 * downward and the steps must run in the order BuildOneAsync uses. The request's month range fixes
 * the number of month columns, and the table rows span that count plus eight. The workbook, sheet
 * and styles are made once in the constructor and shared by all blocks; callers read the result
 * with GetWorkbook.
 */
using Zalvotia.Ics.Production.Localization;
using Zalvotia.Ics.Production.Reports.Dtos;
using Zalvotia.Ics.ProjectManagement.Projects.Dtos;
using Microsoft.Extensions.Localization;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.Production.Reports
{
    /// <summary>
    /// Registered as transient, so each resolved instance starts with its own empty workbook, and
    /// every block built through one instance lands in that workbook.
    /// </summary>
    public class YearlyStatementExcelService : ITransientDependency
    {
        private IWorkbook _book;
        private ISheet _sheet;
        /// <summary>
        /// Styles are workbook-level objects shared by every cell they are assigned to, so each is
        /// made once here and reused for all blocks.
        /// </summary>
        private ICellStyle _titleStyle;
        private ICellStyle _subTitleStyle;
        private ICellStyle _headerStyle;
        private ICellStyle _projectNameStyle;
        private ICellStyle _dataStyle;
        private ICellStyle _floatStyle;
        private ICellStyle _sumDataStyle;
        private ICellStyle _sumFloatStyle;

        protected readonly IStringLocalizer L;
        protected readonly IProductionReportAppService Service;

        public YearlyStatementExcelService(IStringLocalizerFactory StringLocalizerFactory,IProductionReportAppService service)
        {
            //初始化本地资源
            L = StringLocalizerFactory.Create(typeof(ProductionResource));
            Service = service;

            _book = new HSSFWorkbook();
            _sheet = _book.CreateSheet("sheet1");

            _titleStyle=this.CreateCellStyle("宋体", 22,   alignment: HorizontalAlignment.Center);
            _subTitleStyle=this.CreateCellStyle("宋体", 12,   isBold:true,alignment: HorizontalAlignment.Center);

            _headerStyle = this.CreateCellStyle("宋体", 12,   alignment: HorizontalAlignment.Center, isBorder: true);
            _headerStyle.WrapText = true;
            _projectNameStyle = this.CreateCellStyle("宋体", 12, isBold: true, alignment: HorizontalAlignment.Left, isBorder: true);
            _dataStyle = this.CreateCellStyle("宋体", 12,   alignment: HorizontalAlignment.Center,  isBorder: true);
            _floatStyle = this.CreateCellStyle("宋体", 12,   alignment: HorizontalAlignment.Center,   isBorder: true);
            // Only the two float styles carry the 0.00 number format; cells with the other styles
            // show numbers in the default format.
            _floatStyle.DataFormat = _book.CreateDataFormat().GetFormat("0.00");

            // The third positional argument is isBold, so these are bold versions of the data and
            // float styles.
            _sumDataStyle = this.CreateCellStyle("宋体", 12, true, alignment: HorizontalAlignment.Center,  isBorder: true);
            _sumFloatStyle = this.CreateCellStyle("宋体", 12, true,  alignment: HorizontalAlignment.Center, isBorder: true);
            _sumFloatStyle.DataFormat = _book.CreateDataFormat().GetFormat("0.00");
        }

        /// <summary>创建单元格格式
        /// <param name="fontName">字体名称</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="alignment">文本对齐方式(居中)</param>
        /// <param name="isBorder">是否有边框(无)</param>
        /// </summary>
        /// <returns></returns>
        private ICellStyle CreateCellStyle(string fontName, int fontSize,bool isBold= false,HorizontalAlignment alignment = HorizontalAlignment.Center, VerticalAlignment verticalAlignment = VerticalAlignment.Center, bool isBorder = false)
        {
            IFont font = _book.CreateFont();
            // NPOI measures font height in twentieths of a point, so size 12 becomes 240.
            font.FontHeight = 20 * fontSize;
            font.FontName = fontName;
            font.IsBold = isBold;

            ICellStyle style = _book.CreateCellStyle();
            style.SetFont(font);
            style.Alignment = alignment;
            style.VerticalAlignment = verticalAlignment;
            if (isBorder)
            {
                var styleBorder = BorderStyle.Thin;
                style.BorderTop = styleBorder;
                style.BorderBottom = styleBorder;
                style.BorderLeft = styleBorder;
                style.BorderRight = styleBorder;
            }
            
            return style;
        }

        public IWorkbook GetWorkbook()
        {
            return _book;
        }

        public virtual void CreateFreezePane()
        {
            // Freezes three columns and five rows, which for the first block are the title,
            // subtitle and three header rows; the caller has to invoke it, because BuildOneAsync
            // does not.
            _sheet.CreateFreezePane(3, 5); 
        }

        public virtual async Task BuildOneAsync(ProjectInfoDto project, ProductionReportMonthlyRequestDto input)
        {

            // The caller's request is changed in place: after this call its ProjectId is this
            // project's id.
            input.ProjectId = project.Id;
           var data= await Service.GetYearlyStatementListAsync(input);
            // A project with no rows adds nothing to the sheet, not even a title.
            if (data.Count < 1)
            {
                return;
            }
            var count = 0;
            // Counts months until StartDate plus count reaches EndDate. From the first of January
            // to the thirty-first of December, eleven months on is the first of December, still
            // before the end, so count ends at 12; an EndDate not after StartDate gives 0.
            while (input.StartDate.AddMonths(count) < input.EndDate)
            {
                count++;
            }
            // Four leading columns, one column per month and four trailing totals, so 12 months
            // give 20 columns.
            var cellCount =count + 8;

            // The steps must run in this order, because each one places its rows after the sheet's
            // current last row.
            BuildTitleRow(cellCount);

            SetColumnWidth(count);

            BuildHeaderRows(input, count);

            BuildProjectNameRow(project.Name,cellCount);

            for (int i = 0; i < data.Count; i++)
            {
                BuildDataRow(data[i], i+1, cellCount);
            }

            // Must come straight after the data rows, since its SUM ranges are counted back from
            // its own row by data.Count.
            BuildDataSumRow(cellCount, data.Count);

            BuildSignatureRow( cellCount);
        }

        protected virtual  void BuildTitleRow(int cellCount)
        {
            // A LastRowNum of 0 or less is treated as an empty sheet, so the first block starts at
            // row 0 and later blocks start just below the previous block's last signature row.
            var rowIndex = _sheet.LastRowNum <= 0 ? 0 : _sheet.LastRowNum + 1;
            //创建行
            IRow title = _sheet.CreateRow(rowIndex);
            SetRowHeight(title, 32.25d);
            //创建单元格
            ICell cell = title.CreateCell(0);
            //设置单元格内容
            cell.SetCellValue(L["StatementYearlyExcelTitle"]);
            cell.CellStyle = _titleStyle;
            //合并单元格
            _sheet.AddMergedRegion(new CellRangeAddress(title.RowNum, title.RowNum, 0, cellCount - 1));

            //创建单据位置行
            IRow subTitle = _sheet.CreateRow(rowIndex + 1);
            // The subtitle row merges only columns 0 to 3, unlike the title, which spans all
            // cellCount columns.
            SetRowHeight(subTitle, 20.1d);
            //创建单元格
            ICell subCell = subTitle.CreateCell(0);
            //设置单元格内容
            subCell.SetCellValue(L["StatementYearlyExcelSubTitle"]);
            subCell.CellStyle = _subTitleStyle;
            //合并单元格
            _sheet.AddMergedRegion(new CellRangeAddress(subTitle.RowNum, subTitle.RowNum, 0, 3));
        }

        protected IRow CreateRow(int rowIndex, int cellCount)
        {
            // Every cell up to cellCount is created here, so later GetCell calls on these indices
            // find a cell instead of null; a height of 21 points is stored as 420.
            IRow row = _sheet.CreateRow(rowIndex);
            SetRowHeight(row, 21.0d);//设置行高
            //设置每一个单元格
            for (int i = 0; i < cellCount; i++)
            {
                row.CreateCell(i);
            }

            return row;
        }

        protected virtual void BuildHeaderRows(ProductionReportMonthlyRequestDto input,int monthCount)
        {
            var colCount = monthCount + 8;
            // The three header rows come right after the title rows and fill the same width of
            // months plus eight columns.
            var rowIndex = _sheet.LastRowNum + 1;
            var row1 = CreateRow(rowIndex, colCount);
            var row2 = CreateRow(rowIndex+1, colCount);
            var row3 = CreateRow(rowIndex+2, colCount);
            for (int i = 0; i < colCount; i++)
            {
                row1.GetCell(i).CellStyle = _headerStyle;
                row2.GetCell(i).CellStyle = _headerStyle;
                row3.GetCell(i).CellStyle = _headerStyle;
            }

            // The four leading fields span all three header rows, so rows 2 and 3 write only from
            // column 4 on.
            var row1Fields = new List<ExcelField>()
            {
                new ExcelField(){Name = "StatementYearlyIndex",RowSpan= 3,ColSpan= 1 },
                new ExcelField(){Name = "StatementYearlyStraddleTypeBeamOrder",RowSpan= 3,ColSpan= 1 },
                new ExcelField(){Name = "StatementYearlyCubicMeter",RowSpan= 3,ColSpan= 1 },
                new ExcelField(){Name = "StatementYearlyLastCount",RowSpan= 3,ColSpan= 1 },
            };

            // Row 2 puts the month heading over the month columns, then two fields spanning rows 2
            // and 3 under the two-column field that row 1 adds after the years.
            var row2Fields = new List<ExcelField>()
            {
                new ExcelField()  {Name = "StatementYearlyTimeMonth",RowSpan= 1,ColSpan= monthCount },
                new ExcelField(){Name = "StatementYearlyTotalCompleted",RowSpan= 2, ColSpan=1 },
                new ExcelField(){Name = "StatementYearlyTotalCubicMeter",RowSpan= 2, ColSpan=1 },
            };

            var row3Fields = new List<ExcelField>();
            // Groups consecutive months of the same year under one year header, over the same
            // months as the data columns: from StartDate while before EndDate. For example, a start
            // in October makes the first group October to December (span 3), then a new group from
            // January.
            DateTime dt = input.StartDate;
            var firstDate = input.StartDate;
            while (firstDate < input.EndDate)
            {
                var yearBase = firstDate.Year;

                var c = 1;
                // Stops at a year change or when the next month would reach EndDate. With months
                // October through February, the groups get spans 3 and 2, summing to the month
                // count.
                while (firstDate.AddMonths(c) < input.EndDate)
                {
                    dt =firstDate.AddMonths(c);

                    if (dt.Year == yearBase)
                    {
                        c++;
                    }
                    else
                    {
                        break;
                    }
                }
                // The year label is already formatted text. It goes through L again when written,
                // and the localizer returns an unmatched key as is, so it prints unchanged; the
                // month numbers below behave the same way.
                row1Fields.Add(
                    new ExcelField()
                    {
                        Name = L["StatementYearlyYearFormat", yearBase],
                        RowSpan = 1,
                        ColSpan = c
                    });

                firstDate =firstDate.AddMonths(c);
            }

            // After the year groups these three bring row 1 to 4 + months + 2 + 1 + 1 columns,
            // matching colCount.
            row1Fields.Add(new ExcelField() { Name = "StatementYearlyWCGCL", RowSpan = 1, ColSpan = 2, });
            row1Fields.Add(new ExcelField() { Name = "StatementYearlyHJ", RowSpan = 3, ColSpan = 1 });
            row1Fields.Add(new ExcelField() { Name = "StatementYearlyAllCount", RowSpan = 3, ColSpan = 1 });
            // Uses the same start and end test as the month count, so exactly monthCount labels
            // are made, written from column 4.
            var first = input.StartDate;
            while (first < input.EndDate)
            {
                row3Fields.Add(new ExcelField()
                {
                    Name = first.Month.ToString(),
                    RowSpan = 1,
                    ColSpan = 1,
                });

                first = first.AddMonths(1);
            }

            var cellIndex = 0;
            foreach (var item in row1Fields)
            {
                var cell = row1.GetCell(cellIndex);
                cell.SetCellValue(L[item.Name]);

                // Fields spanning one cell are not merged, and a month span of 0 merges nothing
                // and leaves cellIndex where it is.
                if (item.RowSpan > 1 || item.ColSpan > 1)
                {
                    _sheet.AddMergedRegion(new CellRangeAddress(
                    cell.RowIndex,
                    cell.RowIndex + item.RowSpan - 1,
                    cell.ColumnIndex,
                    cell.ColumnIndex + item.ColSpan - 1)
                    );
                }

                cellIndex += item.ColSpan;
            }

            cellIndex = 4;
            foreach (var item in row2Fields)
            {
                var cell = row2.GetCell(cellIndex);
                cell.SetCellValue(L[item.Name]);

                if (item.RowSpan > 1 || item.ColSpan > 1)
                {
                    _sheet.AddMergedRegion(new CellRangeAddress(
                    cell.RowIndex,
                    cell.RowIndex + item.RowSpan - 1,
                    cell.ColumnIndex,
                    cell.ColumnIndex + item.ColSpan - 1)
                    );
                }

                cellIndex += item.ColSpan;
            }

            cellIndex = 4;
            foreach (var item in row3Fields)
            {
                var cell = row3.GetCell(cellIndex);
                cell.SetCellValue(L[item.Name]);

                if (item.RowSpan > 1 || item.ColSpan > 1)
                {
                    _sheet.AddMergedRegion(new CellRangeAddress(
                    cell.RowIndex,
                    cell.RowIndex + item.RowSpan - 1,
                    cell.ColumnIndex,
                    cell.ColumnIndex + item.ColSpan - 1)
                    );
                }

                cellIndex += item.ColSpan;
            }
        }

        protected virtual void BuildProjectNameRow(string projectName,int columnCount)
        {
            var rowIndex = _sheet.LastRowNum + 1;

            var row = this.CreateRow( rowIndex, columnCount);
            var cell = row.GetCell(0);

            cell.SetCellValue(projectName);
            // The project name is merged over the four leading columns, and every cell in the row
            // gets the bold, left-aligned bordered style.
            _sheet.AddMergedRegion(new CellRangeAddress(cell.RowIndex, cell.RowIndex, cell.ColumnIndex,cell.ColumnIndex+3));

            foreach (var item in row.Cells)
            {
                item.CellStyle = _projectNameStyle;
            }
        }

        protected virtual void SetColumnWidth(int monthCount)
        {
            // Leading columns get fixed widths, each month column a narrow 4.2, and the four
            // trailing totals 12 each.
            this.SetColumnWidth(0, 5);//序号
            this.SetColumnWidth(1, 31.38);//编号
            this.SetColumnWidth(2, 8.93);
            this.SetColumnWidth(3, 8.93);
            for (int i = 0; i < monthCount; i++)
            {
                this.SetColumnWidth(4+i, 4.2);
            }
            this.SetColumnWidth(4+ monthCount, 12);
            this.SetColumnWidth(4 + monthCount+1, 12);
            this.SetColumnWidth(4+ monthCount+2, 12);
            this.SetColumnWidth(4+ monthCount+3, 12);

        }

        private void SetRowHeight(IRow row, double height)
        {
            // Row height is stored in twentieths of a point, so 21 becomes 420; Convert.ToInt16
            // throws OverflowException if 20 × height leaves the 16-bit range.
            row.Height = Convert.ToInt16(20 * height);
        }

        private void SetColumnWidth(int columnIndex, double width)
        {
            // Width is scaled by 295 and rounded to an int, so 12 becomes 3540.
            _sheet.SetColumnWidth(columnIndex, Convert.ToInt32(295 * width));
        }
        protected virtual void BuildDataRow(ProductionReportYearlyStatementDto data, int index, int cellCount)
        {
            var rowIndex = _sheet.LastRowNum + 1;
            var row = this.CreateRow(rowIndex, cellCount);
            foreach (var ce in row.Cells)
            {
                // Columns 2 and cellCount - 3 are the two cubic-meter columns and get the 0.00
                // format; with 12 months these are columns 2 and 17.
                if (new int[] { 2, cellCount - 3 }.Contains(ce.ColumnIndex))
                    ce.CellStyle = _floatStyle;
                else
                    ce.CellStyle = _dataStyle;
            }

            this.SetRowCellValue(row, 0, index);
            this.SetRowCellValue(row, 1, data.StraddleType + data.BeamOrder);
            this.SetRowCellValue(row, 2, data.CubicMeter);
            this.SetRowCellValue(row, 3, data.LastCount);

            // CompletedList should hold one count per month column, because the trailing columns
            // are placed from its Count; a different length shifts them away from their headers
            // and float styles.
            for (int c = 0; c < data.CompletedList.Count; c++)
            {
                SetRowCellCountValue(row, 4+c, data.CompletedList[c]);
            }

            // With 12 entries these land at columns 16 to 19, the four trailing header positions.
            this.SetRowCellValue(row, 3+(data.CompletedList.Count) + 1, data.TotalCompleted);
            this.SetRowCellValue(row, 3+(data.CompletedList.Count ) + 2, data.TotalCubicMeter);
            // This column shows LastCount plus TotalCompleted, computed here rather than read from
            // the data.
            this.SetRowCellValue(row, 3+data.CompletedList.Count  + 3, data.LastCount + data.TotalCompleted);
            this.SetRowCellValue(row, 3+data.CompletedList.Count + 4, data.AllCount);
        }

        protected virtual void BuildDataSumRow(int cellCount, int dataCount)
        {
            var rowIndex = _sheet.LastRowNum + 1;
            var row = this.CreateRow(rowIndex, cellCount);
            this.SetRowHeight(row, 26d);
            foreach (var ce in row.Cells)
            {
                if (new int[] { 2, cellCount - 3 }.Contains(ce.ColumnIndex))
                    ce.CellStyle = _sumFloatStyle;
                else
                    ce.CellStyle = _sumDataStyle;
            }
            this.SetRowCellValue(row, 1, L["StatementYearlyHJ"]);
            // Sums run over the month columns and the two totals after them, from column 4 up to
            // cellCount - 3; the last two columns get no formula.
            for (int i = 4; i < cellCount-2; i++)
            {
                // Ranges use 1-based Excel row numbers. With 3 data rows and this row at index 10,
                // the data sits at indices 7 to 9, which are rows 8 to 10. LastRowNum is 10
                // because this row was just created, giving SUM(E8:E10) in column 4.
                row.GetCell(i).SetCellFormula($"SUM({CellReference.ConvertNumToColString(i)}{rowIndex - (dataCount-1)}:{CellReference.ConvertNumToColString(i)}{_sheet.LastRowNum})");
            }
        }

        /// <summary>
        /// Adds three sign-off rows. The middle row stays blank as a gap, and the labels are
        /// written at columns 0, 8 and the last one.
        /// </summary>
        protected virtual void BuildSignatureRow(int cellCount)
        {
            var rowIndex = _sheet.LastRowNum + 1;
            var row = this.CreateRow(rowIndex, cellCount);
            this.SetRowHeight(row,18);

            var row1 = this.CreateRow(rowIndex+1, cellCount);
            this.SetRowHeight(row1, 18);

            var row2 = this.CreateRow(rowIndex+2, cellCount);
            this.SetRowHeight(row2, 18);

            // Only the last cell of the first row gets a label; the labelled cells keep the
            // default style from CreateRow, without borders.
            this.SetRowCellValue(row, cellCount - 1, L["StatementYearlyExcel:ZBRQ"]);

            this.SetRowCellValue(row2, 0, L["StatementYearlyExcel:ZBDW"]);
            this.SetRowCellValue(row2, 8, L["StatementYearlyExcel:SH"]);
            this.SetRowCellValue(row2, cellCount - 1, L["StatementYearlyExcel:SCJL"]);
        }
        private void SetRowCellCountValue(IRow row, int column, int count)
        {
            var cell = row.GetCell(column);
            // A zero count leaves the cell blank rather than showing 0, and SUM treats the blank
            // as zero.
            if (count != 0)
            {
                cell.SetCellValue(count);
            }
        }

        private void SetRowCellValue(IRow row, int column, string value)
        {
            var cell =row.GetCell(column);

            cell.SetCellValue(value??"");
        }

        private void SetRowCellValue(IRow row, int column, int value)
        {
            var cell = row.GetCell(column);
            cell.SetCellValue(value);
        }

        private void SetRowCellValue(IRow row, int column, double value)
        {
            var cell = row.GetCell(column);
            cell.SetCellValue(value);
        }

        protected virtual void SetBorderStyle(int firstRowNumber, int endRowNumber, int columnCount)
        {
            // Walks rows firstRowNumber to endRowNumber inclusive and columns 0 to columnCount -
            // 1, skipping missing rows, cells or styles.
            for (int r = firstRowNumber; r <= endRowNumber; r++)
            {
                var row = _sheet.GetRow(r);
                if (row == null)
                {
                    continue;
                }

                for (int c = 0; c < columnCount; c++)
                {
                    var cell = row.GetCell(c);
                    if (cell == null)
                    {
                        continue;
                    }

                    // Styles are shared workbook objects, so thin borders set through this cell's
                    // style also appear on every other cell using that style.
                    var style = cell.CellStyle;
                    if (style == null)
                    {
                        continue;
                    }

                    var styleBorder = BorderStyle.Thin;
                    style.BorderTop = styleBorder;
                    style.BorderBottom = styleBorder;
                    style.BorderLeft = styleBorder;
                    style.BorderRight = styleBorder;
                }
            }
        }

        /// <summary>
        /// Describes one header cell: a name passed through L when written, plus the number of rows
        /// and columns its merged area covers.
        /// </summary>
        protected class ExcelField
        {
            public string Name { get; set; }
            public int RowSpan { get; set; }
            public int ColSpan { get; set; }
        }
    }
}
