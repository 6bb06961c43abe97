using System;

namespace TestTrueDBApp
{
	/// <summary>
	/// Detail of one office of a bank.
	/// </summary>
	public partial class OfficeDetailForm : BaseDetailForm
	{

		public OfficeDetailForm() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public OfficeDetailForm(ClassOffice data) : this()
		{
			bindingSource.Add(data);
		}

		/// <summary>
		/// Writes nothing: the bank's Save writes its offices in the bank's transaction.
		/// </summary>
		protected override void Grabar()
		{
		}
	}
}
