/*
 * Represents a lot (batch) of an article and ties its assignment to a document line held in
 * `_oDocLin`. Both constructors load the lot configuration, which saving and label building then
 * read. Saving walks the pending lot detail rows, rewrites the changed ones through overridable
 * hooks, and refreshes stock for the line's warehouse. The rest is standalone helpers: one applies
 * an expiry date to the same article and lot across the lot tables, and two check for and fill
 * GS1-128 barcode label fields. Session settings are read once per instance when the fields are
 * initialised.
 */
using System;
using System.Data;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewbase.ewMante, interficies.IOperacionesExtendidas, interficies.IArticulosExtendidos
    {
        #region Propiedades

        /// <summary>
        /// Read from the session globals when the object is built, so a later change to the global
        /// does not reach an existing instance; `Convert.ToString` on a null variable gives an
        /// empty string here.
        /// </summary>
        public String _Empresa { get; set; } = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));
        public DateTime _Fecha { get; set; } = DateTime.Now.Date;
        public String _Almacen { get; set; } = String.Empty;
        public String _Articulo { get; set; } = String.Empty;
        public String _Lote { get; set; } = String.Empty;
        public String _Talla { get; set; } = String.Empty;
        public String _Color { get; set; } = String.Empty;
        public String _Ubicacion { get; set; } = String.Empty;
        public String _Asi { get; set; } = String.Empty;
        public Decimal _Coste { get; set; }

        protected internal Nullable<DateTime> _dOldCreated = null;
        private Boolean _lAuto;
        private Boolean _lSoloPeso;
        private Boolean _lRevisarStockPedidos;
        internal global.LotesConfig _oLotesConfig;
        /// <summary>
        /// Backs `_Es_Documento_Entrada` in the base class, so callers can mark a line as incoming
        /// without deriving a new type.
        /// </summary>
        internal Boolean _lDocEntrada;
        /// <summary>
        /// Document line the lot belongs to, used through dynamic binding (`_Articulo`, `_Talla`,
        /// `_Color`, `_AlmacenDestino`, `_NombreArticulo`), so a missing member only fails at run
        /// time.
        /// </summary>
        internal dynamic _oDocLin;
        internal Boolean _lReadOnly;
        public ewbase.ewCampo _ewUnidades;

        #endregion

        #region Campos Privados

        /// <summary>
        /// Like the properties above, these flags and period dates come from session globals at
        /// construction; `Convert.ToBoolean` and `Convert.ToDateTime` turn a null global into false
        /// and `DateTime.MinValue`.
        /// </summary>
        private Boolean _lTorbetro = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_TORBETRO"));
        private Boolean _lStandAlone = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_standalone"));
        private velnetor.Recalculo_Stocks _oRecalculo = new velnetor.Recalculo_Stocks();
        internal String _cPeriodo = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_any"));
        internal DateTime _dDataIni = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodoini"));
        internal DateTime _dDataFin = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodofin"));
        internal Boolean _lColor = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_color"));
        internal Boolean _lCajas = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_cajas"));
        internal Boolean _lModUnicaja = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("WL_MODUNICAJA"));
        internal Boolean _lPeso = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_peso"));
        internal Boolean _lCostelote = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_lcoste_lote"));

        internal DataTable _oDataTable = new DataTable();
        internal oCosteLote _oCosteLote = new oCosteLote();
        internal Object _oRestricciones = new Object();
        protected Nullable<DateTime> _FechaOperacion;
        /// <summary>
        /// Lot detail rows for the current line; `_Guardar_Asignacion_Lotes` iterates its
        /// `_lisCodigos` list.
        /// </summary>
        protected internal docventatpv.LinVenDet<LinVenDetLotes> _oLinVenDetLotes = new docventatpv.LinVenDet<LinVenDetLotes>();
		public String _FiltroFechaInicial = String.Empty;
        public String _FiltroFechaFinal = String.Empty;
        public String _FiltroPeriodo = String.Empty;
		public Boolean _ClonandoLinea;

        #endregion

        #region Constructores

        /// <summary>
        /// Leaves `_Codigo` and `_Lote` empty and `_oDocLin` null, so members that read the
        /// document line need it assigned before use.
        /// </summary>
        public Lote()
        {
            _Clave = "Lote";
            _DataBase = "Lotes";
            _Tabla = "Artlotes";
            _Codigo = String.Empty;
            _Lote = String.Empty;
            _Cargar_LotesConfig();
        }
        /// <summary>
        /// Uses the lot code both as the record key (`_Codigo`) and as `_Lote`, and keeps the
        /// optional document line for later stock refreshes.
        /// </summary>
        public Lote(String tcLote, Object toDocumentoLinea = null)
        {
            _Clave = "Lote";
            _DataBase = "Lotes";
            _Tabla = "Artlotes";
            _Codigo = tcLote;
            _Lote = tcLote;
            _oDocLin = toDocumentoLinea;
            _Cargar_LotesConfig();
        }

        #endregion

        #region Funciones Privadas

        /// <summary>
        /// These base versions return false (entry follows `_lDocEntrada`), so a plain `Lote`
        /// behaves as an ordinary outgoing, non-inventory document unless a derived class overrides
        /// them.
        /// </summary>
        public virtual Boolean _Desactivar_Control_Stock() { return false; }

        protected virtual Boolean _Es_Documento_Entrada() { return _lDocEntrada; }

        protected virtual Boolean _Es_Documento_Inventario() { return false; }

        protected virtual Boolean _Es_Documento_Deposito() { return false; }

        protected virtual Boolean _Es_Documento_Devolucion_Deposito() { return false; }

        protected virtual Boolean _Es_Documento_Stock() { return false; }

        protected virtual Boolean _Es_Documento_Fabricacion() { return false; }

        protected virtual Boolean _Autoasignacion() { return false; }

        protected virtual Boolean _Autocreacion() { return false; }

        // Written from their callers (Lote's assignment and every document subclass, which
        // overrides them with its own lots table): the base has no document table to read or
        // clear, and names the item as the line does.
        protected virtual void _Consultar_Lotes_Documento() { }

        protected virtual void _Consultar_Stock_Disponible(ref DataTable tdtStockLote) { }

        protected virtual void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo) { }

        /// <summary>
        /// Throws at run time through the dynamic binder when `_oDocLin` is null or has no
        /// `_NombreArticulo` member.
        /// </summary>
        protected virtual String _Obtener_Nombre_Articulo() { return _oDocLin._NombreArticulo; }

        /// <summary>
        /// Looks up the current period (`_cPeriodo`) in the common fiscal-year table. It returns
        /// true only when a row exists and its `anterior` column is not blank; no row, null or
        /// spaces all give false.
        /// </summary>
        protected Boolean _Existe_Ejercicio_Anterior()
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(_cPeriodo), ref dt);
            if (dt.Rows.Count > 0 && !String.IsNullOrWhiteSpace(Convert.ToString(dt.Rows[0]["anterior"]).Trim()))
            {
                return true;
            }

            return false;
        }

        protected virtual Boolean _Viene_Ejercicio_Anterior(Object toDocumentoLinea) { return false; }

        #endregion

        #region Funciones Públicas
        // Funciones

        public Boolean _Guardar_Asignacion_Lotes()
        {
            // Each changed row is first deleted and then inserted again, so an edit replaces the
            // stored record instead of adding a second one.
            foreach (LinVenDetLotes loLinVenDetLotesCambiado in _oLinVenDetLotes._lisCodigos)
            {
                if (loLinVenDetLotesCambiado._Cambios_Pendientes())
                {
                    _DeleteLinDocStockLotes(loLinVenDetLotesCambiado);

                    // A row left at zero units stays deleted, except on inventory documents, where
                    // a zero count is itself a value to store. For example, 0 units on a sales
                    // line removes the lot, but 0 on an inventory line is written back.
                    if (loLinVenDetLotesCambiado._Unidades != Decimal.Zero || _Es_Documento_Inventario())
                    {
                        _InsertLinDocStockLotes(loLinVenDetLotesCambiado);
                    }
                }
            }

            // Cost and stock work runs only when the object reports modifications, so saving an
            // untouched assignment does not touch stock.
            if (_Modificado())
            {
                if (_oLotesConfig._Coste_Lote)
                {
                    _Coste_Actualitzar_Datos();
                }

                // Stock is refreshed for the line's article, size and colour in this object's
                // `_Almacen`. Transfer lines below also refresh the destination warehouse, because
                // a transfer moves stock in both places.
                _Refrescar_Stocks(((dynamic)_oDocLin)._Articulo, _Almacen, ((dynamic)_oDocLin)._Talla, ((dynamic)_oDocLin)._Color);

                if (_oDocLin is velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso || _oDocLin is velnetor.AlbaranTraspaso.AlbaranTraspasoDetalle.Linia)
                {
                    _Refrescar_Stocks(((dynamic)_oDocLin)._Articulo, ((dynamic)_oDocLin)._AlmacenDestino, ((dynamic)_oDocLin)._Talla, ((dynamic)_oDocLin)._Color);
                }
            }

            // Returns true whatever the hooks did; failures are not reported through this value.
            return true;
        }

        public void _Add(String tcArticulo, Decimal tnUnidades = 0, String tcTalla = "", String tcColor = "", Decimal tnCajas = 0, Decimal tnPeso = 0) { }

        /// <summary>
        /// Builds one SET/WHERE clause and runs it against each of the fifteen lot tables listed,
        /// so every row for this article and lot gets the same expiry date. The result is always
        /// true, regardless of how the updates went.
        /// </summary>
        public Boolean _Actualitzar_Caducitat(String tcArticulo, String tcLote, DateTime tdCaducidad)
        {
            String lcSQLArticuloLote = String.Empty;
            String lcMensajeError = String.Empty;

            lcSQLArticuloLote = " Set CADUCIDAD = " + DB.SQLString(tdCaducidad) + " WHERE ARTICULO = " + DB.SQLString(tcArticulo) + " AND LOTE = " + DB.SQLString(tcLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTALBVE") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTALBCO") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTALBTR") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTALBRE") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTDEPVE") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTDEPCO") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTPEDVE") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTPEDCO") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTCPROD") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTDPROD") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTCTRAN") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTDTRAN") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTSTINI") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTREGUL") + lcSQLArticuloLote);
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "STOCKLOTES") + lcSQLArticuloLote);
            return true;
        }
        /// <summary>
        /// True when the lookup in the LOTES BAREAN table for this article returns a non-blank
        /// value; an absent row yields an empty string and so false.
        /// </summary>
        public Boolean _Con_EAN128(String tcArticulo)
        {
            Boolean lcResultado = false;
            lcResultado = !String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("BAREAN", "ARTICULO", tcArticulo, "ARTICULO", "LOTES")));
            return lcResultado;
        }
        /// <summary>
        /// Fills a label row with GS1-128 application identifiers for one lot line. For each
        /// identifier it writes three strings: `EANCnn` with the identifier in brackets for human
        /// reading, `EANBnn` without brackets for the barcode, and `EANDnn` as a caption. The
        /// result is the query's success, and the row is only written when at least one row comes
        /// back.
        /// </summary>
        public Boolean _EAN128_Rellenar_Etiquetas(ref DataRow tdRow, DataRow tdLinea)
        {
            string lcSQL = string.Empty;
            DataTable dt = new DataTable();
            Boolean lcResultado = false;

            // Groups by article and EAN, so an article with several EAN records returns several
            // rows; only the first row is used below.
            lcResultado = DB.SQLExec("SELECT cast(max(cast(0 as bit)*1) as bit) AS lcolor,art.codigo AS articulo," +
                                    "max(bar.nombre) AS definicion, max(space(8)) AS fecha_rec,max(space(50)) AS nom_pro, max(1) AS etiquetas,"+
                                    "cast(max(cast(1 as bit)*1) as bit) AS seleccionadas,coalesce(min(bar2.barras),space(14)) AS barras,max(iva.iva)  as iva, max(bar.neto) AS peso," +
                                    "max(bar.unidades)  as unidades,max(bar.parcial)  as parcial, max(coalesce(bar.decimales,3)) AS decimales,bar.ean " +
                                    "FROM (((" + DB.SQLDatabase("GESTION", "articulo") + " art " +
                                    "RIGHT JOIN " + DB.SQLDatabase("lotes", "barean") + " bar ON art.codigo=bar.articulo) " +
                                    "LEFT JOIN " + DB.SQLDatabase("GESTION", "barras") + " bar2 ON art.codigo=bar2.articulo) " +
                                    "LEFT JOIN " + DB.SQLDatabase("GESTION", "tipo_iva") + " iva ON art.tipo_iva=iva.codigo) " +
                                    "WHERE art.codigo = " + DB.SQLString(tdRow["codigo"]) + " " +
                                    "GROUP BY art.codigo,bar.ean", ref dt);
            if (lcResultado && dt.Rows.Count > 0)
            {
                DateTime CadLote;
                String lcCaduFecha = string.Empty;
                String lcCaduFechaE = string.Empty;

                // With no expiry date, both date strings stay empty, so identifiers 11, 13, 15 and
                // 17 carry only their prefix. Otherwise 31/12/24 becomes "241231", the YYMMDD form
                // GS1 dates use, by taking characters 6-7, 3-4 and 0-1 of the dd/MM/yy text.
                if (tdLinea["caducidad"] != DBNull.Value)
                {
                    CadLote = Convert.ToDateTime(tdLinea["caducidad"]);
                    lcCaduFecha = CadLote.ToString("dd/MM/yy");
                    lcCaduFechaE = lcCaduFecha.Substring(6, 2) + lcCaduFecha.Substring(3, 2) + lcCaduFecha.Substring(0, 2);
                }
                tdRow["lote"] = Convert.ToString(tdLinea["lote"]);
                tdRow["caducidad"] = lcCaduFecha;
                tdRow["fecha_rec"] = string.Empty;
                tdRow["nom_pro"] = string.Empty;
                tdRow["barras"] = Convert.ToString(dt.Rows[0]["barras"]).Trim();
                // Identifiers 01 and 02 both take the stored EAN code, and 10 takes the lot code,
                // with the configured lot label as its caption.
                tdRow["EANC01"] = "(01)" + Convert.ToString(dt.Rows[0]["ean"]).Trim();
                tdRow["EANB01"] = "01" + Convert.ToString(dt.Rows[0]["ean"]).Trim();
                tdRow["EAND01"] = "Artículo:" + Convert.ToString(dt.Rows[0]["definicion"]).Trim();
                tdRow["EANC02"] = "(02)" + Convert.ToString(dt.Rows[0]["ean"]).Trim();
                tdRow["EANB02"] = "02" + Convert.ToString(dt.Rows[0]["ean"]).Trim();
                tdRow["EAND02"] = "Artículo:" + Convert.ToString(dt.Rows[0]["definicion"]).Trim();
                tdRow["EANC10"] = "(10)" + Convert.ToString(tdLinea["lote"]).Trim();
                tdRow["EANB10"] = "10" + Convert.ToString(tdLinea["lote"]).Trim();
                tdRow["EAND10"] = _oLotesConfig._Definicion.Trim() + ":" + Convert.ToString(tdLinea["lote"]).Trim();
                tdRow["EANC11"] = "(11)"+ lcCaduFechaE;
                tdRow["EANB11"] = "11" + lcCaduFechaE;
                tdRow["EAND11"] = "Fecha Producción:" + lcCaduFecha;
                tdRow["EANC13"] = "(13)" + lcCaduFechaE; 
                tdRow["EANB13"] = "13" + lcCaduFechaE; 
                tdRow["EAND13"] = "Fecha Envasado:" + lcCaduFecha;
                tdRow["EANC15"] = "(15)" + lcCaduFechaE; 
                tdRow["EANB15"] = "15" + lcCaduFechaE; 
                tdRow["EAND15"] = "Fecha:" + lcCaduFecha;
                tdRow["EANC17"] = "(17)" + lcCaduFechaE; 
                tdRow["EANB17"] = "17" + lcCaduFechaE; 
                tdRow["EAND17"] = "Fecha:" + lcCaduFecha;
                Int32 lnUnidades = 0;
                // Line units win when non-zero; otherwise the `parcial` quantity of the EAN record
                // is used. For example, 12 units give "(30)00000012" and "3000000012".
                if (Convert.ToInt32(tdLinea["unidades"]) != 0)
                { lnUnidades = Convert.ToInt32(tdLinea["unidades"]); }
                else
                { lnUnidades = Convert.ToInt32(dt.Rows[0]["parcial"]); }
                tdRow["EANC30"] = "(30)" + Convert.ToString(lnUnidades).Trim().PadLeft(8, '0'); 
                tdRow["EANB30"] = "30" + Convert.ToString(lnUnidades).Trim().PadLeft(8, '0'); 
                tdRow["EAND30"] = "Unidades:" + Convert.ToString(lnUnidades).Trim();
                tdRow["EANC37"] = "(37)" + Convert.ToString(lnUnidades).Trim().PadLeft(8, '0'); 
                tdRow["EANB37"] = "37" + Convert.ToString(lnUnidades).Trim().PadLeft(8, '0'); 
                tdRow["EAND37"] = "Unidades:" + Convert.ToString(lnUnidades).Trim();
                Double lnPeso = 0;
                // Weight is scaled to an integer by 10 to the power of `decimales` (3 when the
                // column is null), and that digit count is appended to identifier 310. For
                // example, 1.25 kg with 3 decimals gives 1250, printed as "(3103)001250".
                lnPeso = (Convert.ToDouble(tdLinea["peso"]) * (Math.Pow(Convert.ToDouble(10), Convert.ToDouble(dt.Rows[0]["decimales"]))));
                tdRow["EANC310"] = "(310" + Convert.ToString(dt.Rows[0]["decimales"]).Trim() + ")" + Convert.ToString(lnPeso).Trim().PadLeft(6, '0');
                tdRow["EANB310"] ="310" + Convert.ToString(dt.Rows[0]["decimales"]).Trim() + Convert.ToString(lnPeso).Trim().PadLeft(6, '0');
                tdRow["EAND310"] = "Peso:"+ Convert.ToString(lnPeso).Trim(); 
            }
            return lcResultado;
        }

		#endregion
	}
}
