namespace TestTrueDBApp
{
    partial class BaseDetailForm
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonCancelar = new System.Windows.Forms.Button();
            this.buttonGrabar = new System.Windows.Forms.Button();
            this.codigoCampo = new C1.Win.C1Input.C1TextBox();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.codigoLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.codigoCampo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancelar
            // 
            this.buttonCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancelar.Location = new System.Drawing.Point(469, 45);
            this.buttonCancelar.Name = "buttonCancelar";
            this.buttonCancelar.Size = new System.Drawing.Size(121, 28);
            this.buttonCancelar.TabIndex = 10;
            this.buttonCancelar.Text = "buttonCancelar";
            // 
            // buttonGrabar
            // 
            this.buttonGrabar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonGrabar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGrabar.Location = new System.Drawing.Point(469, 11);
            this.buttonGrabar.Name = "buttonGrabar";
            this.buttonGrabar.Size = new System.Drawing.Size(121, 28);
            this.buttonGrabar.TabIndex = 9;
            this.buttonGrabar.Text = "buttonGrabar";
            // 
            // codigoCampo
            // 
            this.codigoCampo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSource, "Code", true));
            this.codigoCampo.DataType = typeof(decimal);
            this.codigoCampo.Location = new System.Drawing.Point(114, 19);
            this.codigoCampo.Name = "codigoCampo";
            this.codigoCampo.ReadOnly = true;
            this.codigoCampo.Size = new System.Drawing.Size(100, 18);
            this.codigoCampo.TabIndex = 5;
            this.codigoCampo.TabStop = false;
            this.codigoCampo.Tag = null;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(BaseClassLibrary.ClassBase);
            // 
            // codigoLabel
            // 
            this.codigoLabel.Location = new System.Drawing.Point(18, 19);
            this.codigoLabel.Name = "codigoLabel";
            this.codigoLabel.Size = new System.Drawing.Size(86, 23);
            this.codigoLabel.TabIndex = 6;
            this.codigoLabel.Text = "labelCodigo";
            this.codigoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BaseDetailForm
            // 
            this.AcceptButton = this.buttonGrabar;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CancelButton = this.buttonCancelar;
            this.ClientSize = new System.Drawing.Size(602, 238);
            this.Controls.Add(this.buttonCancelar);
            this.Controls.Add(this.buttonGrabar);
            this.Controls.Add(this.codigoCampo);
            this.Controls.Add(this.codigoLabel);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseDetailForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseDetailForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.codigoCampo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Button buttonCancelar;
        protected System.Windows.Forms.Button buttonGrabar;
        protected C1.Win.C1Input.C1TextBox codigoCampo;
        protected System.Windows.Forms.Label codigoLabel;
        protected System.Windows.Forms.BindingSource bindingSource;
    }
}
