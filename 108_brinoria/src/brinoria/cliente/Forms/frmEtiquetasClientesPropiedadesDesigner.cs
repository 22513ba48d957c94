/*
 * Builds the form's layout. A top flow panel holds the titled customer grid and a lower options
 * panel with the label-format selector, the "print one label" checkbox and the blank-label count.
 * The print button and a status strip sit below; the status label and progress bar are the ones
 * the loading routines update. The `Shown` event is wired to `frmEtiquetasClientes_Shown`.
 */
namespace brinoria.cliente.Forms
{
    partial class frmEtiquetasClientes : brinoria.formul.Forms.FormSalir
    {
        System.ComponentModel.IContainer components;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelPrincipal;
        private brinoria.objetos.ewpanel ewpanelPrincipal;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloEtiquetasCliente;
        private brinoria.objetos.UserControls.Mantegrid grdClientes;
        private brinoria.objetos.ewpanel ewpanelSecundario;
        private brinoria.objetos.ewlabel lblEtiSaltar;
        private brinoria.objetos.ewcheckbox chkUnaEtiqueta;
        private brinoria.objetos.ewnumericupdown ewnumEtiSaltar;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private brinoria.cliente.UserControls.EtiquetasCliente ucEtiquetasCliente;
        private brinoria.objetos.ewpanel ewpanelOpciones;
        private brinoria.botones.Clases.btImprimir btImprimir1;
        private brinoria.objetos.ewstatusstrip _oStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel _oStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar _oProgressBar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The blank-label spinner starts at 0, so printing adds no leading blank labels until the
        /// user changes it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEtiquetasClientes));
            brinoria.formul.Clases.Configuracion configuracion1 = new brinoria.formul.Clases.Configuracion();
            this.ewFlowLayoutPanelPrincipal = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelPrincipal = new brinoria.objetos.ewpanel();
            this.ewPanelTituloEtiquetasCliente = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.grdClientes = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanelSecundario = new brinoria.objetos.ewpanel();
            this.lblEtiSaltar = new brinoria.objetos.ewlabel();
            this.chkUnaEtiqueta = new brinoria.objetos.ewcheckbox();
            this.ewnumEtiSaltar = new brinoria.objetos.ewnumericupdown();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ucEtiquetasCliente = new brinoria.cliente.UserControls.EtiquetasCliente();
            this.ewpanelOpciones = new brinoria.objetos.ewpanel();
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
            this._oStatusStrip = new brinoria.objetos.ewstatusstrip();
            this._oStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._oProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewFlowLayoutPanelPrincipal.SuspendLayout();
            this.ewpanelPrincipal.SuspendLayout();
            this.ewPanelTituloEtiquetasCliente.SuspendLayout();
            this.ewpanelSecundario.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumEtiSaltar)).BeginInit();
            this.ewPanelTituloOpciones.SuspendLayout();
            this._oStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(1089, 472);
            // 
            // ewFlowLayoutPanelPrincipal
            // 
            this.ewFlowLayoutPanelPrincipal.AutoSize = true;
            this.ewFlowLayoutPanelPrincipal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelPrincipal.Controls.Add(this.ewpanelPrincipal);
            this.ewFlowLayoutPanelPrincipal.Controls.Add(this.ewpanelSecundario);
            this.ewFlowLayoutPanelPrincipal.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewFlowLayoutPanelPrincipal.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanelPrincipal.Name = "ewFlowLayoutPanelPrincipal";
            this.ewFlowLayoutPanelPrincipal.Size = new System.Drawing.Size(1184, 464);
            this.ewFlowLayoutPanelPrincipal.TabIndex = 10;
            // 
            // ewpanelPrincipal
            // 
            this.ewpanelPrincipal.AutoSize = true;
            this.ewpanelPrincipal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPrincipal.Controls.Add(this.ewPanelTituloEtiquetasCliente);
            this.ewpanelPrincipal.Controls.Add(this.grdClientes);
            this.ewpanelPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelPrincipal.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelPrincipal.Location = new System.Drawing.Point(3, 3);
            this.ewpanelPrincipal.Name = "ewpanelPrincipal";
            this.ewpanelPrincipal.Size = new System.Drawing.Size(1183, 304);
            this.ewpanelPrincipal.TabIndex = 20;
            // 
            // ewPanelTituloEtiquetasCliente
            //
            this.ewPanelTituloEtiquetasCliente._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEtiquetasCliente._Panel.Name = "_Panel";
            this.ewPanelTituloEtiquetasCliente._Panel.Size = new System.Drawing.Size(898, 65535);
            this.ewPanelTituloEtiquetasCliente._Panel.TabIndex = 1;
            this.ewPanelTituloEtiquetasCliente._Titulo = "Etiquetas";
            this.ewPanelTituloEtiquetasCliente.AllowDrop = true;
            this.ewPanelTituloEtiquetasCliente.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEtiquetasCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEtiquetasCliente.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEtiquetasCliente.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEtiquetasCliente.Name = "ewPanelTituloEtiquetas";
            this.ewPanelTituloEtiquetasCliente.Size = new System.Drawing.Size(1180, 30);
            this.ewPanelTituloEtiquetasCliente.TabIndex = 19;
            this.ewPanelTituloEtiquetasCliente.TabStop = false;
            // 
            // grdClientes
            // 
            this.grdClientes._Anadir_Location = new System.Drawing.Point(0, 0);
            this.grdClientes._Anadir_Text = "&Añadir";
            this.grdClientes._Anadir_Tooltip = "";
            this.grdClientes._Borrar_Location = new System.Drawing.Point(82, 221);
            this.grdClientes._Borrar_Text = "&Borrar";
            this.grdClientes._Borrar_Tooltip = "";
            this.grdClientes._CurrentCel = null;
            this.grdClientes._Insertar_Text = "Insertar";
            this.grdClientes._Insertar_Tooltip = "";
            this.grdClientes._InsertarConIntro = true;
            this.grdClientes._ManteTRel = null;
            this.grdClientes._MostrarBrowMante = false;
            this.grdClientes._PrintTitle = null;
            this.grdClientes._ReadOnly = false;
            this.grdClientes._RecuadroVisible = false;
            this.grdClientes._Tactil = false;
            this.grdClientes._Texto_Borrar_Registro = "";
            this.grdClientes.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdClientes.Location = new System.Drawing.Point(0, 30);
            this.grdClientes.Name = "grdArticulos";
            this.grdClientes.Size = new System.Drawing.Size(1180, 271);
            this.grdClientes.TabIndex = 1;
            // 
            // ewpanelSecundario
            // 
            this.ewpanelSecundario.AutoSize = true;
            this.ewpanelSecundario.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelSecundario.Controls.Add(this.lblEtiSaltar);
            this.ewpanelSecundario.Controls.Add(this.chkUnaEtiqueta);
            this.ewpanelSecundario.Controls.Add(this.ewnumEtiSaltar);
            this.ewpanelSecundario.Controls.Add(this.ewPanelTituloOpciones);
            this.ewpanelSecundario.Controls.Add(this.ucEtiquetasCliente);
            this.ewpanelSecundario.Controls.Add(this.ewpanelOpciones);
            this.ewpanelSecundario.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelSecundario.Location = new System.Drawing.Point(3, 313);
            this.ewpanelSecundario.Name = "ewpanelSecundario";
            this.ewpanelSecundario.Size = new System.Drawing.Size(1180, 148);
            this.ewpanelSecundario.TabIndex = 21;
            // 
            // lblEtiSaltar
            // 
            this.lblEtiSaltar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEtiSaltar.AutoSize = true;
            this.lblEtiSaltar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEtiSaltar.Location = new System.Drawing.Point(11, 125);
            this.lblEtiSaltar.Name = "lblEtiSaltar";
            this.lblEtiSaltar.Size = new System.Drawing.Size(145, 17);
            this.lblEtiSaltar.TabIndex = 9;
            this.lblEtiSaltar.Text = "Nº etiquetas en blanco:";
            // 
            // chkUnaEtiqueta
            // 
            this.chkUnaEtiqueta._DescripcionError = "";
            this.chkUnaEtiqueta._DescripcionOpcional = null;
            this.chkUnaEtiqueta._EditMode = false;
            this.chkUnaEtiqueta._EsOpcionalConfigUser = false;
            this.chkUnaEtiqueta._GuardarEnSettings = false;
            this.chkUnaEtiqueta._OpcionConfiguracion = "";
            this.chkUnaEtiqueta._PermitirConfigUser = true;
            this.chkUnaEtiqueta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkUnaEtiqueta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkUnaEtiqueta._UsuarioPermiteConfigUser = false;
            this.chkUnaEtiqueta.AutoSize = true;
            this.chkUnaEtiqueta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkUnaEtiqueta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkUnaEtiqueta.Location = new System.Drawing.Point(14, 93);
            this.chkUnaEtiqueta.Name = "chkUnaEtiqueta";
            this.chkUnaEtiqueta.Size = new System.Drawing.Size(138, 21);
            this.chkUnaEtiqueta.TabIndex = 8;
            this.chkUnaEtiqueta.Text = "Imprimir 1 etiqueta";
            this.chkUnaEtiqueta.UseVisualStyleBackColor = true;
            // 
            // ewnumEtiSaltar
            // 
            this.ewnumEtiSaltar._DescripcionError = "";
            this.ewnumEtiSaltar._DescripcionOpcional = null;
            this.ewnumEtiSaltar._EditMode = false;
            this.ewnumEtiSaltar._ErrorValidation = false;
            this.ewnumEtiSaltar._EsOpcionalConfigUser = false;
            this.ewnumEtiSaltar._PermitirConfigUser = true;
            this.ewnumEtiSaltar._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumEtiSaltar._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumEtiSaltar._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumEtiSaltar._ReadOnly = false;
            this.ewnumEtiSaltar._SelectOnEntry = false;
            this.ewnumEtiSaltar._Tooltip = "";
            this.ewnumEtiSaltar._UsuarioPermiteConfigUser = false;
            this.ewnumEtiSaltar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumEtiSaltar.Location = new System.Drawing.Point(162, 121);
            this.ewnumEtiSaltar.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.ewnumEtiSaltar.Name = "ewnumEtiSaltar";
            this.ewnumEtiSaltar.Size = new System.Drawing.Size(63, 24);
            this.ewnumEtiSaltar.TabIndex = 10;
            this.ewnumEtiSaltar.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(1180, 30);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones de impresión";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(1180, 30);
            this.ewPanelTituloOpciones.TabIndex = 5;
            // 
            // ucEtiquetasCliente
            // 
            this.ucEtiquetasCliente._AutoLoadFirst = false;
            this.ucEtiquetasCliente._MostrarImpresora = true;
            this.ucEtiquetasCliente._ShowPrintButton = false;
            this.ucEtiquetasCliente._TipoEtiqueta = "cliente";
            this.ucEtiquetasCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucEtiquetasCliente.Location = new System.Drawing.Point(10, 32);
            this.ucEtiquetasCliente.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ucEtiquetasCliente.Name = "ucEtiquetas";
            this.ucEtiquetasCliente.Size = new System.Drawing.Size(468, 55);
            this.ucEtiquetasCliente.TabIndex = 0;
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.AutoSize = true;
            this.ewpanelOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelOpciones.Location = new System.Drawing.Point(0, 30);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new System.Drawing.Size(0, 0);
            this.ewpanelOpciones.TabIndex = 0;
            // 
            // btImprimir1
            // 
            configuracion1._Publica = false;
            this.btImprimir1._Configuracion = configuracion1;
            this.btImprimir1._DataTable = null;
            this.btImprimir1._FieldNameOnAutosizeForze = "";
            this.btImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._Filtros")));
            this.btImprimir1._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._FiltrosNormales")));
            this.btImprimir1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btImprimir1._Modulo = "";
            this.btImprimir1._MostrarExportacionCSV = true;
            this.btImprimir1._MostrarExportacionHTML = true;
            this.btImprimir1._MostrarExportacionTexto = true;
            this.btImprimir1._MostrarExportacionXML = true;
            this.btImprimir1._NoValidarDatosAlAbrir = false;
            this.btImprimir1._Pantalla = "";
            this.btImprimir1._PathFolder = "";
            this.btImprimir1._Printer = "";
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir1._Report = "";
            this.btImprimir1._ReportName = "";
            this.btImprimir1._SetFieldRandomBackColor = false;
            this.btImprimir1._TipoAccion = null;
            this.btImprimir1._TipoEtiqueta = null;
            this.btImprimir1._TipoReport = default(brinoria.reports.Report.TipoReport);
            this.btImprimir1._Title = "Etiquetas de artículos";
            this.btImprimir1._TitlePreview = "";
            this.btImprimir1._Tooltip = "";
            this.btImprimir1._UtilizarSageReportsExportacionExcel = true;
            this.btImprimir1._WorksWithDivisa = false;
            this.btImprimir1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btImprimir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir1.Location = new System.Drawing.Point(987, 472);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new System.Drawing.Size(96, 44);
            this.btImprimir1.TabIndex = 11;
            this.btImprimir1.Text = "Imprimir";
            this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir1.UseVisualStyleBackColor = true;
            // 
            // _oStatusStrip
            // 
            this._oStatusStrip.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._oStatusLabel,
            this._oProgressBar});
            this._oStatusStrip.Location = new System.Drawing.Point(0, 519);
            this._oStatusStrip.Name = "_oStatusStrip";
            this._oStatusStrip.Size = new System.Drawing.Size(1184, 22);
            this._oStatusStrip.TabIndex = 12;
            this._oStatusStrip.Text = "ewstatusstrip1";
            // 
            // _oStatusLabel
            // 
            this._oStatusLabel.Name = "_oStatusLabel";
            this._oStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // _oProgressBar
            // 
            this._oProgressBar.Name = "_oProgressBar";
            this._oProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // frmEtiquetasClientesPropiedades
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1184, 541);
            this.Controls.Add(this._oStatusStrip);
            this.Controls.Add(this.btImprimir1);
            this.Controls.Add(this.ewFlowLayoutPanelPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEtiquetasClientePropiedades";
            this.Text = "Etiquetas de clientes";
            this.Shown += new System.EventHandler(this.frmEtiquetasClientes_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanelPrincipal, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this._oStatusStrip, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewFlowLayoutPanelPrincipal.ResumeLayout(false);
            this.ewFlowLayoutPanelPrincipal.PerformLayout();
            this.ewpanelPrincipal.ResumeLayout(false);
            this.ewPanelTituloEtiquetasCliente.ResumeLayout(false);
            this.ewpanelSecundario.ResumeLayout(false);
            this.ewpanelSecundario.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumEtiSaltar)).EndInit();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this._oStatusStrip.ResumeLayout(false);
            this._oStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
