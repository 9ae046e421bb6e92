// Stand-in for the ExcelHelper of the Zalvotia ExcelTool module (not served here): an .xls (NPOI
// HSSF) with the title in row 0 merged across the columns, the column titles in row 1 and one row a
// record from row 2 with every cell created, then the caller's changes to the sheet.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Zalvotia.Abp.ExcelTool.Exports;

public static class ExcelHelper
{
    public class Column
    {
        public string Title { get; set; }

        public int Width { get; set; }
    }

    public static Task<byte[]> GetExportDataAsync(string title, List<Column> columns, int rowCount,
        Func<int, int, object> value, Action<ISheet> after)
    {
        using var workbook = new HSSFWorkbook();
        var sheet = workbook.CreateSheet();
        sheet.CreateRow(0).CreateCell(0).SetCellValue(title);
        sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columns.Count - 1));
        var header = sheet.CreateRow(1);
        for (var c = 0; c < columns.Count; c++)
        {
            header.CreateCell(c).SetCellValue(columns[c].Title);
            sheet.SetColumnWidth(c, columns[c].Width * 512);
        }
        for (var r = 0; r < rowCount; r++)
        {
            var row = sheet.CreateRow(r + 2);
            for (var c = 0; c < columns.Count; c++)
            {
                var cell = row.CreateCell(c);
                switch (value(r, c))
                {
                    case string text:
                        cell.SetCellValue(text);
                        break;
                    case null:
                        break;
                    case var number:
                        cell.SetCellValue(Convert.ToDouble(number));
                        break;
                }
            }
        }
        after(sheet);
        using var stream = new MemoryStream();
        workbook.Write(stream);
        return Task.FromResult(stream.ToArray());
    }
}
