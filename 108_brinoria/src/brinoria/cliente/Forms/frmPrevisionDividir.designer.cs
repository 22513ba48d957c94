using System;

namespace brinoria.cliente.Forms
{
    partial class frmPrevisionDividir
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrevisionDividir));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewPanelTituloPrevis = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridPrevis = new brinoria.objetos.ewgrid();
            this.oSimbolo = new brinoria.objetos.ewlabel();
            this.oSimboloDivisa = new brinoria.objetos.ewlabel();
            this.ewlabelCliente = new brinoria.objetos.ewlabel();
            this.ewtextboxCliente = new brinoria.objetos.ewtextbox();
            this.ewlabelFactura = new brinoria.objetos.ewlabel();
            this.ewtextboxFactura = new brinoria.objetos.ewtextbox();
            this.ewlabelImporte = new brinoria.objetos.ewlabel();
            this.ewtextboxImporte = new brinoria.objetos.ewtextbox();
            this.ewlabelPrevis = new brinoria.objetos.ewlabel();
            this.ewnudPrevis = new brinoria.objetos.ewnumericupdown();
            this.ewlabelImporteDivisa = new brinoria.objetos.ewlabel();
            this.ewtextboxImporteDivisa = new brinoria.objetos.ewtextbox();
            this.ewlabelCambio = new brinoria.objetos.ewlabel();
            this.ewtextboxCambio = new brinoria.objetos.ewtextbox();
            this._Panel = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloPrevis._Panel.SuspendLayout();
            this.ewPanelTituloPrevis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrevis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudPrevis)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(290, 388);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(311, 388);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(165, 388);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTituloPrevis._Panel
            // 
            this.ewPanelTituloPrevis._Panel.AllowDrop = true;
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewgridPrevis);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.oSimbolo);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.oSimboloDivisa);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewlabelCliente);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewtextboxCliente);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewlabelFactura);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewtextboxFactura);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewlabelImporte);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewtextboxImporte);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewlabelPrevis);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewnudPrevis);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewlabelImporteDivisa);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewtextboxImporteDivisa);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewlabelCambio);
            this.ewPanelTituloPrevis._Panel.Controls.Add(this.ewtextboxCambio);
            this.ewPanelTituloPrevis._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPrevis._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloPrevis._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPrevis._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloPrevis._Panel.Name = "_Panel";
            this.ewPanelTituloPrevis._Panel.Size = new System.Drawing.Size(423, 367);
            this.ewPanelTituloPrevis._Panel.TabIndex = 1;
            // 
            // ewPanelTituloPrevis
            // 
            this.ewPanelTituloPrevis._Titulo = "Previsión";
            this.ewPanelTituloPrevis.AllowDrop = true;
            this.ewPanelTituloPrevis.AutoSize = true;
            this.ewPanelTituloPrevis.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPrevis.Cursor = System.Windows.Forms.Cursors.Default;
            this.ewPanelTituloPrevis.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPrevis.Location = new System.Drawing.Point(0, 9);
            this.ewPanelTituloPrevis.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPrevis.Name = "ewPanelTituloPrevis";
            this.ewPanelTituloPrevis.Size = new System.Drawing.Size(423, 367);
            this.ewPanelTituloPrevis.TabIndex = 0;
            // 
            // ewgridPrevis
            // 
            this.ewgridPrevis._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrevis._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridPrevis._DescripcionOpcional = null;
            this.ewgridPrevis._EditMode = false;
            this.ewgridPrevis._EsOpcionalConfigUser = false;
            this.ewgridPrevis._PermitirConfigUser = false;
            this.ewgridPrevis._UsuarioPermiteConfigUser = false;
            this.ewgridPrevis.AllowUserToAddRows = false;
            this.ewgridPrevis.AllowUserToDeleteRows = false;
            this.ewgridPrevis.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrevis.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridPrevis.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridPrevis.EnableHeadersVisualStyles = false;
            this.ewgridPrevis.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridPrevis.Location = new System.Drawing.Point(17, 151);
            this.ewgridPrevis.Margin = new System.Windows.Forms.Padding(0);
            this.ewgridPrevis.Name = "ewgridPrevis";
            this.ewgridPrevis.RowHeadersVisible = false;
            this.ewgridPrevis.Size = new System.Drawing.Size(392, 207);
            this.ewgridPrevis.TabIndex = 13;
            // 
            // oSimbolo
            // 
            this.oSimbolo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.oSimbolo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.oSimbolo.Location = new System.Drawing.Point(175, 93);
            this.oSimbolo.Name = "oSimbolo";
            this.oSimbolo.Size = new System.Drawing.Size(66, 21);
            this.oSimbolo.TabIndex = 25;
            this.oSimbolo.Text = "€";
            this.oSimbolo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // oSimboloDivisa
            // 
            this.oSimboloDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.oSimboloDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.oSimboloDivisa.Location = new System.Drawing.Point(175, 121);
            this.oSimboloDivisa.Name = "oSimboloDivisa";
            this.oSimboloDivisa.Size = new System.Drawing.Size(66, 21);
            this.oSimboloDivisa.TabIndex = 24;
            this.oSimboloDivisa.Text = "€";
            this.oSimboloDivisa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelCliente
            // 
            this.ewlabelCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCliente.AutoSize = true;
            this.ewlabelCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCliente.Location = new System.Drawing.Point(13, 34);
            this.ewlabelCliente.Name = "ewlabelCliente";
            this.ewlabelCliente.Size = new System.Drawing.Size(50, 17);
            this.ewlabelCliente.TabIndex = 0;
            this.ewlabelCliente.Text = "Cliente:";
            // 
            // ewtextboxCliente
            // 
            this.ewtextboxCliente._CanChangeStyle = false;
            this.ewtextboxCliente._DescripcionError = "";
            this.ewtextboxCliente._DescripcionOpcional = null;
            this.ewtextboxCliente._EditMode = false;
            this.ewtextboxCliente._ErrorValidation = false;
            this.ewtextboxCliente._EsOpcionalConfigUser = false;
            this.ewtextboxCliente._NoMostrarTecladoTactil = false;
            this.ewtextboxCliente._PasswordChar = '\0';
            this.ewtextboxCliente._PermitirConfigUser = true;
            this.ewtextboxCliente._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCliente._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCliente._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxCliente._SoloNumeros = false;
            this.ewtextboxCliente._Tactil_Teclat_Numeric = false;
            this.ewtextboxCliente._Tooltip = "";
            this.ewtextboxCliente._UsuarioPermiteConfigUser = false;
            this.ewtextboxCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxCliente.Enabled = false;
            this.ewtextboxCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxCliente.Location = new System.Drawing.Point(72, 32);
            this.ewtextboxCliente.Name = "ewtextboxCliente";
            this.ewtextboxCliente.ReadOnly = true;
            this.ewtextboxCliente.Size = new System.Drawing.Size(338, 22);
            this.ewtextboxCliente.TabIndex = 1;
            // 
            // ewlabelFactura
            // 
            this.ewlabelFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFactura.AutoSize = true;
            this.ewlabelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFactura.Location = new System.Drawing.Point(13, 64);
            this.ewlabelFactura.Name = "ewlabelFactura";
            this.ewlabelFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlabelFactura.TabIndex = 2;
            this.ewlabelFactura.Text = "Factura:";
            // 
            // ewtextboxFactura
            // 
            this.ewtextboxFactura._CanChangeStyle = false;
            this.ewtextboxFactura._DescripcionError = "";
            this.ewtextboxFactura._DescripcionOpcional = null;
            this.ewtextboxFactura._EditMode = false;
            this.ewtextboxFactura._ErrorValidation = false;
            this.ewtextboxFactura._EsOpcionalConfigUser = false;
            this.ewtextboxFactura._NoMostrarTecladoTactil = false;
            this.ewtextboxFactura._PasswordChar = '\0';
            this.ewtextboxFactura._PermitirConfigUser = true;
            this.ewtextboxFactura._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxFactura._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxFactura._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxFactura._SoloNumeros = false;
            this.ewtextboxFactura._Tactil_Teclat_Numeric = false;
            this.ewtextboxFactura._Tooltip = "";
            this.ewtextboxFactura._UsuarioPermiteConfigUser = false;
            this.ewtextboxFactura.Enabled = false;
            this.ewtextboxFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxFactura.Location = new System.Drawing.Point(72, 62);
            this.ewtextboxFactura.Name = "ewtextboxFactura";
            this.ewtextboxFactura.ReadOnly = true;
            this.ewtextboxFactura.Size = new System.Drawing.Size(97, 22);
            this.ewtextboxFactura.TabIndex = 3;
            // 
            // ewlabelImporte
            // 
            this.ewlabelImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelImporte.AutoSize = true;
            this.ewlabelImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelImporte.Location = new System.Drawing.Point(13, 96);
            this.ewlabelImporte.Name = "ewlabelImporte";
            this.ewlabelImporte.Size = new System.Drawing.Size(57, 17);
            this.ewlabelImporte.TabIndex = 4;
            this.ewlabelImporte.Text = "Importe:";
            // 
            // ewtextboxImporte
            // 
            this.ewtextboxImporte._CanChangeStyle = false;
            this.ewtextboxImporte._DescripcionError = "";
            this.ewtextboxImporte._DescripcionOpcional = null;
            this.ewtextboxImporte._EditMode = false;
            this.ewtextboxImporte._ErrorValidation = false;
            this.ewtextboxImporte._EsOpcionalConfigUser = false;
            this.ewtextboxImporte._NoMostrarTecladoTactil = false;
            this.ewtextboxImporte._PasswordChar = '\0';
            this.ewtextboxImporte._PermitirConfigUser = true;
            this.ewtextboxImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxImporte._SoloNumeros = false;
            this.ewtextboxImporte._Tactil_Teclat_Numeric = false;
            this.ewtextboxImporte._Tooltip = "";
            this.ewtextboxImporte._UsuarioPermiteConfigUser = false;
            this.ewtextboxImporte.Enabled = false;
            this.ewtextboxImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxImporte.Location = new System.Drawing.Point(72, 93);
            this.ewtextboxImporte.Name = "ewtextboxImporte";
            this.ewtextboxImporte.ReadOnly = true;
            this.ewtextboxImporte.Size = new System.Drawing.Size(97, 22);
            this.ewtextboxImporte.TabIndex = 5;
            this.ewtextboxImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelPrevis
            // 
            this.ewlabelPrevis._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPrevis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelPrevis.AutoSize = true;
            this.ewlabelPrevis.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPrevis.Location = new System.Drawing.Point(248, 95);
            this.ewlabelPrevis.Name = "ewlabelPrevis";
            this.ewlabelPrevis.Size = new System.Drawing.Size(76, 17);
            this.ewlabelPrevis.TabIndex = 6;
            this.ewlabelPrevis.Text = "Previsiones:";
            // 
            // ewnudPrevis
            // 
            this.ewnudPrevis._DescripcionError = "";
            this.ewnudPrevis._DescripcionOpcional = null;
            this.ewnudPrevis._EditMode = false;
            this.ewnudPrevis._ErrorValidation = false;
            this.ewnudPrevis._EsOpcionalConfigUser = false;
            this.ewnudPrevis._PermitirConfigUser = true;
            this.ewnudPrevis._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnudPrevis._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudPrevis._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnudPrevis._ReadOnly = false;
            this.ewnudPrevis._SelectOnEntry = false;
            this.ewnudPrevis._Tooltip = "";
            this.ewnudPrevis._UsuarioPermiteConfigUser = false;
            this.ewnudPrevis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewnudPrevis.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnudPrevis.Location = new System.Drawing.Point(328, 92);
            this.ewnudPrevis.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ewnudPrevis.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.ewnudPrevis.Name = "ewnudPrevis";
            this.ewnudPrevis.Size = new System.Drawing.Size(81, 22);
            this.ewnudPrevis.TabIndex = 7;
            this.ewnudPrevis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudPrevis.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.ewnudPrevis.ValueChanged += new System.EventHandler(this.ewnudPrevis_ValueChanged);
            // 
            // ewlabelImporteDivisa
            // 
            this.ewlabelImporteDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelImporteDivisa.AutoSize = true;
            this.ewlabelImporteDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelImporteDivisa.Location = new System.Drawing.Point(14, 124);
            this.ewlabelImporteDivisa.Name = "ewlabelImporteDivisa";
            this.ewlabelImporteDivisa.Size = new System.Drawing.Size(57, 17);
            this.ewlabelImporteDivisa.TabIndex = 8;
            this.ewlabelImporteDivisa.Text = "Importe:";
            // 
            // ewtextboxImporteDivisa
            // 
            this.ewtextboxImporteDivisa._CanChangeStyle = false;
            this.ewtextboxImporteDivisa._DescripcionError = "";
            this.ewtextboxImporteDivisa._DescripcionOpcional = null;
            this.ewtextboxImporteDivisa._EditMode = false;
            this.ewtextboxImporteDivisa._ErrorValidation = false;
            this.ewtextboxImporteDivisa._EsOpcionalConfigUser = false;
            this.ewtextboxImporteDivisa._NoMostrarTecladoTactil = false;
            this.ewtextboxImporteDivisa._PasswordChar = '\0';
            this.ewtextboxImporteDivisa._PermitirConfigUser = true;
            this.ewtextboxImporteDivisa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxImporteDivisa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxImporteDivisa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxImporteDivisa._SoloNumeros = false;
            this.ewtextboxImporteDivisa._Tactil_Teclat_Numeric = false;
            this.ewtextboxImporteDivisa._Tooltip = "";
            this.ewtextboxImporteDivisa._UsuarioPermiteConfigUser = false;
            this.ewtextboxImporteDivisa.Enabled = false;
            this.ewtextboxImporteDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxImporteDivisa.Location = new System.Drawing.Point(73, 121);
            this.ewtextboxImporteDivisa.Name = "ewtextboxImporteDivisa";
            this.ewtextboxImporteDivisa.ReadOnly = true;
            this.ewtextboxImporteDivisa.Size = new System.Drawing.Size(97, 22);
            this.ewtextboxImporteDivisa.TabIndex = 9;
            this.ewtextboxImporteDivisa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelCambio
            // 
            this.ewlabelCambio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCambio.AutoSize = true;
            this.ewlabelCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCambio.Location = new System.Drawing.Point(249, 124);
            this.ewlabelCambio.Name = "ewlabelCambio";
            this.ewlabelCambio.Size = new System.Drawing.Size(56, 17);
            this.ewlabelCambio.TabIndex = 10;
            this.ewlabelCambio.Text = "Cambio:";
            // 
            // ewtextboxCambio
            // 
            this.ewtextboxCambio._CanChangeStyle = false;
            this.ewtextboxCambio._DescripcionError = "";
            this.ewtextboxCambio._DescripcionOpcional = null;
            this.ewtextboxCambio._EditMode = false;
            this.ewtextboxCambio._ErrorValidation = false;
            this.ewtextboxCambio._EsOpcionalConfigUser = false;
            this.ewtextboxCambio._NoMostrarTecladoTactil = false;
            this.ewtextboxCambio._PasswordChar = '\0';
            this.ewtextboxCambio._PermitirConfigUser = true;
            this.ewtextboxCambio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCambio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCambio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxCambio._SoloNumeros = false;
            this.ewtextboxCambio._Tactil_Teclat_Numeric = false;
            this.ewtextboxCambio._Tooltip = "";
            this.ewtextboxCambio._UsuarioPermiteConfigUser = false;
            this.ewtextboxCambio.Enabled = false;
            this.ewtextboxCambio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxCambio.Location = new System.Drawing.Point(310, 121);
            this.ewtextboxCambio.Name = "ewtextboxCambio";
            this.ewtextboxCambio.ReadOnly = true;
            this.ewtextboxCambio.Size = new System.Drawing.Size(100, 22);
            this.ewtextboxCambio.TabIndex = 11;
            this.ewtextboxCambio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _Panel
            // 
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(397, 225);
            this._Panel.TabIndex = 1;
            // 
            // frmPrevisionDividir
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(419, 441);
            this.Controls.Add(this.ewPanelTituloPrevis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(495, 1200);
            this.MinimumSize = new System.Drawing.Size(365, 420);
            this.Name = "frmPrevisionDividir";
            this.Text = "Dividir previsión";
            this.Load += new System.EventHandler(this.frmPrevisionDividir_Load);
            this.Controls.SetChildIndex(this.ewPanelTituloPrevis, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloPrevis._Panel.ResumeLayout(false);
            this.ewPanelTituloPrevis._Panel.PerformLayout();
            this.ewPanelTituloPrevis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrevis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudPrevis)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPrevis;
        private brinoria.objetos.ewlabel ewlabelPrevis;
        private brinoria.objetos.ewnumericupdown ewnudPrevis;
        private brinoria.objetos.ewlabel ewlabelImporte;
        private brinoria.objetos.ewtextbox ewtextboxImporte;
        private brinoria.objetos.ewlabel ewlabelCliente;
        private brinoria.objetos.ewtextbox ewtextboxCliente;
        private brinoria.objetos.ewlabel ewlabelFactura;
        private brinoria.objetos.ewtextbox ewtextboxFactura;
        private brinoria.objetos.ewtextbox ewtextboxCambio;
        private brinoria.objetos.ewlabel ewlabelCambio;
        private brinoria.objetos.ewlabel ewlabelImporteDivisa;
        private brinoria.objetos.ewtextbox ewtextboxImporteDivisa;
        private brinoria.objetos.ewgrid ewgridPrevis;
        private brinoria.objetos.ewpanel _Panel;
        private brinoria.objetos.ewlabel oSimbolo;
        private brinoria.objetos.ewlabel oSimboloDivisa;
    }
}
