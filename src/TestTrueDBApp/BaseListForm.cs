/*
 * Each tool strip button and grid event ends in one of the virtual hooks Read, Filter, New or
 * Edit, or in a grid helper such as ClearFilter or ToClipboard. A derived list form supplies
 * loading, filtering and editing by overriding those hooks. Deleting is handled here: it asks for
 * confirmation with strBorrar and tells the current item, cast to ClassRoot, to delete itself. It
 * always reloads through Read afterwards. Typing in the grid's filter bar and clearing the filter
 * both end in Filter.
 */
using BaseClassLibrary;
using C1.Win.C1TrueDBGrid;
using System;
using System.Collections;
using System.Windows.Forms;

namespace TestTrueDBApp
{
    /// <summary>
    /// Base for list windows: lista_datos holds the full list, Filter shows part of it through
    /// bindingSource in dbGridDatos, and the tool strip offers the list commands.
    /// </summary>
    public partial class BaseListForm : BaseForm
    {
        protected ArrayList lista_datos = new ArrayList();
        protected string strBorrar = "¿Desea borrar el registro seleccionado?";

        public BaseListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read, Filter, New and Edit have empty bodies here, so a list form that does not override
        /// one of them gets a button or grid event that does nothing.
        /// </summary>
        protected virtual void Read()
        {
        }

        protected virtual void Filter()
        {
        }

        protected virtual void New()
        {
        }

        protected virtual void Edit()
        {
        }

        /// <summary>
        /// Edit and Delete need a current row.
        /// </summary>
        protected void SetCommands()
        {
            editButton.Enabled = bindingSource.Current != null;
            deleteButton.Enabled = bindingSource.Current != null;
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            New();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            Edit();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes leaves both the record and the list untouched.
            if (MessageBox.Show(this, strBorrar, strAtencion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // The item deletes itself. A failure is shown to the user but does not skip the reload
            // below.
            try
            {
                ((ClassRoot)bindingSource.Current).DeleteData();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            // Read runs after both success and failure, so the grid shows what is stored either
            // way.
            Read();
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            Read();
        }

        private void clearFilterButton_Click(object sender, EventArgs e)
        {
            ClearFilter(dbGridDatos);
            // Filter runs after ClearFilter so that the shown list follows the cleared filter
            // state.
            Filter();
        }

        private void selectAllButton_Click(object sender, EventArgs e)
        {
            SelectAllRows(dbGridDatos);
        }

        private void copyButton_Click(object sender, EventArgs e)
        {
            ToClipboard(dbGridDatos, true);
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            PrintScreen(dbGridDatos, Text);
        }

        private void dbGridDatos_FilterChange(object sender, EventArgs e)
        {
            Filter();
        }

        private void dbGridDatos_HeadClick(object sender, ColEventArgs e)
        {
            // The shown list is sorted by the items' own comparison, set from the clicked column.
            SetColumnSort(dbGridDatos, e.Column.DataColumn, bindingSource);
            // The Adapter sorts the bound list in place through its IList. Every item must be
            // comparable to the others, or Sort throws. ResetBindings then makes the grid read
            // every row again in the new order.
            ArrayList.Adapter(bindingSource.List).Sort();
            bindingSource.ResetBindings(false);
        }

        private void dbGridDatos_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A value of -1 means the double click was not over a row, so Edit opens only when the
            // user double-clicks a row.
            if (dbGridDatos.RowContaining(e.Y) != -1)
                Edit();
        }
    }
}
