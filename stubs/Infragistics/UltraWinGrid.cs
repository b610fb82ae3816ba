// Stand-in for the Infragistics UltraWinGrid / UltraWinDataSource controls (a vendor's library,
// not served by any registry): the members that FrmUsageReport's designer code and its
// InitializeRow handler use. The grid shows its DataSource's columns and rows on a DataGridView
// and raises InitializeRow for each row; the layout and appearance settings are kept, not drawn.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { False, True }
    public enum UIElementBorderStyle { Solid, Dotted }
    public enum GradientStyle { Vertical, Horizontal }
    public enum GradientAlignment { Element }
    public enum HAlign { Center }
    public enum VAlign { Middle }
    public enum HeaderStyle { Windows }

    [Flags]
    public enum TextTrimming { Wrap = 1, EllipsisCharacter = 2 }

    public class FontData
    {
        public float SizeInPoints;
    }

    public class Appearance
    {
        public Color BackColor;
        public Color BackColor2;
        public Color BorderColor;
        public Color ForeColor;
        public GradientStyle BackGradientStyle;
        public GradientAlignment BackGradientAlignment;
        public TextTrimming TextTrimming;
        public HAlign TextHAlign;
        public VAlign TextVAlign;
        public FontData FontData = new FontData();
    }
}

namespace Infragistics.Win.UltraWinDataSource
{
    public class UltraDataColumn
    {
        public string Key;

        public UltraDataColumn(string key)
        {
            Key = key;
        }
    }

    public class UltraDataBand
    {
        public ArrayList Columns = new ArrayList();
    }

    /// <summary>
    /// A data source defined by its band's columns; it holds no rows here.
    /// </summary>
    public class UltraDataSource : Component, ISupportInitialize
    {
        public UltraDataBand Band = new UltraDataBand();

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    using Infragistics.Win.UltraWinDataSource;

    public enum AutoFitStyle { ResizeAllColumns }
    public enum AllowColSizing { Free }
    public enum AllowColSwapping { NotAllowed }
    public enum ColumnSizingArea { AllRowsOfBand }
    public enum CellClickAction { RowSelect }

    public class ColumnHeader
    {
        public bool Fixed;
        public int VisiblePosition;
    }

    public class UltraGridColumn
    {
        public string Key;
        public short ColSpan;
        public int Width;
        public ColumnHeader Header = new ColumnHeader();

        public UltraGridColumn(string key)
        {
            Key = key;
        }
    }

    public class UltraGridBand
    {
        public string Key;
        public ArrayList Columns = new ArrayList();

        /// <summary>
        /// parentIndex is ignored and the band stays unlinked, unlike Infragistics, where it places
        /// the band under its parent band.
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
        }
    }

    public class GroupByBox
    {
        public Appearance Appearance;
        public Appearance BandLabelAppearance;
        public Appearance PromptAppearance;
        public UIElementBorderStyle BorderStyle;
    }

    public class UltraGridOverride
    {
        public Appearance ActiveCellAppearance;
        public Appearance ActiveRowAppearance;
        public Appearance CardAreaAppearance;
        public Appearance CellAppearance;
        public Appearance GroupByRowAppearance;
        public Appearance HeaderAppearance;
        public Appearance RowAppearance;
        public Appearance TemplateAddRowAppearance;
        public AllowColSizing AllowColSizing;
        public AllowColSwapping AllowColSwapping;
        public UIElementBorderStyle BorderStyleCell;
        public UIElementBorderStyle BorderStyleRow;
        public int CellPadding;
        public ColumnSizingArea ColumnSizingArea;
        public HeaderStyle HeaderStyle;
        public DefaultableBoolean RowSelectors;
        public DefaultableBoolean WrapHeaderText;
        public CellClickAction CellClickAction;
    }

    public class UltraGridLayout
    {
        public Appearance Appearance;
        public AutoFitStyle AutoFitStyle;
        public ArrayList BandsSerializer = new ArrayList();
        public UIElementBorderStyle BorderStyle;
        public DefaultableBoolean CaptionVisible;
        public GroupByBox GroupByBox = new GroupByBox();
        public int MaxColScrollRegions;
        public int MaxRowScrollRegions;
        public UltraGridOverride Override = new UltraGridOverride();
    }

    public class UltraGridCell
    {
        public object Value;
    }

    public class UltraGridRow
    {
        public UltraGridCell[] Cells;
        public Appearance Appearance = new Appearance();
    }

    public class InitializeRowEventArgs : EventArgs
    {
        public UltraGridRow Row;
    }

    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    /// <summary>
    /// A grid that shows the columns and rows of its DataSource (a DataView, a DataTable or an
    /// UltraDataSource) and raises InitializeRow for each row it shows.
    /// </summary>
    public class UltraGrid : Control, ISupportInitialize
    {
        private readonly DataGridView grid = new DataGridView();
        private object dataSource;

        public UltraGridLayout DisplayLayout = new UltraGridLayout();
        public event InitializeRowEventHandler InitializeRow;

        public UltraGrid()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.BackgroundColor = Color.White;
            Controls.Add(grid);
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                DataBind();
            }
        }

        public void DataBind()
        {
            // Rows are copied from the view once per DataBind, so later changes to the bound table
            // do not show until DataSource is set again or DataBind is called. Infragistics, by
            // contrast, follows a bound DataTable as it changes.
            grid.Rows.Clear();
            grid.Columns.Clear();
            grid.ColumnHeadersDefaultCellStyle.WrapMode = DisplayLayout.Override.WrapHeaderText == DefaultableBoolean.True ? DataGridViewTriState.True : DataGridViewTriState.False;
            if (dataSource is UltraDataSource)
                foreach (UltraDataColumn column in ((UltraDataSource)dataSource).Band.Columns)
                    grid.Columns.Add(column.Key, column.Key);
            DataView view = dataSource is DataTable ? ((DataTable)dataSource).DefaultView : dataSource as DataView;
            if (view == null)
                return;
            foreach (DataColumn column in view.Table.Columns)
                grid.Columns.Add(column.ColumnName, column.ColumnName);
            foreach (DataRowView rowView in view)
            {
                DataGridViewRow gridRow = grid.Rows[grid.Rows.Add(rowView.Row.ItemArray)];
                UltraGridRow row = new UltraGridRow();
                // Cells is a plain array indexed by column position, whereas the Infragistics
                // Cells collection can also be indexed by column key.
                row.Cells = new UltraGridCell[view.Table.Columns.Count];
                for (int i = 0; i < row.Cells.Length; i++)
                {
                    row.Cells[i] = new UltraGridCell();
                    row.Cells[i].Value = rowView[i];
                }
                if (InitializeRow != null)
                    InitializeRow(this, new InitializeRowEventArgs { Row = row });
                // Only the row's ForeColor set in InitializeRow reaches the display; BackColor and
                // the other Appearance fields are dropped, while Infragistics draws them.
                if (!row.Appearance.ForeColor.IsEmpty)
                    gridRow.DefaultCellStyle.ForeColor = row.Appearance.ForeColor;
            }
            grid.ClearSelection();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
