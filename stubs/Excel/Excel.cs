// Stand-in for Excel's interop assembly: Excel is a Windows host program driven over COM,
// so this plain version keeps one workbook in memory and writes each cell set to standard output.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        Workbooks Workbooks { get; }

        object ActiveSheet { get; }

        bool Visible { get; set; }
    }

    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; }

        public object ActiveSheet
        {
            get
            {
                Workbook book = Workbooks.Active;
                return book == null ? null : book.ActiveSheet;
            }
        }

        public bool Visible { get; set; }
    }

    public class Workbooks
    {
        private readonly List<Workbook> books = new List<Workbook>();

        internal Workbooks(Application application)
        {
            Application = application;
        }

        public Application Application { get; }

        public int Count
        {
            get { return books.Count; }
        }

        internal Workbook Active
        {
            get { return books.Count == 0 ? null : books[books.Count - 1]; }
        }

        // Template is ignored: every new workbook starts with one empty worksheet.
        public Workbook Add(object Template)
        {
            var book = new Workbook();
            books.Add(book);
            return book;
        }
    }

    public class Workbook
    {
        public Workbook()
        {
            ActiveSheet = new Worksheet();
        }

        public object ActiveSheet { get; }
    }

    public class Worksheet
    {
        public Worksheet()
        {
            Cells = new Range();
        }

        public Range Cells { get; }
    }

    public class Range
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                object value;
                return values.TryGetValue(Key(RowIndex, ColumnIndex), out value) ? value : null;
            }
            set
            {
                string key = Key(RowIndex, ColumnIndex);
                values[key] = value;
                Console.WriteLine(key + ": " + value);
                Console.Out.Flush();
            }
        }

        private static string Key(object row, object column)
        {
            return "R" + row + "C" + column;
        }
    }
}
