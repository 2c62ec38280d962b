// Stand-in for Excel: `mono ExcelHost.exe [sheet.csv]` opens a window with the add-in's ribbon
// tab (each group's buttons, each menu as a drop-down) over the active sheet, an editable grid
// loaded from the CSV file (lines are rows 1.., fields are columns A..). It loads the add-in
// ExcelAddIn1.ThisAddIn as Excel would, and plays the Excel objects the add-in reads: the
// Application, its ActiveSheet, and the sheet's UsedRange and Cells, read from the grid.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;

class ExcelHost : Form, IServiceProvider, Excel.Application, Excel.Worksheet
{
    private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill };
    private readonly ToolStrip ribbon = new ToolStrip();
    private readonly AddInBase addIn;

    [STAThread]
    static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        Application.Run(new ExcelHost(args.Length > 0 ? File.ReadAllLines(args[0]) : new string[0]));
    }

    ExcelHost(string[] lines)
    {
        Text = "Excel";
        Size = new System.Drawing.Size(800, 500);
        string[][] rows = lines.Select(line => line.Split(',')).ToArray();
        int columns = Math.Min(26, Math.Max(10, rows.Select(r => r.Length).DefaultIfEmpty(0).Max()));
        for (int c = 0; c < columns; c++)
            grid.Columns.Add(((char)('A' + c)).ToString(), ((char)('A' + c)).ToString());
        foreach (string[] fields in rows)
            grid.Rows.Add(fields.Take(columns).ToArray());
        grid.RowHeadersWidth = 60;
        grid.RowPostPaint += (s, e) => e.Graphics.DrawString((e.RowIndex + 1).ToString(), Font, System.Drawing.Brushes.Black, e.RowBounds.Left + 8, e.RowBounds.Top + 4);
        Controls.Add(grid);
        Controls.Add(ribbon);

        addIn = (AddInBase)Activator.CreateInstance(Type.GetType("ExcelAddIn1.ThisAddIn, ExcelAddIn1", true), new ApplicationFactory(), this);
        foreach (RibbonBase ribbonObject in addIn.Load())
            foreach (RibbonTab tab in ribbonObject.Tabs)
            {
                ribbon.Items.Add(new ToolStripLabel("[" + tab.Label + "]"));
                foreach (RibbonGroup group in tab.Groups)
                {
                    ribbon.Items.Add(new ToolStripSeparator());
                    ribbon.Items.Add(new ToolStripLabel(group.Label + ":"));
                    ribbon.Items.AddRange(group.Items.Select(Item).ToArray());
                }
            }
        FormClosed += (s, e) => addIn.Unload();
    }

    private static ToolStripItem Item(RibbonControl control)
    {
        RibbonMenu menu = control as RibbonMenu;
        if (menu != null)
        {
            ToolStripDropDownButton dropDown = new ToolStripDropDownButton(menu.Label) { Name = menu.Name };
            dropDown.DropDownItems.AddRange(menu.Items.Select(i => new ToolStripMenuItem(i.Label, null, (s, e) => ((RibbonButton)i).PerformClick(), i.Name)).ToArray());
            return dropDown;
        }
        return new ToolStripButton(control.Label, null, (s, e) => ((RibbonButton)control).PerformClick(), control.Name);
    }

    object IServiceProvider.GetService(Type serviceType)
    {
        return serviceType == typeof(Excel.Application) ? this : null;
    }

    object Excel.Application.ActiveSheet { get { return this; } }
    Excel.Range Excel.Worksheet.UsedRange
    {
        get
        {
            grid.EndEdit();
            return new SheetRange(grid, 0, 0);
        }
    }
    Excel.Range Excel.Worksheet.Cells { get { return new SheetRange(grid, 0, 0); } }

    // The whole used range (row and column 0) or one cell; Rows.Count is the last row that holds
    // a value.
    class SheetRange : Excel.Range
    {
        private readonly DataGridView grid;
        private readonly int row, column;

        public SheetRange(DataGridView grid, int row, int column)
        {
            this.grid = grid;
            this.row = row;
            this.column = column;
        }

        public Excel.Range Rows { get { return this; } }

        public int Count
        {
            get
            {
                return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Cells.Cast<DataGridViewCell>().Any(c => !string.IsNullOrEmpty(Convert.ToString(c.Value)))).Select(r => r.Index + 1).DefaultIfEmpty(0).Max();
            }
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new SheetRange(grid, Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex)); }
        }

        // As in Excel, a number is a double, text a string and an empty cell null.
        public object Value2
        {
            get
            {
                string text = row <= grid.Rows.Count && column <= grid.Columns.Count ? Convert.ToString(grid[column - 1, row - 1].Value) : "";
                double number;
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    return number;
                return text == "" ? null : text;
            }
        }
    }
}
