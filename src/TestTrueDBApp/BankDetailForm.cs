/*
 * Edits one bank and its offices. The constructor puts the bank in bindingSource as its only item,
 * and the offices grid and navigator read the bank's Offices member through officesBindingSource.
 * The add, edit and delete buttons and grid double-clicks open OfficeDetailForm as a modal dialog,
 * then refresh the child binding. Header clicks sort the offices. The name and code boxes cancel
 * validation while their text is invalid.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using BaseClassLibrary;
using System.ComponentModel;
using System.Linq;

namespace TestTrueDBApp
{
	/// <summary>
	/// Summary description for BankDetailForm.
	/// </summary>
	public partial class BankDetailForm : BaseDetailForm
	{

		public BankDetailForm() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public BankDetailForm(ClassBank data) : this()
		{
			// Called before the bank enters bindingSource, because officesBindingSource reads the
			// Offices member as soon as the bank becomes current.
			data.GetOffices();
			bindingSource.Add(data);
			// The offices list follows the bank only after a reset under Mono.
			bindingSource.ResetBindings(false);
		}

		private void AddOffice()
		{
			ClassBank bank = (ClassBank) bindingSource.Current;

			ClassOffice sucursal = new ClassOffice(ClassBase.NULL_CODE, bank.Code);
			if (OpenDetailOffice(sucursal) == DialogResult.OK)
			{
				bank.AddOffice(sucursal);
				// Resetting lets the grid pick up the office just added to the bank's list.
				officesBindingSource.ResetBindings(false);
			}
		}

		private void EditOffice()
		{
			ClassOffice sucursal = (ClassOffice) officesBindingSource.Current;
			DialogResult result = OpenDetailOffice(sucursal);
			// When the office is unchanged, nothing happens, whatever the dialog returned.
			if (sucursal.Modified)
				if (result == DialogResult.OK)
				{
					ClassBank bank = (ClassBank) bindingSource.Current;
					// Assigning Active to itself leaves its value unchanged; any effect comes from
					// the ClassBank setter.
					bank.Active = bank.Active;	
				}
				else
				{
					// The office was changed but the dialog was not confirmed: Refresh is called
					// on it, then ResetCurrentItem redraws its grid row.
					sucursal.Refresh();
					officesBindingSource.ResetCurrentItem();
				}
		}

		private void DeleteOffice()
		{
			ClassBank bank = (ClassBank) bindingSource.Current;
			ClassOffice sucursal = (ClassOffice) officesBindingSource.Current;
			bank.RemoveOffice(sucursal);
			officesBindingSource.ResetBindings(false);
		}

		private DialogResult OpenDetailOffice(ClassOffice sucursal)
		{
			// The dialog is disposed as soon as ShowDialog returns its result.
			using (OfficeDetailForm detalle = new OfficeDetailForm(sucursal))
				return detalle.ShowDialog(this);
		}

		private void addOfficeButton_Click(object sender, EventArgs e)
		{
			AddOffice();
		}

		private void editOfficeButton_Click(object sender, EventArgs e)
		{
			EditOffice();
		}

		private void deleteOfficeButton_Click(object sender, EventArgs e)
		{
			DeleteOffice();
		}

		private void officesGrid_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// RowContaining returns -1 when the click is outside any data row, so those
			// double-clicks open nothing.
			if (officesGrid.RowContaining(e.Y) != -1)
				EditOffice();
		}

		private void officesGrid_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
		{
			// Styling is skipped while the office list is empty; otherwise e.Row indexes
			// officesBindingSource.
			if (officesBindingSource.Count > 0)
			{
				ClassRoot row = (ClassRoot) officesBindingSource[e.Row];
				SetRowStyle(row, e);
			}
		}

		private void officesGrid_HeadClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
		{
			if (e.Column.DataColumn.DataField != string.Empty)
			{
				ClassBank bank = (ClassBank) bindingSource.Current;
				SetColumnSort(officesGrid, e.Column.DataColumn, bank.Offices.Cast<MyNotifyChange>().ToList());
				bank.Offices.Sort();
				// Resetting the parent source refreshes the child offices list in its new order.
				bindingSource.ResetBindings(false);

			}
		}

		private void nameTextBox_Validating(object sender, CancelEventArgs e)
		{
			string error = string.Empty;
			if (nameTextBox.Text.Trim().Length == 0)
			{
				error = "Error";
				// Cancelling keeps focus in the box, and an empty error string clears the icon. A
				// name of only spaces fails because it trims to length 0.
				e.Cancel = true;
			}
			errorProvider.SetError(nameTextBox, error);
		}

		private void charCodeTextBox_Validating(object sender, CancelEventArgs e)
		{
			string error = string.Empty;
			// Text of fewer than four characters fails; for example "123" fails and "1234" passes.
			if (charCodeTextBox.Text.Length < 4)
			{
				error = "Error";
				e.Cancel = true;
			}
			errorProvider.SetError(charCodeTextBox, error);
		}
	}
}
