// Stand-in for the C1TrueDBGrid column, split, row, style and selection types the forms use,
// each backed by the inner DataGridView of the grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
    /// <summary>
    /// Imitates the grid's column, split, row, style and selection types on top of one
    /// DataGridView. Each column holds its DataGridViewColumn, the bound property it reads cell
    /// text from and its owning grid. Display columns, split rows and styles read and write that
    /// view directly. Selected rows are the view's own selection. Selected columns are kept in a
    /// list here and shown by header colours.
    /// </summary>
    public enum MultiSelectEnum { None, Simple, Extended }

    public enum SortDirEnum { None, Ascending, Descending }

    public enum RowTypeEnum { DataRow }

    public enum VisualStyle { Office2010Blue }

    public class C1DataColumn
    {
        private string filterText = string.Empty;
        private SortDirEnum sortDirection;
        internal C1TrueDBGrid Owner;
        internal PropertyDescriptor Property;
        internal DataGridViewColumn View;
        internal TextBox FilterBox;

        public C1DataColumn()
        {
            Display = new C1DisplayColumn(this);
        }

        internal C1DisplayColumn Display { get; }
        public string DataField { get; set; }
        public string Caption { get; set; }

        public string FilterText
        {
            get { return filterText; }
            set
            {
                filterText = value ?? string.Empty;
                if (FilterBox != null)
                    FilterBox.Text = filterText;
            }
        }

        public SortDirEnum SortDirection
        {
            get { return sortDirection; }
            set
            {
                sortDirection = value;
                View.HeaderCell.SortGlyphDirection = (SortOrder)value;
            }
        }

        public string CellText(int row)
        {
            return Convert.ToString(Property.GetValue(Owner.List[row]));
        }
    }

    public class C1DisplayColumn
    {
        internal C1DisplayColumn(C1DataColumn column)
        {
            DataColumn = column;
        }

        public C1DataColumn DataColumn { get; }

        public bool Visible
        {
            get { return DataColumn.View.Visible; }
            set
            {
                DataColumn.View.Visible = value;
                DataColumn.Owner.ExtendLastColumn();
            }
        }
    }

    public class C1DataColumnCollection : List<C1DataColumn>
    {
        public C1DataColumn this[string name]
        {
            get { return Find(c => c.DataField == name) ?? Find(c => c.Caption == name); }
        }
    }

    /// <summary>
    /// The rows selected in the grid, in ascending order.
    /// </summary>
    public class SelectedRowCollection : IEnumerable<int>
    {
        private readonly DataGridView view;

        internal SelectedRowCollection(DataGridView view)
        {
            this.view = view;
        }

        public int Count => view.SelectedRows.Count;

        public void Add(int row)
        {
            if (!view.MultiSelect)
                view.ClearSelection();
            view.Rows[row].Selected = true;
        }

        public void Clear()
        {
            view.ClearSelection();
        }

        public IEnumerator<int> GetEnumerator()
        {
            return view.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The selected columns, in the order they were selected; their headers show highlighted.
    /// </summary>
    public class SelectedColumnCollection : IEnumerable
    {
        private readonly List<C1DataColumn> list = new List<C1DataColumn>();

        public int Count => list.Count;

        public void Add(C1DataColumn column)
        {
            if (!list.Contains(column))
                list.Add(column);
            Mark(column, true);
        }

        public void Clear()
        {
            list.ForEach(c => Mark(c, false));
            list.Clear();
        }

        internal void Toggle(C1DataColumn column)
        {
            if (list.Remove(column))
                Mark(column, false);
            else
                Add(column);
        }

        private static void Mark(C1DataColumn column, bool selected)
        {
            column.View.HeaderCell.Style.BackColor = selected ? SystemColors.Highlight : Color.Empty;
            column.View.HeaderCell.Style.ForeColor = selected ? SystemColors.HighlightText : Color.Empty;
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class Split
    {
        private readonly C1TrueDBGrid owner;

        internal Split(C1TrueDBGrid owner)
        {
            this.owner = owner;
            HeadingStyle = new Style(owner.View.ColumnHeadersDefaultCellStyle);
            HeadingStyle.Font = owner.Font;
            Rows = new ViewRowCollection(owner.View);
        }

        public IEnumerable<C1DisplayColumn> DisplayColumns => owner.Columns.Select(c => c.Display);
        public Style HeadingStyle { get; }
        public ViewRowCollection Rows { get; }
    }

    public class ViewRowCollection
    {
        private readonly DataGridView view;

        internal ViewRowCollection(DataGridView view)
        {
            this.view = view;
        }

        public int Count => view.Rows.Count;
        public ViewRow this[int index] => new ViewRow(view, index);
    }

    public class ViewRow
    {
        private readonly DataGridView view;
        private readonly int index;

        internal ViewRow(DataGridView view, int index)
        {
            this.view = view;
            this.index = index;
        }

        public RowTypeEnum RowType => RowTypeEnum.DataRow;

        public int Height
        {
            get { return view.Rows[index].Height; }
            set { view.Rows[index].Height = value; }
        }

        public void AutoSize()
        {
            view.AutoResizeRow(index);
        }
    }

    public class Style
    {
        private readonly DataGridViewCellStyle cellStyle;

        public Style() : this(new DataGridViewCellStyle())
        {
        }

        internal Style(DataGridViewCellStyle cellStyle)
        {
            this.cellStyle = cellStyle;
        }

        public Font Font
        {
            get { return cellStyle.Font; }
            set { cellStyle.Font = value; }
        }

        public Color BackColor
        {
            get { return cellStyle.BackColor; }
            set { cellStyle.BackColor = value; }
        }

        public Color ForeColor
        {
            get { return cellStyle.ForeColor; }
            set { cellStyle.ForeColor = value; }
        }
    }

    public class ColEventArgs : EventArgs
    {
        public ColEventArgs(C1DisplayColumn column)
        {
            Column = column;
        }

        public C1DisplayColumn Column { get; }
    }

    public class FetchRowStyleEventArgs : EventArgs
    {
        public FetchRowStyleEventArgs(int row, Style cellStyle)
        {
            Row = row;
            CellStyle = cellStyle;
        }

        public int Row { get; }
        public Style CellStyle { get; }
    }

    public class PreviewInfo
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public double ZoomFactor { get; set; }
    }
}
