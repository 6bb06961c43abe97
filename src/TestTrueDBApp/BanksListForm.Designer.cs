namespace TestTrueDBApp
{
    partial class BanksListForm
    {
            /// <summary>
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.IContainer components = null;

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #region Component Designer generated code

            /// <summary> 
            /// Required method for Designer support - do not modify 
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BanksListForm));
                ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
                this.splitContainer.SuspendLayout();
                this.datosSplitterPanel.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.dbGridDatos)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
                this.SuspendLayout();
                // 
                // bindingSource
                // 
                this.bindingSource.DataSource = typeof(ClassBank);
                // 
                // dbGridDatos
                // 
                this.dbGridDatos.PreviewInfo.Location = new System.Drawing.Point(0, 0);
                this.dbGridDatos.PreviewInfo.Size = new System.Drawing.Size(0, 0);
                this.dbGridDatos.PreviewInfo.ZoomFactor = 75;
                this.dbGridDatos.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.PrinterRes;
                this.dbGridDatos.PrintInfo.MeasurementPrinterName = null;
                this.dbGridDatos.PropBag = resources.GetString("dbGridDatos.PropBag");
                // 
                // BanksListForm
                // 
                this.ClientSize = new System.Drawing.Size(1128, 671);
                this.Name = "BanksListForm";
                this.Controls.SetChildIndex(this.splitContainer, 0);
                ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
                this.splitContainer.ResumeLayout(false);
                this.datosSplitterPanel.ResumeLayout(false);
                this.datosSplitterPanel.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.dbGridDatos)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
                this.ResumeLayout(false);
            }
            #endregion

        }
}
