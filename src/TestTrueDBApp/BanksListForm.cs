/*
 * Lists banks in a filterable grid. Read fetches the banks, keeps an unfiltered copy in
 * lista_datos and calls Filter. Filter narrows that copy by the grid's column filter texts and
 * binds the result. New and Edit open BankDetailForm for a fresh bank or the current one, then
 * reload and restore the row position.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;


namespace TestTrueDBApp
{
	/// <summary>
	/// Summary description for BanksListForm.
	/// </summary>
	public partial class BanksListForm : BaseListForm
	{
		public BanksListForm():base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Read();
		}

		protected override void Read()
		{
			// lista_datos is the unfiltered set that Filter always starts from.
			lista_datos.Clear();
			bindingSource.DataSource = ClassBanks.GetBanks(true);
			// bindingSource briefly holds every bank here; Filter then replaces its DataSource
			// with the filtered list.
			foreach(ClassBank datos in  bindingSource)
				lista_datos.Add(datos);
			Filter();
		}

		protected override void Filter()
		{
			List<ClassBank> datosFiltrados = lista_datos.Cast<ClassBank>().ToList();
			// Code is matched as a prefix of its string form, without case folding.
			string filtro = dbGridDatos.Columns["Code"].FilterText;
			if (filtro.Length > 0)
				datosFiltrados = datosFiltrados.Where(o => o.Code.ToString().StartsWith(filtro)).ToList();

			filtro = dbGridDatos.Columns["CharCode"].FilterText.ToUpper();
			// Once the list is empty, later filters are skipped. Both sides are uppercased. A
			// leading * or % means "contains the rest", otherwise the match is a prefix: "*BAN"
			// keeps "BIG BANK", while "BAN" keeps only names starting with BAN.
			if (datosFiltrados.Count > 0 && filtro.Length > 0)
				datosFiltrados = datosFiltrados.Where(o => filtro.StartsWith("*") || filtro.StartsWith("%") ? o.CharCode.ToUpper().Contains(filtro.Remove(0, 1)) : o.CharCode.ToUpper().StartsWith(filtro)).ToList();

			filtro = dbGridDatos.Columns["Name"].FilterText.ToUpper();
			if (datosFiltrados.Count > 0 && filtro.Length > 0)
				datosFiltrados = datosFiltrados.Where(o => filtro.StartsWith("*") || filtro.StartsWith("%") ? o.Name.ToUpper().Contains(filtro.Remove(0, 1)) : o.Name.ToUpper().StartsWith(filtro)).ToList();

			filtro = dbGridDatos.Columns["BIC"].FilterText.ToUpper();
			if (datosFiltrados.Count > 0 && filtro.Length > 0)
				datosFiltrados = datosFiltrados.Where(o => filtro.StartsWith("*") || filtro.StartsWith("%") ? o.BIC.ToUpper().Contains(filtro.Remove(0, 1)) : o.BIC.ToUpper().StartsWith(filtro)).ToList();

			filtro = dbGridDatos.Columns["Active"].FilterText.ToUpper();
			if (datosFiltrados.Count > 0 && filtro.Length > 0)
			{
				bool activo = false;
				// bool.TryParse ignores case, so TRUE and FALSE work; any other text leaves the
				// Active column unfiltered.
				if (bool.TryParse(filtro, out activo))
					datosFiltrados = datosFiltrados.Where(o => o.Active == activo).ToList();
			}

			bindingSource.DataSource = datosFiltrados;
			SetCommands();
		}

		private void OpenDetail(ClassBank datos)
		{
			// A bank that is not IsValid gets -1, so the last row is selected after the reload.
			int posActual = datos.IsValid ? bindingSource.Position : -1;
			using (BankDetailForm detalle = new BankDetailForm(datos))
			if (detalle.ShowDialog(this) == DialogResult.OK || datos.Modified)
			{
				// Read rebinds bindingSource, so the saved position is restored afterwards.
				Read();
				if (posActual != -1)
					bindingSource.Position = posActual;
				else
					bindingSource.MoveLast();
			}
		}

		protected override void Edit()
		{
			ClassBank datos = (ClassBank) bindingSource.Current;
			OpenDetail(datos);
		}

		protected override void New()
		{
			ClassBank datos = new ClassBank();
			OpenDetail(datos);
		}

	}
}
