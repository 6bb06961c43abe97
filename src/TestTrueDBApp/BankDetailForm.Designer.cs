namespace TestTrueDBApp
{
    partial class BankDetailForm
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
                this.components = new System.ComponentModel.Container();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BankDetailForm));
                this.charCodeLabel = new System.Windows.Forms.Label();
                this.nameLabel = new System.Windows.Forms.Label();
                this.activeLabel = new System.Windows.Forms.Label();
                this.nameTextBox = new System.Windows.Forms.TextBox();
                this.activeCheckBox = new System.Windows.Forms.CheckBox();
                this.officesBindingSource = new System.Windows.Forms.BindingSource(this.components);
                this.panel1 = new System.Windows.Forms.Panel();
                this.officesGrid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
                this.officesBindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
                this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
                this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
                this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
                this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
                this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
                this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
                this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
                this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
                this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
                this.addSucursalButton = new System.Windows.Forms.ToolStripButton();
                this.editSucursalButton = new System.Windows.Forms.ToolStripButton();
                this.deleteSucursalButton = new System.Windows.Forms.ToolStripButton();
                this.charCodeTextBox = new C1.Win.C1Input.C1TextBox();
                this.BICLabel = new System.Windows.Forms.Label();
                this.anagramaTextBox = new System.Windows.Forms.TextBox();
                ((System.ComponentModel.ISupportInitialize)(this.codigoCampo)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.officesBindingSource)).BeginInit();
                this.panel1.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.officesGrid)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.officesBindingNavigator)).BeginInit();
                this.officesBindingNavigator.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.charCodeTextBox)).BeginInit();
                this.SuspendLayout();
                // 
                // bindingSource
                // 
                this.bindingSource.DataSource = typeof(ClassBank);
                // 
                // buttonCancelar
                // 
                this.buttonCancelar.Location = new System.Drawing.Point(678, 45);
                // 
                // buttonGrabar
                // 
                this.buttonGrabar.Location = new System.Drawing.Point(678, 11);
                // 
                // codigoCampo
                // 
                this.codigoCampo.TabIndex = 1;
                // 
                // codigoLabel
                // 
                this.codigoLabel.Location = new System.Drawing.Point(9, 19);
                this.codigoLabel.Size = new System.Drawing.Size(101, 23);
                this.codigoLabel.TabIndex = 0;
                // 
                // charCodeLabel
                // 
                this.charCodeLabel.Location = new System.Drawing.Point(9, 50);
                this.charCodeLabel.Name = "charCodeLabel";
                this.charCodeLabel.Size = new System.Drawing.Size(101, 20);
                this.charCodeLabel.TabIndex = 2;
                this.charCodeLabel.Text = "charCodeLabel";
                this.charCodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // nameLabel
                // 
                this.nameLabel.Location = new System.Drawing.Point(9, 76);
                this.nameLabel.Name = "nameLabel";
                this.nameLabel.Size = new System.Drawing.Size(101, 20);
                this.nameLabel.TabIndex = 4;
                this.nameLabel.Text = "nameLabel";
                this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // activeLabel
                // 
                this.activeLabel.Location = new System.Drawing.Point(9, 99);
                this.activeLabel.Name = "activeLabel";
                this.activeLabel.Size = new System.Drawing.Size(101, 20);
                this.activeLabel.TabIndex = 6;
                this.activeLabel.Text = "activeLabel";
                this.activeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // nameTextBox
                // 
                this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "Name", true));
                this.nameTextBox.Location = new System.Drawing.Point(114, 76);
                this.nameTextBox.Name = "nameTextBox";
                this.nameTextBox.Size = new System.Drawing.Size(550, 20);
                this.nameTextBox.TabIndex = 5;
                this.nameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nameTextBox_Validating);
                // 
                // activeCheckBox
                // 
                this.activeCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource, "Active", true));
                this.activeCheckBox.Location = new System.Drawing.Point(114, 99);
                this.activeCheckBox.Name = "activeCheckBox";
                this.activeCheckBox.Size = new System.Drawing.Size(31, 20);
                this.activeCheckBox.TabIndex = 7;
                this.activeCheckBox.UseVisualStyleBackColor = true;
                // 
                // officesBindingSource
                // 
                this.officesBindingSource.DataSource = this.bindingSource;
                this.officesBindingSource.DataMember = "Offices";
                // 
                // panel1
                // 
                this.panel1.Controls.Add(this.officesGrid);
                this.panel1.Controls.Add(this.officesBindingNavigator);
                this.panel1.Location = new System.Drawing.Point(12, 122);
                this.panel1.Name = "panel1";
                this.panel1.Size = new System.Drawing.Size(790, 363);
                this.panel1.TabIndex = 8;
                // 
                // officesGrid
                // 
                this.officesGrid.AllowUpdate = false;
                this.officesGrid.DataSource = this.officesBindingSource;
                this.officesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
                this.officesGrid.ExtendRightColumn = true;
                this.officesGrid.FetchRowStyles = true;
                this.officesGrid.GroupByCaption = "Drag a column header here to group by that column";
                this.officesGrid.Images.Add(((System.Drawing.Image)(resources.GetObject("officesGrid.Images"))));
                this.officesGrid.Location = new System.Drawing.Point(0, 0);
                this.officesGrid.Name = "officesGrid";
                this.officesGrid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
                this.officesGrid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
                this.officesGrid.PreviewInfo.ZoomFactor = 75;
                this.officesGrid.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.PrinterRes;
                this.officesGrid.PrintInfo.MeasurementPrinterName = null;
                this.officesGrid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("officesGrid.PrintInfo.PageSettings")));
                this.officesGrid.PropBag = resources.GetString("officesGrid.PropBag");
                this.officesGrid.Size = new System.Drawing.Size(790, 338);
                this.officesGrid.TabIndex = 1;
                this.officesGrid.UseCompatibleTextRendering = false;
                this.officesGrid.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Office2010Blue;
                this.officesGrid.HeadClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.officesGrid_HeadClick);
                this.officesGrid.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.officesGrid_FetchRowStyle);
                this.officesGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.officesGrid_MouseDoubleClick);
                // 
                // officesBindingNavigator
                // 
                this.officesBindingNavigator.AddNewItem = null;
                this.officesBindingNavigator.BindingSource = this.officesBindingSource;
                this.officesBindingNavigator.CountItem = this.bindingNavigatorCountItem;
                this.officesBindingNavigator.DeleteItem = null;
                this.officesBindingNavigator.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.officesBindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.addSucursalButton,
            this.editSucursalButton,
            this.deleteSucursalButton});
                this.officesBindingNavigator.Location = new System.Drawing.Point(0, 338);
                this.officesBindingNavigator.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
                this.officesBindingNavigator.MoveLastItem = this.bindingNavigatorMoveLastItem;
                this.officesBindingNavigator.MoveNextItem = this.bindingNavigatorMoveNextItem;
                this.officesBindingNavigator.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
                this.officesBindingNavigator.Name = "officesBindingNavigator";
                this.officesBindingNavigator.PositionItem = this.bindingNavigatorPositionItem;
                this.officesBindingNavigator.Size = new System.Drawing.Size(790, 25);
                this.officesBindingNavigator.TabIndex = 0;
                this.officesBindingNavigator.Text = "bindingNavigator1";
                // 
                // bindingNavigatorCountItem
                // 
                this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
                this.bindingNavigatorCountItem.Size = new System.Drawing.Size(35, 22);
                this.bindingNavigatorCountItem.Text = "of {0}";
                this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
                // 
                // bindingNavigatorMoveFirstItem
                // 
                this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
                this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
                this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
                this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
                this.bindingNavigatorMoveFirstItem.Text = "Move first";
                // 
                // bindingNavigatorMovePreviousItem
                // 
                this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
                this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
                this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
                this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
                this.bindingNavigatorMovePreviousItem.Text = "Move previous";
                // 
                // bindingNavigatorSeparator
                // 
                this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
                this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
                // 
                // bindingNavigatorPositionItem
                // 
                this.bindingNavigatorPositionItem.AccessibleName = "Position";
                this.bindingNavigatorPositionItem.AutoSize = false;
                this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
                this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 23);
                this.bindingNavigatorPositionItem.Text = "0";
                this.bindingNavigatorPositionItem.ToolTipText = "Current position";
                // 
                // bindingNavigatorSeparator1
                // 
                this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
                this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
                // 
                // bindingNavigatorMoveNextItem
                // 
                this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
                this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
                this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
                this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
                this.bindingNavigatorMoveNextItem.Text = "Move next";
                // 
                // bindingNavigatorMoveLastItem
                // 
                this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
                this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
                this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
                this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
                this.bindingNavigatorMoveLastItem.Text = "Move last";
                // 
                // bindingNavigatorSeparator2
                // 
                this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
                this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
                // 
                // addSucursalButton
                // 
                this.addSucursalButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.addSucursalButton.Image = global::TestTrueDBApp.Properties.Resources.add;
                this.addSucursalButton.Name = "addSucursalButton";
                this.addSucursalButton.RightToLeftAutoMirrorImage = true;
                this.addSucursalButton.Size = new System.Drawing.Size(23, 22);
                this.addSucursalButton.Click += new System.EventHandler(this.addOfficeButton_Click);
                // 
                // editSucursalButton
                // 
                this.editSucursalButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.editSucursalButton.Image = global::TestTrueDBApp.Properties.Resources.edit;
                this.editSucursalButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.editSucursalButton.Name = "editSucursalButton";
                this.editSucursalButton.Size = new System.Drawing.Size(23, 22);
                this.editSucursalButton.Click += new System.EventHandler(this.editOfficeButton_Click);
                // 
                // deleteSucursalButton
                // 
                this.deleteSucursalButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.deleteSucursalButton.Image = global::TestTrueDBApp.Properties.Resources.delete;
                this.deleteSucursalButton.Name = "deleteSucursalButton";
                this.deleteSucursalButton.RightToLeftAutoMirrorImage = true;
                this.deleteSucursalButton.Size = new System.Drawing.Size(23, 22);
                this.deleteSucursalButton.Click += new System.EventHandler(this.deleteOfficeButton_Click);
                // 
                // charCodeTextBox
                // 
                this.charCodeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSource, "CharCode", true));
                this.charCodeTextBox.EditMask = "9999";
                this.charCodeTextBox.Location = new System.Drawing.Point(114, 50);
                this.charCodeTextBox.Name = "charCodeTextBox";
                this.charCodeTextBox.Size = new System.Drawing.Size(51, 18);
                this.charCodeTextBox.TabIndex = 3;
                this.charCodeTextBox.Tag = null;
                this.charCodeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.charCodeTextBox_Validating);
                // 
                // BICLabel
                // 
                this.BICLabel.Location = new System.Drawing.Point(219, 50);
                this.BICLabel.Name = "BICLabel";
                this.BICLabel.Size = new System.Drawing.Size(100, 20);
                this.BICLabel.TabIndex = 11;
                this.BICLabel.Text = "BICLabel";
                this.BICLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // anagramaTextBox
                // 
                this.anagramaTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                this.anagramaTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "BIC", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
                this.anagramaTextBox.Location = new System.Drawing.Point(327, 50);
                this.anagramaTextBox.MaxLength = 10;
                this.anagramaTextBox.Name = "anagramaTextBox";
                this.anagramaTextBox.Size = new System.Drawing.Size(100, 20);
                this.anagramaTextBox.TabIndex = 12;
                // 
                // BankDetailForm
                // 
                this.ClientSize = new System.Drawing.Size(814, 488);
                this.Controls.Add(this.anagramaTextBox);
                this.Controls.Add(this.BICLabel);
                this.Controls.Add(this.charCodeTextBox);
                this.Controls.Add(this.panel1);
                this.Controls.Add(this.activeLabel);
                this.Controls.Add(this.activeCheckBox);
                this.Controls.Add(this.nameLabel);
                this.Controls.Add(this.nameTextBox);
                this.Controls.Add(this.charCodeLabel);
                this.Name = "BankDetailForm";
                this.Controls.SetChildIndex(this.charCodeLabel, 0);
                this.Controls.SetChildIndex(this.nameTextBox, 0);
                this.Controls.SetChildIndex(this.nameLabel, 0);
                this.Controls.SetChildIndex(this.activeCheckBox, 0);
                this.Controls.SetChildIndex(this.activeLabel, 0);
                this.Controls.SetChildIndex(this.codigoLabel, 0);
                this.Controls.SetChildIndex(this.codigoCampo, 0);
                this.Controls.SetChildIndex(this.buttonGrabar, 0);
                this.Controls.SetChildIndex(this.buttonCancelar, 0);
                this.Controls.SetChildIndex(this.panel1, 0);
                this.Controls.SetChildIndex(this.charCodeTextBox, 0);
                this.Controls.SetChildIndex(this.BICLabel, 0);
                this.Controls.SetChildIndex(this.anagramaTextBox, 0);
                ((System.ComponentModel.ISupportInitialize)(this.codigoCampo)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.officesBindingSource)).EndInit();
                this.panel1.ResumeLayout(false);
                this.panel1.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.officesGrid)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.officesBindingNavigator)).EndInit();
                this.officesBindingNavigator.ResumeLayout(false);
                this.officesBindingNavigator.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.charCodeTextBox)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

            }

            #endregion

            private System.Windows.Forms.TextBox nameTextBox;
            private System.Windows.Forms.CheckBox activeCheckBox;
            private System.Windows.Forms.BindingSource officesBindingSource;
            private System.Windows.Forms.Panel panel1;
            private System.Windows.Forms.Label charCodeLabel;
            private System.Windows.Forms.Label nameLabel;
            private System.Windows.Forms.Label activeLabel;
            private C1.Win.C1Input.C1TextBox charCodeTextBox;
        private System.Windows.Forms.Label BICLabel;
        private System.Windows.Forms.TextBox anagramaTextBox;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid officesGrid;
            private System.Windows.Forms.BindingNavigator officesBindingNavigator;
            private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
            private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
            private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
            private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
            private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
            private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
            private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
            private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
            private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
            private System.Windows.Forms.ToolStripButton addSucursalButton;
            private System.Windows.Forms.ToolStripButton editSucursalButton;
            private System.Windows.Forms.ToolStripButton deleteSucursalButton;

        }
}
