// Stand-in for Microsoft Excel and its interop assembly Microsoft.Office.Interop.Excel, which no package
// registry serves. It holds only the members PCLink7 calls. "Excel" is running when the environment
// variable EXCEL_SHEET_FILE names a file: the cells given to the sheet are kept and written to that file,
// one row a line, cells separated by tabs. Without the variable, connecting fails as with no Excel.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private readonly Workbooks workbooks;

        public Application()
        {
            string file = Environment.GetEnvironmentVariable("EXCEL_SHEET_FILE");
            if (string.IsNullOrEmpty(file))
            {
                throw new COMException("Excel is not running");
            }
            workbooks = new Workbooks(file);
        }

        public bool Visible { get; set; }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }
    }

    public class Workbooks
    {
        private readonly string file;

        internal Workbooks(string file)
        {
            this.file = file;
        }

        public Workbook Add(object Template = null)
        {
            return new Workbook(new Worksheet(file));
        }
    }

    public class Workbook
    {
        private readonly Worksheet sheet;

        internal Workbook(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public object ActiveSheet
        {
            get { return sheet; }
        }
    }

    public class Worksheet
    {
        private readonly Range cells;

        internal Worksheet(string file)
        {
            cells = new Range(file);
        }

        public Range Cells
        {
            get { return cells; }
        }
    }

    public class Range
    {
        private readonly string file;
        private readonly SortedDictionary<int, SortedDictionary<int, object>> rows = new SortedDictionary<int, SortedDictionary<int, object>>();

        internal Range(string file)
        {
            this.file = file;
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                SortedDictionary<int, object> row;
                object value = null;
                if (rows.TryGetValue(Convert.ToInt32(RowIndex), out row))
                {
                    row.TryGetValue(Convert.ToInt32(ColumnIndex), out value);
                }
                return value;
            }
            set
            {
                int r = Convert.ToInt32(RowIndex);
                if (!rows.ContainsKey(r))
                {
                    rows[r] = new SortedDictionary<int, object>();
                }
                rows[r][Convert.ToInt32(ColumnIndex)] = value;
                File.WriteAllLines(file, rows.Values.Select(row =>
                    string.Join("\t", Enumerable.Range(1, row.Keys.Max()).Select(c => row.ContainsKey(c) ? Convert.ToString(row[c]) : ""))));
            }
        }
    }
}
