/*
 * Loads the first sheet of an .xls or .xlsx workbook into a DataTable of string columns, and
 * writes a DataTable back as a one-sheet workbook of text cells. The load methods open the file
 * for reading while letting others keep it open for writing, build the matching NPOI workbook and
 * pass it to load. The save methods pass an empty workbook to save. Saving logs any error and
 * returns false, but loading lets exceptions reach the caller. Every cell goes through cellText,
 * so numbers, dates and booleans arrive as strings.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Obremex.CommonLib.App;

namespace Obremex.CommonLib.Util
{
    /// <summary>
    /// Reads and writes the first sheet of Excel files: "03" is the .xls format, "07" the .xlsx
    /// format. Cells are read as text.
    /// </summary>
    public class ExcelIOHelper
    {
        /// <summary>
        /// One shared instance; the class keeps no state between calls.
        /// </summary>
        private static readonly ExcelIOHelper _instance = new ExcelIOHelper();
        public static ExcelIOHelper Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Rows of an .xls file after its headRowCount header rows. Column names come from the
        /// first header row (Column1, Column2, ... where it has none, or when headRowCount is 0).
        /// </summary>
        public DataTable Load03File(string filepath, int headRowCount)
        {
            using (FileStream stream = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return load(new HSSFWorkbook(stream), headRowCount);
            }
        }

        /// <summary>
        /// As Load03File, for an .xlsx file.
        /// </summary>
        public DataTable Load07File(string filepath, int headRowCount)
        {
            using (FileStream stream = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return load(new XSSFWorkbook(stream), headRowCount);
            }
        }

        /// <summary>
        /// Writes the table to an .xls file: a header row of column names, then the rows as text.
        /// </summary>
        public bool Save03File(string filepath, DataTable dt)
        {
            return save(new HSSFWorkbook(), filepath, dt);
        }

        public bool Save07File(string filepath, DataTable dt)
        {
            return save(new XSSFWorkbook(), filepath, dt);
        }

        private DataTable load(IWorkbook workbook, int headRowCount)
        {
            DataTable dt = new DataTable();
            ISheet sheet = workbook.GetSheetAt(0);
            DataFormatter formatter = new DataFormatter(CultureInfo.InvariantCulture);

            int columnCount = 0;
            // The width is the largest LastCellNum over all rows. That value is one past the last
            // cell index, so a row with cells 0..4 gives 5. Scanning every row keeps a wider later
            // row from being cut off.
            for (int r = 0; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row != null && row.LastCellNum > columnCount)
                {
                    columnCount = row.LastCellNum;
                }
            }

            // Only the first row supplies names, even when headRowCount is 2 or more; the other
            // header rows are just skipped.
            IRow head = headRowCount > 0 ? sheet.GetRow(0) : null;
            for (int c = 0; c < columnCount; c++)
            {
                string name = head == null ? "" : cellText(head.GetCell(c), formatter).Trim();
                // A blank or repeated name falls back to its position, so a second "Name" in the
                // third column becomes "Column3". Adding the repeated name would make DataTable
                // throw.
                if (name.Length == 0 || dt.Columns.Contains(name))
                {
                    name = "Column" + (c + 1);
                }
                dt.Columns.Add(name, typeof(string));
            }

            // Math.Max keeps a negative headRowCount from giving a negative row index. Rows that
            // GetRow returns as null are skipped, so the table has no entry for them.
            for (int r = Math.Max(0, headRowCount); r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                {
                    continue;
                }
                DataRow dr = dt.NewRow();
                for (int c = 0; c < columnCount; c++)
                {
                    dr[c] = cellText(row.GetCell(c), formatter);
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        private static string cellText(ICell cell, DataFormatter formatter)
        {
            if (cell == null)
            {
                return "";
            }
            // A formula cell is read by its cached result and is not evaluated again.
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Numeric:
                    // A date-formatted number takes the cell's own display format. Other numbers
                    // print in the invariant culture, so 3.5 gives "3.5". Error and blank cells
                    // give "".
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        return formatter.FormatCellValue(cell);
                    }
                    return cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
                case CellType.Boolean:
                    return cell.BooleanCellValue ? "TRUE" : "FALSE";
                default:
                    return "";
            }
        }

        private bool save(IWorkbook workbook, string filepath, DataTable dt)
        {
            try
            {
                ISheet sheet = workbook.CreateSheet("Sheet1");
                IRow head = sheet.CreateRow(0);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    // Row 0 holds the column names, so table row r is written to sheet row r + 1.
                    head.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
                }
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    IRow row = sheet.CreateRow(r + 1);
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        row.CreateCell(c).SetCellValue(Convert.ToString(dt.Rows[r][c], CultureInfo.InvariantCulture));
                    }
                }
                // FileMode.Create replaces an existing file of the same name.
                using (FileStream stream = new FileStream(filepath, FileMode.Create, FileAccess.Write))
                {
                    workbook.Write(stream);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.OutputException(ex);
                return false;
            }
        }
    }
}
