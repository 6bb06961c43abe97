/*
 * Edits the single ClassBase item bound through bindingSource and decides, when the form closes,
 * whether it may close. An OK close commits pending edits, validates the controls and saves; any
 * other close asks before unsaved changes are dropped.
 */
using BaseClassLibrary;
using System;
using System.Windows.Forms;

namespace TestTrueDBApp
{
    public partial class BaseDetailForm : BaseForm
    {
        public BaseDetailForm()
        {
            InitializeComponent();
        }

        protected virtual void Grabar()
        {
            ClassBase c = (ClassBase)this.bindingSource.Current;
            // Saves when the item is not yet Current, or when it is Current and has changes; a
            // Current item with Modified false causes no database call.
            if (c.State != State.Current || c.State == State.Current && c.Modified)
                c.SaveData();
        }

        /// <summary>
        /// Returns true to keep the form open, which happens when validation fails, Grabar throws,
        /// or the user answers No or Cancel.
        /// </summary>
        protected virtual Boolean Cerrar()
        {
            Boolean cancelar = false;
            errorProvider.Clear();
            ClassBase c = (ClassBase)this.bindingSource.Current;
            if (this.DialogResult == DialogResult.OK)
            {
                // EndEdit pushes pending control edits into the item, so validation and the save
                // see the latest values.
                bindingSource.EndEdit();
                if (this.EsFormaValida)
                {
                    try
                    {
                        Grabar();
                    }
                    catch (Exception ex)
                    {
                        ShowError(ex);
                        cancelar = true;
                    }
                }
                else
                {
                    cancelar = true;
                }
            }
            else
            {
                if (c.Modified)
                {
                    DialogResult res = MessageBox.Show(this, strCancelar, strCerrar,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    // Only Yes lets the form close and drops the changes; the default button is
                    // No.
                    cancelar = !(res == DialogResult.Yes);
                }
            }
            return cancelar;
        }

        private void BaseDetailForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = Cerrar();
            if (!e.Cancel)
            {
                this.BindingContext = null;
                bindingSource.Clear();
                bindingSource.Dispose();
                bindingSource = null;
            }
        }
    }
}
