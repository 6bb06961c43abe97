// Stand-in for the C1TrueDBGrid grid the forms use: a DataGridView showing the data source's list,
// with columns made from the bound item type, a filter bar, row styles and row/column selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
    public delegate void ColEventHandler(object sender, ColEventArgs e);
    public delegate void FetchRowStyleEventHandler(object sender, FetchRowStyleEventArgs e);

    public class C1TrueDBGrid : UserControl, ISupportInitialize
    {
        internal readonly DataGridView View = new DataGridView();
        private readonly BindingSource viewSource = new BindingSource();
        private bool rebinding;
        private readonly Panel filterBarPanel = new Panel(), filterPanel = new Panel();
        private object dataSource;
        private string columnsKey;
        private bool extendRightColumn;
        private bool filterBar;
        private MultiSelectEnum multiSelect = MultiSelectEnum.Extended;
        private int styledRow = -1;
        private Style rowStyle;

        public C1TrueDBGrid()
        {
            View.Dock = DockStyle.Fill;
            View.AutoGenerateColumns = false;
            View.AllowUserToAddRows = false;
            View.AllowUserToDeleteRows = false;
            View.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            View.EnableHeadersVisualStyles = false;
            View.CellFormatting += View_CellFormatting;
            View.Paint += (s, e) => styledRow = -1;
            View.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
            View.MouseClick += View_MouseClick;
            viewSource.PositionChanged += ViewSource_PositionChanged;
            View.MouseDoubleClick += (s, e) =>
                OnMouseDoubleClick(new MouseEventArgs(e.Button, e.Clicks, e.X + View.Left, e.Y + View.Top, e.Delta));
            View.ColumnWidthChanged += (s, e) => LayoutFilter();
            View.Scroll += (s, e) => LayoutFilter();
            filterPanel.Dock = DockStyle.Fill;
            filterBarPanel.Controls.Add(filterPanel);
            filterBarPanel.Dock = DockStyle.Top;
            filterBarPanel.Height = Font.Height + 7;
            filterBarPanel.Visible = false;
            Controls.Add(View);
            Controls.Add(filterBarPanel);
            Splits = new[] { new Split(this) };
            SelectedRows = new SelectedRowCollection(View);
            HeadingStyle = new Style { Font = Font };
            PrintInfo = new PrintInfo(this);
        }

        public event ColEventHandler HeadClick;
        public event FetchRowStyleEventHandler FetchRowStyle;
        public event EventHandler FilterChange;

        public C1DataColumnCollection Columns { get; } = new C1DataColumnCollection();
        public Split[] Splits { get; }
        public Style HeadingStyle { get; }
        public SelectedRowCollection SelectedRows { get; }
        public SelectedColumnCollection SelectedCols { get; } = new SelectedColumnCollection();
        public PrintInfo PrintInfo { get; }
        public PreviewInfo PreviewInfo { get; } = new PreviewInfo();
        public List<Image> Images { get; } = new List<Image>();
        public bool FetchRowStyles { get; set; }
        /// <summary>
        /// GroupByCaption, UseCompatibleTextRendering, VisualStyle and PropBag are only stored in
        /// this stub and change nothing on screen. The real grid uses them for its grouping area
        /// caption, its text drawing, its look and its saved layout.
        /// </summary>
        public string GroupByCaption { get; set; }
        public bool UseCompatibleTextRendering { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public string PropBag { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource is IBindingList oldList)
                    oldList.ListChanged -= DataSource_ListChanged;
                if (dataSource is BindingSource oldSource)
                    oldSource.PositionChanged -= DataSource_PositionChanged;
                dataSource = value;
                if (dataSource is IBindingList newList)
                    newList.ListChanged += DataSource_ListChanged;
                if (dataSource is BindingSource newSource)
                    newSource.PositionChanged += DataSource_PositionChanged;
                columnsKey = null;
                BuildColumns();
                Rebind();
            }
        }

        internal IList List
        {
            get
            {
                if (dataSource is BindingSource source)
                    return source.List;
                return dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;
            }
        }

        public bool AllowUpdate
        {
            get { return !View.ReadOnly; }
            set { View.ReadOnly = !value; }
        }

        public bool ExtendRightColumn
        {
            get { return extendRightColumn; }
            set
            {
                extendRightColumn = value;
                ExtendLastColumn();
            }
        }

        public bool FilterBar
        {
            get { return filterBar; }
            set { filterBarPanel.Visible = filterBar = value; }
        }

        public MultiSelectEnum MultiSelect
        {
            get { return multiSelect; }
            set
            {
                multiSelect = value;
                View.MultiSelect = value != MultiSelectEnum.None;
            }
        }

        public int RowHeight
        {
            get { return View.RowTemplate.Height; }
            set { View.RowTemplate.Height = value; }
        }

        public int RowContaining(int y)
        {
            return View.HitTest(1, y - View.Top).RowIndex;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                View.Invalidate();
                return;
            }
            BuildColumns();
            Rebind();
        }

        /// <summary>
        /// The view shows the list through a source of its own, bound anew on each change of the list:
        /// Mono's grid fails when the list it is bound to shrinks below its current row.
        /// </summary>
        private void Rebind()
        {
            rebinding = true;
            View.DataSource = null;
            viewSource.DataSource = null;
            viewSource.DataSource = List;
            View.DataSource = viewSource;
            rebinding = false;
            DataSource_PositionChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// While the list shrinks, the view's own position can be past its end until Rebind runs.
        /// </summary>
        private void DataSource_PositionChanged(object sender, EventArgs e)
        {
            if (dataSource is BindingSource source && source.Position < viewSource.Count && viewSource.Position < viewSource.Count)
                viewSource.Position = source.Position;
        }

        private void ViewSource_PositionChanged(object sender, EventArgs e)
        {
            if (!rebinding && dataSource is BindingSource source)
                source.Position = viewSource.Position;
        }

        /// <summary>
        /// One column per browsable item property that is not a list. The columns are rebuilt only when
        /// the set of properties changes, keeping the filter text and sort direction of the same fields.
        /// </summary>
        private void BuildColumns()
        {
            List<PropertyDescriptor> props = ListBindingHelper.GetListItemProperties(dataSource).Cast<PropertyDescriptor>()
                .Where(p => p.IsBrowsable && !typeof(IList).IsAssignableFrom(p.PropertyType)).ToList();
            string key = string.Join("|", props.Select(p => p.Name));
            styledRow = -1;
            if (key == columnsKey)
            {
                View.Invalidate();
                return;
            }
            columnsKey = key;
            List<C1DataColumn> old = Columns.ToList();
            SelectedCols.Clear();
            Columns.Clear();
            View.Columns.Clear();
            filterPanel.Controls.Clear();
            foreach (PropertyDescriptor p in props)
            {
                C1DataColumn c = new C1DataColumn { DataField = p.Name, Caption = p.Name };
                c.Owner = this;
                c.Property = p;
                c.View = new DataGridViewTextBoxColumn { DataPropertyName = p.Name, HeaderText = p.Name };
                c.View.SortMode = DataGridViewColumnSortMode.Programmatic;
                View.Columns.Add(c.View);
                c.FilterBox = new TextBox();
                c.FilterBox.TextChanged += (s, e) =>
                {
                    if (c.FilterText == c.FilterBox.Text)
                        return;
                    c.FilterText = c.FilterBox.Text;
                    FilterChange?.Invoke(this, EventArgs.Empty);
                };
                filterPanel.Controls.Add(c.FilterBox);
                C1DataColumn same = old.Find(o => o.DataField == p.Name);
                if (same != null)
                {
                    c.FilterText = same.FilterText;
                    c.SortDirection = same.SortDirection;
                }
                Columns.Add(c);
            }
            ExtendLastColumn();
        }

        /// <summary>
        /// With ExtendRightColumn the last visible column fills the width left; then the filter boxes follow.
        /// </summary>
        internal void ExtendLastColumn()
        {
            DataGridViewColumn last = View.Columns.Cast<DataGridViewColumn>().LastOrDefault(c => c.Visible);
            foreach (DataGridViewColumn c in View.Columns)
            {
                bool fill = extendRightColumn && c == last;
                c.AutoSizeMode = fill ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
                c.MinimumWidth = fill ? 100 : 5;
            }
            LayoutFilter();
        }

        /// <summary>
        /// Puts each filter box over its column, following the column widths and the horizontal scroll;
        /// the boxes are clipped at the right edge of the row headers.
        /// </summary>
        private void LayoutFilter()
        {
            filterBarPanel.Padding = new Padding(View.RowHeadersVisible ? View.RowHeadersWidth : 0, 0, 0, 0);
            int x = -View.HorizontalScrollingOffset;
            foreach (C1DataColumn c in Columns)
            {
                c.FilterBox.Visible = c.View.Visible;
                if (c.View.Visible)
                {
                    c.FilterBox.SetBounds(x, 0, c.View.Width, filterPanel.Height);
                    x += c.View.Width;
                }
            }
        }

        /// <summary>
        /// A row header click also makes that row current, keeping the selection.
        /// </summary>
        private void View_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = View.HitTest(e.X, e.Y);
            if (hit.Type != DataGridViewHitTestType.RowHeader)
                return;
            List<DataGridViewRow> selected = View.SelectedRows.Cast<DataGridViewRow>().ToList();
            View.CurrentCell = View.Rows[hit.RowIndex].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
            selected.ForEach(r => r.Selected = true);
        }

        private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            C1DataColumn c = Columns[e.ColumnIndex];
            if ((ModifierKeys & Keys.Control) != 0)
                SelectedCols.Toggle(c);
            else
                HeadClick?.Invoke(this, new ColEventArgs(c.Display));
        }

        /// <summary>
        /// FetchRowStyle is raised once per row and paint; its colours are applied to every cell of the row.
        /// </summary>
        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!FetchRowStyles || FetchRowStyle == null || e.RowIndex < 0)
                return;
            if (e.RowIndex != styledRow)
            {
                rowStyle = new Style();
                FetchRowStyle(this, new FetchRowStyleEventArgs(e.RowIndex, rowStyle));
                styledRow = e.RowIndex;
            }
            // Only the fetched style's BackColor and ForeColor reach the cells in this stub. The
            // real grid also applies the style's other settings, such as its font.
            if (!rowStyle.BackColor.IsEmpty)
                e.CellStyle.BackColor = rowStyle.BackColor;
            if (!rowStyle.ForeColor.IsEmpty)
                e.CellStyle.ForeColor = rowStyle.ForeColor;
        }
    }
}
