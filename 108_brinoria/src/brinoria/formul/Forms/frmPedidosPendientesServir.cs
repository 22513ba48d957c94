/*
 * Shows a grid of pending sales order lines from the PedidosPendientesServirArticuloCliente
 * listing, filtered by article and customer, with the total amount and the data for printing. The
 * three constructors pass nothing, an article or a customer to the base form, then build the
 * controls. OnShown calls Init, which enables the filters and sizes the grids. Init loads data
 * right away only when a customer is set, then focuses the customer box. _Cargar_Datos runs the
 * base loader and then _Refrescar_Datos, while the refresh button calls _Refrescar_Datos alone.
 * btVerPedido opens the selected row's document in a frmDocVentaPed dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.listados;
using brinoria.docscompra;
using brinoria.listados.Listados;
using brinoria.docsven.Forms;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.objetos;






namespace brinoria.formul.Forms
{
    public class frmPedidosPendientesServir : FormSalirClienteArticulo
    {
        private IContainer components;

        /// <summary>
        /// These flags are read from global variables once, when the form instance is created.
        /// </summary>
        private bool trabajaConTyC = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private bool trabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private bool trabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        private bool esUnTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewtextbox txtImporte;

        #region Constructores

        public frmPedidosPendientesServir()
        {        
            InitializeComponent();
            _Pantalla = "SERVIR";
        }

        /// <summary>
        /// Each constructor calls InitializeComponent and sets _Pantalla itself, since they do not
        /// chain to each other.
        /// </summary>
        public frmPedidosPendientesServir(Articulo toArticulo)
            :base(toArticulo)
        {
            InitializeComponent();
            _Pantalla = "SERVIR";
        }

        public frmPedidosPendientesServir(Cliente toCliente)
            : base(toCliente)
        {
            InitializeComponent();
            _Pantalla = "SERVIR";
        }

        #endregion

        /// <summary>
        /// Init runs from OnShown, after the form has its shown size, so the grid sizes below are
        /// taken from the actual width.
        /// </summary>
        private void Init()
        {
            _FiltrarArticulo = true;
            _FiltrarCliente = true;
            _FiltrarDivisa = true;

            // Tamaños controles
            _oTablePpal.Width = _CalcularAnchoControlCabecera();
            _OcultarPanelFiltros = true;
            // After the filter panel is hidden, the header table shrinks to its preferred height.
            _oTablePpal.Height = _oTablePpal.PreferredSize.Height;

            // datos
            ewgridViewListDatos.Location = _CalcularLocationDatos();
            // The grid sizes come from the form width when the form is shown. Anchoring on all
            // four sides then lets the grids follow later resizes.
            ewgridViewListDatos.Size = new Size(this.Width - 41, _CalcularAlturaDisponible());
            ewgridViewListDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridViewListDatos.ReadOnly = true;

            ewgridDatos.Location = _CalcularLocationDatos();
            ewgridDatos.Size = new Size(this.Width - 45, _CalcularAlturaDisponible());
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridDatos.ReadOnly = true;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgridDatos.RowHeadersWidth = 24;
            ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ewgridDatos.AllowUserToAddRows = false;

            txtImporte.ReadOnly = true;

            //cambiamos la funcionalidad panel derecha
            this.btVerPedido.Visible = true;
            this.btVerPedido.Location = this.btCapturarArt.Location;

            // Data loads here only when a customer code is present and not just whitespace. With
            // only an article set, the grid stays empty until refresh.
            if (!String.IsNullOrWhiteSpace(_Cliente))
            {
                _Refrescar_Datos();
            }

            //-- selecciona los datos del código en el campo de entrada de código.
            txtCliente._setTxtBoxFocus();
        }

        #region Botonera
        private void btVerPedido_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used: cell 0 supplies the series and cell 1 the
            // document number, both trimmed. The company comes from wc_empresa.
            if (ewgridDatos.SelectedRows.Count > 0)
            {
                string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                string numDoc = ewgridDatos.SelectedRows[0].Cells[1].Value.ToString().Trim();
                string serie = (ewgridDatos.SelectedRows[0].Cells[0]).Value.ToString().Trim();

                frmDocVentaPed docVentaPedido = new frmDocVentaPed();
                docVentaPedido._Mantener_Ejecucion = true;
                docVentaPedido._Documento._Load(empresa, numDoc, serie);
                docVentaPedido._ShowDialog();
            }
        }
        #endregion

        protected override void _Cargar_Datos()
        {

            // The base loader runs first, and _Refrescar_Datos then builds the listing and
            // replaces the grid source.
            base._Cargar_Datos();

            //-- Informar de los valores de los campos desde dónde habrán de obtenerse los datos que se mostrarán en la consulta.
            _Refrescar_Datos();
        }
        protected override void OnShown(EventArgs e)
        {
            // base.OnShown raises the Shown event, so any Shown handlers run before Init.
            base.OnShown(e);
            this.Init();
        }
        protected void _Refrescar_Datos()
        {
            // Empty article or customer codes leave their keys out of lFiltro.
            var lFiltro = new Dictionary<string, object>();
            var lConfiguracionWhere = new Dictionary<string, object>();

            if (!string.IsNullOrEmpty(_Articulo))
            {
                lFiltro.Add("ArticuloUnico", _Articulo);
            }
            if (!string.IsNullOrEmpty(_Cliente))
            {
                // When "wl_torbetro" is on, the filter uses the ERP customer code instead of the
                // customer code; the printed customer label follows the same rule through
                // esUnTorbetro.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                {
                    lFiltro.Add("ClienteUnico", _ClienteERP);
                }
                else
                {
                    lFiltro.Add("ClienteUnico", _Cliente);
                }
            }
 
            lConfiguracionWhere.Add("lAgrupadoporarticul", false);
            lConfiguracionWhere.Add("nClienteArticuloco", 1);

            _Listado = new PedidosPendientesServirArticuloCliente();
            System.Data.DataTable lDataTable = _Listado._Execute(tdicFiltros: lFiltro, tdicOpciones: lConfiguracionWhere);

            _GridDataSource = _Listado;

            _ConfigurarGridDivisa(_Listado, ref ewgridDatos);
            ewgrid grid = this.ewgridViewListDatos;
            _ConfigurarGridDivisa(_Listado, ref grid);
            // Only the list grid gets column names from _Nombre_Columnas.
            _Nombre_Columnas(ref grid);
                      
            // The total uses divisa_importe for a specific currency, falling back to importe.
            // Nulls count as zero, so 20.00, null and 5.50 sum to 25.50. With all currencies
            // chosen, the total stays blank.
            if (_FiltrarDivisa && _Listado._DivisaConfig._DivisaTodas)
            {
                txtImporte.Text = "";
            }
            else
            {
                string lcCampo = _Listado._DivisaConfig._DivisaEspecifica ? "divisa_importe" : "importe";
                if (!lDataTable.Columns.Contains(lcCampo))
                {
                    lcCampo = "importe";
                }

                decimal totalImporte = lDataTable.AsEnumerable()
                    .Select(r => Convert.ToDecimal(!r.IsNull(lcCampo) ? r.Field<decimal>(lcCampo) : decimal.Zero))
                    .Sum();
                txtImporte.Text = totalImporte.ToString(_Listado._DivisaConfig._DivisaMascaraImporte);
            }

            btImprimir1._FieldNameOnAutosizeForze = "definicion";

            //-- Informar el valor de los filtros que el usuario ha informado con el objetivo de mostrarlo en la impresión.
            string lcDescrip = string.IsNullOrEmpty(_Articulo) ? string.Empty : string.Format("{0} - {1}", _Articulo, getInstanciaArticulo(_Articulo)._Nombre);
            btImprimir1._Filtros.Clear();
            btImprimir1._Filtros.Add("Articulo", lcDescrip);
            btImprimir1._Filtros.Add("Cliente", string.Format("{0} - {1}", esUnTorbetro ? _ClienteERP : _Cliente, getInstanciaCliente(_Cliente)._Nombre));
            btImprimir1._Filtros.Add("TituloCajas", (esUnTorbetro && trabajaConCajas) ? "Nº agrup." : "Cajas");
            // The print filter takes the formatted text, so it is blank whenever the on-screen
            // total is blank.
            btImprimir1._Filtros.Add("wc_TotalDocumento", txtImporte.Text);
            // The currency filters are added after Clear, so each reload rebuilds them. The print
            // table is assigned last.
            _SetFiltrosReportDivisa();
            btImprimir1._DataTable = _SuprimirColumnas(lDataTable.DefaultView.ToTable(), _Listado);
        }

        protected override void OnRefrescarClick()
        {
            // Refresh skips base._Cargar_Datos and reruns only this form's listing.
            _Refrescar_Datos();
        }

        #region Dispose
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
        #endregion

        /// <summary>
        /// Designer-generated layout. The filter flags set here are set again in Init when the form
        /// is shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPedidosPendientesServir));
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtImporte = new brinoria.objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btCapturarArt
            // 
            this.btCapturarArt.Location = new System.Drawing.Point(12, 458);
            // 
            // btVerPedido
            // 
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btVerPedido.Location = new System.Drawing.Point(108, 458);
            // 
            // btImprimir1
            // 
            this.btImprimir1._Report = "list_pedidos_pendientes_servir.report";
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(871, 463);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(973, 463);
            // 
            // ewlabel4
            // 
            this.ewlabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel4.Location = new System.Drawing.Point(539, 473);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(97, 18);
            this.ewlabel4.TabIndex = 21;
            this.ewlabel4.Text = "Importe total:";
            // 
            // txtImporte
            // 
            this.txtImporte._CanChangeStyle = false;
            this.txtImporte._NoMostrarTecladoTactil = false;
            this.txtImporte._PasswordChar = '\0';
            this.txtImporte._SoloNumeros = false;
            this.txtImporte._Tactil_Teclat_Numeric = false;
            this.txtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.txtImporte.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtImporte.Location = new System.Drawing.Point(642, 470);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(130, 26);
            this.txtImporte.TabIndex = 24;
            this.txtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._FiltrarArticulo = true;
            this._FiltrarCliente = true;
            this._FiltrarDivisa = true;
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            // 
            // frmPedidosPendientesServir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1075, 512);
            this.Controls.Add(this.txtImporte);
            this.Controls.Add(this.ewlabel4);
            this.MinimumSize = new System.Drawing.Size(1091, 470);
            this.Name = "frmPedidosPendientesServir";
            this.Text = "Pedidos pendientes de servir";
            this.Controls.SetChildIndex(this.ewlabel4, 0);
            this.Controls.SetChildIndex(this.txtImporte, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
