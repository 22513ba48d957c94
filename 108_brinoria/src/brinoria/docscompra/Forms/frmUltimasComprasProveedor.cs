/*
 * Lists a supplier's past purchase lines for a date range and one or all financial years, shows
 * their total, and lets the user tick lines to copy into the document that opened the form, either
 * as a normal capture or as a return. The constructor moves the date and year panel into the base
 * form's filter area. OnShown runs Init, which fills the year combo, sets the dates, prepares the
 * grids and, when a supplier is set, loads data through _Refrescar_Datos. The capture buttons go
 * through _Capturar_Articulo, which validates the selection, finds each ticked row's line in its
 * delivery note, collects those lines in _Lineas and closes the form through btSalir1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;

using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;

namespace brinoria.docscompra.Forms
{
    public partial class frmUltimasComprasProveedor : brinoria.formul.Forms.FormSalirProveedorArticulo
    {
        #region "Variables privadas"

        /// <summary>
        /// Read once, when the form is created; _lColor decides whether talla and color take part
        /// in matching a grid row to a delivery-note line.
        /// </summary>
        private bool _lColor = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));
        private bool _lPeso = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Peso"));
        private bool _lCajas = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Cajas"));
        private ewMascara _oMascaraImport = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_total);
        private ewMascara _oMascaraPrecio = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_precioven);
        private ewMascara _oMascaraPorcent = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_tpc);
        private ewMascara _oMascaraUnidades = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_unidades);
        private ewMascara _oMascaraPeso = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso);
        private ewMascara _oMascaraCajas = new ewMascara("999,999");
        /// <summary>
        /// Starts true to match the DefaultValue attribute on _CapturarCompras.
        /// </summary>
        private bool _lCapturarCompras = true;
        private bool _lDocumentoSoloLectura;
        /// <summary>
        /// Supplier and currency are copied here in Init, so _Capturar_Articulo can tell whether
        /// the user changed either filter after the form was opened.
        /// </summary>
        private string _cProveedorDoc = string.Empty;
        private string _cDivisaDoc = string.Empty;
        /// <summary>
        /// Set to true only by a return capture that collected at least one line; nothing in this
        /// form sets it back to false.
        /// </summary>
        public bool _Devolucion;
        public string _Talla = string.Empty;
        public string _Color = string.Empty;
        /// <summary>
        /// Init reads its _TipoDocumento when a supplier is set, and the self-invoice check passes
        /// it to DocsCompraUtils, so it must be assigned before the form is shown.
        /// </summary>
        public dynamic _Documento;
        /// <summary>
        /// Holds the line matched for the current row only; it is reset to null once the line has
        /// been added to _Lineas.
        /// </summary>
        private dynamic _oLinea;
        /// <summary>
        /// Filled by configurarComboEjercicios; its row count sizes the year arrays.
        /// </summary>
        private System.Data.DataTable _ldtEjers = new System.Data.DataTable();
        #endregion

        #region "Propiedades de la clase"

        /// <summary>
        /// Propiedad que indica si se permite capturar compras
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool _CapturarCompras
        {
            get
            {
                return _lCapturarCompras;
            }
            set
            {
                _lCapturarCompras = value;
                // Setting false hides both capture buttons, but setting true again does not make
                // them visible.
                if (!value)
                {
                    btCapturar.Visible = false;
                    btDevolucion.Visible = false;
                }
            }
        }

        /// <summary>
        /// Propiedad que indica si el documento es de solo lectura
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool _DocumentoSoloLectura
        {
            get
            {
                return _lDocumentoSoloLectura;
            }
            set
            {
                _lDocumentoSoloLectura = value;
                if (value)
                {
                    // A read-only document disables capture unless it is a purchase invoice that
                    // created a self-invoice; in that case the buttons stay enabled and
                    // _ValidarAutoFactura stops the click with a message instead.
                    if (!_EsFacturaCompraAutoFactura())
                    {
                        btCapturar.Enabled = false;
                        btDevolucion.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Dice que lineas estan seleccionadas para su captura
        /// </summary>
        public List<object> _Lineas;

        /// <summary>
        /// Tipo de captura
        /// </summary>
        public enum _enumTipo_Captura
        {
            Nada,
            Normal,
            Devolucion
        }
        public _enumTipo_Captura _TipoCaptura;
        #endregion

        #region "Constructor"

        public frmUltimasComprasProveedor()
        {
            InitializeComponent();
            _Pantalla = "LIST_COM"; // Pantalla listado últimas compras proveedor

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _FiltrarProveedor = true;
            // Runs after InitializeComponent, so it overrides the designer's true value; Init sets
            // it to false again.
            _FiltrarArticulo = false;
            btRefrescar.Visible = true;
            _PermitirCambioDivisa = false;

            // Ajustamos el ancho del userControl de la cabecera al del form
            _oTablePpal.Width = _CalcularAnchoControlCabecera();

            // The designer-built panel holding the dates and the year combo is moved into the base
            // form's horizontal filter strip.
            _oFiltroHorizontal.Controls.Add(panelFiltroFechas);
        }
        #endregion

        #region "Eventos"

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Init reads _Proveedor, _Divisa and _Documento, so it runs when the form is shown
            // rather than in the constructor, once those values have been assigned.
            Init();
        }

        protected override void _Cargar_Datos()
        {
            base._Cargar_Datos();
            _Refrescar_Datos();
        }

        private void _Refrescar_Datos()
        {
            Dictionary<string, object> lnParams = new Dictionary<string, object>(10);

            // Leaves the grid and the total untouched while no year is selected, for example
            // before the combo has been bound.
            if (cmbEjercicios.SelectedValue == null)
                return;

            lnParams.Add("ProveedorUnico", _Proveedor);
            lnParams.Add("FechaDesde", dtFechaDesde.Value);
            lnParams.Add("FechaHasta", dtFechaHasta.Value);

            string[] ejercicios;
            if (cmbEjercicios.SelectedValue.ToString().Trim() == "TODOS")
            {
                ejercicios = (string[])cmbEjercicios.DataSource;
                Array.Resize(ref ejercicios, ejercicios.Length - 1);
            }
            else
            {
                ejercicios = new string[1];
                ejercicios[0] = cmbEjercicios.SelectedValue.ToString().Trim();
            }

            _Listado = new brinoria.listados.Listados.UltimasComprasProveedor();
            // The resulting table feeds both the on-screen total and the printout.
            System.Data.DataTable dtImpresion = _Listado._Execute(lnParams, null, ejercicios);


            // Sumamos los importes solo si no estamos visualizando varias divisas a la vez (en cuyo caso no tendría sentido)
            if (_FiltrarDivisa && _Listado._DivisaConfig._DivisaTodas)
            {
                txtImporte.Text = "";
            }
            else
            {
                // Uses the currency amount when one specific currency is filtered, falling back to
                // importe if the result has no such column. Null cells count as zero, so rows of
                // 100.50, null and -20.00 give 80.50.
                string lcCampo = _Listado._DivisaConfig._DivisaEspecifica ? "divisa_importe" : "importe";
                if (!dtImpresion.Columns.Contains(lcCampo))
                    lcCampo = "importe";
                decimal lnImporte = 0;
                lnImporte = Convert.ToDecimal(dtImpresion.AsEnumerable().Select(r => Convert.ToDecimal(r.IsNull(lcCampo) == false ? r.Field<decimal>(lcCampo) : 0)).Sum());

                // Formatted with the listing's currency amount mask.
                txtImporte.Text = lnImporte.ToString(_Listado._DivisaConfig._DivisaMascaraImporte);
            }

            // Binds the listing to the grids and then applies the currency configuration to both
            // grid objects.
            _GridDataSource = _Listado;

            _ConfigurarGridDivisa(_Listado, ref ewgridDatos);
            brinoria.objetos.ewgrid toGrid = this.ewgridViewListDatos;
            _ConfigurarGridDivisa(_Listado, ref toGrid);

            this.ewgridViewListDatos._Listado = this._Listado;

            // Configuramos las propiedades de edición de cada columna
            this.ConfigurarColumnasEditables(ref toGrid);

            // Loaded only to put the supplier's name into the print filters.
            Proveedor oProveedor = new Proveedor(_Proveedor);
            oProveedor._Load();

            btImprimir1._FieldNameOnAutosizeForze = "definicion";
            btImprimir1._Filtros.Clear();
            btImprimir1._Filtros.Add("Ejercicio", System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(cmbEjercicios.SelectedValue.ToString().Trim().ToLower()));
            btImprimir1._Filtros.Add("FechaDesde", dtFechaDesde.Value.ToString("dd/MM/yyyy"));
            btImprimir1._Filtros.Add("FechaHasta", dtFechaHasta.Value.ToString("dd/MM/yyyy"));
            btImprimir1._Filtros.Add("Proveedor", _Proveedor + " - " + oProveedor._Nombre);
            // The three currency filters stay empty when the form is not filtering by currency.
            btImprimir1._Filtros.Add("Divisa", _FiltrarDivisa ? _ObtenerNombreDivisa() : "");
            btImprimir1._Filtros.Add("SimboloDivisa", _FiltrarDivisa ? _ObtenerSimboloDivisa() : "");
            btImprimir1._Filtros.Add("SimboloDivisaEmpresa", _FiltrarDivisa ? _ObtenerSimboloDivisaEmpresa() : "");
            btImprimir1._Filtros.Add("TituloCajas", "Cajas");

            #region Columnas Divisas
            // ToTable copies the rows as the default view currently shows them, and the copy then
            // goes through _SuprimirColumnas together with the listing before it is handed to the
            // print button.
            DataTable ldt = dtImpresion.DefaultView.ToTable();
            btImprimir1._DataTable = _SuprimirColumnas(ldt, _Listado);
            #endregion
        }


        /// <summary>
        /// Works on ewgridViewListDatos directly. Editing stays on at grid level so that each
        /// column's own flag decides, every column is then locked, and only the "sel" checkbox
        /// column is left editable and narrowed to 30 pixels.
        /// </summary>
        private void ConfigurarColumnasEditables(ref brinoria.objetos.ewgrid toGrid)
        {
            // Hacemos que todas las columnas sean ReadOnly
            ewgridViewListDatos.ReadOnly = false;
            foreach (DataGridViewColumn oColumn in ewgridViewListDatos.Columns)
            {
                ewgridViewListDatos.Columns[oColumn.Name].ReadOnly = true;
                if (oColumn.Name == "sel")
                {
                    //Recortamos Column Sel (check) para min ancho ventana
                    ewgridViewListDatos.Columns[oColumn.Name].ReadOnly = false;
                    this.ewgridViewListDatos.Columns[oColumn.Name].Width = 30;
                }
            }
        }

        private void Init()
        {
            // Snapshot compared later by _Capturar_Articulo against the live supplier and currency
            // filters.
            _cProveedorDoc = _Proveedor;
            _cDivisaDoc = _Divisa;
            _FiltrarArticulo = false;       //Quitamos el artículo porque no tenemos configurada su carga

            // The combo subscribes to its change event only after its initial selection, so the
            // starting dates below come from the global period variables and not from the year's
            // own record.
            configurarComboEjercicios();
            dtFechaDesde.Value = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodoini"));
            dtFechaHasta.Value = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodofin"));

            _InicializarGrids();

            txtImporte.ReadOnly = true;

            // Imagen de recargar
            btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            btRefrescar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // With a supplier set, data loads and the return button is hidden for deposit purchase
            // documents; without one, setting _CapturarCompras to false hides both capture
            // buttons.
            if (!string.IsNullOrWhiteSpace(_Proveedor))
            {
                _Refrescar_Datos();
                btDevolucion.Visible = (btDevolucion.Visible && _Documento._TipoDocumento != brinoria.docsven.eTipoDocumento.DepositoCompra);
            }
            else
            {
                _CapturarCompras = false;
            }

            if (!this.DesignMode)
            {
                // Reordering columns can lose the per-column editability, so it is applied again
                // after each reorder.
                ewgridViewListDatos._AfterColumnReorder += EwgridViewListDatos__AfterColumnReorder;
            }
        }

        private void EwgridViewListDatos__AfterColumnReorder()
        {
            brinoria.objetos.ewgrid toGrid = this.ewgridViewListDatos;
            this.ConfigurarColumnasEditables(ref toGrid);
        }

        private void configurarComboEjercicios()
        {
            string[] ejercicios;

            brinoria.db.DB.SQLExec("SELECT * FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "EJERCICI"), ref _ldtEjers, 0, false);
            int i = 0;
            ejercicios = new string[_ldtEjers.Rows.Count + 1];
            foreach (DataRow row in _ldtEjers.Rows)
            {
                ejercicios[i] = row["any"].ToString().Trim();
                i += 1;
            }
            ejercicios[i] = "TODOS";

            cmbEjercicios.DataSource = ejercicios;
            cmbEjercicios.SelectedItem = brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim();

            // Subscribed after the initial selection, so setting up the combo does not overwrite
            // the dates.
            cmbEjercicios.SelectedIndexChanged += cmbEjercicios_SelectedIndexChanged;
        }

        /// <summary>
        /// Capturar un artículo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDevolucion_Click(object sender, EventArgs e)
        {
            _Capturar_Articulo(_enumTipo_Captura.Devolucion);
        }

        private void btCapturar_Click(object sender, EventArgs e)
        {
            _Capturar_Articulo(_enumTipo_Captura.Normal);
        }

        /// <summary>
        /// Validation runs in this order: the self-invoice check, the grid data, at least one
        /// ticked row, no ticked negative-unit rows for a return, the same currency, and the
        /// supplier confirmation. Each failed check returns and keeps the form open.
        /// </summary>
        private void _Capturar_Articulo(_enumTipo_Captura teTipoCaptura)
        {
            if (!_ValidarAutoFactura(teTipoCaptura))
                return;

            // A null source means nothing has been loaded yet.
            DataTable ldtDatos = (DataTable)this.ewgridViewListDatos.DataSource;
            if (ldtDatos == null)
                return;

            int lnCantidad = (from lin in ldtDatos.AsEnumerable()
                              where lin.Field<bool>("sel")
                              select lin).Count();

            if (lnCantidad == 0)
            {
                _MessageBox("No se ha seleccionado ninguna línea para " + (teTipoCaptura == _enumTipo_Captura.Devolucion ? "la devolución." : "capturar."),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                return;
            }

            if (teTipoCaptura == _enumTipo_Captura.Devolucion)
            {
                // A ticked row with negative units is already a return, and a single such row
                // blocks the whole return.
                int lnDevoluciones = (from lin in ldtDatos.AsEnumerable()
                                      where lin.Field<bool>("sel")
                                      where (lin.Field<decimal>("unidades") < 0)
                                      select lin).Count();
                if (lnDevoluciones > 0)
                {
                    _MessageBox("No se permite realizar la devolución de una devolución.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK);
                    return;
                }
            }

            //Hay que controlar la divisa
            if (_cDivisaDoc != _Divisa)
            {
                _MessageBox("La divisa de la línea que desea capturar es distinta a la del documento." + Environment.NewLine
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk
                    , MessageBoxDefaultButton.Button1
                    , DialogResult.OK);
                return;
            }

            //Hay que controlar el proveedor
            if (_cProveedorDoc != _Proveedor)
            {
                if (_MessageBox("El proveedor de " + (lnCantidad == 1 ? "la línea" : "las líneas") + " que desea " + (teTipoCaptura == _enumTipo_Captura.Devolucion ? "realizar la devolución" : "capturar") + " es distinto al del documento." + Environment.NewLine
                    + "¿Desea continuar?"
                    , MessageBoxButtons.YesNo
                    , MessageBoxIcon.Question
                    , MessageBoxDefaultButton.Button1
                    , DialogResult.Yes) == DialogResult.No)
                {
                    return;
                }
            }

            // Always true at this point, because a zero count returned earlier.
            if (lnCantidad > 0)
            {
                string lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                string lcDocumento = string.Empty;
                string lcEjercicio = string.Empty;
                // Each ticked row is handled on its own, and its delivery note is loaded afresh
                // even when several rows come from the same document.
                foreach (DataRow rw in ldtDatos.AsEnumerable().Where(lin => lin.Field<bool>("sel")))
                {
                    lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                    lcDocumento = rw["documento"].ToString();
                    lcEjercicio = rw["ejercicio"].ToString();

                    // The delivery note is disposed after each row; the line objects taken from it
                    // stay referenced in _Lineas.
                    using (ewDocCompraALBARAN loAlbaran = new ewDocCompraALBARAN())
                    {
                        loAlbaran._Load(lcEmpresa, lcDocumento, _Proveedor, lcEjercicio);

                        string lcArticulo = rw["Articulo"].ToString().Trim();
                        string lcDefinicion = rw["definicion"].ToString().Trim();
                        // Without the color setting or the column, talla and color are empty
                        // strings, so only lines whose talla and color trim to empty can match.
                        string lcTalla = (_lColor && ewgridViewListDatos.Columns.Contains("talla") ? rw["talla"].ToString() : string.Empty);
                        string lcColor = (_lColor && ewgridViewListDatos.Columns.Contains("color") ? rw["color"].ToString() : string.Empty);
                        // Peso and cajas default to zero when the grid lacks the column, and zero
                        // acts as a wildcard in the match below.
                        decimal lnPeso = (ewgridViewListDatos.Columns.Contains("peso") ? Convert.ToDecimal(rw["peso"]) : 0);
                        decimal lnCajas = (ewgridViewListDatos.Columns.Contains("cajas") ? Convert.ToDecimal(rw["cajas"]) : 0);
                        decimal lnUnidades = Convert.ToDecimal(rw["unidades"]);
                        bool usarCamposDivida = false;
                        decimal lnPrecio = 0.0M;
                        // Without a price column the currency price is read, and the match then
                        // compares _PrecioDivisa and _ImporteDivisa instead of _Precio and
                        // _Importe.
                        if (ewgridViewListDatos.Columns.Contains("precio"))
                        {
                            lnPrecio = Convert.ToDecimal(rw["precio"]);
                        }
                        else
                        {
                            usarCamposDivida = true;
                            lnPrecio = Convert.ToDecimal(rw["divisa_precio"]);
                        }
                        decimal lnDto1 = (ewgridViewListDatos.Columns.Contains("dto1") ? Convert.ToDecimal(rw["dto1"]) : 0);
                        decimal lnDto2 = (ewgridViewListDatos.Columns.Contains("dto2") ? Convert.ToDecimal(rw["dto2"]) : 0);
                        decimal lnDto3 = (ewgridViewListDatos.Columns.Contains("dto3") ? Convert.ToDecimal(rw["dto3"]) : 0);
                        decimal lnDto4 = (ewgridViewListDatos.Columns.Contains("dto4") ? Convert.ToDecimal(rw["dto4"]) : 0);
                        decimal lnDto5 = (ewgridViewListDatos.Columns.Contains("dto5") ? Convert.ToDecimal(rw["dto5"]) : 0);
                        decimal lnDto6 = (ewgridViewListDatos.Columns.Contains("dto6") ? Convert.ToDecimal(rw["dto6"]) : 0);
                        decimal lnImporte = 0.0M;
                        // The amount comes from the importe column when present, otherwise from
                        // divisa_importe.
                        if (ewgridViewListDatos.Columns.Contains("importe"))
                        {
                            lnImporte = Convert.ToDecimal(rw["importe"]);
                        }
                        else
                        {
                            lnImporte = Convert.ToDecimal(rw["divisa_importe"]);

                        }

                        // Takes the first line that matches. A zero in the row for peso, cajas or
                        // a discount matches any value: with lnDto2 = 0 the test is 0 == 0, while
                        // lnDto2 = 5 requires _Dto2 == 5. Units, price and amount must match
                        // exactly. A row with no matching line is skipped without a message.
                        _oLinea = loAlbaran._Lineas.ToList().Find(lnLinea => (lnLinea._Articulo == lcArticulo &&
                                                                              lnLinea._Definicion.Trim() == lcDefinicion.Trim() &&
                                                                              lnLinea._Talla.Trim() == lcTalla.Trim() &&
                                                                              lnLinea._Color.Trim() == lcColor.Trim() &&
                                                                              (lnPeso == 0 ? lnPeso : lnLinea._Peso) == lnPeso &&
                                                                              (lnCajas == 0 ? lnCajas : lnLinea._Cajas) == lnCajas &&
                                                                              lnLinea._Unidades == lnUnidades &&
                                                                              (usarCamposDivida ? lnLinea._PrecioDivisa : lnLinea._Precio) == lnPrecio &&
                                                                              (lnDto1 == 0 ? lnDto1 : lnLinea._Dto1) == lnDto1 &&
                                                                              (lnDto2 == 0 ? lnDto2 : lnLinea._Dto2) == lnDto2 &&
                                                                              (lnDto3 == 0 ? lnDto3 : lnLinea._Dto3) == lnDto3 &&
                                                                              (lnDto4 == 0 ? lnDto4 : lnLinea._Dto4) == lnDto4 &&
                                                                              (lnDto5 == 0 ? lnDto5 : lnLinea._Dto5) == lnDto5 &&
                                                                              (lnDto6 == 0 ? lnDto6 : lnLinea._Dto6) == lnDto6 &&
                                                                              (usarCamposDivida ? lnLinea._ImporteDivisa : lnLinea._Importe) == lnImporte));

                        if (_oLinea != null)
                        {
                            if (_Lineas == null)
                                _Lineas = new List<object>();

                            _Lineas.Add(_oLinea);

                            // For an expanded-definition line, its detail key is built by removing
                            // every "AMP", trimming the end and appending "AMP": "AMP12" gives
                            // "12AMP". Lines whose trimmed _Escandal equals that key are added
                            // after the parent, in delivery-note order.
                            if (_oLinea._Escandal.StartsWith("AMP"))
                            {
                                //Si la línea tiene definición ampliada, añadimos también sus líneas de detalle del albarán
                                string asiDetalleDefinicionAmpliada = ((string)_oLinea._Escandal).Replace("AMP", "").TrimEnd() + "AMP";

                                loAlbaran._Lineas.Where(l => l._Escandal.Trim().Equals(asiDetalleDefinicionAmpliada)).ToList().ForEach(lin => _Lineas.Add(lin));
                            }

                            _oLinea = null;
                        }
                    }
                }

                // A return is flagged only when at least one line was actually collected.
                if (_Lineas != null && _Lineas.Count > 0 && teTipoCaptura == _enumTipo_Captura.Devolucion)
                    _Devolucion = true;
            }
            // Every path that reaches this point closes the form, even when no row found a
            // matching line.
            btSalir1.PerformClick();
        }

        /// <summary>
        /// Dado un albarán que quiere capturarse en un documento factura,
        /// validaremos que dicho albarán no haya creado autofactura.
        /// </summary>
        /// <returns></returns>
        private bool _ValidarAutoFactura(_enumTipo_Captura teTipoCaptura)
        {
            if (_EsFacturaCompraAutoFactura())
            {
                string lcAccion = teTipoCaptura == _enumTipo_Captura.Devolucion ? "devolver" : "capturar";

                _MessageBox("La factura de compra ha creado una autofactura. Imposible " + lcAccion + " líneas en dicha factura.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Shared by the capture validation and by the _DocumentoSoloLectura setter, so both apply
        /// the same rule.
        /// </summary>
        private bool _EsFacturaCompraAutoFactura()
        {
            // #21715 [Actualización 220 → 230] No me deja capturar líneas de un albarán
            // El uso de dynamic producía el error "System.Security.VerificationException: 'Método ServiceStack.Text.AOT.RunAotCompilation: el token 0x060000C1 no es válido.'"
            if (new DocsCompraUtils().EsFacturaCompraAutoFactura(_Documento))
            {
                return true;
            }
            return false;
        }
        #endregion //eventos
        protected override void OnRefrescarClick()
        {
            // Runs the query again with the current supplier, dates and year.
            base.OnRefrescarClick();
            _Refrescar_Datos();
        }

        private void cmbEjercicios_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] ejercicios = new string[_ldtEjers.Rows.Count + 1];
            string grupo = EW_GLOBAL._GetVariable("wc_grupo").ToString();

            if (cmbEjercicios.SelectedValue.ToString().Trim() == "TODOS")
            {
                ejercicios = (string[])cmbEjercicios.DataSource;
                Array.Resize(ref ejercicios, ejercicios.Length - 1);

                Ejercici oEjercicio = new Ejercici(ejercicios[0] + "|" + grupo);
                dtFechaDesde.Value = Convert.ToDateTime(oEjercicio._Campo("PERIODOINI"));
                oEjercicio = new Ejercici(ejercicios[ejercicios.Length - 1] + "|" + grupo);
                dtFechaHasta.Value = Convert.ToDateTime(oEjercicio._Campo("PERIODOFIN"));

            }
            else
            {
                ejercicios = new string[1];
                ejercicios[0] = cmbEjercicios.SelectedValue.ToString().Trim();

                Ejercici oEjercicio = new Ejercici(ejercicios[0] + "|" + grupo);
                dtFechaDesde.Value = Convert.ToDateTime(oEjercicio._Campo("PERIODOINI"));
                dtFechaHasta.Value = Convert.ToDateTime(oEjercicio._Campo("PERIODOFIN"));
            }
        }
    }
}
