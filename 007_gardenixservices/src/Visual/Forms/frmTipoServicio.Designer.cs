namespace gardenix.services.Visual.Forms
{
    partial class frmTipoServicio
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabPage tpCamposAdicionales;
        private System.Windows.Forms.TabPage tpImpresion;
        private brinoria.objetos.ewpanel ewPanelGeneral;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCamposAdicionales;
        private brinoria.objetos.ewCamposAdicionales ewCamposAdicionales;
        private brinoria.objetos.ewtablelayoutpanel ewTableLayoutGeneral;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGeneral;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewgrid ewGridInterno;
        private brinoria.objetos.ewgrid ewGridExterno;
        private brinoria.objetos.UserControls.Mantegrid ewManteGridEstados;
        private brinoria.objetos.ewpanel ewpanel4;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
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
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tpCamposAdicionales = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewCamposAdicionales = new brinoria.objetos.ewCamposAdicionales();
            this.ewPanelTituloCamposAdicionales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tpImpresion = new System.Windows.Forms.TabPage();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewGridInterno = new brinoria.objetos.ewgrid();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewGridExterno = new brinoria.objetos.ewgrid();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelGeneral = new brinoria.objetos.ewpanel();
            this.ewManteGridEstados = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewTableLayoutGeneral = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpCamposAdicionales.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewPanelTituloCamposAdicionales.SuspendLayout();
            this.tpImpresion.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridInterno)).BeginInit();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridExterno)).BeginInit();
            this.ewPanelTitulo3.SuspendLayout();
            this.ewPanelGeneral.SuspendLayout();
            this.ewPanelTituloGeneral.SuspendLayout();
            this.ewTableLayoutGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(746, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(738, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpCamposAdicionales);
            this.ewtcPaginas.Controls.Add(this.tpImpresion);
            this.ewtcPaginas.Size = new System.Drawing.Size(746, 435);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpImpresion, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCamposAdicionales, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewTableLayoutGeneral);
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(0);
            this.tpGeneral.Size = new System.Drawing.Size(738, 403);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(746, 607);
            this._oToolStripContainer.Size = new System.Drawing.Size(746, 607);
            // 
            // ewPanelTituloLineaDetalles._Panel
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(2688, 17);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(2688, 17);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(2702, 1);
            // 
            // tpCamposAdicionales
            // 
            this.tpCamposAdicionales.BackColor = System.Drawing.SystemColors.Control;
            this.tpCamposAdicionales.Controls.Add(this.ewtablelayoutpanel1);
            this.tpCamposAdicionales.Location = new System.Drawing.Point(4, 28);
            this.tpCamposAdicionales.Name = "tpCamposAdicionales";
            this.tpCamposAdicionales.Size = new System.Drawing.Size(629, 197);
            this.tpCamposAdicionales.TabIndex = 1;
            this.tpCamposAdicionales.Text = "Campos adicionales";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloCamposAdicionales, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(629, 197);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewCamposAdicionales);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 28);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Padding = new System.Windows.Forms.Padding(5);
            this.ewpanel4.Size = new System.Drawing.Size(629, 169);
            this.ewpanel4.TabIndex = 7;
            // 
            // ewCamposAdicionales
            // 
            this.ewCamposAdicionales._ListCamposAdicionales = null;
            this.ewCamposAdicionales._ReadOnly = false;
            this.ewCamposAdicionales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewCamposAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCamposAdicionales.Location = new System.Drawing.Point(5, 5);
            this.ewCamposAdicionales.Name = "ewCamposAdicionales";
            this.ewCamposAdicionales.Size = new System.Drawing.Size(619, 159);
            this.ewCamposAdicionales.TabIndex = 0;
            // 
            // ewPanelTituloCamposAdicionales._Panel
            // 
            this.ewPanelTituloCamposAdicionales._Panel.AllowDrop = true;
            this.ewPanelTituloCamposAdicionales._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCamposAdicionales._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCamposAdicionales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCamposAdicionales._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloCamposAdicionales._Panel.Name = "_Panel";
            this.ewPanelTituloCamposAdicionales._Panel.Size = new System.Drawing.Size(629, 28);
            this.ewPanelTituloCamposAdicionales._Panel.TabIndex = 1;
            this.ewPanelTituloCamposAdicionales._Titulo = "Campos adicionales";
            // 
            // ewPanelTituloCamposAdicionales
            // 
            this.ewPanelTituloCamposAdicionales.AllowDrop = true;
            this.ewPanelTituloCamposAdicionales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCamposAdicionales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCamposAdicionales.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCamposAdicionales.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCamposAdicionales.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCamposAdicionales.Name = "ewPanelTituloCamposAdicionales";
            this.ewPanelTituloCamposAdicionales.Size = new System.Drawing.Size(629, 28);
            this.ewPanelTituloCamposAdicionales.TabIndex = 0;
            // 
            // tpImpresion
            // 
            this.tpImpresion.BackColor = System.Drawing.SystemColors.Control;
            this.tpImpresion.Controls.Add(this.ewpanel1);
            this.tpImpresion.Location = new System.Drawing.Point(4, 28);
            this.tpImpresion.Name = "tpImpresion";
            this.tpImpresion.Size = new System.Drawing.Size(629, 197);
            this.tpImpresion.TabIndex = 2;
            this.tpImpresion.Text = "Impresión";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel2);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(629, 197);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel3, 0, 3);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTitulo3, 0, 2);
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 2;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(737, 392);
            this.ewtablelayoutpanel2.TabIndex = 0;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewGridInterno);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 28);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel2.Size = new System.Drawing.Size(737, 168);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewGridInterno
            // 
            this.ewGridInterno._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridInterno._FiltrarPorColumna = false;
            this.ewGridInterno.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridInterno.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridInterno.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridInterno.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridInterno.EnableHeadersVisualStyles = false;
            this.ewGridInterno.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridInterno.Location = new System.Drawing.Point(10, 10);
            this.ewGridInterno.Name = "ewGridInterno";
            this.ewGridInterno.RowHeadersVisible = false;
            this.ewGridInterno.Size = new System.Drawing.Size(717, 148);
            this.ewGridInterno.TabIndex = 6;
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(737, 28);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Interno";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(737, 28);
            this.ewPanelTitulo1.TabIndex = 0;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewGridExterno);
            this.ewpanel3.Controls.Add(this.ewlabel2);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 224);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel3.Size = new System.Drawing.Size(737, 168);
            this.ewpanel3.TabIndex = 1;
            // 
            // ewGridExterno
            // 
            this.ewGridExterno._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridExterno._FiltrarPorColumna = false;
            this.ewGridExterno.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridExterno.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridExterno.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewGridExterno.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridExterno.EnableHeadersVisualStyles = false;
            this.ewGridExterno.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridExterno.Location = new System.Drawing.Point(10, 10);
            this.ewGridExterno.Name = "ewGridExterno";
            this.ewGridExterno.RowHeadersVisible = false;
            this.ewGridExterno.Size = new System.Drawing.Size(717, 148);
            this.ewGridExterno.TabIndex = 10;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(47, 194);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(141, 17);
            this.ewlabel2.TabIndex = 3;
            this.ewlabel2.Text = "Plantilla report externo";
            // 
            // ewPanelTitulo3._Panel
            // 
            this.ewPanelTitulo3._Panel.AllowDrop = true;
            this.ewPanelTitulo3._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo3._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo3._Panel.Name = "_Panel";
            this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(737, 28);
            this.ewPanelTitulo3._Panel.TabIndex = 1;
            this.ewPanelTitulo3._Titulo = "Externo";
            // 
            // ewPanelTitulo3
            // 
            this.ewPanelTitulo3.AllowDrop = true;
            this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3.Location = new System.Drawing.Point(0, 196);
            this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo3.Name = "ewPanelTitulo3";
            this.ewPanelTitulo3.Size = new System.Drawing.Size(737, 28);
            this.ewPanelTitulo3.TabIndex = 0;
            this.ewPanelTitulo3.TabStop = false;
            // 
            // ewPanelGeneral
            // 
            this.ewPanelGeneral.Controls.Add(this.ewManteGridEstados);
            this.ewPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelGeneral.Location = new System.Drawing.Point(0, 28);
            this.ewPanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneral.Name = "ewPanelGeneral";
            this.ewPanelGeneral.Padding = new System.Windows.Forms.Padding(5);
            this.ewPanelGeneral.Size = new System.Drawing.Size(738, 375);
            this.ewPanelGeneral.TabIndex = 0;
            // 
            // ewManteGridEstados
            // 
            this.ewManteGridEstados._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ewManteGridEstados._Anadir_Text = "Añadir";
            this.ewManteGridEstados._Anadir_Tooltip = "";
            this.ewManteGridEstados._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewManteGridEstados._Borrar_Text = "Borrar";
            this.ewManteGridEstados._Borrar_Tooltip = "";
            this.ewManteGridEstados._CurrentCel = null;
            this.ewManteGridEstados._Insertar_Text = "Insertar";
            this.ewManteGridEstados._Insertar_Tooltip = "";
            this.ewManteGridEstados._InsertarConIntro = true;
            this.ewManteGridEstados._ManteTRel = null;
            this.ewManteGridEstados._MostrarBrowMante = false;
            this.ewManteGridEstados._ReadOnly = false;
            this.ewManteGridEstados._RecuadroVisible = false;
            this.ewManteGridEstados._Tactil = false;
            this.ewManteGridEstados._Texto_Borrar_Registro = "";
            this.ewManteGridEstados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewManteGridEstados.Location = new System.Drawing.Point(5, 5);
            this.ewManteGridEstados.Name = "ewManteGridEstados";
            this.ewManteGridEstados.Size = new System.Drawing.Size(728, 365);
            this.ewManteGridEstados.TabIndex = 2;
            // 
            // ewPanelTituloGeneral._Panel
            // 
            this.ewPanelTituloGeneral._Panel.AllowDrop = true;
            this.ewPanelTituloGeneral._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloGeneral._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloGeneral._Panel.Name = "_Panel";
            this.ewPanelTituloGeneral._Panel.Size = new System.Drawing.Size(738, 28);
            this.ewPanelTituloGeneral._Panel.TabIndex = 1;
            this.ewPanelTituloGeneral._Titulo = "Estados";
            // 
            // ewPanelTituloGeneral
            // 
            this.ewPanelTituloGeneral.AllowDrop = true;
            this.ewPanelTituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloGeneral.Name = "ewPanelTituloGeneral";
            this.ewPanelTituloGeneral.Size = new System.Drawing.Size(738, 28);
            this.ewPanelTituloGeneral.TabIndex = 2;
            this.ewPanelTituloGeneral.TabStop = false;
            // 
            // ewTableLayoutGeneral
            // 
            this.ewTableLayoutGeneral.ColumnCount = 1;
            this.ewTableLayoutGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutGeneral.Controls.Add(this.ewPanelTituloGeneral, 0, 0);
            this.ewTableLayoutGeneral.Controls.Add(this.ewPanelGeneral, 0, 1);
            this.ewTableLayoutGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTableLayoutGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableLayoutGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewTableLayoutGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewTableLayoutGeneral.Name = "ewTableLayoutGeneral";
            this.ewTableLayoutGeneral.RowCount = 2;
            this.ewTableLayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewTableLayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutGeneral.Size = new System.Drawing.Size(738, 403);
            this.ewTableLayoutGeneral.TabIndex = 3;
            // 
            // frmTipoServicio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 640);
            this.Name = "frmTipoServicio";
            this.Text = "Mantenimiento de Tipo de Servicios";
            this.Load += new System.EventHandler(this.frmTipoServicio_Load);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tpCamposAdicionales.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewPanelTituloCamposAdicionales.ResumeLayout(false);
            this.tpImpresion.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridInterno)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridExterno)).EndInit();
            this.ewPanelTitulo3.ResumeLayout(false);
            this.ewPanelGeneral.ResumeLayout(false);
            this.ewPanelTituloGeneral.ResumeLayout(false);
            this.ewTableLayoutGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
