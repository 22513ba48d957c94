/*
 * Designer part of the warehouse form. It creates the client lookup field, the central-warehouse
 * checkbox and the analytic plans tab holding its grid. It also moves and resizes controls
 * inherited from the base form. The client field and checkbox share the General tab, and OnShown
 * decides which of them stays visible.
 */
namespace brinoria.articulo.Forms
{
    partial class frmAlmacen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlmacen));
            this.ewlabelCliente = new brinoria.objetos.ewlabel();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.ewcbAlmacenCentral = new brinoria.objetos.ewcheckbox();
            this.tpSecundarias = new System.Windows.Forms.TabPage();
            this.gridPlanesAnaliticos3 = new brinoria.contabilidad.UserControls.gridPlanesAnaliticos();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpSecundarias.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre.Location = new System.Drawing.Point(140, 38);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo.Location = new System.Drawing.Point(140, 9);
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(35, 43);
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.Location = new System.Drawing.Point(35, 14);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(713, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(705, 91);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Controls.Add(this.tpSecundarias);
            this.ewtcPaginas.Dock = System.Windows.Forms.DockStyle.None;
            this.ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
            this.ewtcPaginas.Size = new System.Drawing.Size(708, 302);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpSecundarias, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewlabelCliente);
            this.tpGeneral.Controls.Add(this.txtCliente);
            this.tpGeneral.Controls.Add(this.ewcbAlmacenCentral);
            this.tpGeneral.Size = new System.Drawing.Size(700, 273);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(713, 461);
            this._oToolStripContainer.Size = new System.Drawing.Size(713, 508);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            //
            // ewPanelTituloLineaDetalles
            //
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(699, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 69);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(699, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(713, 1);
            // 
            // ewlabelCliente
            // 
            this.ewlabelCliente.AutoSize = true;
            this.ewlabelCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCliente.Location = new System.Drawing.Point(35, 14);
            this.ewlabelCliente.Name = "ewlabelCliente";
            this.ewlabelCliente.Size = new System.Drawing.Size(50, 17);
            this.ewlabelCliente.TabIndex = 3;
            this.ewlabelCliente.Text = "Cliente:";
            // 
            // txtCliente
            // 
            this.txtCliente._Alto_Despleg_Combo = 106;
            this.txtCliente._Ancho_Despleg_Combo = 197;
            this.txtCliente._Autoload_Mante_FirstValue = false;
            this.txtCliente._Browser_Campo_Predet = "NOMBRE";
            this.txtCliente._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCliente._Browser_Clave = "CODIGO";
            this.txtCliente._Browser_Database = "GESTION";
            this.txtCliente._Browser_Tabla = "CLIENTES";
            this.txtCliente._Browser_Titulo = "Listado de clientes";
            this.txtCliente._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCliente._CaracterAncho = ' ';
            this.txtCliente._Clave = "CODIGO";
            this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente._Database = "GESTION";
            this.txtCliente._Documento = null;
            this.txtCliente._Expandir = true;
            this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
            this.txtCliente._Mante = "CLIENTES";
            this.txtCliente._Mensaje_No_Existe = "El código del cliente no existe";
            this.txtCliente._Mostrar_Mensaje = true;
            this.txtCliente._Nombre = "NOMBRE";
            this.txtCliente._Relleno = '0';
            this.txtCliente._Tabla = "CLIENTES";
            this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente._Valor_Vacio = true;
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(140, 10);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(426, 25);
            this.txtCliente.TabIndex = 2;
            // 
            // ewcbAlmacenCentral
            // 
            this.ewcbAlmacenCentral._GuardarEnSettings = false;
            this.ewcbAlmacenCentral._OpcionConfiguracion = "";
            this.ewcbAlmacenCentral.AutoSize = true;
            this.ewcbAlmacenCentral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcbAlmacenCentral.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcbAlmacenCentral.Location = new System.Drawing.Point(37, 42);
            this.ewcbAlmacenCentral.Name = "ewcbAlmacenCentral";
            this.ewcbAlmacenCentral.Size = new System.Drawing.Size(119, 21);
            this.ewcbAlmacenCentral.TabIndex = 4;
            this.ewcbAlmacenCentral.Text = "Almacén central";
            this.ewcbAlmacenCentral.UseVisualStyleBackColor = true;
            // 
            // tpSecundarias
            //
            this.tpSecundarias.BackColor = System.Drawing.SystemColors.Control;
            this.tpSecundarias.Controls.Add(this.gridPlanesAnaliticos3);
            this.tpSecundarias.Location = new System.Drawing.Point(4, 25);
            this.tpSecundarias.Name = "tpSecundarias";
            this.tpSecundarias.Size = new System.Drawing.Size(700, 273);
            this.tpSecundarias.TabIndex = 1;
            this.tpSecundarias.Text = "Planes analíticos";
            // 
            // gridPlanesAnaliticos3
            // 
            this.gridPlanesAnaliticos3._Almacen = null;
            this.gridPlanesAnaliticos3._ContabilidadPresupuestaria = null;
            this.gridPlanesAnaliticos3._Cuenta = null;
            this.gridPlanesAnaliticos3._ewMante = null;
            this.gridPlanesAnaliticos3.Location = new System.Drawing.Point(9,2);
            this.gridPlanesAnaliticos3.Name = "gridPlanesAnaliticos3";
            this.gridPlanesAnaliticos3.Size = new System.Drawing.Size(700, 259);
            this.gridPlanesAnaliticos3.TabIndex = 0;
            // 
            // frmAlmacen
            // 
            _Pantalla = "ALMACEN";
            _TituloCabecera = "Almacenes";
            _TituloMenu = "Almacén";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(713, 541);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAlmacen";
            this.Text = "Almacenes";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tpSecundarias.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelCliente;
        private brinoria.contabilidad.UserControls.gridPlanesAnaliticos gridPlanesAnaliticos3;
        private brinoria.txtbox.UserControls.txtCliente txtCliente;
        private brinoria.objetos.ewcheckbox ewcbAlmacenCentral;
        /// <summary>
        /// The analytic plans tab that OnLoad removes when the secondary-account flag is false.
        /// </summary>
        private System.Windows.Forms.TabPage tpSecundarias;
    }
}
