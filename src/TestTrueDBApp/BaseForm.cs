/*
 * Base form that sets the thread culture to Spanish, holds the shared message texts, and gives
 * derived forms helpers for C1TrueDBGrid grids: row colouring by item state, click-driven row
 * selection kept in each item's Selected flag, single-column sort cycling that is passed on to
 * sortable items, clipboard export, print preview and clearing of filters. It also wraps the
 * message boxes, the status bar text and the validation of enabled, visible controls. The
 * overrides at the end swallow certain reflection exceptions raised during binding, creation,
 * visibility and message handling.
 */
using BaseClassLibrary;
using C1.Win.C1TrueDBGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace TestTrueDBApp
{
    public partial class BaseForm : Form
    {
        #region Variables

        protected string strAtencion = "Atención";
        protected string strError = "Error";
        protected string strCancelar = "Hay cambios sin grabar. ¿Desea descartarlos?";
        protected string strCerrar = "Cerrar";
        protected string strNoSelection = "No hay nada seleccionado para copiar";
        protected string strStatus = "Listo";
        /// <summary>
        /// Backing field for HasErrors; nothing in this class sets it.
        /// </summary>
        protected Boolean hasErrors = false;

        #endregion Variables

        #region Constructor

        public BaseForm()
        {
            InitializeComponent();
            if (this.DesignMode)
                return;

            // Each construction sets the culture on the calling thread again, which changes number
            // and date formatting for all code on that thread, not only for this form.
            CultureInfo ci = new CultureInfo("es");
            Thread.CurrentThread.CurrentCulture = ci;
        }

        #endregion Constructor

        #region Métodos

        public Boolean HasErrors
        {
            get
            {
                return hasErrors;
            }
        }

        protected virtual bool EsFormaValida
        {
            get
            {
                // Raises Validating on each enabled, visible child and returns false if any
                // handler cancels; disabled or hidden controls are not checked.
                return this.ValidateChildren(ValidationConstraints.Enabled | ValidationConstraints.Visible);
            }
        }

        /// <summary>
        /// New is tested before Modified, so a new item that is also modified stays green;
        /// unchanged Current items keep the grid's default style.
        /// </summary>
        protected virtual void SetRowStyle(ClassRoot clase, FetchRowStyleEventArgs e)
        {
            if (clase.State == State.New)
            {
                e.CellStyle.BackColor = Color.Green;
                e.CellStyle.ForeColor = Color.Black;
            }
            else if (clase.Modified)
            {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Only Modified rows are coloured; Added and Deleted rows keep the default style.
        /// </summary>
        protected virtual void SetRowStyle(DataRow dr, FetchRowStyleEventArgs e)
        {
            if (dr.RowState == DataRowState.Modified)
            {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Flips the Selected flag of bindingSource.Current and rebuilds the grid selection from
        /// the flags, so the caller must already have moved Current to the clicked row. A rowIndex
        /// of -1, or a Current item that is not a ClassRoot, changes nothing.
        /// </summary>
        protected void SetRowSelection(C1TrueDBGrid datosGrid, BindingSource bindingSource, int rowIndex)
        {
            if (rowIndex != -1)
            {
                if (bindingSource.Current is ClassRoot)
                {
                    ClassRoot c = (ClassRoot)(bindingSource.Current);
                    // The old flag is read before the None case clears every flag, so the toggle
                    // below still uses the clicked item's previous state.
                    Boolean selected = c.Selected;
                    // store selected rows
                    List<int> selectedRows = new List<int>();
                    for (int i = 0; i < bindingSource.Count; i++)
                        if (((ClassRoot)bindingSource[i]).Selected)
                            selectedRows.Add(i);

                    // only one selected row
                    switch (datosGrid.MultiSelect)
                    {
                        // With rows 1 and 4 selected, clicking row 4 clears everything and sets
                        // row 4 to !true, leaving nothing selected; clicking row 2 instead leaves
                        // only row 2 selected.
                        case MultiSelectEnum.None:
                            {
                                selectedRows.Clear();
                                bindingSource.List.OfType<ClassRoot>().ToList().ForEach(r =>
                                r.Selected = false);
                                break;
                            }

                        default:
                            {
                                // The clicked row is dropped here and added again below only if it
                                // ends up selected: with rows 1 and 3 selected, clicking 3 gives
                                // [1] and clicking 5 gives [1, 3, 5].
                                int index = selectedRows.IndexOf(rowIndex);
                                if (index != -1)
                                    selectedRows.RemoveAt(index);
                                break;
                            }
                    }
                    c.Selected = !selected;
                    if (c.Selected)
                        selectedRows.Add(rowIndex);
                    // ResetBindings(false) refreshes the shown values without a schema change;
                    // SelectedRows is then filled from the collected indices.
                    bindingSource.ResetBindings(false);

                    selectedRows.ForEach(i => datosGrid.SelectedRows.Add(i));
                }
            }
        }

        /// <summary>
        /// Keeps at most one sorted column per grid; clicking the same column three times from
        /// unsorted gives ascending, descending, then ascending again.
        /// </summary>
        protected void SetColumnSort(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, C1.Win.C1TrueDBGrid.C1DataColumn sortColumn)
        {
            // clean other columns
            foreach (C1.Win.C1TrueDBGrid.C1DataColumn c in grid.Columns)
            {
                if (c != sortColumn && c.SortDirection != C1.Win.C1TrueDBGrid.SortDirEnum.None)
                    c.SortDirection = C1.Win.C1TrueDBGrid.SortDirEnum.None;
            }
            // sort selected column
            switch (sortColumn.SortDirection)
            {
                case C1.Win.C1TrueDBGrid.SortDirEnum.None:
                case C1.Win.C1TrueDBGrid.SortDirEnum.Descending:
                    sortColumn.SortDirection = C1.Win.C1TrueDBGrid.SortDirEnum.Ascending;
                    break;

                case C1.Win.C1TrueDBGrid.SortDirEnum.Ascending:
                    sortColumn.SortDirection = C1.Win.C1TrueDBGrid.SortDirEnum.Descending;
                    break;
            }
        }

        /// <summary>
        /// After the grid is updated, the column's DataField and its new direction are copied into
        /// every item of sortList; an empty list changes only the grid.
        /// </summary>
        protected void SetColumnSort(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, C1.Win.C1TrueDBGrid.C1DataColumn sortColumn,
            List<MyNotifyChange> sortList)
        {
            SetColumnSort(grid, sortColumn);

            foreach (MyNotifyChange s in sortList)
            {
                s.SortColumn = sortColumn.DataField;
                if (sortColumn.SortDirection == C1.Win.C1TrueDBGrid.SortDirEnum.Ascending)
                    s.SortingOrder = MyNotifyChange.SortOrder.Ascending;
                else
                    s.SortingOrder = MyNotifyChange.SortOrder.Descending;
            }
        }

        protected void SetColumnSort(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, C1.Win.C1TrueDBGrid.C1DataColumn sortColumn,
            BindingSource bindingSource)
        {
            SetColumnSort(grid, sortColumn);
            // The first item decides whether items are updated, but every item is then cast to
            // MyNotifyChange, so the source must hold only that type; an empty source changes only
            // the grid columns.
            if (bindingSource.List.Count > 0 && bindingSource.List[0] is MyNotifyChange)
            {
                foreach (MyNotifyChange s in bindingSource)
                {
                    s.SortColumn = sortColumn.DataField;
                    if (sortColumn.SortDirection == C1.Win.C1TrueDBGrid.SortDirEnum.Ascending)
                        s.SortingOrder = MyNotifyChange.SortOrder.Ascending;
                    else
                        s.SortingOrder = MyNotifyChange.SortOrder.Descending;
                }
            }
        }

        /// <summary>
        /// A null or empty msg shows only the exception message; otherwise msg goes on its own line
        /// above it.
        /// </summary>
        protected void ShowError(Exception ex, string msg = null)
        {
            if (string.IsNullOrEmpty(msg)) msg = string.Empty;
            else msg += Environment.NewLine;
            msg += ex.Message;

            MessageBox.Show(this, msg, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        protected void ShowError(string msg)
        {
            MessageBox.Show(this, msg, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected void ShowAlert(string msg)
        {
            MessageBox.Show(this, msg, strAtencion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Uses the same caption as ShowAlert; only the icon differs.
        /// </summary>
        protected void ShowInfo(string msg)
        {
            MessageBox.Show(this, msg, strAtencion, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The first split's heading font becomes 11-point bold only for the preview and is then
        /// reset from the grid-level heading style; Dispose comes after that reset, so the split
        /// never keeps a disposed font. The verbatim footer string passes the two characters \p to
        /// the grid unchanged.
        /// </summary>
        protected void PrintScreen(C1TrueDBGrid grid, string header)
        {
            Font headingFont = new Font(grid.HeadingStyle.Font.FontFamily, 11, FontStyle.Bold);
            grid.Splits[0].HeadingStyle.Font = headingFont;
            grid.PrintInfo.PageHeader = header;
            grid.PrintInfo.PageFooter = @"Página - \p";
            grid.PrintInfo.PrintPreview();
            grid.Splits[0].HeadingStyle.Font = grid.HeadingStyle.Font;
            headingFont.Dispose();
        }

        /// <summary>
        /// Builds tab-separated text, one line per entry of grid.SelectedRows, using the selected
        /// columns or, if none are selected, the visible columns of the first split. With columns A
        /// and B, rows holding 1,x and 2,y, and a header, the result is "A\tB\n1\tx\n2\ty". If no
        /// rows are selected, strNoSelection is shown instead.
        /// </summary>
        protected void ToClipboard(C1TrueDBGrid grid, Boolean with_header = false)
        {
            string myString = string.Empty,
                tab = "\t",
                nl = "\n";

            if (grid.SelectedRows.Count > 0)
            {
                this.Cursor = Cursors.WaitCursor;

                // sort selected rows from datagrid view
                List<C1DataColumn> myCols = new List<C1DataColumn>();
                if (grid.SelectedCols.Count > 0)
                {
                    myCols.AddRange(grid.SelectedCols.Cast<C1DataColumn>());
                }
                else
                {
                    foreach (C1DisplayColumn c in grid.Splits[0].DisplayColumns)
                    {
                        if (c.Visible)
                            myCols.Add(c.DataColumn);
                    }
                }

                if (with_header)
                {
                    foreach (C1DataColumn c in myCols)
                    {
                        myString += c.Caption + tab;
                    }
                    // Strips the tab left after the last caption; the row loop does the same for
                    // each row, and the final newline is removed after it.
                    myString = myString.Remove(myString.LastIndexOf(tab), tab.Length);
                    myString += nl;
                }

                foreach (int i in grid.SelectedRows)
                {
                    foreach (C1DataColumn c in myCols)
                    {
                        myString += c.CellText(i) + tab;
                    }
                    myString = myString.Remove(myString.LastIndexOf(tab), tab.Length);
                    myString += nl;
                }
                myString = myString.Remove(myString.LastIndexOf(nl), nl.Length);

                try
                {
                    // With copy set to false the text need not stay on the clipboard after the
                    // application exits; finally restores the cursor even if this call throws.
                    System.Windows.Forms.Clipboard.SetDataObject(myString, false);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                ShowAlert(strNoSelection);
            }
        }

        /// <summary>
        /// Only grids bound to a BindingSource are handled; the old selection is cleared, then
        /// indices 0 to Count-1 are added.
        /// </summary>
        protected void SelectAllRows(C1TrueDBGrid grid)
        {
            if (grid.DataSource is BindingSource)
            {
                this.Cursor = Cursors.WaitCursor;
                grid.SelectedRows.Clear();
                BindingSource bs = (BindingSource)grid.DataSource;
                for (int i = 0; i < bs.Count; i++)
                {
                    grid.SelectedRows.Add(i);
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Only columns with non-blank FilterText are written, so empty or whitespace-only filters
        /// are left as they are.
        /// </summary>
        protected void ClearFilter(C1TrueDBGrid grid)
        {
            foreach (C1DataColumn c in grid.Columns)
            {
                if (!string.IsNullOrWhiteSpace(c.FilterText))
                    c.FilterText = string.Empty;
            }
        }

        /// <summary>
        /// Meant as a shared SelectedIndexChanged handler that writes the bound value to the data
        /// source at once on each selection change; only DataBindings[0] is written.
        /// </summary>
        protected void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox && ((ComboBox)sender).DataBindings.Count > 0)
            {
                ((ComboBox)sender).DataBindings[0].WriteValue();
            }
        }

        /// <summary>
        /// Data rows of the first split are sized to their content, then every row, of any type,
        /// that is shorter than grid.RowHeight is raised to that minimum.
        /// </summary>
        protected void ResizeRows(C1TrueDBGrid grid)
        {
            for (int i = 0; i < grid.Splits[0].Rows.Count; i++)
            {
                if (grid.Splits[0].Rows[i].RowType == RowTypeEnum.DataRow)
                    grid.Splits[0].Rows[i].AutoSize();
                if (grid.Splits[0].Rows[i].Height < grid.RowHeight)
                    grid.Splits[0].Rows[i].Height = grid.RowHeight;
            }
        }

        protected void ResetStatus()
        {
            SetStatus(strStatus);
        }

        /// <summary>
        /// Does nothing while statusBarText is null; refreshing the owning strip repaints it right
        /// away, so the text shows even if the UI thread stays busy afterwards.
        /// </summary>
        protected void SetStatus(string status)
        {
            if (statusBarText != null)
            {
                statusBarText.Text = status;
                statusBarText.GetCurrentParent().Refresh();
            }
        }

        private void BaseForm_Load(object sender, EventArgs e)
        {
        }

        private void BaseForm_Activated(object sender, EventArgs e)
        {
        }

        #region Solucion Bug1290

        /// <summary>
        /// Only the caught exception types are swallowed in these overrides; any other exception
        /// from the base member still propagates.
        /// </summary>
        protected override void OnParentBindingContextChanged(EventArgs e)
        {
            try
            {
                base.OnParentBindingContextChanged(e);
            }
            catch (TargetInvocationException)
            {
                //If we are in the designer and close this form, this target exception gets triggered.  
                //The inner exception is a null arg but where the null arg is coming from is not obvious. 
                //It seems safe to ignore this as it doesn't seem to effect the functionality of the form. 
            }
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            try
            {
                base.OnBindingContextChanged(e);
            }
            catch (TargetInvocationException)
            {
                //If we are in the designer and close this form, this target exception gets triggered.  
                //The inner exception is a null arg but where the null arg is coming from is not obvious. 
                //It seems safe to ignore this as it doesn't seem to effect the functionality of the form. 
            }
            catch (ArgumentOutOfRangeException)
            {
                //exception when minimiizing form in design mode
            }
        }

        protected override void OnCreateControl()
        {
            try
            {
                base.OnCreateControl();
            }
            catch (TargetInvocationException)
            {
                //If we are in the designer and close this form, this target exception gets triggered.  
                //The inner exception is a null arg but where the null arg is coming from is not obvious. 
                //It seems safe to ignore this as it doesn't seem to effect the functionality of the form. 
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            try
            {
                base.SetVisibleCore(value);
            }
            catch (TargetException)
            {
                //If we are in the designer and close this form, this target exception gets triggered.  
                //The inner exception is a null arg but where the null arg is coming from is not obvious. 
                //It seems safe to ignore this as it doesn't seem to effect the functionality of the form. 
            }
            catch (TargetInvocationException) { }
        }

        /// <summary>
        /// Every message still goes through the base handler; a TargetException or
        /// TargetInvocationException raised while handling it is discarded and processing goes on.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                base.WndProc(ref m);
            }
            catch (TargetException)
            {
            }
            catch (TargetInvocationException)
            {
            }
        }

        #endregion Solucion Bug1290

        #endregion Métodos
    }
}
