/*
 * Manages an initial stock document for one company, warehouse and date, held in the STOCKINI
 * table of the GESTION database, together with its article lines. StockINI loads rows through
 * _Consulta_Datos and _Where and builds one ArticuloStockINI per row. On save it queues one broker
 * operation per dirty line that has an article. Each line writes itself in DoSave with an UPDATE,
 * an INSERT or a combined IF EXISTS statement, then refreshes stocks and article costs. Lines read
 * their key from the parent document, and the parent's IsLoading flag plus the line's IsSaving
 * flag decide when a line refreshes its memento snapshot.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.lote.Clases;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.formul.Forms;
using velnetor.Forms;

// ********************************************************************
// Módulo de Stock Inicial
// ********************************************************************
namespace velnetor
{
    #region SatockIni

    /// <summary>
    /// Stock Inicial
    /// </summary>
    public class StockINI : DocumentStock<StockINI.ArticuloStockINI>
    {
        /// <summary>
        /// The report base name is fixed; the setter discards any assigned value.
        /// </summary>
        public override string _ReportBase
        {
            get
            {
                return "stockinicial";
            }
            set
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// The preview title is fixed in the same way; assignments are ignored.
        /// </summary>
        public override string _ReportTitlePreview
        {
            get
            {
                return "Stock Inicial";
            }
            set
            {
                // Do Nothing
            }
        }

        #region Constructores

        /// <summary>
        /// Contructor
        /// </summary>
        public StockINI() : base()
        {
            // The document and its navigation share the same three-column composite key. The
            // navigation is limited to the company held in the global variable wc_empresa, which
            // is read once when the document is built, so a later change of that variable does not
            // reach this instance.
            _Clave = _Navegacion._Clave = "EMPRESA,ALMACEN,FECHA";
            _Navegacion._Condicion = "EMPRESA = " +
                                     DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
            // The database and table names are copied onto the navigation as well, so browsing and
            // loading hit the same STOCKINI table.
            _DataBase = _Navegacion._DataBase = "GESTION";
            _Tabla = _Navegacion._Tabla = "STOCKINI";
            _TablaDatos = "STOCKINI";
        }

        #endregion

        /// <summary>
        /// Builds a line from an article row rather than a STOCKINI row, reading ARTICULO, NOMBRE,
        /// TALLA, COLOR, PMCOMPRA and COST_ULT. Each cost goes through ToString and
        /// Convert.ToDecimal, so a DBNull becomes an empty string and the conversion throws
        /// FormatException. Both PMStock and UltimoCoste take COST_ULT.
        /// </summary>
        protected override object NewLineAdd0(DataRow row)
        {
            var datos = new DatosLineaZeroDTO
            {
                Documento = this,
                CodigoArticulo = row["ARTICULO"].ToString(),
                NombreArticulo = row["NOMBRE"].ToString(),
                Talla = row["TALLA"].ToString(),
                Color = row["COLOR"].ToString(),
                PMCompra = Convert.ToDecimal(row["PMCOMPRA"].ToString()),
                PMStock = Convert.ToDecimal(row["COST_ULT"].ToString()),
                UltimoCoste = Convert.ToDecimal(row["COST_ULT"].ToString())
            };

            // The DTO constructor copies the values into both new and old field values, so the
            // line does not start out changed.
            return new ArticuloStockINI(this, datos);
        }

        /// <summary>
        /// Generador de Nuevo Documento
        /// </summary>
        public override void _New()
        {
            // The base class resets the document first; the date is set afterwards so the reset
            // does not overwrite it.
            base._New();
            // The new document's date comes from the global wd_PeriodoIni. Setting both the new
            // and the old value keeps the date from being seen as a pending change.
            _dFecha._NewVal = _dFecha._OldVal = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_PeriodoIni"));
        }

        /// <summary>
        /// Número de Clave del Documento (Y-E-A-F)
        /// </summary>
        /// <returns></returns>
        public override string _Obtener_Clave_Documento()
        {
            // The date part stays empty when no date is set, so the key then ends right after the
            // warehouse.
            string lcFecha = "";

            // Without a warehouse there is no key at all and an empty string is returned.
            if (String.IsNullOrWhiteSpace(_Almacen))
            {
                return "";
            }
            if (_Fecha.HasValue)
            {
                // Day, month and year are joined without zero padding. Day 5 with month 3 gives
                // "53" ahead of the year, and day 11 with month 1 gives "111".
                lcFecha = _Fecha.Value.Day.ToString().Trim() +
                          _Fecha.Value.Month.ToString().Trim() +
                          _Fecha.Value.Year.ToString().Trim();
            }
            // The key is the trimmed global wc_any, then company and warehouse as they stand (not
            // trimmed), then the date digits.
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim() +
                   _Empresa + _Almacen + lcFecha;
        }
        /// <summary>
        /// Condición para la configurable de cargar artículos sin stok
        /// </summary>
        /// <returns></returns>
        public override String _Obtener_Condicion_Configurada()
        {
            // Returns a fragment appended to an article query that uses alias A. It excludes every
            // article already stored for this company, warehouse and date, so only articles not
            // yet in the document are offered. _Fecha must have a value, because _Fecha.Value
            // throws InvalidOperationException when it is null.
            return " AND A.CODIGO NOT IN ( select articulo FROM " + DB.SQLDatabase(_Tabla) +
                   " WHERE empresa = " + DB.SQLString(_Empresa) + " AND almacen = " +
                   DB.SQLString(_Almacen) + " AND fecha = " + DB.SQLString(_Fecha.Value.Date) + ") ";
        }

        #region Funciones de Guardado o Borrado

        /// <summary>
        /// Guarda Stock Inicial
        /// </summary>
        public override bool _Save()
        {
            // Saving the document means saving its lines; the header has no UPDATE of its own
            // here.
            bool lbOk = true;

            // With no in-use record, or when it is not in editing mode, nothing is written and the
            // call reports success.
            if (this._loEnUso == null || !this._loEnUso._Editando) return true;

            // A Before add-on can cancel the whole save. The result of the After add-on call
            // further down is not checked.
            if (!_Addons_Save(TipoExecute.Before)) return false;

            // Every line goes through AddSaveOperation, which skips blank and unchanged lines, so
            // only real edits reach the broker.
            foreach (ArticuloStockINI linea in _DocumentLineas)
                AddSaveOperation(linea);


            // The document is subscribed to the broker only while the queued operations run, and
            // is unsubscribed right after.
            _OpereationBroker.Subscribe(this);
            _OpereationBroker.Titulo = "Guardar registros";
            _OpereationBroker._EjecutarOperaciones();
            _OpereationBroker.UnSubscribe(this);

            _Addons_Save(TipoExecute.After);

            return lbOk;
        }

        /// <summary>
        /// Queues the upsert operation for one line. Lines without an article code (for example, an
        /// empty trailing grid row) and lines whose values have not changed are skipped.
        /// </summary>
        private void AddSaveOperation(ArticuloStockINI linea)
        {
            if (string.IsNullOrWhiteSpace(linea._Articulo))
            {
                return;
            }

            if (!linea.IsDirty)
            {
                return;
            }

            _OpereationBroker._AddOperacion(new SaveArticuloStockOp<ArticuloStockINI>(linea));
        }

        /// <summary>
        /// Guarda un documento nuevo de Stock Inicial
        /// </summary>
        public override bool _SaveNew()
        {
            // Same flow as _Save, but with no add-on hooks, a different broker title and
            // insert-only operations.
            bool lbOk = true;

            if (this._loEnUso == null || !this._loEnUso._Editando) return true;

            foreach (ArticuloStockINI linea in _DocumentLineas)
                AddSaveNewOperation(linea);

            _OpereationBroker.Subscribe(this);
            _OpereationBroker.Titulo = "Guardar registros nuevos";
            _OpereationBroker._EjecutarOperaciones();
            _OpereationBroker.UnSubscribe(this);
            return lbOk;
        }

        /// <summary>
        /// Same filter as AddSaveOperation. Its dirty check decides which lines are queued, before
        /// the line's own DoSave checks again.
        /// </summary>
        private void AddSaveNewOperation(ArticuloStockINI linea)
        {
            if (string.IsNullOrWhiteSpace(linea._Articulo))
            {
                return;
            }

            if (!linea.IsDirty)
            {
                return;
            }
            _OpereationBroker._AddOperacion(new SaveNewArticuloStockOp<ArticuloStockINI>(linea));
        }

        /// <summary>
        /// Borra un documento de Stock Inicial
        /// </summary>
        public override bool _Delete()
        {
            //Borrar el documento
            bool lbOk = DeleteOptimizado();
            // Last costs are recalculated only after the document was deleted successfully, and
            // only for lines that name an article.
            if (lbOk)
            {
                //Recalcular el ultimo coste de cada artículo
                foreach (ArticuloStockINI linea in _DocumentLineas)
                {
                    DeleteOperation(linea);
                }
            }

            return lbOk;
        }

        /// <summary>
        /// Builds an Articulo with empty size and colour and recalculates its last cost, so the
        /// cost no longer counts the deleted initial stock.
        /// </summary>
        private void DeleteOperation(ArticuloStockINI linea)
        {
            if (string.IsNullOrWhiteSpace(linea._Articulo))
            {
                return;
            }

            Articulo loArticulo = new Articulo(linea._Articulo,"","");
            loArticulo.Calcular_Ultimo_Coste();
        }

        #endregion

        /// <summary>
        /// Extrae el documento
        /// </summary>
        /// <returns></returns>
        public override bool _Load()
        {
            // IsLoading is raised before any line is built, so each line constructor's SaveMemento
            // takes a snapshot of the loaded values.
            IsLoading = true;
            bool llOk = true;
            DataTable tdtDatos = new DataTable();
            // Loading needs the company, the warehouse and a date. A date before 1950 is treated
            // as unset and loading stops. A missing date also stops loading.
            if (_Empresa == null || _Almacen == null || !_Fecha.HasValue || _Fecha.Value.Year < 1950) return false;


            // A Before add-on can stop the load before the database is queried.
            if (!_Addons_Load(TipoExecute.Before))
                return false;

            // The header is read from the first row, because every row of the document repeats the
            // header columns.
            llOk = _Consulta_Datos(ref tdtDatos);
            if (llOk)
            {
                if (tdtDatos.Rows.Count > 0)
                {
                    _Load_Cabecera(tdtDatos.Rows[0]);

                    // Existing lines are cleared only when the query returned rows; an empty
                    // result leaves the list as it was.
                    _DocumentLineas.Clear();
                    int lnProgres = 0;
                    int i = 0;
                    int lnCount = tdtDatos.Rows.Count;

                    // Each row adds 99/count percent. With 200 rows the step is 0.495: row 100
                    // gives 49.5, which Convert.ToInt32 rounds to the even 50, and row 200 gives
                    // 99. The progress reported therefore tops out at 99.
                    decimal lnpProgres = lnCount > 0 ? 99.0m / lnCount : 0;
                    _lisObservadores.ForEach(loEle => loEle.OnStart());

                    foreach (DataRow ldtDatos in tdtDatos.Rows)
                    {
                        var loDocIniLin = new ArticuloStockINI(this, ldtDatos);
                        _DocumentLineas.Add(loDocIniLin);
                        i += 1;
                        lnProgres = Convert.ToInt32(i * lnpProgres);
                        _lisObservadores.ForEach(loEle => loEle.OnNext(
                            new ProgresoProceso(this, "Carga de datos", lnProgres, "")));
                    }

                    _lisObservadores.ForEach(loEle => loEle.OnCompleted());

                    // An empty filter sorted by linia DESC puts the highest line number first, and
                    // that number is stored in _nLinMax.
                    DataRow[] tdrMax = tdtDatos.Select("", "linia DESC");
                    if (tdrMax.Count() != 0)
                    {
                        _nLinMax = Convert.ToInt32(tdrMax[0]["linia"]);
                    }
                    tdrMax = null;




                }
            }
            else
                llOk = false;

            // The base load and the After add-ons run even when the query failed or found no rows.
            base._Load();
            _Addons_Load(TipoExecute.After);

            

            // Posiciona en la línea que viene por defecto
            if (_Navegacion._Clave != null)
            {
                // Builds the navigation key from the first three names of the comma-separated
                // _Clave, in the order company, warehouse, date. It relies on the three-part key
                // set in the constructor. _Fecha.Value is safe to read here because the guard at
                // the top returns when the date is missing.
                Dictionary<string, object> lclave = new Dictionary<string, object>();
                string[] laClave = _Navegacion._Clave.Split(',');
                lclave.Add(laClave[0], _Empresa);
                lclave.Add(laClave[1], _Almacen);
                lclave.Add(laClave[2], _Fecha.Value.Date);
                // The navigation moves to the record just loaded, so browsing continues from this
                // document.
                _Navegacion._GoTo(lclave, true);
            }

            // Once IsLoading is cleared, later edits no longer refresh a line's memento unless
            // that line is saving.
            IsLoading = false;

            return llOk;
        }

        /// <summary>
        /// Consulta Líneas del Documento de Stock Inicial
        /// </summary>
        /// <param name="tdtDatos"></param>
        /// <returns></returns>
        public override bool _Consulta_Datos(ref DataTable tdtDatos)
        {
            // Selects every STOCKINI column, the article name through a LEFT JOIN (so a row whose
            // article no longer exists is still returned, with a null name) and a constant
            // valoracion of 0, ordered by linia. The table is aliased with its own name so that
            // the qualified columns built in _Where resolve.
            bool lbOk = DB.SQLExec(
                "SELECT *, ARTICULO.NOMBRE as NOMBREARTICULO, 0 as valoracion " +
                "FROM " + DB.SQLDatabase(_DataBase, _Tabla) + " " + _Tabla +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") +
                " ARTICULO ON ARTICULO.CODIGO = " + _Tabla + ".ARTICULO " + _Where() + " ORDER BY " + _Tabla +
                ".linia", out tdtDatos);
            if (!lbOk)
            {
                // On failure the database error text is kept on the document for the caller to
                // show.
                _Error_Message = DB.Error_Message;
            }
            return lbOk;
        }

        /// <summary>
        /// Generación de cláusula WHERE SQL para Lineas del Documento de Stock Inicial
        /// </summary>
        /// <returns></returns>
        protected override string _Where()
        {
            // Filters by company, warehouse and the date part of _Fecha. The date must be set, or
            // _Fecha.Value throws.
            return " Where " + _Tabla + ".empresa = " + DB.SQLString(_Empresa) +
                   " AND " + _Tabla + ".almacen = " + DB.SQLString(_Almacen) +
                   " AND " + _Tabla + ".fecha = " + DB.SQLString(_Fecha.Value.Date) + " ";
        }

        #region muestra pantalla Stock Inicial

        /// <summary>
        /// Entrar Stock Inicial
        /// </summary>
        public override void _Show()
        {
            // When the global wl_normal is false the company is treated as consolidated, a message
            // is shown and no form opens.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                this._MessageBoxDoc("En una empresa consolidada no se puede entrar Stock inicial.\r\n\r\nOpción no disponible."
                    ,"Stock inicial",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
                return;
            }

            // The entry form is modal and gets this document as its data source.
            new frmStockIni(this)._ShowDialog();
        }

        #endregion

        #region Métodos Report

        /// <summary>
        /// Creación de cabeceras de campos del datatable de los Informes para esté documento
        /// </summary>
        /// <param name="tdtLineas"></param>
        public override void _Report_CreateColumns(ref DataTable tdtLineas)
        {
            // Adds two decimal report columns after the base ones. Each carries the net price mask
            // in the Mascara extended property, so the report formats them as prices.
            base._Report_CreateColumns(ref tdtLineas);
            tdtLineas.Columns.Add("pmcompra", typeof(decimal));
            tdtLineas.Columns["pmcompra"].ExtendedProperties.Add("Mascara", _oMascaraPrecio._Mascara_Net);
            tdtLineas.Columns.Add("pmstock", typeof(decimal));
            tdtLineas.Columns["pmstock"].ExtendedProperties.Add("Mascara", _oMascaraPrecio._Mascara_Net);
        }

        /// <summary>
        /// Creación de líneas del datatable de los Informes para esté documento
        /// </summary>
        /// <param name="tdrLinea"></param>
        /// <param name="toLinea"></param>
        public override void _Report_FillExtraLine(ref DataRow tdrLinea, IDocStockLinea toLinea)
        {
            // The cast assumes report lines come from this document; any other line type throws
            // InvalidCastException.
            ArticuloStockINI lolinea = (ArticuloStockINI)toLinea;
            tdrLinea["pmcompra"] = lolinea._PMCompra;
            tdrLinea["pmstock"] = lolinea._PMStock;
        }
        #endregion

        /// <summary>
        /// Lanza el Recalculo de Stocks con opciones para regularizaciones
        /// </summary>
        public override void _Recalcular_Stock()
        {
            // Recalculo de Stocks
            Recalculo_Stocks loStocks = new Recalculo_Stocks();
            // Starts a full recalculation with four empty strings and false, without passing this
            // document's company, warehouse or date.
            loStocks._Recalcular_Stocks("", "", "", "", false);
        }
        /// <summary>
        /// Agrega una línea en base a los datos del documento.
        /// </summary>
        /// <param name="toDocLinea"></param>
        /// <param name="tnInserLinea"></param>
        /// <returns></returns>
        public override ArticuloStockINI _AddLinea(ArticuloStockINI toDocLinea, int tnInserLinea = -1)
        {
            // The base adds the line. When it has an article, its defaults are loaded, and the
            // override of _Cargar_Valores_Por_Defecto_Articulo then also fills the cost fields.
            var loNuevaLinea = base._AddLinea(toDocLinea, tnInserLinea);

            if (!String.IsNullOrWhiteSpace(loNuevaLinea._Articulo))
            {
                var loArti = new Articulo(loNuevaLinea._Articulo, loNuevaLinea._Talla, loNuevaLinea._Color);
                loNuevaLinea._Cargar_Valores_Por_Defecto_Articulo();
            }

            return loNuevaLinea;
        }

        protected override void _Extensiones(IDocStockLinea loDocLin)
        {
            // Each line passed here is handed to its own __DarDeBajaTodo.
            loDocLin.__DarDeBajaTodo();
        }

        protected internal override Dictionary<string, object> _ObtenerDiccionarioClavesDocumento()
        {
            // Key values for other components: exercise from the trimmed wc_any, company,
            // warehouse, and FECHA as the nullable date with its time part, unlike _Where, which
            // uses only .Date.
            return
                new Dictionary<string, object>()
                {
                    {
                        "EJERCICIO", Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim()
                    },
                    {"EMPRESA", _Empresa},
                    {"ALMACEN", _Almacen},
                    {"FECHA", _Fecha}
                };
        }

        /// <summary>
        /// Líneas del Documento de Stock Inicial
        /// </summary>
        public class ArticuloStockINI : DocumentStockLinea, ICloneable, IDocumentLineaOperable
        {
            #region privates

            /// <summary>
            /// Parent document. Constructors that receive a parent set it, while the parameterless
            /// one leaves it null. DoSave, SaveMemento and the query builders read this field
            /// directly, so they need it to be set.
            /// </summary>
            private StockINI _oStockIni;

            /// <summary>
            /// Cost fields keep a new and an old value. PMStock is stored in column PMCOM, PMCompra
            /// in PMCOM2 and UltimoCoste in COST_ULT.
            /// </summary>
            protected internal ewCampo _nPMStock = new ewCampo();
            protected internal ewCampo _nPMCompra = new ewCampo();
            protected internal ewCampo _nUltimoCoste = new ewCampo();
            /// <summary>
            /// Stored in column ASI and written back unchanged on every insert and update.
            /// </summary>
            private string _cAsi = String.Empty;

            #endregion

            public StockINI _StockINI
            {
                get
                {
                    // Lines built without a parent get a fresh StockINI here, whose constructor
                    // reads the global variables again.
                    if (_oStockIni == null)
                    {
                        // When no document has been set, a new empty one is created.
                        _oStockIni = new StockINI();
                    }
                    return _oStockIni;
                }
                set { _oStockIni = value; }
            }

            #region Public Properties

            /// <summary>
            /// P.Medio Stock
            /// </summary>
            public decimal _PMStock
            {
                get
                {
                    // Reading the property writes 0 into a null new value, so even a read can
                    // change the field.
                    if (_nPMStock._NewVal == null)
                    {
                        _nPMStock._NewVal = 0.0m;
                    }
                    return Convert.ToDecimal(_nPMStock._NewVal);
                }
                set
                {
                    if (_nPMStock._NewVal == null)
                    {
                        _nPMStock._NewVal = 0.0m;
                    }
                    // The previous new value becomes the old value, so _Changed compares the last
                    // two assignments. A change saves the line at once through _Save.
                    _nPMStock._OldVal = _nPMStock._NewVal;
                    _nPMStock._NewVal = value;
                    if (_nPMStock._Changed()) { this._Save(); }

                    string lcEncaja = "";
                    // The extended cost handler runs on every assignment, changed or not, with an
                    // empty lcEncaja.
                    this.__Gestion_Delegada_Ext_Coste(value, ref lcEncaja);
                }
            }
            /// <summary>
            /// P.Medio Compra
            /// </summary>
            public decimal _PMCompra
            {
                get
                {
                    if (_nPMCompra._NewVal == null)
                    {
                        _nPMCompra._NewVal = 0.0m;
                    }
                    return Convert.ToDecimal(_nPMCompra._NewVal);
                }
                set
                {
                    if (_nPMCompra._NewVal == null)
                    {
                        _nPMCompra._NewVal = 0.0m;
                    }
                    // Same change tracking as _PMStock, but with no extended cost handler.
                    _nPMCompra._OldVal = _nPMCompra._NewVal;
                    _nPMCompra._NewVal = value;
                    if (_nPMCompra._Changed()) { this._Save(); }
                }
            }
            /// <summary>
            /// Ultimo Coste
            /// </summary>
            public decimal _UltimoCoste
            {
                get
                {
                    if (_nUltimoCoste._NewVal == null)
                    {
                        _nUltimoCoste._NewVal = 0.0m;
                    }
                    return Convert.ToDecimal(_nUltimoCoste._NewVal);
                }
                set
                {
                    if (_nUltimoCoste._NewVal == null)
                    {
                        _nUltimoCoste._NewVal = 0.0m;
                    }
                    // Shares _nUltimoCoste with _Coste, so setting either one updates the other.
                    _nUltimoCoste._OldVal = _nUltimoCoste._NewVal;
                    _nUltimoCoste._NewVal = value;
                    if (_nUltimoCoste._Changed()) { this._Save(); }
                }
            }
            /// <summary>
            /// The base cost of the line is the last cost. The setter calls the extended cost
            /// handler only when the value actually changed, and does so before saving.
            /// </summary>
            public override decimal _Coste
            {
                get
                {
                    if (_nUltimoCoste._NewVal == null)
                    {
                        _nUltimoCoste._NewVal = 0.0m;
                    }
                    return Convert.ToDecimal(_nUltimoCoste._NewVal);
                }
                set
                {
                    if (_nUltimoCoste._NewVal == null)
                    {
                        _nUltimoCoste._NewVal = 0.0m;

                    }
                    _nUltimoCoste._OldVal = _nUltimoCoste._NewVal;
                    _nUltimoCoste._NewVal = value;
                    if (_nUltimoCoste._Changed())
                    {
                        string lcEncaja = "";
                        this.__Gestion_Delegada_Ext_Coste(value, ref lcEncaja);
                        this._Save();
                    }
                }
            }
            /// <summary>
            /// Si la regularizacion es automática
            /// </summary>
            public Boolean _Automatico { get; set; }
            /// <summary>
            /// Si es stock de regularización
            /// </summary>
            public Boolean _Regularizacion { get; set; }
            /// <summary>
            /// Precio del articulo
            /// </summary>
            public decimal _Precio
            {
                // The price shown for the line is the average stock cost.
                get { return _PMStock; }
                set
                {

                }
            }

            /// <summary>
            /// The six discount values are plain fields. They are not part of the INSERT or UPDATE
            /// built below and are not copied by Clone.
            /// </summary>
            private decimal _privateDto1;
            public decimal _Dto1
            {
                get { return _privateDto1; }
                set { _privateDto1 = value; }
            }

            private decimal _privateDto2;
            public decimal _Dto2
            {
                get { return _privateDto2; }
                set { _privateDto2 = value; }
            }

            private decimal _privateDto3;
            public decimal _Dto3
            {
                get { return _privateDto3; }
                set { _privateDto3 = value; }
            }

            private decimal _privateDto4;
            public decimal _Dto4
            {
                get { return _privateDto4; }
                set { _privateDto4 = value; }
            }

            private decimal _privateDto5;
            public decimal _Dto5
            {
                get { return _privateDto5; }
                set { _privateDto5 = value; }
            }

            private decimal _privateDto6;
            public decimal _Dto6
            {
                get { return _privateDto6; }
                set { _privateDto6 = value; }
            }

            public String _Asi
            {
                get { return _cAsi; }
                set { _cAsi = value; }
            }

            #endregion
            #region Constructores
            /// <summary>
            /// Constructor vacío del Stock Incial
            /// </summary>
            public ArticuloStockINI()
            {
            }

            /// <summary>
            /// Constructor nueva línea del Stock Inicial
            /// </summary>
            public ArticuloStockINI(StockINI toStockIni) : base(toStockIni)
            {
                // All three costs start at zero in both new and old values, so a new line has no
                // pending cost change. SaveMemento only takes a snapshot if the parent is loading.
                _oStockIni = toStockIni;
                _nPMStock._NewVal = _nPMStock._OldVal = 0.0m;
                _nPMCompra._NewVal = _nPMCompra._OldVal = 0.0m;
                _nUltimoCoste._NewVal = _nUltimoCoste._OldVal = 0.0m;

                SaveMemento();
            }

            /// <summary>
            /// Constructor línea del Stock Inicial
            /// </summary>
            /// <param name="toStockIni"></param>
            /// <param name="tdrItem"></param>
            public ArticuloStockINI(StockINI toStockIni, DataRow tdrItem) : base(toStockIni, tdrItem)
            {
                _oStockIni = toStockIni;
                // Convert.ToString turns a DBNull ASI into an empty string. Convert.ToDecimal and
                // Convert.ToBoolean throw InvalidCastException on a DBNull in the other columns.
                _Asi = Convert.ToString(tdrItem["ASI"]);
                // PMCOM feeds PMStock and PMCOM2 feeds PMCompra. These are the same mappings the
                // save queries write back.
                _nPMStock._NewVal = _nPMStock._OldVal = Convert.ToDecimal(tdrItem["PMCOM"]);
                _nPMCompra._NewVal = _nPMCompra._OldVal = Convert.ToDecimal(tdrItem["PMCOM2"]);
                _nUltimoCoste._NewVal = _nUltimoCoste._OldVal = Convert.ToDecimal(tdrItem["COST_ULT"]);
                _Automatico = Convert.ToBoolean(tdrItem["AUTOMATICO"]);
                _Regularizacion = Convert.ToBoolean(tdrItem["REGULARI"]);
                _nUltimoCoste._NewVal = _nUltimoCoste._OldVal = Convert.ToDecimal(tdrItem["COST_ULT"]);

                SaveMemento();
            }

            /// <summary>
            /// Constructor línea del Stock Inicial
            /// </summary>
            /// <param name="toStockIni"></param>
            /// <param name="tcArticulo"></param>
            /// <param name="tcTalla"></param>
            /// <param name="tcColor"></param>
            public ArticuloStockINI(StockINI toStockIni, string tcArticulo, string tcTalla, string tcColor)
                : base(toStockIni)
            {
                // The article code is set on _oArticulo before defaults are loaded, so the cost
                // lookups in _AsignarCosteLinea use it. Article, size and colour are filled in on
                // the line only afterwards, and only as new values.
                _oStockIni = toStockIni;
                _oArticulo._Codigo = tcArticulo;
                _Cargar_Valores_Por_Defecto_Articulo();

                _cArticulo._NewVal = tcArticulo;
                _cTalla._NewVal = tcTalla;
                _cColor._NewVal = tcColor;
                
                SaveMemento();
            }


            /// <summary>
            /// Builds a line from a DatosLineaZeroDTO, as NewLineAdd0 does. The article name is
            /// assigned directly, and the costs are set in both new and old values.
            /// </summary>
            public ArticuloStockINI(StockINI toStockIni, DatosLineaZeroDTO datos) : base(toStockIni)
            {
                this._oStockIni = toStockIni;
                this._cArticulo._NewVal = datos.CodigoArticulo;
                this._cNombreArticulo = datos.NombreArticulo;
                this._cTalla._NewVal = datos.Talla;
                this._cColor._NewVal = datos.Color;
                this._nPMStock._NewVal = this._nPMStock._OldVal = datos.PMStock;
                this._nPMCompra._NewVal = this._nPMCompra._OldVal = datos.PMCompra;
                this._nUltimoCoste._NewVal = this._nUltimoCoste._OldVal = datos.UltimoCoste;
                // Whether the line uses lots is decided from the article's lot setting at the
                // parent document's date.
                _oArti._Codigo = datos.CodigoArticulo;
                _UsaLotes = _oArti._Con_Lotes(_oDocumentStock._Fecha);
                
                this.SaveMemento();
            }

            #endregion

            #region Funciones de asignación de líneas y valores

            #region lotes

            /// <summary>
            /// Revisamos que la unidad asignada sea correcta en el caso de los artículos con Lotes
            /// </summary>
            protected override void _Revisar_Unidades_Asignadas_Tallas_Colores(bool tlPrimera)
            {
                // Runs the lot assignment only for lot articles and not on the first pass. The lot
                // object shares _nUnidades, and the units it assigns are copied back as the new
                // value.
                if (_UsaLotes && !tlPrimera)
                {
                    LoteDocStockINI loLote = new LoteDocStockINI { _ewUnidades = _nUnidades };
                    loLote._Iniciar_Asignacion_Lotes(this, true);
                    _nUnidades._NewVal = loLote._ewUnidades._NewVal;
                }
            }
            #endregion


            /// <summary>
            /// Sobreescritura de la validacion de Stock
            /// </summary>
            /// <param name="tnUnidadesAnt"></param>
            /// <param name="tnUnidadesAct"></param>
            /// <param name="tcMensaje"></param>
            /// <returns></returns>
            public override bool _Validar_Stock(decimal tnUnidadesAnt, decimal tnUnidadesAct, String tcMensaje = "")
            {
                //En el caso del stock se inicializan a zero, no hay validacion
                return true;
            }

            /// <summary>
            /// Validar Articulo 
            /// </summary>
            /// <param name="tnUnidades"></param>
            /// <param name="tnPeso"></param>
            /// <param name="tnUniCaja"></param>
            /// <param name="tlEsCodigoBarras"></param>
            /// <param name="tcNombreArticulo"></param>
            /// <param name="tcCodigoCandidato"></param>
            /// <param name="tnLineaExcluir"></param>
            /// <returns></returns>
            public override bool _Validar_Articulo(ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja,
                                                   ref Boolean tlEsCodigoBarras, ref string tcNombreArticulo,
                                                   string tcCodigoCandidato = "", int tnLineaExcluir = 0)
            {
                // Base validation runs first. Articles with serial numbers additionally may appear
                // on only one line of the document.
                bool lbRetorno = base._Validar_Articulo(ref tnUnidades, ref tnPeso,
                                                        ref tnUniCaja, ref tlEsCodigoBarras, ref tcNombreArticulo, tcCodigoCandidato,
                                                        tnLineaExcluir);

                if (lbRetorno && _UsaSeries)
                {
                    // The candidate code is replaced by the line's current article code whenever
                    // they differ.
                    if (!tcCodigoCandidato.Equals(_oArticulo._Codigo))
                    {
                        tcCodigoCandidato = _oArticulo._Codigo;
                    }

                    bool lbArticuloDuplicado = false;

                    var lArticuloDuplicado = _StockINI._Lineas
                        .Where(a => a._Articulo.TrimEnd().Equals(tcCodigoCandidato)).ToList();
                    // If this line is among the matches, it counts itself once. With two matching
                    // lines where one is this line, the count is 2 and the article is a duplicate.
                    // If this line is not among them, any single match already counts as a
                    // duplicate.
                    if (lArticuloDuplicado.Contains(this))
                    {
                        lbArticuloDuplicado = lArticuloDuplicado.Count > 1;
                    }
                    else
                    {
                        lbArticuloDuplicado = lArticuloDuplicado.Count > 0;
                    }


                    if (lbArticuloDuplicado)
                    {
                        // The error text is put on the parent document and false is returned, even
                        // though the base validation passed.
                        _StockINI._Mensaje_Error =
                            "Este artículo que trabaja con series ya está incluido en el documento. ";
                        return false;
                    }
                }

                return lbRetorno;
            }
            #endregion
            #region Funciones borrar

            /// <summary>
            /// Borrar un Stock Inicial
            /// </summary>
            public override bool _Delete()
            {
                bool lbOk = true;

                // On success the line leaves the parent's list. On failure any database error text
                // is copied to the parent.
                lbOk = base._Delete();

                if (lbOk)
                {
                    _StockINI._DocumentLineas.Remove(this);
                }
                else if (!String.IsNullOrWhiteSpace(DB.Error_Message))
                {
                    _StockINI._Mensaje_Error = DB.Error_Message;
                }

                if (lbOk && _oArticulo != null && !string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                {
                    // After deletion the units are cleared (set to null) and boxes and weight set
                    // to zero before ActualizarStocks runs. The article's last cost is then
                    // recalculated, and the extended delete result becomes the return value.
                    _nUnidades._NewVal = null;
                    _nCajas._NewVal = 0;
                    _nPeso._NewVal = 0;

                    ActualizarStocks();
                    _oArticulo.Calcular_Ultimo_Coste();

                    lbOk = this.__Delete_Extendido();
                }
                return lbOk;
            }
            #endregion
            #region Funciones de grabar

            /// <summary>
            /// Guardar un Stock Inicial
            /// </summary>
            public override bool _Save()
            {
                // A regular save sends the IF EXISTS statement, which updates the row if it exists
                // and inserts it otherwise.
                return DoSave(ObtenerQuery_Save);
            }

            // Solo se invoca desde save new operation. No hay check de si la línea es dirty (que es lo que hace esta clase internamente
            public bool _SaveNew()
            {
                return DoSave(ObtenerQuery_SaveNew);
            }

            /// <summary>
            /// Writes with the UPDATE statement alone, through the same checks as the other saves.
            /// </summary>
            public bool _SaveExisting()
            {
                return DoSave(ObtenerQuery_SaveExisting);
            }

            /// <summary>
            /// Shared save path: a read-only parent gives false, while an unchanged line or a
            /// zero-articles operation in progress gives true without writing. The given generator
            /// builds the SQL, so the three public saves differ only in their statement.
            /// </summary>
            private bool DoSave(Func<string> saveQueryGenerator)
            {
                bool lbOk = false;

                if (_oStockIni._Solo_Lectura)
                {
                    return false;
                }

                if (!IsDirty)
                {
                    return true;
                }

                if (OperacionArticulosZeroEnCurso)
                {
                    return true;
                }

                // IsSaving lets SaveMemento take a new snapshot after a successful write.
                IsSaving = true;

                if (DB.SQLExec(saveQueryGenerator().ToConcatenableQuery()))
                {
                    // Stocks and costs are only touched when the line has an article and a
                    // non-zero unit count. A zero-unit line is written but changes neither.
                    if (!String.IsNullOrWhiteSpace(_oArticulo._Codigo) && _Unidades != 0.0m)
                    {
                        ActualizarStocks();

                        // Each stored field's _Update is called once the stocks have been updated.
                        _cArticulo._Update();
                        _cTalla._Update();
                        _cColor._Update();
                        _nUnidades._Update();
                        _nCajas._Update();
                        _nPeso._Update();
                        _nPMCompra._Update();
                        _nPMStock._Update();

                        // The article's cost is replaced when it has no last purchase date, when
                        // that date is not later than the document date, or when both size and
                        // colour are filled in. A line dated before the last purchase and without
                        // a size keeps the existing cost.
                        if (_oArticulo._FechaUltimaCompra == null ||
                            _oArticulo._FechaUltimaCompra <= _Fecha ||
                            (_oArticulo._FechaUltimaCompra != null && !(string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color))))
                        {
                            _oArticulo._Actualizar_Coste(_UltimoCoste);
                            _oArticulo._Actualizar_Coste_TablaUltimosCostes(_UltimoCoste, _Almacen);
                        }
                    }
                    lbOk = true;
                }
                else
                {
                    // On a failed write the error goes to the parent, and the snapshot is not
                    // refreshed.
                    _StockINI._Mensaje_Error = DB.Error_Message;
                    lbOk = false;
                }

                if (lbOk)
                {
                    SaveMemento();
                }

                // Reset on both paths, so later edits do not refresh the memento.
                IsSaving = false;

                return lbOk;
            }

            /// <summary>
            /// Builds a single T-SQL batch: IF EXISTS on the line's key (company, warehouse, date,
            /// linia) runs the UPDATE, otherwise the INSERT.
            /// </summary>
            public string ObtenerQuery_Save()
            {
                string clause = " WHERE empresa = " + DB.SQLString(_StockINI._Empresa) +
                                " AND almacen = " + DB.SQLString(_StockINI._Almacen) +
                                " AND fecha = " + DB.SQLString(_StockINI._Fecha.Value.Date) +
                                " AND linia = " + DB.SQLString(_Linea);

                // ObtenerQuery_SaveExisting is called while this text is built, before
                // ObtenerQuery_SaveNew, and it clears _Automatico. The INSERT branch therefore
                // also writes AUTOMATICO as false.
                string query = " IF EXISTS " + Environment.NewLine +
                               " ( SELECT empresa FROM " + DB.SQLDatabase("GESTION", _oStockIni._Tabla) + clause + " ) " + Environment.NewLine +
                               " BEGIN " + Environment.NewLine +
                               ObtenerQuery_SaveExisting() + Environment.NewLine +
                               " END " + Environment.NewLine +
                               " ELSE " + Environment.NewLine +
                               " BEGIN" + Environment.NewLine +
                               ObtenerQuery_SaveNew() + Environment.NewLine +
                               " END ;";

                return query.ToConcatenableQuery();
            }

            public string ObtenerQuery_SaveNew()
            {
                // FECHASTOCK and OBSERVACIONES come from the header and are repeated in every line
                // row. Column values follow the list order, with PMCOM taking _PMStock and PMCOM2
                // taking _PMCompra.
                var query = " Insert Into " + DB.SQLDatabase("GESTION", _oStockIni._Tabla)
                            + Environment.NewLine +
                            " (EMPRESA, ALMACEN, FECHA, FECHASTOCK, OBSERVACIONES, ARTICULO, UNIDADES, LINIA, PMCOM, PMCOM2, COST_ULT, TALLA, COLOR, PESO, " +
                            "CAJAS, ESCANDAL, AUTOMATICO, REGULARI, ASI) " + Environment.NewLine +
                            " Values(" + DB.SQLString(_StockINI._Empresa) + ", " +
                            DB.SQLString(_StockINI._Almacen) + ", " +
                            DB.SQLString(_StockINI._Fecha.Value.Date) + ", " +
                            DB.SQLString(_StockINI._FechaStock) + ", " +
                            DB.SQLString(_StockINI._Observaciones) + ", " +
                            DB.SQLString(_Articulo) + ", " +
                            DB.SQLString(_Unidades) + ", " +
                            DB.SQLString(_Linea) + ", " +
                            DB.SQLString(_PMStock) + ", " +
                            DB.SQLString(_PMCompra) + ", " +
                            DB.SQLString(_UltimoCoste) + ", " +
                            DB.SQLString(_Talla) + ", " +
                            DB.SQLString(_Color) + ", " +
                            DB.SQLString(_Peso) + ", " +
                            DB.SQLString(_Cajas) + ", " +
                            DB.SQLString(_Escandal) + ", " +
                            DB.SQLString(_Automatico) + ", " +
                            DB.SQLString(_Regularizacion) + ", " +
                            DB.SQLString(_Asi) +
                            ")" + Environment.NewLine;
                return query;
            }

            public string ObtenerQuery_SaveExisting()
            {
                // Building the UPDATE text clears the automatic flag as a side effect, even if the
                // query is never executed.
                _Automatico = false;

                string lcClauseWhere =
                       " WHERE empresa = " + DB.SQLString(_StockINI._Empresa) +
                       " AND almacen = " + DB.SQLString(_StockINI._Almacen) +
                       " AND fecha = " + DB.SQLString(_StockINI._Fecha.Value.Date) +
                       " AND linia = " + DB.SQLString(_Linea);

                // The key columns are not changed; MODIFIED takes the local clock time when the
                // text is built. FECHASTOCK is not updated.
                var query = " Update " + DB.SQLDatabase("GESTION", _oStockIni._Tabla) + 
                       " Set ARTICULO = " + DB.SQLString(_Articulo) +
                       ",  UNIDADES = " + DB.SQLString(_Unidades) +
                       ",  PMCOM = " + DB.SQLString(_PMStock) +
                       ",  PMCOM2 = " + DB.SQLString(_PMCompra) +
                       ",  COST_ULT = " + DB.SQLString(_UltimoCoste) +
                       ",  CAJAS = " + DB.SQLString(_Cajas) +
                       ",  PESO = " + DB.SQLString(_Peso) +
                       ",  TALLA = " + DB.SQLString(_Talla) +
                       ",  COLOR = " + DB.SQLString(_Color) +
                       ",  OBSERVACIONES = " + DB.SQLString(_StockINI._Observaciones) +
                       ",  ESCANDAL = " + DB.SQLString(_Escandal) +
                       ",  AUTOMATICO = " + DB.SQLString(_Automatico) +
                       ",  REGULARI = " + DB.SQLString(_Regularizacion) +
                       ",  ASI = " + DB.SQLString(_Asi) +
                       ",  MODIFIED = " + DB.SQLString(DateTime.Now) + " " +
                       lcClauseWhere;
                return query;
            }


            /// <summary>
            /// The base defaults come first, so the cost lookup sees the article values they load.
            /// </summary>
            public override void _Cargar_Valores_Por_Defecto_Articulo()
            {
                base._Cargar_Valores_Por_Defecto_Articulo();
                _AsignarCosteLinea();
            }

            /// <summary>
            /// Opens the size and colour form only for articles that use them. If the article does
            /// not use them, or the form is cancelled while size and colour are already set, the
            /// earlier values are restored and false is returned.
            /// </summary>
            public override bool _Show_Unidades_Tallas_Colores(Boolean tlForzar = false)
            {
                DataTable ldtRetorno = null;
                bool success = true;

                bool lbArticuloUsaTallasColores;
                var frmUnidadesTallasColores = new frmUnidadesTallasColores(_oArticulo, out lbArticuloUsaTallasColores);
                if (lbArticuloUsaTallasColores)
                {
                    frmUnidadesTallasColores._Talla = _Talla;
                    frmUnidadesTallasColores._Color = _Color;
                    frmUnidadesTallasColores._Unidades = _Unidades;
                    frmUnidadesTallasColores._ShowDialog();
                    if (frmUnidadesTallasColores.DialogResult == DialogResult.OK)
                    {
                        ldtRetorno = frmUnidadesTallasColores._Tallas_Colores_Sel;
                    }
                    else
                    {
                        // Cancelling with no size or no colour on the line is refused: an error is
                        // set on the parent, units are restored and the method returns false.
                        if (String.IsNullOrWhiteSpace(_Talla) || String.IsNullOrWhiteSpace(_Color))
                        {
                            _oDocumentStock._Mensaje_Error = "Es necesario indicar una Talla y un Color";
                            _nUnidades._NewVal = _nUnidades._OldVal;
                            return false;
                        }

                    }
                }

                if (ldtRetorno != null && ldtRetorno.Rows.Count > 0)
                {
                    var esPrimeraLinea = true;
                    foreach (DataRow ldtRow in ldtRetorno.Rows)
                    {
                        // Size and colour are padded to the document's field lengths for the extra
                        // lines. The first row takes them unpadded.
                        string lcTalla = ldtRow["talla"].ToString().Trim().PadRight(_oDocumentStock._nLongTalla);
                        string lcColor = ldtRow["color"].ToString().Trim().PadRight(_oDocumentStock._nLongColor);

                        if (esPrimeraLinea)
                        {
                            // The first selected row is applied to this line and to its article
                            // object, so later cost and stock lookups use that size and colour.
                            _cColor._NewVal = _oArticulo._Color = ldtRow["color"].ToString();
                            _cTalla._NewVal = _oArticulo._Talla = ldtRow["talla"].ToString();
                            _nUnidades._NewVal = Convert.ToDecimal(ldtRow["unidades"]);

                            _AsignarCosteLinea();

                            // The flag is true for the first row unless forced, which skips lot
                            // assignment. Extra lines pass false, so lot articles get their lots
                            // assigned there.
                            _Revisar_Unidades_Asignadas_Tallas_Colores(esPrimeraLinea && !tlForzar);
                            _Cargar_Valores_Stock();
                            _Save();
                            esPrimeraLinea = false;
                        }
                        else
                        {
                            // Every further selected row becomes a new document line that goes
                            // through costing, lot checks, stock values and saving on its own.
                            var Linea = _oDocumentStock._AddLinea();
                            Linea._Add(_oArticulo._Codigo, Convert.ToDecimal(ldtRow["unidades"]), lcTalla, lcColor,
                                0.0m, 0.0m);
                            Linea._AsignarCosteLinea();
                            Linea._Revisar_Unidades_Asignadas_Tallas_Colores(esPrimeraLinea && !tlForzar);
                            Linea._Cargar_Valores_Stock();
                            Linea._Save();
                        }
                    }
                    success = true;
                }
                else
                {
                    // ***Restablecemos los campos a su valor inicial si se cancela la invetana de tallas y colores***
                    if (ldtRetorno == null)
                    {
                        // A null table means the article does not use sizes and colours, or the
                        // form was cancelled with values already present, so earlier values come
                        // back. An empty selection instead clears size, colour and units.
                        _cColor._NewVal = _cColor._OldVal;
                        _cTalla._NewVal = _cTalla._OldVal;
                        _nUnidades._NewVal = _nUnidades._OldVal;
                    }
                    else
                    {
                        _cColor._NewVal = "";
                        _cTalla._NewVal = "";
                        _nUnidades._NewVal = 0;
                    }
                    success = false;
                }
                return success;
            }

            /// <summary>
            /// Sets both new and old values directly, bypassing the property setters, so cost
            /// assignment never triggers a save or counts as a change.
            /// </summary>
            public void _AsignarCosteLinea()
            {
                if (TengoArticuloInformado())
                {
                    // When the global wl_torbetro is true, both averages take
                    // _Coste_Ultimo_TORBETRO for the warehouse and date, and the last cost is left
                    // unchanged.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        _nPMCompra._NewVal = _nPMCompra._OldVal = 
                        _nPMStock._NewVal = _nPMStock._OldVal = Convert.ToDecimal(_oArticulo._Coste_Ultimo_TORBETRO(_Almacen, _Fecha));
                    }
                    else
                    {
                        // The calculation type is switched to stocks before the averages are read.
                        _oArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                        _nPMStock._NewVal = _nPMStock._OldVal = Convert.ToDecimal(_oArticulo._Coste_Medio_stock(_Almacen, _Fecha));
                        _nPMCompra._NewVal = _nPMCompra._OldVal = Convert.ToDecimal(_oArticulo._Coste_Medio_Compra(_Almacen, _Fecha));

                        // IsNullOrEmpty treats a size padded with spaces as filled in, so padded
                        // lines take the per-warehouse last cost. Only a line with both size and
                        // colour empty uses the article's general last cost.
                        if (String.IsNullOrEmpty(_Talla) && String.IsNullOrEmpty(_Color))
                        {
                            _nUltimoCoste._NewVal = _nUltimoCoste._OldVal = _oArticulo._UltimoCoste;
                        }
                        else
                        {
                            decimal lnRetorno;
                            //Calcula el coste del último albarán con unidades, dado el lote si fuera necesario
                            _nUltimoCoste._NewVal = _nUltimoCoste._OldVal = _oArticulo._Coste_Ultimo(out lnRetorno, _Almacen);
                        }
                    }
                }
            }

            #endregion

            #region valores de stock

            /// <summary>
            /// After the base values, the stock update is tagged as an initial document. It gets
            /// the PMStock and PMCompra fields themselves as amounts and the last-cost field as the
            /// extended cost.
            /// </summary>
            public override void _Cargar_Valores_Stock()
            {
                base._Cargar_Valores_Stock();               
                _oUpdateStock._Documento = Update_Stocks._TipoDocumento.Inicial;
                _oUpdateStock._Importe1 = this._nPMStock;
                _oUpdateStock._Importe2 = this._nPMCompra;
                _oUpdateStock._CosteExtendido = this._nUltimoCoste;
            }


            #endregion


            /// <summary>
            /// The snapshot is replaced only during a parent load or a save of this line. At other
            /// times the earlier snapshot stays.
            /// </summary>
            protected internal override void SaveMemento()
            {
                if (this._oStockIni.IsLoading || IsSaving)
                    Memento = new ArticuloStockiniMemento(this);
            }

            #region variables
            /// <summary>
            /// Assigns values by field name through reflection, without going through property
            /// setters, so no immediate save or cost handler runs. Keys that match no field are
            /// ignored. A value of the wrong type makes SetValue throw; the exception is logged and
            /// the loop goes on.
            /// </summary>
            public override void _UpdateSilent(Dictionary<string, object> toValores)
            {
                foreach (var fieldInfo in typeof(ArticuloStockINI).GetFields(
                    BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    if (toValores.ContainsKey(fieldInfo.Name))
                    {
                        try
                        {
                            // Units are taken from the new value of the given ewCampo, and the
                            // current value becomes the old one. A value for _nUnidades that is
                            // not an ewCampo is ignored.
                            if (fieldInfo.Name=="_nUnidades")
                            {
                                var campo = toValores[fieldInfo.Name] as ewCampo;
                                if (campo != null)
                                {
                                    // Actualizamos aqui directamente, de esta forma nos evitamos recalcular stocks
                                    _nUnidades._OldVal = _nUnidades._NewVal;
                                    _nUnidades._NewVal = Convert.ToDecimal(campo._NewVal);
                                }
                            } else fieldInfo.SetValue(this, toValores[fieldInfo.Name]);
                        }
                        catch (Exception e)
                        {
                            DB.Registrar_Error(e);
                        }
                    }
                }
            }

            #endregion

            #region ICloneable Members
            /// <summary>
            /// Copies values into the new values of a parameterless instance. The clone has no
            /// parent, no old values and no memento; the discounts, ASI and flags are not copied.
            /// </summary>
            public object Clone()
            {
                var loClon = new ArticuloStockINI
                {
                    _UsaSeries = this._UsaSeries,
                    _UnidadesConSerie = this._UnidadesConSerie,
                    _UsaLotes = this._UsaLotes,
                    _NombreArticulo = this._NombreArticulo,
                    _Linea = this._Linea,
                    _Escandal = this._Escandal
                };
                loClon._cArticulo._NewVal = this._Articulo;
                loClon._nUnidades._NewVal = this._Unidades;
                loClon._nCajas._NewVal = this._Cajas;
                loClon._nPeso._NewVal = this._Peso;
                loClon._cTalla._NewVal = this._Talla;
                loClon._cColor._NewVal = this._Color;
                // _Coste reads the same field as _UltimoCoste, so the clone gets the last cost.
                loClon._nUltimoCoste._NewVal = this._Coste;
                loClon._nPMStock._NewVal = this._PMStock;
                loClon._nPMCompra._NewVal = this._PMCompra;
                return loClon;
            }
            #endregion

            /// <summary>
            /// Extends the base line snapshot with series units, the three costs, the automatic
            /// flag and the parent's observations, and compares that snapshot against a live line.
            /// </summary>
            internal sealed class ArticuloStockiniMemento : DocStockLineaMemento, IEquatable<ArticuloStockINI>
            {
                private readonly int _UnidadesConSerie;
                private readonly Decimal _PMStock;
                private readonly Decimal _PMCompra;
                private readonly Decimal _UltimoCoste;
                private readonly Boolean _Automatico;
                private readonly string _Observaciones;

                private ArticuloStockiniMemento()
                {
                }

                public ArticuloStockiniMemento(ArticuloStockINI origen) : base(origen)
                {
                    _UnidadesConSerie = origen._UnidadesConSerie;
                    _PMStock = origen._PMStock;
                    _PMCompra = origen._PMCompra;
                    _UltimoCoste = origen._UltimoCoste;
                    _Automatico = origen._Automatico;
                    // Observations belong to the document, so changing them makes every line
                    // compare as different from its snapshot.
                    _Observaciones = origen._oDocumentStock._Observaciones;
                }

                public override bool Equals(IDocStockLinea other)
                {
                    // The general comparison is routed to the typed one; a line of another type
                    // arrives as null.
                    return Equals(other as ArticuloStockINI);
                }

                public bool Equals(ArticuloStockINI other)
                {
                    // All stored fields must match their current values on the line, after the
                    // base comparison. Observations are compared with the parent's current text.
                    return base.Equals(other) &&
                           _UnidadesConSerie.Equals(other._UnidadesConSerie) &&
                           _Automatico.Equals(other._Automatico) &&
                           _PMStock.Equals(other._PMStock) &&
                           _PMCompra.Equals(other._PMCompra) &&
                           _UltimoCoste.Equals(other._UltimoCoste) &&
                           _UltimoCoste.Equals(other._UltimoCoste) &&
                           _Observaciones.Equals(other._oDocumentStock._Observaciones);
                }
            }
        }

    } // Class
    #endregion
}
