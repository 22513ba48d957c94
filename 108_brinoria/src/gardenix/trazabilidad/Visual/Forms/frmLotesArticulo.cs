/*
 * Shows, for one article and one warehouse, a summary of stock per lot in the upper grid
 * (ewgridDatos) and the movements of the selected lot in the lower grid (ewgridDetalle). Both
 * grids are filled from reports of the "LOTES" addon through IModuloTrazabilidad. _Init stores the
 * article and warehouse codes. The Shown handler lays out the form, loads _oLotesConfig and then
 * calls _Refrescar_Datos, which fills the summary and totals and passes the first row's lot to
 * _Refrescar_Detalle. After that, selection changes, the stock radio buttons and code changes all
 * reload the data. The buttons navigate to the source document of a movement, print either grid
 * through btImprimir1, and open lot options that depend on _oLotesConfig and the global flags.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using brinoria;
using brinoria.@global;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.articulo;
using brinoria.lote.Forms;
using velnetor;
using sage._50.Core.brinoria.lote.Clases;

using CallaBex.S50.Addons;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using brinoria.botones.Clases;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.botones;

namespace gardenix.trazabilidad.Visual.Forms
{
    public partial class frmLotesArticulo : brinoria.formul.Forms.FormSalirClienteArticulo
    {
        // ****************************************************
        // ATRIBUTOS
        // ****************************************************

        #region ATRIBUTOS

        #region userPreference
        private LotesConfig _oLotesConfig;
        /// <summary>
        /// True only while _Init assigns the article and warehouse codes. If those assignments
        /// raise _Codigo_Cambiado, both handlers see the flag and skip refreshing, so no query runs
        /// with only one code set.
        /// </summary>
        private Boolean _lcargandoInit;
        /// <summary>
        /// The global flags are read once, when the instance is built. _lColor makes the summary
        /// rows supply Color and Talla to the detail filter, and lets the talla and color columns
        /// show.
        /// </summary>
        private Boolean _lColor = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// _lPeso shows txtPeso with the weight total, and shows the weight columns in both grids.
        /// </summary>
        private Boolean _lPeso = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        /// <summary>
        /// _lTorbetro decides the header of the "proveedor" column in _Nombre_Columnas.
        /// </summary>
        private Boolean _lTorbetro = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// _lCamposAdicionales adds the additional-fields entry to the options menu and counts
        /// towards making btOpciones visible.
        /// </summary>
        private Boolean _lCamposAdicionales = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_inf_adi"));

        /// <summary>
        /// _Mascara_Net on these masks gives .NET format strings. They are used for the total
        /// textboxes and for DefaultCellStyle.Format of the numeric columns.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
        private ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        private System.DateTime _dDataIni = System.Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private System.DateTime _dDataFin = System.Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        #endregion

        #endregion

        // ****************************************************
        // CONSTRUCTOR
        // ****************************************************

        #region CONSTRUCTOR

        public frmLotesArticulo()
        {
            InitializeComponent();

            // Nombre de la pantalla en la LOG DE PANTALLAS.
            _Pantalla = "MATPRIM";
        }

        //Recoge el código de artículo y nave seleccionado en ventana de navegación inicial
        public override Boolean _Init(object[] taParams)
        {
            // Only an array of exactly two elements is taken, in the order article code then
            // warehouse code. Any other input leaves the form empty until the user types codes. A
            // null element makes ToString throw.
            if (taParams != null && taParams.Length == 2)
            {
                this._lcargandoInit = true;
                this.txtArticulo._Codigo = taParams[0].ToString();
                // The report filters read _Articulo, so it is set alongside the textbox code.
                _Articulo = taParams[0].ToString();
                this.txtAlmacen._Codigo = taParams[1].ToString();
                this._lcargandoInit = false;
            }
            // Returns true whether or not the parameters were used.
            return true;
        }

        #endregion

        // ****************************************************
        // METODOS
        // ****************************************************

        #region METODOS

        private void _Configurar_Formulario()
        {
            lbTrasp.Visible = true;
            panelStock.Visible = true;

            txtUnidades.ReadOnly = true;

            txtPeso.ReadOnly = true;
            txtPeso.Visible = this._lPeso;

            // Every later use of _oLotesConfig (_Definicion, _Sin_Caducidad, _Ean128) depends on
            // this assignment, so this method must run before _Refrescar_Datos and before any grid
            // configuration.
            _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");

            // Mirrors the three conditions of btOpciones_Click, so the button shows only when its
            // menu would have at least one entry.
            btOpciones.Visible = !_oLotesConfig._Sin_Caducidad || _oLotesConfig._Ean128 || _lCamposAdicionales;
        }

        /// <summary>
        /// The order matters: flags and configuration first, then layout, then the first data load,
        /// then labels that read _oLotesConfig._Definicion.
        /// </summary>
        private void frmLotesArticulo_Shown(object sender, System.EventArgs e)
        {
            // Deshabilito filtros habituales de este formulario.
            _FiltrarCliente = false;
            // Only the article filter of the base form stays active; customer and currency
            // filtering are off.
            _FiltrarArticulo = true;
            _FiltrarDivisa = false;

            // Must precede _Refrescar_Datos below, which reads _oLotesConfig through
            // _Configurar_Grid.
            _Configurar_Formulario();

            // Moves the stock radio panel and the warehouse selector into the base form's filter
            // containers.
            _oFiltroVertical.Controls.Add(panelFiltrosStock);
            _oFiltroHorizontal.Controls.Add(panelAlmacen);

            // No análisi per líneas de doc.
            this._oTablePpal.Width = this._CalcularAnchoControlCabecera();

            // Ubico el Split en su sitio.
            this.scDatos.Location = this._CalcularLocationDatos();

            // Altura disponible.
            this.scDatos.Height = this._CalcularAlturaDisponible();

            // Ergonomic FormularioVentanas
            {
                // Grid situado en el "CONTAINER" correcto de Scroll.
                this.ewgridDatos.Parent = scDatos.Panel1;

                // Panel General
                this.ewgridDatos.Top = lbDocumentos.Top + 20;
                // The summary grid copies its left edge and size from the detail grid, so both
                // grids line up inside the split container.
                this.ewgridDatos.Left = ewgridDetalle.Left;
                this.ewgridDatos.Size = ewgridDetalle.Size;
                this.ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                // No permito edición.
                this.ewgridDatos.ReadOnly = true;

                // This is temporary; _Configurar_Grid switches the mode to Fill once data is
                // bound.
                this.ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

                this.ewgridDatos.RowHeadersWidth = 24;
                this.ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

                // Subscribed here, not in InitializeComponent, so the detail grid starts following
                // the summary selection only after the layout is done.
                this.ewgridDatos.SelectionChanged += ewgridDatos_SelectionChanged;

                // No permite añadir ni borrar líneas
                this.ewgridDatos.AllowUserToAddRows = false;
                this.ewgridDatos.AllowUserToDeleteRows = false;
            }

            // Ergonomic FormularioVentanas
            {
                // Esta grid siempre detrás de la Cabecera. Sólo al maximizar la cabezera me
                // la pega encima. Se la pillo y la dejo delante.
                this.ewgridDetalle.Parent = scDatos.Panel2;

                // Panel General
                this.ewgridDetalle.Top = lbDetalle.Top + 20;
                this.ewgridDetalle.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                // No permito edición.
                this.ewgridDetalle.ReadOnly = true;

                this.ewgridDetalle.RowHeadersWidth = 24;
                this.ewgridDetalle.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

                // No permite añadir ni borrar líneas
                this.ewgridDetalle.AllowUserToAddRows = false;
                this.ewgridDetalle.AllowUserToDeleteRows = false;
            }

            // Sets the navigate button's image and aligns it to the left of the text.
            btNavegar.Image = brinoria.images.Properties.Resources.doc_navigate;
            btNavegar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //escribimos los datos de pantalla
            if (!string.IsNullOrWhiteSpace(this._Articulo))
            {
                // Without an article no report is requested, and both grids stay empty until codes
                // are entered.
                this._Refrescar_Datos();
            }
            // For example, a _Definicion of " Lote " gives the heading "Resumen de Lote" and the
            // window title "Stock de Lote por artículo".
            this.lbDocumentos.Text = "Resumen de " + this._oLotesConfig._Definicion.Trim();
            this.lbDetalle.Text = "Movimientos realizados";

            this.Text = "Stock de " + this._oLotesConfig._Definicion.Trim() + " por artículo";

            // Refresco los controles para que se creen antes de la programación de los eventos para que
            // no se ejecute el evento en su ciclo de vida.
            txtArticulo._Refresh();
            txtAlmacen._Refresh();
        }

        /// <summary>
        /// Reloads the lot summary for _Articulo and the selected warehouse under the chosen stock
        /// filter, sets the unit and weight totals, and then reloads the detail for the first row.
        /// </summary>
        private void _Refrescar_Datos()
        {
            string lote = "";
            string talla = "";
            string color = "";
            int rowIndex = 0;

            // If the "LOTES" addon is not registered, nothing is reloaded and both grids keep
            // their previous content.
            var trazabilidadAddon = (IModuloTrazabilidad)AddonsController.Instance.AddonsManager.GetAddon("LOTES");
            if (trazabilidadAddon != null)
            {
                FiltroInformesArticuloAgrupado poFiltro = new FiltroInformesArticuloAgrupado();
                poFiltro.Almacen = this.txtAlmacen._Codigo;
                poFiltro.Articulo = this._Articulo;
                // The radio buttons select the stock filter: 0 for rows with stock, 1 for stock at
                // zero, 2 for all.
                if (this.rbStock1.Checked)
                    poFiltro.ConStockStock0Todos = 0;            //con stock
                else if (this.rbStock2.Checked)
                    poFiltro.ConStockStock0Todos = 1;            //stock 0
                else
                    poFiltro.ConStockStock0Todos = 2;            //Todos
                
                // _Listado holds the summary listing. Its _Opciones receives the print flag at the
                // end of this method.
                _Listado = (Listados)trazabilidadAddon.LanzarInformeLotesArticuloAgrupado(poFiltro);
                System.Data.DataTable loDataTable = _Listado._DataTable();
                ewgridDatos.DataSource = loDataTable;
                if (loDataTable != null)
                {
                    // Null cells count as zero. For example, unidades of 5, null and 2.5 give a
                    // total of 7.5. Field<decimal> expects the column to be typed decimal.
                    decimal unidadesTotal = loDataTable.AsEnumerable().Select(r => Convert.ToDecimal(!r.IsNull("unidades") ? r.Field<decimal>("unidades") : decimal.Zero)).Sum();
                    this.txtUnidades.Text = unidadesTotal.ToString(this._oMascaraUnidades._Mascara_Net);
                    txtPeso.ReadOnly = true;
                    // When weight is off, txtPeso is not updated; it stays hidden from
                    // _Configurar_Formulario.
                    if (_lPeso)
                    {
                        decimal pesoTotal = loDataTable.AsEnumerable().Select(r => Convert.ToDecimal(!r.IsNull("peso") ? r.Field<decimal>("peso") : decimal.Zero)).Sum();
                        this.txtPeso.Text = pesoTotal.ToString(this._oMascaraPeso._Mascara_Net);
                        txtPeso.ReadOnly = true;
                    }
                    // Runs after DataSource is assigned, so the columns it looks up already exist.
                    this._Configurar_Grid();

                    if (loDataTable.Rows.Count > 0)
                    {
                        // Assigning CurrentCell can raise SelectionChanged, which already loads
                        // the detail for this row. The explicit call below also covers the empty
                        // case.
                        ewgridDatos.CurrentCell = ewgridDatos.FirstDisplayedCell;
                        rowIndex = ewgridDatos.CurrentCell != null ? ewgridDatos.CurrentCell.RowIndex : 0;
                        lote = ewgridDatos["Lote", rowIndex].Value.ToString();
                        // Colour and size are read only with _lColor on. Otherwise they stay empty
                        // and the detail filters by lot alone.
                        if (_lColor)
                        {
                            color = ewgridDatos["Color", rowIndex].Value.ToString();
                            talla = ewgridDatos["Talla", rowIndex].Value.ToString();
                        }
                    }
                }
                // With no rows, or a null table, the detail is requested with empty lot, size and
                // colour.
                this._Refrescar_Detalle(lote, talla, color);
                // Marks the summary listing with the "lImpresion" option set to true.
                this._Listado._Opciones.Add("lImpresion", true);
            }
        }

        /// <summary>
        /// Loads the movements of one lot, optionally narrowed by size and colour, into the lower
        /// grid. _ListadoDetalle keeps the listing for the currency setup in
        /// _Configurar_Grid_Detalle.
        /// </summary>
        private void _Refrescar_Detalle(string tcLote, string tcTalla = "", string tcColor = "")
        {
            var trazabilidadAddon = (IModuloTrazabilidad)AddonsController.Instance.AddonsManager.GetAddon("LOTES");
            if (trazabilidadAddon != null)
            {
                FiltroInformesArticuloDetalles poFiltro = new FiltroInformesArticuloDetalles();
                poFiltro.Almacen = this.txtAlmacen._Codigo;
                poFiltro.Articulo = this._Articulo;
                poFiltro.Lote = tcLote;
                poFiltro.Talla = tcTalla;
                poFiltro.Color = tcColor;

                _ListadoDetalle = (Listados)trazabilidadAddon.LanzarInformeLotesArticuloDetalle(poFiltro);
                System.Data.DataTable loDataTable = _ListadoDetalle._DataTable();
                ewgridDetalle.DataSource = loDataTable;
                if (loDataTable != null)
                {
                    // Column setup runs only when the report returned a table.
                    this._Configurar_Grid_Detalle();
                }
            }

        }

        /// <summary>
        /// Sets column visibility, types, alignment, formats and headers of the summary grid. Each
        /// column is checked with Contains, so columns missing from the report are skipped.
        /// </summary>
        private void _Configurar_Grid()
        {
            var oArt = new brinoria.articulo.Articulo(this._Articulo, "", "");
            // Size and colour columns show only when colours are enabled and the article has at
            // least one colour row. The article is looked up again on every refresh.
            bool lTallaColor = _lColor && (oArt._Colores().Rows.Count > 0);

            if (ewgridDatos.Columns.Contains("talla"))
            {
                ewgridDatos.Columns["talla"].Visible = lTallaColor;
            }
            if (ewgridDatos.Columns.Contains("color"))
            {
                ewgridDatos.Columns["color"].Visible = lTallaColor;
            }
            if (ewgridDatos.Columns.Contains("peso"))
            {
                ewgridDatos.Columns["peso"].Visible = this._lPeso;
            }
            if (ewgridDatos.Columns.Contains("caducidad"))
            {
                // The expiry column is hidden when the lot configuration has no expiry.
                ewgridDatos.Columns["caducidad"].Visible = !this._oLotesConfig._Sin_Caducidad;
            }
            if (ewgridDatos.Columns.Contains("ubica"))
            {
                ewgridDatos.Columns["ubica"].Visible = false;
            }
            if (ewgridDatos.Columns.Contains("articulo"))
            {
                ewgridDatos.Columns["articulo"].Visible = false;
            }
            if (ewgridDatos.Columns.Contains("almacen"))
            {
                ewgridDatos.Columns["almacen"].Visible = false;
            }
            if (ewgridDatos.Columns.Contains("fecha"))
            {
                ewgridDatos.Columns["fecha"].Visible = false;
            }
            // Typing the column as decimal and applying the mask makes the grid format the
            // numbers, for example according to the unit mask.
            if (ewgridDatos.Columns.Contains("peso"))
            {
                ewgridDatos.Columns["peso"].ValueType = typeof(Decimal);
                ewgridDatos.Columns["peso"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDatos.Columns["peso"].DefaultCellStyle.Format = this._oMascaraPeso._Mascara_Net;
            }
            if (ewgridDatos.Columns.Contains("unidades"))
            {
                ewgridDatos.Columns["unidades"].ValueType = typeof(Decimal);
                ewgridDatos.Columns["unidades"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDatos.Columns["unidades"].DefaultCellStyle.Format = this._oMascaraUnidades._Mascara_Net;
            }
            if (ewgridDatos.Columns.Contains("coste"))
            {
                ewgridDatos.Columns["coste"].ValueType = typeof(Decimal);
                ewgridDatos.Columns["coste"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDatos.Columns["coste"].DefaultCellStyle.Format = this._oMascaraPrecio._Mascara_Net;
            }

            // Capitalises the lot name for the header; for example "PARTIDA" becomes "Partida".
            // This needs a non-empty _Definicion, because First throws on an empty sequence, and
            // it needs a "lote" column.
            ewgridDatos.Columns["lote"].HeaderText = _oLotesConfig._Definicion.First().ToString().ToUpper() + _oLotesConfig._Definicion.Substring(1).ToString().ToLower();

            // Replaces the DisplayedCells mode set in the Shown handler, so the summary columns
            // stretch to the grid width.
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _Nombre_Columnas(ref ewgridDatos);
        }

        /// <summary>
        /// Gives readable headers to both grids. The specific renames come first, then the general
        /// rules below apply to every column, including the renamed ones.
        /// </summary>
        private void _Nombre_Columnas(ref ewgrid toGrid)
        {
            if (toGrid.Columns.Contains("letra"))
            {
                toGrid.Columns["letra"].HeaderText = "Serie";
            }
            if (toGrid.Columns.Contains("unient"))
            {
                toGrid.Columns["unient"].HeaderText = "Entradas";
            }
            if (toGrid.Columns.Contains("unisal"))
            {
                toGrid.Columns["unisal"].HeaderText = "Salidas";
            }
            if (toGrid.Columns.Contains("total"))
            {
                toGrid.Columns["total"].HeaderText = "Unidades";
            }
            if (toGrid.Columns.Contains("pesoent"))
            {
                toGrid.Columns["pesoent"].HeaderText = "Entradas";
            }
            if (toGrid.Columns.Contains("pesosal"))
            {
                toGrid.Columns["pesosal"].HeaderText = "Salidas";
            }
            if (toGrid.Columns.Contains("totalpeso"))
            {
                toGrid.Columns["totalpeso"].HeaderText = "Peso";
            }
            // Header rule for the party column, set from the _lTorbetro flag.
            if (toGrid.Columns.Contains("proveedor"))
            {
                // With wl_torbetro on, the party column is labelled only as customer; otherwise it
                // covers suppliers and customers.
                if (_lTorbetro)
                {
                    toGrid.Columns["proveedor"].HeaderText = "Cliente";
                }
                else
                {
                    toGrid.Columns["proveedor"].HeaderText = "Proveed/Cliente";
                }

            }

            // Each header goes through four steps in order: underscores become spaces, the words
            // "numero" and "articulo" get accents, title case is applied, and the result is
            // trimmed. For example, "numero_doc" becomes "numero doc", then "Número doc", then
            // "Número Doc". Replace is case-sensitive, so "Numero" is not matched. ToTitleCase
            // leaves words that are all upper case unchanged.
            foreach (DataGridViewColumn loColumn in toGrid.Columns)
            {
                // Sustituir el _ por espacioo en blanco.
                loColumn.HeaderText = loColumn.HeaderText.Replace('_', ' ');
                loColumn.HeaderText = loColumn.HeaderText.Replace("numero", "Número");
                loColumn.HeaderText = loColumn.HeaderText.Replace("articulo", "Artículo");
                loColumn.HeaderText = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(loColumn.HeaderText).Trim();
            }

        }

        /// <summary>
        /// Configures the movements grid. Each column is checked with Contains, so only columns
        /// present in the report are touched. The order is: hide columns, set up currency, apply
        /// formats, set autosize, set column order, and name the headers last.
        /// </summary>
        private void _Configurar_Grid_Detalle()
        {
            // Becomes true when a "definicion" column exists. It then picks the grid autosize mode
            // below.
            bool lTipoIva = false;
            if (ewgridDetalle.Columns.Contains("totalpeso"))
            {
                ewgridDetalle.Columns["totalpeso"].Visible = this._lPeso;
            }
            if (ewgridDetalle.Columns.Contains("pesoent"))
            {
                ewgridDetalle.Columns["pesoent"].Visible = this._lPeso;
            }
            if (ewgridDetalle.Columns.Contains("pesosal"))
            {
                ewgridDetalle.Columns["pesosal"].Visible = this._lPeso;
            }
            if (ewgridDetalle.Columns.Contains("linia"))
            {
                ewgridDetalle.Columns["linia"].Visible = false;
            }
            if (ewgridDetalle.Columns.Contains("traspas"))
            {
                ewgridDetalle.Columns["traspas"].Visible = false;
            }
            // Key and repeated columns that stay hidden in the detail. Names not present in the
            // report are ignored by cambiarVisibilidadColumnas.
            List<string> loColumnasNoVisibles = new List<string>() { "fechadoc", "orden", "empresa", "lote", "articulo", "almacen", "caducidad", "documento", "ubica",
                                                                     "talla", "color", "doc", "asi", "fecha2", "unidades", "peso" };
            cambiarVisibilidadColumnas(loColumnasNoVisibles, false, ref ewgridDetalle);
            // The base form's currency setup for the detail grid receives the listing that
            // produced it.
            this._ConfigurarGridDivisa(this._ListadoDetalle, ref ewgridDetalle);
            if (ewgridDetalle.Columns.Contains("definicion"))
            {
                // The description column takes the spare width while the other columns size to
                // their content.
                ewgridDetalle.Columns["definicion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridDetalle.Columns["definicion"].Width = 80;
                lTipoIva = true;
            } 
            if (ewgridDetalle.Columns.Contains("totalpeso"))
            {
                ewgridDetalle.Columns["totalpeso"].ValueType = typeof(Decimal);
                ewgridDetalle.Columns["totalpeso"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDetalle.Columns["totalpeso"].DefaultCellStyle.Format = this._oMascaraPeso._Mascara_Net;
            }
            if (ewgridDetalle.Columns.Contains("pesoent"))
            {
                ewgridDetalle.Columns["pesoent"].ValueType = typeof(Decimal);
                ewgridDetalle.Columns["pesoent"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDetalle.Columns["pesoent"].DefaultCellStyle.Format = this._oMascaraPeso._Mascara_Net;
            }
            if (ewgridDetalle.Columns.Contains("pesosal"))
            {
                ewgridDetalle.Columns["pesosal"].ValueType = typeof(Decimal);
                ewgridDetalle.Columns["pesosal"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDetalle.Columns["pesosal"].DefaultCellStyle.Format = this._oMascaraPeso._Mascara_Net;
            }
            if (ewgridDetalle.Columns.Contains("total"))
            {
                ewgridDetalle.Columns["total"].ValueType = typeof(Decimal);
                ewgridDetalle.Columns["total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDetalle.Columns["total"].DefaultCellStyle.Format = this._oMascaraUnidades._Mascara_Net;
            }
            if (ewgridDetalle.Columns.Contains("unient"))
            {
                ewgridDetalle.Columns["unient"].ValueType = typeof(Decimal);
                ewgridDetalle.Columns["unient"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDetalle.Columns["unient"].DefaultCellStyle.Format = this._oMascaraUnidades._Mascara_Net;
            }
            if (ewgridDetalle.Columns.Contains("unisal"))
            {
                ewgridDetalle.Columns["unisal"].ValueType = typeof(Decimal);
                ewgridDetalle.Columns["unisal"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDetalle.Columns["unisal"].DefaultCellStyle.Format = this._oMascaraUnidades._Mascara_Net;
            }
            if (ewgridDetalle.Columns.Contains("letra"))
            {
                // Series and number get fixed widths of 45 and 80 pixels and are excluded from
                // autosizing.
                ewgridDetalle.Columns["letra"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ewgridDetalle.Columns["letra"].Width = 45;
            }
            if (ewgridDetalle.Columns.Contains("numero"))
            {
                ewgridDetalle.Columns["numero"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ewgridDetalle.Columns["numero"].Width = 80;
            }

            // Without a description column every column fills the width. With one, columns size to
            // their displayed cells and only "definicion" fills.
            if (!lTipoIva)
            {
                this.ewgridDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
            else
            {
                this.ewgridDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            }

            // Puts the known columns first, in a fixed order. Only columns that exist take an
            // index, so there are no gaps; for example, with no "letra" column, "numero" gets
            // index 2.
            int displayIndex = 0;
            if (ewgridDetalle.Columns.Contains("tipo"))
            {
                ewgridDetalle.Columns["tipo"].DisplayIndex = displayIndex;
                displayIndex++;
            }
            if (ewgridDetalle.Columns.Contains("fecha"))
            {
                ewgridDetalle.Columns["fecha"].DisplayIndex = displayIndex;
                displayIndex++;
            }
            if (ewgridDetalle.Columns.Contains("letra"))
            {
                ewgridDetalle.Columns["letra"].DisplayIndex = displayIndex;
                displayIndex++;
            }

            if (ewgridDetalle.Columns.Contains("numero"))
            {
                ewgridDetalle.Columns["numero"].DisplayIndex = displayIndex;
                displayIndex++;
            }
            if (ewgridDetalle.Columns.Contains("proveedor"))
            {
                ewgridDetalle.Columns["proveedor"].DisplayIndex = displayIndex;
                displayIndex++;
            }
            if (ewgridDetalle.Columns.Contains("unient"))
            {
                ewgridDetalle.Columns["unient"].DisplayIndex = displayIndex;
                displayIndex++;
            }
            if (ewgridDetalle.Columns.Contains("unisal"))
            {
                ewgridDetalle.Columns["unisal"].DisplayIndex = displayIndex;
                displayIndex++;
            }
            if (ewgridDetalle.Columns.Contains("total"))
            {
                ewgridDetalle.Columns["total"].DisplayIndex = displayIndex;
                displayIndex++;
            }
            if (ewgridDetalle.Columns.Contains("pesoent"))
            {
                ewgridDetalle.Columns["pesoent"].DisplayIndex = displayIndex;
                displayIndex++;
            }
            if (ewgridDetalle.Columns.Contains("pesosal"))
            {
                ewgridDetalle.Columns["pesosal"].DisplayIndex = displayIndex;
                displayIndex++;
            }
            if (ewgridDetalle.Columns.Contains("totalpeso"))
            {
                ewgridDetalle.Columns["totalpeso"].DisplayIndex = displayIndex;
                displayIndex++;
            }

            // Headers are renamed last, after visibility and order are set.
            _Nombre_Columnas(ref ewgridDetalle);
        }

        /// <summary>
        /// Sets the same visibility on every listed column that exists in the grid and skips the
        /// rest.
        /// </summary>
        private void cambiarVisibilidadColumnas(IEnumerable<string> tlisColumnas, Boolean tlVisible, ref ewgrid toGrid)
        {
            foreach (string cell in tlisColumnas)
            {
                if (toGrid.Columns.Contains(cell))
                {
                    toGrid.Columns[cell].Visible = tlVisible;
                }
            }
        }
        #endregion

        #region EVENTOS DE LOS CONTROLES USADOS

        /// <summary>
        /// The base form's refresh action reloads both grids with the current filters.
        /// </summary>
        protected override void OnRefrescarClick()
        {
            this._Refrescar_Datos();
        }

        /// <summary>
        /// Reloads the detail for the lot, size and colour of the row that now holds the current
        /// cell.
        /// </summary>
        private void ewgridDatos_SelectionChanged(object sender, System.EventArgs e)
        {
            //el objeto es null cuando la grid está sin datos.
            if (ewgridDatos.CurrentCell == null)
                return;

            int fila = 0;
            string lote = "";
            string color = "";
            string talla = "";

            fila = this.ewgridDatos.CurrentCell.RowIndex;
            // Reads the same cells as _Refrescar_Datos does for its first row, so the detail is
            // filtered the same way in both paths.
            lote = this.ewgridDatos["Lote", fila].Value.ToString();
            if (_lColor)
            {
                color = this.ewgridDatos["Color", fila].Value.ToString();
                talla = this.ewgridDatos["Talla", fila].Value.ToString();
            }
            this._Refrescar_Detalle(lote, talla, color);
        }
        #endregion
        #region Maximizar y minimizar paneles

        /// <summary>
        /// Clicking the detail heading collapses or restores the summary panel, which gives the
        /// detail the full height. The tooltip is updated to describe the next click's effect.
        /// </summary>
        private void lbDetalle_Click(object sender, System.EventArgs e)
        {
            scDatos.Panel1Collapsed = !scDatos.Panel1Collapsed;
            toolTipEW.SetToolTip(lbDetalle, (scDatos.Panel1Collapsed ? "Minimizar" : "Maximizar") + " detalle");
        }

        /// <summary>
        /// The mirror of lbDetalle_Click: the documents heading collapses or restores the detail
        /// panel.
        /// </summary>
        private void lbDocumentos_Click(object sender, System.EventArgs e)
        {
            scDatos.Panel2Collapsed = !scDatos.Panel2Collapsed;
            toolTipEW.SetToolTip(lbDocumentos, (scDatos.Panel2Collapsed ? "Minimizar" : "Maximizar") + " documentos");
        }

        #endregion

        /// <summary>
        /// Draws a dim gray vertical bar 30 pixels wide down the middle of the split container. For
        /// example, at 990×560 it runs at x = 495 from y = 5 to y = 550.
        /// </summary>
        private void scDatos_Paint(object sender, PaintEventArgs e)
        {
            SplitContainer split = sender as SplitContainer;
            if (split != null)
            {
                Pen rEstatica = new Pen(Color.DimGray, 30);
                // obtengo las coordenadas de las lineas que quiero dibujar centradas
                int y1 = 5;
                int y2 = split.Height - 10;
                int x = split.Width / 2;
                // dibujo la linea
                e.Graphics.DrawLine(rEstatica, x, y1, x, y2);
            }
        }

        #region Boton de Navegar
        /// <summary>
        /// Opens the source document of the selected movement, chosen by the "tipo" code of the
        /// row. Codes not listed do nothing.
        /// </summary>
        private void btNavegar_Click(object sender, EventArgs e)
        {
            // Without a current cell there is no row to read, so the user is told to select one.
            if (ewgridDetalle.CurrentCell == null)
            {
                _MessageBox("Debe seleccionar el documento al que desea navegar.", MessageBoxButtons.OK, 
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            int fila = ewgridDetalle.CurrentCell.RowIndex;
            switch (ewgridDetalle["tipo", fila].Value.ToString())
            {
                // For AC, the delivery note is opened as a purchase with the number, company and
                // supplier, and no series.
                case ("AC"):
                    new btNavegarAlbaran(ewgridDetalle["numero", fila].Value.ToString(),
                                                                        "",
                                            ewgridDetalle["empresa", fila].Value.ToString(),
                                            ewgridDetalle["proveedor", fila].Value.ToString())
                    { _TipoDocumentoGeneral = eTipoDocumentoGeneral.Compras }.PerformClick();
                    break;
                // For AV, the delivery note is opened as a sale with the number, series and
                // company, and no supplier.
                case ("AV"):
                    new btNavegarAlbaran(ewgridDetalle["numero", fila].Value.ToString(),
                                            ewgridDetalle["letra", fila].Value.ToString(),
                                            ewgridDetalle["empresa", fila].Value.ToString(),
                                            "")
                    { _TipoDocumentoGeneral = eTipoDocumentoGeneral.Ventas }.PerformClick();
                    break;
                // For SI, the stock entry is opened by its date and warehouse.
                case ("SI"):
                    new StockINI()
                    {
                        _Fecha = Convert.ToDateTime(ewgridDetalle["fecha", fila].Value),
                        _Almacen = ewgridDetalle["almacen", fila].Value.ToString()
                    }._Show();
                    break;
                case ("AR"):
                    new StockAlbRegulari()
                    {
                        _Numero = ewgridDetalle["numero", fila].Value.ToString()
                    }._Show();
                    break;
                // AT and ET both open the transfer document by number.
                case ("AT"):
                case ("ET"):
                    new StockAlbTraspaso()
                    {
                        _Numero = ewgridDetalle["numero", fila].Value.ToString()
                    }._Show();
                    break;
                // DV and DC open a deposit: sales with series, purchases without.
                case ("DV"):
                    new btNavegarDeposito(
                        ewgridDetalle["numero", fila].Value.ToString(),
                        ewgridDetalle["letra", fila].Value.ToString(),
                        ewgridDetalle["empresa", fila].Value.ToString())
                    { _TipoDocumentoGeneral = eTipoDocumentoGeneral.Ventas }.PerformClick();
                    break;
                case ("DC"):
                    new btNavegarDeposito(
                        ewgridDetalle["numero", fila].Value.ToString(),
                        "",
                        ewgridDetalle["empresa", fila].Value.ToString())
                    { _TipoDocumentoGeneral = eTipoDocumentoGeneral.Compras }.PerformClick();
                    break;
                // Production (PC/PD) and transformation (DT/CT) documents open modally with
                // _ShowDialog; the other types use _Show.
                case "PC":
                case "PD":
                    new AlbaranProduccion()
                    {
                        _Numero = ewgridDetalle["numero", fila].Value.ToString()
                    }._ShowDialog();
                    break;
                case "DT":
                case "CT":
                    new AlbaranTransformacion()
                    {
                        _Numero = ewgridDetalle["numero", fila].Value.ToString()
                    }._ShowDialog();
                    break;
                // The inventory document code is right-padded to 15 characters; for example,
                // "INV7" gets 11 trailing spaces.
                case ("R"):
                    new StockInventario()
                    {
                        _Documento = ewgridDetalle["documento", fila].Value.ToString().PadRight(15),
                        _Almacen = ewgridDetalle["almacen", fila].Value.ToString(),
                        _Fecha = Convert.ToDateTime(ewgridDetalle["fecha", fila].Value)
                    }._Show();
                    break;
            }
        }

        #endregion

        // Cuando la línea es a título informativo se le aplica un formato visual diferente al del resto
        // del grid para que quede claro que es sólo a título informativo.
        private void ewgridDetalle_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // A missing column counts as empty. Rows with description text but no tipo_iva get an
            // italic description cell and blue text; other rows keep the default style.
            string Definicion = ewgridDetalle.Columns.Contains("definicion") ? ewgridDetalle["definicion", e.RowIndex].Value.ToString() : string.Empty;
            string tipo_iva = ewgridDetalle.Columns.Contains("tipo_iva") ? ewgridDetalle["tipo_iva", e.RowIndex].Value.ToString() : string.Empty;

            if (!string.IsNullOrWhiteSpace(Definicion) && string.IsNullOrWhiteSpace(tipo_iva))
            {
                Font style = new Font(ewgridDetalle.DefaultCellStyle.Font, System.Drawing.FontStyle.Italic);

                ewgridDetalle.Rows[e.RowIndex].Cells["Definicion"].Style.Font = style;
                ewgridDetalle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
            }
        }
        #region Grid Print
        /// <summary>
        /// When no report is preset, shows a menu with one entry per grid and sets tlOk to false,
        /// so this press prints nothing. The chosen entry sets _Report and calls PerformClick,
        /// which comes back here with a report set and prints.
        /// </summary>
        private void btImprimir1__Click_Before(ref bool tlOk)
        {
            if (string.IsNullOrEmpty(btImprimir1._Report))
            {
                ewcontextmenustrip menu = new ewcontextmenustrip();
                menu.Items.Clear();
                menu.Items.Add(lbDocumentos.Text);
                menu.Items[0].Click += new System.EventHandler(_Imprimir_Cabezera);
                menu.Items.Add(lbDetalle.Text);
                menu.Items[1].Click += new System.EventHandler(_Imprimir_Detalle);
                menu.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
                tlOk = false;
            }
        }

        /// <summary>
        /// Prints the summary grid. Colour and size columns are dropped when the article has none,
        /// and only while _lColor is on.
        /// </summary>
        private void _Imprimir_Cabezera(object sender, System.EventArgs e)
        {
            //miro si tiene color o tallas para quitar las respectivas columnas
            DataTable lodtImp = new DataTable();
            if (this.ewgridDatos.DataSource != null)
            {
                // Prints a copy, so removing columns does not change the table bound to the grid.
                // With no data source an empty table is printed.
                lodtImp = ((DataTable)this.ewgridDatos.DataSource).Copy();
                var oArt = new brinoria.articulo.Articulo(this._Articulo, "", "");
                if (_lColor && oArt._Colores().Rows.Count == 0)
                {
                    lodtImp.Columns.Remove("color");
                }
                if (_lColor && oArt._Tallas().Rows.Count == 0)
                {
                    lodtImp.Columns.Remove("talla");
                }
            }
            btImprimir1._Report = "..\\..\\..\\modulos\\lotes\\reports\\brinoria.reports\\base\\list_matprim3.report";
            btImprimir1._DataTable = lodtImp;
            btImprimir1._Title = "Lotes por Artículo";
            btImprimir1._AddFiltros("Definicion", this.Text);
            // Same capitalisation as the lot column header, with trailing spaces trimmed.
            btImprimir1._AddFiltros("DefLote", _oLotesConfig._Definicion.First().ToString().ToUpper() + _oLotesConfig._Definicion.Substring(1).ToLower().Trim());
            btImprimir1.PerformClick();
            // Clearing the report makes the next print press show the grid choice menu again.
            btImprimir1._Report = string.Empty;
        }

        /// <summary>
        /// Prints the movements table bound to the detail grid, with its title and filter captions,
        /// then clears the report as the summary print does.
        /// </summary>
        private void _Imprimir_Detalle(object sender, System.EventArgs e)
        {
            btImprimir1._Report = "..\\..\\..\\modulos\\lotes\\reports\\brinoria.reports\\base\\list_matprim.report";
            btImprimir1._DataTable = (DataTable)this.ewgridDetalle.DataSource;
            btImprimir1._Title = "Lotes por Artículo";
            btImprimir1._AddFiltros("Definicion", this.Text);
            // Matches the party label rule of the grids, read here straight from wl_torbetro.
            btImprimir1._AddFiltros("DefCliente", (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "Cliente" : "Prov/Cli"));

            btImprimir1.PerformClick();
            btImprimir1._Report = string.Empty;
        }
        #endregion
        /// <summary>
        /// Builds the options menu from the lot configuration and the extra-fields flag.
        /// </summary>
        private void btOpciones_Click(object sender, EventArgs e)
        {
            ewcontextmenustrip menu = new ewcontextmenustrip();

            // Tracks the position of the item just added, so each handler attaches to its own
            // item. For example, with no expiry option, the EAN128 item takes index 0 and the
            // extra-fields item index 1.
            int tiIndice = 0;

            menu.Items.Clear();


            if (!_oLotesConfig._Sin_Caducidad)
            {
                menu.Items.Add("Modificar la fecha de caducidad");
                menu.Items[tiIndice].Click += new System.EventHandler(_Opcion_Modcad);
                tiIndice++;
            }
            if (_oLotesConfig._Ean128)
            {
                menu.Items.Add("Ver formatos EAN128 asociados al artículo");
                menu.Items[tiIndice].Click += new System.EventHandler(_Opcion_Barean);
                tiIndice++;
            }
            if (_lCamposAdicionales)
            {
                menu.Items.Add("Ver campos adicionales de " + _oLotesConfig._Definicion.ToLower());
                menu.Items[tiIndice].Click += new System.EventHandler(_Opcion_Campos_Adicionales);
                tiIndice++;
            }
            menu.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        #region Opciones

        /// <summary>
        /// Collapses the summary rows into one row per lot and expiry pair, so a lot split over
        /// several colours appears once. caact and ncaduci both start with the current expiry. The
        /// data is reloaded after the dialog closes, so any changed expiries show.
        /// </summary>
        private void _Opcion_Modcad(object sender, EventArgs e)
        {
            DataTable ldtLotes = (DataTable)this.ewgridDatos.DataSource;

            if (ldtLotes != null)
            {
                DataTable ldtModCad = ldtLotes.AsEnumerable()
                                     .GroupBy(item => new { lote = item.Field<string>("lote"), caducidad = item.Field<DateTime?>("caducidad") })
                                     .Select(g =>
                                     {
                                         return new
                                         {
                                             lote = g.Key.lote.ToString().Trim(),
                                             caact = g.Key.caducidad,
                                             ncaduci = g.Key.caducidad,
                                             articulo = g.Max(x => x.Field<string>("articulo"))
                                         };
                                     }).__CopyToDataTable();

                frmLotesModCad ofrmLoteModCad = new frmLotesModCad();
                ofrmLoteModCad._Dades = ldtModCad;
                ofrmLoteModCad._ShowDialog();

                this._Refrescar_Datos();
            }
        }


        /// <summary>
        /// Lists the EAN128 formats stored for the article in a read-only selector whose only
        /// button is "Salir".
        /// </summary>
        private void _Opcion_Barean(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_Articulo))
            {
                DataTable ldtEAN128 = new DataTable();
                DB.SQLExec(" SELECT ean, unidades, decimales " +
                            " FROM " + DB.SQLDatabase("LOTES", "BAREAN") +
                            " WHERE articulo = " + DB.SQLString(_Articulo)
                            , ref ldtEAN128);

                Seleccionar oSeleccionar = new Seleccionar();
                oSeleccionar._CampoSeleccion = "Codigo";
                oSeleccionar._DataTable = ldtEAN128;
                oSeleccionar._Titulo = "Ver formatos EAN128";
                oSeleccionar._Boto_Aceptar = false;
                oSeleccionar._Texto_Cancelar = "Salir";
                oSeleccionar._Imagen_Cancelar = false;
                oSeleccionar._Solo_lectura = true;
                // The captions assume the query returns the ean, unidades and decimales columns.
                oSeleccionar._DataTable.Columns["ean"].Caption = "EAN";
                oSeleccionar._DataTable.Columns["unidades"].Caption = "Unid. Logística";
                oSeleccionar._DataTable.Columns["decimales"].Caption = "Decimales";

                oSeleccionar._ShowDialog();
            }
        }

        private void _Opcion_Campos_Adicionales(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_Articulo))
            {
                // Needs rows and a current row. The lot is read with Convert.ToString, so a null
                // cell becomes an empty string and leads to the "no code" message.
                if (this.ewgridDatos.RowCount > 0 && this.ewgridDatos.CurrentCell.RowIndex >= 0)
                {
                    String lcIdlote = Convert.ToString(this.ewgridDatos.Rows[this.ewgridDatos.CurrentCell.RowIndex].Cells["lote"].Value);

                    if (!string.IsNullOrWhiteSpace(lcIdlote))
                    {
                        brinoria.lote.Forms.frmCamposAdicionales frmCamposAdicionales = new brinoria.lote.Forms.frmCamposAdicionales(_Articulo, lcIdlote);
                        frmCamposAdicionales._ShowDialog();
                    }
                    else
                    {
                        this._MessageBox("No se ha indicado ningún código.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                else
                {
                    this._MessageBox("Seleccione una línea para poder consultar los campos adicionales.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }
        #endregion

        /// <summary>
        /// Every radio button change raises CheckedChanged on both the button being cleared and the
        /// one being set. The Checked test reloads only once, for the newly selected one.
        /// </summary>
        private void Generic_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is ewradiobutton && ((ewradiobutton)sender).Checked)
            {
                // Resets the base form's last selected index before the reload.
                this._lLastSelectedIndex = 0;
                this._Refrescar_Datos();
            }
        }

        #region Eventos del UserControl TxtArticulo

        /// <summary>
        /// An article change reloads only once a warehouse is set, and not while _Init is assigning
        /// codes.
        /// </summary>
        private void txtArticulo__Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(txtAlmacen._Codigo) && !this._lcargandoInit)
            {
                this._Refrescar_Datos();
            }
        }

        #endregion

        #region Eventos del UserControl TxtAlmacen
        /// <summary>
        /// A warehouse change follows the same rule, with the article code required instead.
        /// </summary>
        private void txtAlmacen__Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(this.txtArticulo._Codigo) && !this._lcargandoInit)
            {
                this._Refrescar_Datos();
            }
        }
        #endregion
    }
}
