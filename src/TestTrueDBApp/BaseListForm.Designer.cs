namespace TestTrueDBApp
{
    partial class BaseListForm
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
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
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.newButton = new System.Windows.Forms.ToolStripButton();
            this.editButton = new System.Windows.Forms.ToolStripButton();
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            this.refreshButton = new System.Windows.Forms.ToolStripButton();
            this.clearFilterButton = new System.Windows.Forms.ToolStripButton();
            this.selectAllButton = new System.Windows.Forms.ToolStripButton();
            this.copyButton = new System.Windows.Forms.ToolStripButton();
            this.printButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.datosSplitterPanel = this.splitContainer.Panel1;
            this.dbGridDatos = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            this.datosSplitterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbGridDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newButton,
            this.editButton,
            this.deleteButton,
            this.refreshButton,
            this.clearFilterButton,
            this.selectAllButton,
            this.copyButton,
            this.printButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(800, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // newButton
            // 
            this.newButton.Image = global::TestTrueDBApp.Properties.Resources.add;
            this.newButton.Name = "newButton";
            this.newButton.Text = "Nuevo";
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // editButton
            // 
            this.editButton.Image = global::TestTrueDBApp.Properties.Resources.edit;
            this.editButton.Name = "editButton";
            this.editButton.Text = "Editar";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Image = global::TestTrueDBApp.Properties.Resources.delete;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Text = "Borrar";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // refreshButton
            // 
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Text = "Refrescar";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // clearFilterButton
            // 
            this.clearFilterButton.Name = "clearFilterButton";
            this.clearFilterButton.Text = "Quitar filtro";
            this.clearFilterButton.Click += new System.EventHandler(this.clearFilterButton_Click);
            // 
            // selectAllButton
            // 
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Text = "Seleccionar todo";
            this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
            // 
            // copyButton
            // 
            this.copyButton.Name = "copyButton";
            this.copyButton.Text = "Copiar";
            this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
            // 
            // printButton
            // 
            this.printButton.Name = "printButton";
            this.printButton.Text = "Imprimir";
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 25);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel2Collapsed = true;
            this.splitContainer.Size = new System.Drawing.Size(800, 425);
            this.splitContainer.TabIndex = 1;
            // 
            // datosSplitterPanel
            // 
            this.datosSplitterPanel.Controls.Add(this.dbGridDatos);
            // 
            // dbGridDatos
            // 
            this.dbGridDatos.AllowUpdate = false;
            this.dbGridDatos.DataSource = this.bindingSource;
            this.dbGridDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbGridDatos.FilterBar = true;
            this.dbGridDatos.Name = "dbGridDatos";
            this.dbGridDatos.TabIndex = 0;
            this.dbGridDatos.FilterChange += new System.EventHandler(this.dbGridDatos_FilterChange);
            this.dbGridDatos.HeadClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.dbGridDatos_HeadClick);
            this.dbGridDatos.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dbGridDatos_MouseDoubleClick);
            // 
            // BaseListForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Name = "BaseListForm";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.datosSplitterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dbGridDatos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.BindingSource bindingSource;
        protected System.Windows.Forms.SplitContainer splitContainer;
        protected System.Windows.Forms.SplitterPanel datosSplitterPanel;
        protected C1.Win.C1TrueDBGrid.C1TrueDBGrid dbGridDatos;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton newButton;
        private System.Windows.Forms.ToolStripButton editButton;
        private System.Windows.Forms.ToolStripButton deleteButton;
        private System.Windows.Forms.ToolStripButton refreshButton;
        private System.Windows.Forms.ToolStripButton clearFilterButton;
        private System.Windows.Forms.ToolStripButton selectAllButton;
        private System.Windows.Forms.ToolStripButton copyButton;
        private System.Windows.Forms.ToolStripButton printButton;
    }
}
