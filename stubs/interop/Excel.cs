// Stand-in for the Microsoft Excel interop library (Microsoft.Office.Interop.Excel): only the
// members BrowseChannelDataForm names. Excel is a program these machines lack, so starting it
// refuses; the grid export writes CSV instead.
using System;
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign { xlHAlignCenter, xlHAlignRight }
    public enum XlVAlign { xlVAlignCenter }
    public enum XlFileFormat { xlWorkbookNormal }
    public enum XlSaveAsAccessMode { xlExclusive }

    public class Application
    {
        public Application()
        {
            // Throws, where the real class starts Excel, so no code past construction runs.
            throw new NotSupportedException("Microsoft Excel is not available on this computer.");
        }

        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; private set; }
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string fileName, object updateLinks, object readOnly, object format, object password,
            object writeResPassword, object ignoreReadOnly, object origin, object delimiter, object editable,
            object notify, object converter, object addToMru, object local, object corruptLoad)
        {
            // Returns null, unlike Excel, which returns the opened workbook.
            return null;
        }

        public Workbook Add(object template) { return null; }
    }

    public class Workbook
    {
        public IEnumerable Sheets { get; private set; }
        public IList Worksheets { get; private set; }

        public void SaveAs(object fileName, object fileFormat, object password, object writeResPassword,
            object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution,
            object addToMru, object textCodepage, object textVisualLayout, object local) { }

        public void Close(object saveChanges, object fileName, object routeWorkbook) { }
    }

    public class Worksheet
    {
        public string Name { get; set; }
        public Range Cells { get; private set; }
        public RangeIndexer Range { get; private set; }
    }

    public class RangeIndexer
    {
        public Range this[object cell1, object cell2] { get { return null; } }
    }

    public class Range
    {
        public object this[object row, object column] { get { return null; } set { } }
        public object HorizontalAlignment { get; set; }
        public object VerticalAlignment { get; set; }
        public object NumberFormat { get; set; }
        public void Clear() { }
    }
}
