namespace TestTrueDBApp
{
    partial class OfficeDetailForm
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

            #region Código generado por el Diseñador de componentes

            /// <summary>
            /// Método necesario para admitir el Diseñador. No se puede modificar
            /// el contenido de este método con el editor de código.
            /// </summary>
            private void InitializeComponent()
            {
                this.charCodeLabel = new System.Windows.Forms.Label();
                this.charCodeTextBox = new C1.Win.C1Input.C1TextBox();
                this.address1Label = new System.Windows.Forms.Label();
                this.address1TextBox = new System.Windows.Forms.TextBox();
                this.address2Label = new System.Windows.Forms.Label();
                this.address2TextBox = new System.Windows.Forms.TextBox();
                this.zipCodeLabel = new System.Windows.Forms.Label();
                this.zipCodeTextBox = new System.Windows.Forms.TextBox();
                this.countyLabel = new System.Windows.Forms.Label();
                this.countyTextBox = new System.Windows.Forms.TextBox();
                this.stateAddressLabel = new System.Windows.Forms.Label();
                this.stateAddressTextBox = new System.Windows.Forms.TextBox();
                ((System.ComponentModel.ISupportInitialize)(this.codigoCampo)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.charCodeTextBox)).BeginInit();
                this.SuspendLayout();
                // 
                // bindingSource
                // 
                this.bindingSource.DataSource = typeof(ClassOffice);
                // 
                // charCodeLabel
                // 
                this.charCodeLabel.Location = new System.Drawing.Point(9, 45);
                this.charCodeLabel.Name = "charCodeLabel";
                this.charCodeLabel.Size = new System.Drawing.Size(101, 20);
                this.charCodeLabel.TabIndex = 1;
                this.charCodeLabel.Text = "Código sucursal";
                this.charCodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // charCodeTextBox
                // 
                this.charCodeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSource, "CharCode", true));
                this.charCodeTextBox.EditMask = "9999";
                this.charCodeTextBox.Location = new System.Drawing.Point(114, 45);
                this.charCodeTextBox.Name = "charCodeTextBox";
                this.charCodeTextBox.Size = new System.Drawing.Size(51, 20);
                this.charCodeTextBox.TabIndex = 2;
                // 
                // address1Label
                // 
                this.address1Label.Location = new System.Drawing.Point(9, 71);
                this.address1Label.Name = "address1Label";
                this.address1Label.Size = new System.Drawing.Size(101, 20);
                this.address1Label.TabIndex = 3;
                this.address1Label.Text = "Dirección 1";
                this.address1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // address1TextBox
                // 
                this.address1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "Address1", true));
                this.address1TextBox.Location = new System.Drawing.Point(114, 71);
                this.address1TextBox.Name = "address1TextBox";
                this.address1TextBox.Size = new System.Drawing.Size(340, 20);
                this.address1TextBox.TabIndex = 4;
                // 
                // address2Label
                // 
                this.address2Label.Location = new System.Drawing.Point(9, 97);
                this.address2Label.Name = "address2Label";
                this.address2Label.Size = new System.Drawing.Size(101, 20);
                this.address2Label.TabIndex = 5;
                this.address2Label.Text = "Dirección 2";
                this.address2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // address2TextBox
                // 
                this.address2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "Address2", true));
                this.address2TextBox.Location = new System.Drawing.Point(114, 97);
                this.address2TextBox.Name = "address2TextBox";
                this.address2TextBox.Size = new System.Drawing.Size(340, 20);
                this.address2TextBox.TabIndex = 6;
                // 
                // zipCodeLabel
                // 
                this.zipCodeLabel.Location = new System.Drawing.Point(9, 123);
                this.zipCodeLabel.Name = "zipCodeLabel";
                this.zipCodeLabel.Size = new System.Drawing.Size(101, 20);
                this.zipCodeLabel.TabIndex = 7;
                this.zipCodeLabel.Text = "Código postal";
                this.zipCodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // zipCodeTextBox
                // 
                this.zipCodeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "ZipCode", true));
                this.zipCodeTextBox.Location = new System.Drawing.Point(114, 123);
                this.zipCodeTextBox.Name = "zipCodeTextBox";
                this.zipCodeTextBox.Size = new System.Drawing.Size(100, 20);
                this.zipCodeTextBox.TabIndex = 8;
                // 
                // countyLabel
                // 
                this.countyLabel.Location = new System.Drawing.Point(9, 149);
                this.countyLabel.Name = "countyLabel";
                this.countyLabel.Size = new System.Drawing.Size(101, 20);
                this.countyLabel.TabIndex = 9;
                this.countyLabel.Text = "Población";
                this.countyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // countyTextBox
                // 
                this.countyTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "County", true));
                this.countyTextBox.Location = new System.Drawing.Point(114, 149);
                this.countyTextBox.Name = "countyTextBox";
                this.countyTextBox.Size = new System.Drawing.Size(340, 20);
                this.countyTextBox.TabIndex = 10;
                // 
                // stateAddressLabel
                // 
                this.stateAddressLabel.Location = new System.Drawing.Point(9, 175);
                this.stateAddressLabel.Name = "stateAddressLabel";
                this.stateAddressLabel.Size = new System.Drawing.Size(101, 20);
                this.stateAddressLabel.TabIndex = 11;
                this.stateAddressLabel.Text = "Provincia";
                this.stateAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // stateAddressTextBox
                // 
                this.stateAddressTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "StateAddress", true));
                this.stateAddressTextBox.Location = new System.Drawing.Point(114, 175);
                this.stateAddressTextBox.Name = "stateAddressTextBox";
                this.stateAddressTextBox.Size = new System.Drawing.Size(340, 20);
                this.stateAddressTextBox.TabIndex = 12;
                // 
                // OfficeDetailForm
                // 
                this.ClientSize = new System.Drawing.Size(602, 210);
                this.Controls.Add(this.charCodeTextBox);
                this.Controls.Add(this.charCodeLabel);
                this.Controls.Add(this.address1TextBox);
                this.Controls.Add(this.address1Label);
                this.Controls.Add(this.address2TextBox);
                this.Controls.Add(this.address2Label);
                this.Controls.Add(this.zipCodeTextBox);
                this.Controls.Add(this.zipCodeLabel);
                this.Controls.Add(this.countyTextBox);
                this.Controls.Add(this.countyLabel);
                this.Controls.Add(this.stateAddressTextBox);
                this.Controls.Add(this.stateAddressLabel);
                this.Name = "OfficeDetailForm";
                ((System.ComponentModel.ISupportInitialize)(this.codigoCampo)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.charCodeTextBox)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

            }

            #endregion

            private System.Windows.Forms.Label charCodeLabel;
            private C1.Win.C1Input.C1TextBox charCodeTextBox;
            private System.Windows.Forms.Label address1Label;
            private System.Windows.Forms.TextBox address1TextBox;
            private System.Windows.Forms.Label address2Label;
            private System.Windows.Forms.TextBox address2TextBox;
            private System.Windows.Forms.Label zipCodeLabel;
            private System.Windows.Forms.TextBox zipCodeTextBox;
            private System.Windows.Forms.Label countyLabel;
            private System.Windows.Forms.TextBox countyTextBox;
            private System.Windows.Forms.Label stateAddressLabel;
            private System.Windows.Forms.TextBox stateAddressTextBox;

        }
}
