/*
 * Shows the articles equivalent to one article, for a given warehouse and tariff, and lets the
 * user pick one. When the form is shown, OnShown fixes the filters and the grid layout.
 * _Cargar_Datos then fills the grid from the article's equivalents and hands it to
 * _Configurar_Grid for formatting. _Capturar passes a selection to the base form only after
 * checking the purchase document and the grid contents. _Articulo, _Almacen, _Tarifa and
 * _Documento are shared state that loading and capture read at call time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public partial class frmEquivalenciasArticulo : FormSalirClienteArticulo
    {
        #region Los datos de la clase 

        /// <summary>
        /// Documento de ventas con el que lanzamos la pantalla.
        /// </summary>
        private object _oDocumento;
        /// <summary>
        /// Indica si la factura de compra ha generado una autofactura.
        /// </summary>
        private bool _esFacturaCompraAutofactura = false;

        #region Parámetros públicos de la clase

        /// <summary>
        /// Documento de ventas que tenemos abierto.
        /// </summary>
        [Description("Documento de venta")]
        [DefaultValue("")]
        public object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        [Description("Código de almacen")]
        [DefaultValue("")]
        public string _Almacen
        {
            get { return _cAlmacen; }
            set { _cAlmacen = value; }
        }
        /// <summary>
        /// Passed with _Tarifa to _Articulos_Equivalentes; empty by default.
        /// </summary>
        private string _cAlmacen = string.Empty;

        [Description("Código de tarifa")]
        [DefaultValue("")]
        public string _Tarifa
        {
            get { return _cTarifa; }
            set { _cTarifa = value; }
        }
        /// <summary>
        /// While this stays empty the "pvp" column is hidden in _Configurar_Grid.
        /// </summary>
        private string _cTarifa = string.Empty;

        #endregion
        #endregion

        #region Constructores
        public frmEquivalenciasArticulo()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so its settings override the designer's values.
            init();
        }

        /// <summary>
        /// Hands the article to the base form, which is where _Articulo comes from when OnShown
        /// copies it into txtArticulo.
        /// </summary>
        public frmEquivalenciasArticulo(brinoria.articulo.Articulo toArticulo)
            : base(toArticulo)
        {
            this.InitializeComponent();
            init();
        }
        #endregion

        #region Sobreescritura Métodos

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The designer sets _FiltrarCliente to true; here it is turned off and the client
            // cleared, so only the article filter is active.
            this._FiltrarArticulo = true;
            this.txtArticulo._Codigo = this._Articulo;
            this._Cliente = "";
            this._FiltrarCliente = false;

            //--Ajustes formulario
            this._oTablePpal.Width = this._CalcularAnchoControlCabecera();
            // The grid's position and height are derived from the header controls, and its width
            // is the form width minus 45.
            this.ewgridDatos.Location = this._CalcularLocationDatos();
            this.ewgridDatos.Size = new System.Drawing.Size(this.Width - 45, _CalcularAlturaDisponible());
            this.ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridDatos.ReadOnly = true;
            this.ewgridDatos.RowHeadersWidth = 24;
            this.ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.ewgridDatos.AllowUserToAddRows = false;
            btCapturarArt.Visible = true;
            btImprimir1.Visible = false;
            // Stored when the form is shown; _Capturar makes its own check again at capture time.
            this._esFacturaCompraAutofactura = EsFacturaCompraAutoFactura();

        }

        /// <summary>
        /// Método virtual al que se llama para cargar los datos del Grid.
        /// </summary>
        override protected void _Cargar_Datos()
        {
            // With no article the grid is bound to an empty table instead of keeping earlier rows.
            System.Data.DataTable dt = new System.Data.DataTable();
            if (!string.IsNullOrEmpty(_Articulo))
                dt = this.getInstanciaArticulo(_Articulo)._Articulos_Equivalentes(_Almacen, _Tarifa);
            this._GridDataSource = dt;
            _Configurar_Grid();
        }

        override protected void _Capturar()
        {
            string sMensaje = string.Empty;

            // Checks run in order: the self-invoice test wins over any grid message, and an empty
            // grid is reported before a missing selection.
            if (this.EsFacturaCompraAutoFactura())
            {
                sMensaje = "La factura de compra ha creado una autofactura. Imposible capturar equivalencias.";
            }
            if (string.IsNullOrEmpty(sMensaje))
            {
                // Example: with 0 rows the "no equivalents" text is shown, while 5 rows and none
                // selected ask the user to select one.
                if (ewgridDatos.Rows.Count == 0 || ewgridDatos.SelectedRows.Count == 0) sMensaje = ewgridDatos.Rows.Count == 0 ? "No se han encontrado articulos equivalentes para el artículo " + _Articulo.Trim() + "." : "Seleccione un artículo equivalente.";
            }
            // base._Capturar is reached only when no message was produced.
            if (!string.IsNullOrEmpty(sMensaje)) this._MessageBox(sMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            else base._Capturar();
        }

        #endregion

        #region Métodos comunes
        private void init()
        {
            this._Pantalla = "EQUIVAL";
            // Skipped in the designer, so the favourites and shortcut options stay at their
            // designer values there.
            if (!this.DesignMode)
            {
                this._MostrarAccesoFavoritos = false;
                this._MostrarCrearAccesoDirecto = false;
            }
        }
        private void _Configurar_Grid()
        {
            // Does nothing until the data source has produced columns.
            if (ewgridDatos.Columns.Count > 0)
            {
                // The masks supply .NET format strings through _Mascara_Net for the numeric
                // columns.
                brinoria.ewbase.ewMascara _Mascara_Stock = new brinoria.ewbase.ewMascara("99,999.99");
                brinoria.ewbase.ewMascara _Mascara_PVP = new brinoria.ewbase.ewMascara("9,999,999.99");

                foreach (DataGridViewColumn column in ewgridDatos.Columns)
                    column.HeaderText = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(column.HeaderText).Trim();

                if (ewgridDatos.Columns.Contains("stock"))
                {
                    ewgridDatos.Columns["stock"].ValueType = typeof(decimal);
                    ewgridDatos.Columns["stock"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    ewgridDatos.Columns["stock"].DefaultCellStyle.Format = _Mascara_Stock._Mascara_Net;
                }

                if (ewgridDatos.Columns.Contains("pvp"))
                {
                    ewgridDatos.Columns["pvp"].ValueType = typeof(decimal);
                    ewgridDatos.Columns["pvp"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    ewgridDatos.Columns["pvp"].DefaultCellStyle.Format = _Mascara_PVP._Mascara_Net;
                    // Applied after title casing, so "pvp" ends as "PVP".
                    ewgridDatos.Columns["pvp"].HeaderText = ewgridDatos.Columns["pvp"].HeaderText.ToUpper();
                    ewgridDatos.Columns["pvp"].Visible = !string.IsNullOrEmpty(_Tarifa);
                }

                if (ewgridDatos.Columns.Contains("articulo"))
                {
                    ewgridDatos.Columns["articulo"].HeaderText = "Artículo";
                    ewgridDatos.Columns["articulo"].Width = 115;
                }

                if (ewgridDatos.Columns.Contains("nombre")) ewgridDatos.Columns["nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                if (ewgridDatos.Columns.Contains("pvp")) ewgridDatos.Columns["pvp"].Width = 115;
                if (ewgridDatos.Columns.Contains("stock")) ewgridDatos.Columns["stock"].Width = 115;
            }
        }
        #endregion

        #region Eventos MOvidos del Diseñador
        private void btRefrescar_Click(object sender, EventArgs e)
        {
            // Reloads with the current article, warehouse and tariff.
            this._Cargar_Datos();
        }
        #endregion



        private bool EsFacturaCompraAutoFactura()
        {
            brinoria.docscompra.DocsCompraUtils oDocsCompra = new brinoria.docscompra.DocsCompraUtils();
            // The dynamic cast makes the call resolve at run time against the actual document type
            // held in _Documento.
            return oDocsCompra.EsFacturaCompraAutoFactura((dynamic)_Documento);
        }

    }
}
