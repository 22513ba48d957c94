/*
 * Shows a grid of pending purchase order lines from the PedidosPendientesRecibirArticuloProveedor
 * listing, filtered by article and supplier, with the total amount and the data for printing. The
 * constructor sets screen flags after the designer code has run. The Shown handler turns on the
 * article and supplier filters, fills the article box and sets up the grids. _Cargar_Datos runs on
 * refresh: it builds the filter dictionaries, runs the listing, binds both grids, sums the total
 * and fills the print button's table and labels. btVerPedido opens the selected row's document in
 * a frmDocVentaPed dialog.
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
using brinoria.objetos;




namespace brinoria.formul.Forms
{
    public class frmPedidosPendientesRecibir : FormSalirProveedorArticulo
    {
        private IContainer components;
        private ewlabel ewlabel4;
        private ewtextbox txtImporte;
        /// <summary>
        /// These flags are read from global variables once per instance, while the field
        /// initializers run, which is before the constructor body.
        /// </summary>
        private bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private bool _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));

        public frmPedidosPendientesRecibir()
        {
            InitializeComponent();
            // These values are set after InitializeComponent, so they override what the designer
            // code set, such as _OcultarPanelFiltros = false.
            _Pantalla = "RECIBIR";
            _OcultarPanelFiltros = true;
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = false;
            _oTablePpal.Width = _CalcularAnchoControlCabecera();
        }

        private void frmPedidosPendientesRecibir_Shown(object sender, EventArgs e)
        {
            _FiltrarArticulo = true;
            _FiltrarProveedor = true;

            // A null or empty _Articulo clears the article box to "".
            if (!string.IsNullOrEmpty(_Articulo))
            {
                txtArticulo._Codigo = _Articulo;
            }
            else
            {
                txtArticulo._Codigo = "";
            }
            
            _InicializarGrids();
            txtImporte.ReadOnly = true;

            //cambiamos la funcionalidad panel derecha
            this.btVerPedido.Visible = true;
            // The view-order button takes over btCapturarArt's position.
            this.btVerPedido.Location = this.btCapturarArt.Location;
            // The panel and its text box grow by the same 550 pixels, so the box keeps its margin
            // inside the panel.
            this._oPanelArticulo.Width = this._oPanelArticulo.Width + 550;
            this.txtArticulo.Width = this.txtArticulo.Width + 550;
        }

        #region Overrides
      
        /// <summary>
        /// Obtiene los datos para mostrar en el grid
        /// </summary>
        protected override void _Cargar_Datos()
        {
            // lFiltro restricts the rows and lConfiguracionWhere carries listing options. An empty
            // article or supplier leaves its key out.
            var lFiltro = new Dictionary<string, object>();

            //-- Informar de los valores de los campos desde dónde habrán de obtenerse los datos que se mostrarán en la consulta.
            var lConfiguracionWhere = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(_Articulo))
            {
                lFiltro.Add("ArticuloUnico", _Articulo);
            }
            if (!string.IsNullOrEmpty(_Proveedor))
            {
                lFiltro.Add("ProveedorUnico", _Proveedor); 
            }

            //-- Informar el nombre de las columnas que contienen los datos que se mostrarán en el grid 
            lConfiguracionWhere.Add("lAgrupadoporarticul", false);
            lConfiguracionWhere.Add("nProveedorArticulo", 1);

            _Listado = new PedidosPendientesRecibirArticuloProveedor();
            // The returned DataTable feeds the total and the printout, while _Listado itself
            // becomes the grid source.
            System.Data.DataTable lDataTable = _Listado._Execute(tdicFiltros: lFiltro, tdicOpciones: lConfiguracionWhere);
   
            _GridDataSource = _Listado;

            _ConfigurarGridDivisa(_Listado, ref ewgridDatos);
            ewgrid grid = this.ewgridViewListDatos;
            // The list grid goes through a local copy, so a grid that the method assigns through
            // ref is not written back to the field.
            _ConfigurarGridDivisa(_Listado, ref grid);
            
            // With the currency filter on and all currencies chosen, the total is left blank
            // rather than adding amounts in different currencies.
            if (_FiltrarDivisa && _Listado._DivisaConfig._DivisaTodas)
            {
                txtImporte.Text = "";
            }
            else
            {
                // A specific currency sums divisa_importe, or importe if that column is missing.
                // Null cells count as zero, so the values 10.50, null and 4.25 give 14.75, which
                // is then formatted with the currency mask.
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

            //-- Pasa los datos el botón de impresión para su uso en la impresión.
            btImprimir1._DataTable = _SuprimirColumnas(lDataTable.DefaultView.ToTable(), _Listado);
            
            btImprimir1._FieldNameOnAutosizeForze = "definicion";

            //-- Informar el valor de los filtros que el usuario ha informado con el objetivo de mostrarlo en la impresión.
            Proveedor loProveedor = new Proveedor(_Proveedor);
            loProveedor._Load();
            Articulo loArticulo = new Articulo(_Articulo, "", "");
            loArticulo._Load();
            string lcDescrip = string.IsNullOrEmpty(_Articulo) ? string.Empty : string.Format("{0} - {1}", _Articulo, loArticulo._Nombre);

            // Clearing first makes each reload start from an empty set of print filters.
            btImprimir1._Filtros.Clear();
            btImprimir1._Filtros.Add("Articulo", lcDescrip);
            btImprimir1._Filtros.Add("Proveedor", string.Format("{0} - {1}", _Proveedor, loProveedor._Nombre));
            btImprimir1._Filtros.Add("Divisa", _FiltrarDivisa ? _ObtenerNombreDivisa() : "");
            // Without the currency filter, the symbol is "", so the headings become "Precio " and
            // "Importe ".
            string lcSimboloDivisa = _FiltrarDivisa ? _ObtenerSimboloDivisa() : "";
            btImprimir1._Filtros.Add("SimboloDivisa", lcSimboloDivisa);
            btImprimir1._Filtros.Add("TituloPrecio", "Precio " + lcSimboloDivisa);
            btImprimir1._Filtros.Add("TituloImporte", "Importe " + lcSimboloDivisa);
            btImprimir1._Filtros.Add("SimboloDivisaEmpresa", _FiltrarDivisa ? _ObtenerSimboloDivisaEmpresa() : "");
            // The boxes column title changes to "Nº agrup." only when both "wl_torbetro" and
            // "wl_cajas" are on.
            btImprimir1._Filtros.Add("TituloCajas", (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"))) ? "Nº agrup." : "Cajas");
        }
        #endregion 

        #region Botonera

        private void btRefrescar_Click(object sender, EventArgs e)
        {
            _Cargar_Datos();
        }


        private void btVerPedido_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used. Cell 0 supplies the series and cell 1 the
            // document number, so the listing must keep that column order.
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
        /// Designer-generated layout. Some of the flags set here are overwritten by the constructor
        /// afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPedidosPendientesRecibir));
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtImporte = new brinoria.objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btCapturarArt
            // 
            this.btCapturarArt.Location = new System.Drawing.Point(12, 445);
            // 
            // btVerPedido
            // 
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btVerPedido.Location = new System.Drawing.Point(108, 445);
            // 
            // btImprimir1
            // 
            this.btImprimir1._Report = "list_pedidos_pendientes_recibir.report";
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(871, 448);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(973, 448);
            // 
            // ewlabel4
            // 
            this.ewlabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel4.Location = new System.Drawing.Point(539, 460);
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
            this.txtImporte.Location = new System.Drawing.Point(642, 457);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(130, 26);
            this.txtImporte.TabIndex = 24;
            this.txtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this._OcultarPanelFiltros = false;
            // 
            // frmPedidosPendientesRecibir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1075, 499);
            this.Controls.Add(this.txtImporte);
            this.Controls.Add(this.ewlabel4);
            this.MinimumSize = new System.Drawing.Size(1091, 450);
            this.Name = "frmPedidosPendientesRecibir";
            this.Text = "Pedidos pendientes de recibir";
            this.Shown += new System.EventHandler(this.frmPedidosPendientesRecibir_Shown);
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
