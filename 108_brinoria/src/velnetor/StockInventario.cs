/*
 * Loads, edits, saves and deletes stock regularisation documents whose lines live in the GESTION
 * REGULARI table. A document is identified by company, warehouse, document code and date, and all
 * its rows share that key. The document loads rows through _Consulta_Datos and _Where and builds
 * one ArticuloStockInventario per row. Saving queues an operation for each dirty line and runs the
 * queue. Each line then writes its row with an upsert, saves its lots, updates stock and may push
 * its last cost to the article. A memento snapshot is taken only while loading or saving, and line
 * saves compare against it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;
using velnetor.Forms;
using brinoria.ewbase;
using brinoria.lote.Clases;
using brinoria.@global;

namespace velnetor
{
    /// <summary>
    /// Document class whose line type is the nested ArticuloStockInventario, so base-class line
    /// handling works with inventory lines and their stock, purchase and last costs.
    /// </summary>
    public class StockInventario : DocumentStock<StockInventario.ArticuloStockInventario>
    {
        /// <summary>
        /// Document code, the third key column; it is empty after _New.
        /// </summary>
        public string _Documento
        {
            get { return _cDocumento; }
            set { _cDocumento = value; }
        }

        /// <summary>
        /// Fixed report name; assignments are ignored.
        /// </summary>
        public override string _ReportBase
        {
            get { return "stockinventario"; }
            set { }
        }

        /// <summary>
        /// Fixed preview title; assignments are ignored.
        /// </summary>
        public override string _ReportTitlePreview
        {
            get { return "Inventario de Regularización"; }
            set { }
        }

        /// <summary>
        /// Maps each key column name to the property holding its value; a new dictionary is built
        /// on every read.
        /// </summary>
        public override Dictionary<string, string> _Keys
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"EMPRESA", "_Empresa"},
                    {"ALMACEN", "_Almacen"},
                    {"FECHA", "_Fecha"},
                    {"DOCUMENTO", "_Documento"},
                };
            }
        }

        /// <summary>
        /// Backing field for _Documento; starts empty so a new document has an empty code rather
        /// than null.
        /// </summary>
        private string _cDocumento = "";

        #region CONSTRUCTORES

        public StockInventario()
        {
            // The key order EMPRESA, ALMACEN, DOCUMENTO, FECHA matters: _Load splits this string
            // and fills positions 0 to 3 in exactly that order.
            _Clave = _Navegacion._Clave = "EMPRESA,ALMACEN,DOCUMENTO,FECHA";
            // Navigation is limited to the company held in the wc_empresa global at construction
            // time.
            _Navegacion._Condicion = "EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
            _Navegacion._CampoOrdenPrincipal = "FECHA";
            _DataBase = _Navegacion._DataBase = "GESTION";
            _Tabla = _Navegacion._Tabla = "REGULARI";

            _TablaDatos = "REGULARI";
        }

        #endregion

        #region METODOS DE INTERFAZ

        /// <summary>
        /// Adds EJERCICIO, the trimmed wc_any global, to the four key fields of the document.
        /// </summary>
        protected internal override Dictionary<string, object> _ObtenerDiccionarioClavesDocumento()
        {
            return new Dictionary<string, object>
            {
                {"EJERCICIO", Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim()},
                {"EMPRESA", _Empresa},
                {"ALMACEN", _Almacen},
                {"DOCUMENTO", _Documento},
                {"FECHA", _Fecha},
            };
        }

        #endregion

        #region METODOS DE STOCKINICIAL

        /// <summary>
        /// For every distinct document coded MIGRACION, ordered by company, warehouse and date,
        /// rebuilds its initial stock. It always returns true, whatever each document's load or
        /// generation returns.
        /// </summary>
        public bool _AjusteStockInicial()
        {
            DataTable ldtInventario = new DataTable();
            DB.SQLExec(" SELECT DISTINCT empresa, almacen, fecha, documento " +
                " FROM " + DB.SQLDatabase("GESTION", "REGULARI") +
                " WHERE documento = " + DB.SQLString("MIGRACION") +
                " ORDER BY empresa, almacen, fecha ASC ", ref ldtInventario);

            // One header row per distinct key; each inventory is reconstructed from its own rows.
            foreach (DataRow fila in ldtInventario.Rows)
            {
                StockInventario loInventario = new StockInventario() {
                    _Empresa = fila.Field<string>("empresa"),
                    _Almacen = fila.Field<string>("almacen"),
                    _Fecha = fila.Field<DateTime>("fecha"),
                    _Documento = fila.Field<string>("documento")};
                // Loading first is required so the lines exist before the initial stock is
                // generated from them and the data is then released.
                loInventario._Load();
                loInventario._GenerarStockInicial(true);
                loInventario._DescargarDatos();
            }
            return true;
        }

        #endregion


        /// <summary>
        /// Builds a line from an article query row. PMStock and UltimoCoste both come from
        /// COST_ULT, and the two decimal columns pass through ToString, so a DBNull value becomes
        /// an empty string and Convert.ToDecimal throws FormatException.
        /// </summary>
        protected override object NewLineAdd0(DataRow row)
        {
            var oDatosLineaZeroDto = new DatosLineaZeroDTO
            {
                Documento = this,
                CodigoArticulo = row["ARTICULO"].ToString(),
                NombreArticulo = row["NOMBRE"].ToString(),
                Talla = row["TALLA"].ToString(),
                Color = row["COLOR"].ToString(),
                PMCompra = Convert.ToDecimal(row["PMCOMPRA"].ToString()),
                PMStock = Convert.ToDecimal(row["COST_ULT"].ToString()),
                UltimoCoste = Convert.ToDecimal(row["COST_ULT"].ToString()),
            };
            return new ArticuloStockInventario(this, oDatosLineaZeroDto);
        }


        #region METODOS DE INTERFACES

        #region METODOS DE IDOCUMENTSTOCK

        #region GENERALES

        /// <summary>
        /// Refuses deletion when the extended checks report that operations exist on the document's
        /// serial numbers, and stores the message with a refusal suffix. After a successful delete,
        /// each line's article gets its last cost recalculated.
        /// </summary>
        public override bool _Delete()
        {
            string tcMensaje = "Se han realizado operaciones con las series contenidas en el documento. ";

            if (!this.__Comprobaciones_Borrado_Extendido(ref tcMensaje))
            {
                this._Mensaje_Error = tcMensaje + Environment.NewLine + "No se puede borrar.";
                return false;
            }

            var resultado = DeleteOptimizado();
            if (resultado)
            {
                foreach (var linea in _DocumentLineas)
                {
                    DeleteOperation(linea);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Lines without an article are skipped, because there is no article cost to recalculate.
        /// </summary>
        private void DeleteOperation(ArticuloStockInventario linea)
        {
            if(string.IsNullOrWhiteSpace(linea._Articulo)) { return; }

            new brinoria.articulo.Articulo(linea._Articulo, "", "").Calcular_Ultimo_Coste();
        }

        /// <summary>
        /// Builds a text key: the year global, company, warehouse, the document code padded to 15,
        /// then day, month and year without zero padding. For example, day 5 and month 3 give "53"
        /// followed by the year. It returns an empty string when no warehouse is set.
        /// </summary>
        public override string _Obtener_Clave_Documento()
        {
            if (string.IsNullOrWhiteSpace(_Almacen))
            {
                return "";
            }

            // _Fecha.Value throws if the date is null, so callers need a dated document.
            DateTime ldFecha = _Fecha.Value.Date;
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim() + _Empresa + _Almacen + _Documento.PadRight(15) +
                    ldFecha.Day.ToString().Trim() + ldFecha.Month.ToString().Trim() + ldFecha.Year.ToString().Trim();
        }

        /// <summary>
        /// Returns an AND clause for an article query aliased A that leaves out articles already
        /// present on this document, matching company, warehouse, code and date.
        /// </summary>
        public override string _Obtener_Condicion_Configurada()
        {
            return " AND A.CODIGO NOT IN ( select articulo " +
                        "FROM " + DB.SQLDatabase(_Tabla) +
                        " WHERE empresa = " + DB.SQLString(_Empresa) +
                        " AND almacen = " + DB.SQLString(_Almacen) +
                        " AND documento = " + DB.SQLString(_Documento) +
                        " AND fecha = " + DB.SQLString(_Fecha.Value.Date) + ") ";
        }

        /// <summary>
        /// Returns true without writing anything when there is no edit in progress. Otherwise it
        /// runs the Before add-ons, and a false result aborts the save.
        /// </summary>
        public override bool _Save()
        {
            if (_loEnUso == null || !_loEnUso._Editando)
                return true;

            if (!_Addons_Save(TipoExecute.Before))
                return false;

            bool toRet = true;

            // Only lines that have an article and are dirty get queued, so unchanged lines cost
            // nothing.
            foreach (var linea in _DocumentLineas)
            {
                AddSaveOperation(linea);
            }

            // The document subscribes only while the queued operations execute, so it receives the
            // broker's notifications for this save alone.
            _OpereationBroker.Subscribe(this);
            _OpereationBroker.Titulo = "Guardar registros";
            _OpereationBroker._EjecutarOperaciones();
            _OpereationBroker.UnSubscribe(this);

            // The After add-on result is not checked; the method returns true once the operations
            // have run.
            _Addons_Save(TipoExecute.After);

            return toRet;
        }

        /// <summary>
        /// Queues a save operation for one line, which the broker executes later in _Save.
        /// </summary>
        private void AddSaveOperation(ArticuloStockInventario linea)
        {
            if (string.IsNullOrWhiteSpace(linea._Articulo)) { return; }

            if (!linea.IsDirty) { return; }

            _OpereationBroker._AddOperacion(new SaveArticuloStockOp<ArticuloStockInventario>(linea));

        }

        #endregion

        public override void _New()
        {
            // The base reset runs first; the document code is then cleared because it is not part
            // of the base header.
            base._New();
            _Documento = "";
        }

        public override void _Load_Cabecera(DataRow toLin)
        {
            base._Load_Cabecera(toLin);
            // The export date is copied only when the column holds a real DateTime, which skips
            // DBNull and other types.
            if (toLin["exportar"].GetType().ToString().Trim().ToLower() == "system.datetime")
                _dExportar = Convert.ToDateTime(toLin["exportar"]);
        }

        /// <summary>
        /// Selects every REGULARI column plus the article name as NOMBREARTICULO through a left
        /// join, so a line whose article is missing still loads. Rows are sorted by linia, and on
        /// failure the database error is kept in _Error_Message.
        /// </summary>
        public override bool _Consulta_Datos(ref DataTable tdtDatos)
        {
            bool llReturn = DB.SQLExec("SELECT *, ARTICULO.NOMBRE as NOMBREARTICULO FROM " + DB.SQLDatabase(_DataBase, _Tabla) + " " + _Tabla +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON ARTICULO.CODIGO = " + _Tabla + ".ARTICULO " +
                _Where() + " ORDER BY " + _Tabla + ".linia", ref tdtDatos);
            if (!llReturn)
                _Error_Message = DB.Error_Message;
            return llReturn;
        }

        /// <summary>
        /// Loads the header from the first row and one line per row, reports progress to observers,
        /// records the highest line number, then positions navigation on this key. IsLoading stays
        /// set during construction so each line takes its memento.
        /// </summary>
        public override bool _Load()
        {
            int lnProgres;

            IsLoading = true;

            bool llreturn = true;
            DataTable ldtDatos = new DataTable();
            // Company, warehouse and a date from 1950 onwards are required; otherwise nothing is
            // loaded and the result is false.
            if (_Empresa == null || _Almacen == null || _Fecha == null || _Fecha.Value.Year < 1950)
                return false;

            if (!_Addons_Load(TipoExecute.Before)) { return false; }

            llreturn = _Consulta_Datos(ref ldtDatos);

            if (llreturn)
            {
                if (ldtDatos.Rows.Count > 0)
                {
                    _Load_Cabecera(ldtDatos.Rows[0]);
                    // Existing lines are discarded only when the query returned rows, so an empty
                    // result keeps what was in memory.
                    _DocumentLineas.Clear();

                    lnProgres = 0;
                    int lnContRows = 0, lnRowsCount = ldtDatos.Rows.Count;
                    // Each row adds 99/n percent of progress. With 4 rows the step is 24.75, which
                    // gives 25, 50, 74 and 99 after Convert.ToInt32 rounding; 49.5 rounds to the
                    // even 50.
                    decimal ldConstLin = lnRowsCount > 0 ? 99.0m / lnRowsCount : 0;
                    _lisObservadores.ForEach(loEle => { loEle.OnStart(); });
                    foreach (DataRow item in ldtDatos.Rows)
                    {
                        ArticuloStockInventario loLinea = new ArticuloStockInventario(this, item);
                        _DocumentLineas.Add(loLinea);

                        lnContRows++;
                        lnProgres = Convert.ToInt32(lnContRows * ldConstLin);
                        _lisObservadores.ForEach(loEle => { loEle.OnNext(new brinoria.ewbase.ProgresoProceso(this, "Carga de datos", lnProgres)); });
                    }
                    _lisObservadores.ForEach(loEle => { loEle.OnCompleted(); });

                    // Sorting by linia descending puts the highest line number first, and _nLinMax
                    // takes it so new lines are numbered after existing ones.
                    DataRow[] filas = ldtDatos.Select("", "linia DESC");
                    if (filas.Count() != 0)
                    {
                        _nLinMax = Convert.ToInt32(filas[0]["linia"]);
                    }
                    filas = null;
                }
            }
            else
            {
                llreturn = false;
            }

            // The base load runs even when the query failed, and so do the After add-ons.
            base._Load();

            _Addons_Load(TipoExecute.After);

            // The four key values are placed under the names split from the navigation key in its
            // declared order, with the date cut to its day.
            if (_Navegacion._Clave != null)
            {
                Dictionary<string, object> toClave = new Dictionary<string, object>();
                string[] tcSplit = _Navegacion._Clave.Split(',');
                toClave.Add(tcSplit[0], _Empresa);
                toClave.Add(tcSplit[1], _Almacen);
                toClave.Add(tcSplit[2], _Documento);
                toClave.Add(tcSplit[3], _Fecha.Value.Date);
                _Navegacion._GoTo(toClave, true);
            }
            IsLoading = false;

            return llreturn;
        }

        /// <summary>
        /// The inventory form is not opened when wl_normal is false; a message is shown instead,
        /// which the text describes as a consolidated company.
        /// </summary>
        public override void _Show()
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")) == false)
            {
                _MessageBoxDoc("En una empresa consolidada no se puede entrar Inventarios de regularización." + Environment.NewLine + Environment.NewLine + "Opción no disponible.",
                                                        "Inventarios de regularización", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            frmStockInventario loform = new frmStockInventario(this);
            loform._ShowDialog();
        }

        #region MÉTODOS DE SAGEREPORTS

        /// <summary>
        /// Devolverá los datos en base a unos filtros que el módulo ponga en su rdl, y los muestre en el reporting.
        /// </summary>
        /// <param name="tdicParametros"> Diccionario con los filtros  </param>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Adds the document code as wc_Documento to the base report filters.
            Dictionary<string, object> toParam = base._Obtener_Filtros_SageReports(tdicParametros);
            toParam.Add("wc_Documento", _Documento);
            return toParam;
        }

        /// <summary>
        /// Adds decimal pmcompra and pmstock columns that carry the price mask under the Mascara
        /// extended property.
        /// </summary>
        public override void _Report_CreateColumns(ref DataTable tdtLineas)
        {
            base._Report_CreateColumns(ref tdtLineas);
            tdtLineas.Columns.Add("pmcompra", typeof(decimal));
            tdtLineas.Columns["pmcompra"].ExtendedProperties.Add("Mascara", _oMascaraPrecio._Mascara_Net);
            tdtLineas.Columns.Add("pmstock", typeof(decimal));
            tdtLineas.Columns["pmstock"].ExtendedProperties.Add("Mascara", _oMascaraPrecio._Mascara_Net);
        }

        /// <summary>
        /// The line must be an ArticuloStockInventario; any other IDocStockLinea makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public override void _Report_FillExtraLine(ref DataRow tdrLinea, IDocStockLinea toLinea)
        {
            ArticuloStockInventario loLinea = (ArticuloStockInventario)toLinea;
            tdrLinea["pmcompra"] = loLinea._PMCompra;
            tdrLinea["pmstock"] = loLinea._PMStock;
        }

        #endregion

        #endregion

        #endregion


        /// <summary>
        /// The same four-key filter as navigation, with the date compared at day precision. It is
        /// shared by _Consulta_Datos and the document's queries.
        /// </summary>
        protected override string _Where()
        {
            return " Where empresa = " + DB.SQLString(_Empresa) +
                " AND almacen = " + DB.SQLString(_Almacen) +
                " AND documento = " + DB.SQLString(_Documento) +
                " AND fecha = " + DB.SQLString(_Fecha.Value.Date);
        }

        /// <summary>
        /// For a line that uses lots, creates one LoteInventario per lot currently in stock for
        /// that article, warehouse, size and colour. Each copies the line keys and the expiry when
        /// it is not DBNull, and starts with zero units and weight. When the stock table has no
        /// rows, _Lotes is not assigned.
        /// </summary>
        protected override void _Extensiones(IDocStockLinea loDocLin)
        {
            if (loDocLin._UsaLotes)
            {
                DataTable tdtLotes = brinoria.lote.Clases.Lote._Stocklote_Tabla(loDocLin._Articulo, "", loDocLin._Almacen, loDocLin._Talla, loDocLin._Color);
                List<LoteInventario> loLotes = new List<LoteInventario>();
                foreach (DataRow fila in tdtLotes.Rows)
                {
                    var newLot = new LoteInventario();

                    newLot._Empresa = loDocLin._Empresa;
                    newLot._Almacen = loDocLin._Almacen;
                    newLot._Fecha = loDocLin._Fecha;
                    newLot._Documento = loDocLin._Documento;
                    newLot._Articulo = loDocLin._Articulo;
                    newLot._Codigo = Convert.ToString(fila["lote"]);
                    if (fila["caducidad"] != System.DBNull.Value)
                    {
                        newLot._Caducidad = Convert.ToDateTime(fila["caducidad"]);
                    }
                    newLot._Unidades = 0;
                    newLot._Peso = 0;
                    newLot._Talla = loDocLin._Talla;
                    newLot._Color = loDocLin._Color;

                    loLotes.Add(newLot);
                    ((ArticuloStockInventario)loDocLin)._Lotes = loLotes;
                }
            }
        }

        /// <summary>
        /// After the base insert, a line that has an article gets its default values and costs
        /// through the override of _Cargar_Valores_Por_Defecto_Articulo.
        /// </summary>
        public override ArticuloStockInventario _AddLinea(ArticuloStockInventario toDocLinea, int tnInserLinea = -1)
        {
            var toRet = base._AddLinea(toDocLinea, tnInserLinea);
            if (!string.IsNullOrWhiteSpace(toRet._Articulo))
            {
                new brinoria.articulo.Articulo(toRet._Articulo, toRet._Talla, toRet._Color);
                toRet._Cargar_Valores_Por_Defecto_Articulo();
            }
            return toRet;
        }


        /// <summary>
        /// Inventory line holding stock cost, purchase cost and last cost as ewCampo old/new pairs.
        /// Setting a cost to a different value saves the line immediately.
        /// </summary>
        public class ArticuloStockInventario : DocumentStockLinea, IDocumentLineaOperable, IDocumentLinea
        {
            #region METODOS INTERFACE IDOCSTOCKLINEA

            #region PROPIEDADES DE IDOCSTOCKLINEA

            /// <summary>
            /// Parent document; the constructors that take a document set it, and DoSave and the
            /// query builders read it directly.
            /// </summary>
            private StockInventario _oStockInv;

            /// <summary>
            ///     Getter de el DocumentoStock asociado a la línea del documento.
            /// </summary>
            public StockInventario _StockINV
            {
                // If no parent was set, a new empty StockInventario is created and kept, so the
                // getter never returns null.
                get
                {
                    if (_oStockInv == null)
                    {
                        _oStockInv = new StockInventario();
                    }
                    return _oStockInv;
                }
                set => _oStockInv = value;
            }

            /// <summary>
            ///     Coste aplicado al Stock.
            /// </summary>
            public decimal _PMStock
            {
                get
                {
                    // A null value is replaced by 0 on read, so the getter always yields a
                    // decimal.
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
                    // The current value becomes the old one before the assignment, so _Changed
                    // compares the two latest values and a save happens only on a real change.
                    _nPMStock._OldVal = _nPMStock._NewVal;
                    _nPMStock._NewVal = value;

                    if (_nPMStock._Changed()) { _Save(); }

                    string tcMensaje = string.Empty;
                    // The extended cost handler runs on every assignment, changed or not, and
                    // after any save.
                    this.__Gestion_Delegada_Ext_Coste(value, ref tcMensaje);
                }
            }

            /// <summary>
            ///     Coste aplicado a la Compra (Si es un Inventario de venta, no se utiliza ese campo).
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
                    _nPMCompra._OldVal = _nPMCompra._NewVal;
                    _nPMCompra._NewVal = value;

                    // Unlike _PMStock, this setter calls no extended cost handler.
                    if (_nPMCompra._Changed()) { _Save(); }
                }
            }


            /// <summary>
            /// Last cost; it shares _nUltimoCoste with _Coste, but this setter does not call the
            /// extended cost handler.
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
                    _nUltimoCoste._OldVal = _nUltimoCoste._NewVal;
                    _nUltimoCoste._NewVal = value;

                    if (_nUltimoCoste._Changed()) { _Save(); }
                }
            }

            /// <summary>
            /// The base cost maps to the last cost field. On a change, the extended cost handler
            /// runs before the save.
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
                        string tcMensaje = string.Empty;
                        this.__Gestion_Delegada_Ext_Coste(value, ref tcMensaje);
                        _Save();
                    }
                }
            }


            /// <summary>
            /// Loaded from PMSTOCK, with old and new set equal so a fresh line does not appear
            /// changed.
            /// </summary>
            protected internal ewCampo _nPMStock = new ewCampo();
            protected internal ewCampo _nPMCompra = new ewCampo();

            /// <summary>
            /// Loaded from COST_ULT; both _UltimoCoste and _Coste read and write it.
            /// </summary>
            protected internal ewCampo _nUltimoCoste = new ewCampo();

            /// <summary>
            /// Lot details for the line; null means there are no lots to save.
            /// </summary>
            protected internal List<LoteInventario> _oLotes = null;

            /// <summary>
            /// Listado de lotes, los setters se utilizarán cuando se cargue la línea para no perder la referencia con el arraylist.
            /// </summary>
            public List<LoteInventario> _Lotes
            {
                get { return _oLotes; }
                set { _oLotes = value; }
            }

            #endregion

            #region METODOS DE IDOCUMENTLINEA

            #region PROPIEDADES DE IDOCUMENTLINEA

            /// <summary>
            /// Both the document code and the number come from the parent's _Documento.
            /// </summary>
            public override string _Documento => _StockINV._Documento;

            public override string _Numero => _StockINV._Documento;
            #endregion

            #endregion

            /// <summary>
            /// The price always reflects the stock cost; assignments are ignored.
            /// </summary>
            public decimal _Precio
            {
                get { return this._PMStock; }
                set { }
            }

            public decimal _Dto1 { get; set; }

            public decimal _Dto2 { get; set; }

            public decimal _Dto3 { get; set; }

            public decimal _Dto4 { get; set; }

            public decimal _Dto5 { get; set; }

            public decimal _Dto6 { get; set; }

            /// <summary>
            /// Entry number written to the ASI column; it starts empty and the DataRow constructor
            /// overwrites it.
            /// </summary>
            private string _cAsi = string.Empty;

            /// <summary>
            /// Asignar el número de asiento predefijado que se utilizara en la anotación de asientos de stocks.
            /// </summary>
            public string _Asi
            {
                get { return this._cAsi; }
                set { this._cAsi = value; }
            }

            #endregion

            #region CONSTRUCTORES

            public ArticuloStockInventario()
            {

            }

            /// <summary>
            /// New blank line with all three costs at zero and the memento taken from that state.
            /// </summary>
            public ArticuloStockInventario(StockInventario toStockInv) : base(toStockInv)
            {
                _oStockInv = toStockInv;
                _nPMStock._NewVal = _nPMStock._OldVal = 0.0m;
                _nPMCompra._NewVal = _nPMCompra._OldVal = 0.0m;
                _nUltimoCoste._NewVal = _nUltimoCoste._OldVal = 0.0m;
                SaveMemento();
            }

            /// <summary>
            /// Line read from a REGULARI row. Old and new values come from ASI, PMSTOCK, PMCOM and
            /// COST_ULT, so a just-loaded line matches its memento.
            /// </summary>
            public ArticuloStockInventario(StockInventario toStockInv, DataRow tdrItem) : base(toStockInv, tdrItem)
            {
                _oStockInv = toStockInv;
                this._Asi = Convert.ToString(tdrItem["ASI"]);
                _nPMStock._NewVal = _nPMStock._OldVal = Convert.ToDecimal(tdrItem["PMSTOCK"]);
                _nPMCompra._NewVal = _nPMCompra._OldVal = Convert.ToDecimal(tdrItem["PMCOM"]);
                _nUltimoCoste._NewVal = _nUltimoCoste._OldVal = Convert.ToDecimal(tdrItem["COST_ULT"]);
                SaveMemento();
            }

            /// <summary>
            /// The article code goes on the article object before the defaults are loaded, so the
            /// costs come from that article. Size and colour are set after that call.
            /// </summary>
            public ArticuloStockInventario(StockInventario toStockInv, string tcArticulo, string tcTalla, string tcColor) : base(toStockInv)
            {
                _oStockInv = toStockInv;
                this._oArticulo._Codigo = tcArticulo;
                _Cargar_Valores_Por_Defecto_Articulo();

                this._cArticulo._NewVal = tcArticulo;
                this._cTalla._NewVal = tcTalla;
                this._cColor._NewVal = tcColor;
                SaveMemento();
            }


            /// <summary>
            /// Line built from an article query row. Lot usage is decided by the article's lot
            /// setting at the document date, which needs the base document to be set.
            /// </summary>
            public ArticuloStockInventario(StockInventario toStockInv, DatosLineaZeroDTO datos) : base(toStockInv)
            {
                _oStockInv = toStockInv;

                _cArticulo._NewVal = datos.CodigoArticulo;
                _cNombreArticulo = datos.NombreArticulo;
                _cTalla._NewVal = datos.Talla;
                _cColor._NewVal = datos.Color;
                _nPMStock._NewVal = _nPMStock._OldVal = datos.PMStock;
                _nPMCompra._NewVal = _nPMCompra._OldVal = datos.PMCompra;
                _nUltimoCoste._NewVal = _nUltimoCoste._OldVal = datos.UltimoCoste;

                _oArti._Codigo = datos.CodigoArticulo;
                this._UsaLotes = _oArti._Con_Lotes(this._oDocumentStock._Fecha);

                SaveMemento();
            }


            #endregion

            #region METODOS DE DOCSTOCKLINEA

            /// <summary>
            /// Saves with the upsert query, so the row is inserted or updated depending on whether
            /// its line key exists.
            /// </summary>
            public override bool _Save()
            {
                return DoSave(ObtenerQuery_Save);
            }

            /// <summary>
            /// Saves with the plain insert, for callers that know the row is new.
            /// </summary>
            public bool _SaveNew()
            {
                return DoSave(ObtenerQuery_SaveNew);
            }

            /// <summary>
            /// Runs the save steps in order. A read-only document fails, a clean line succeeds
            /// without writing, and a running zero-articles operation skips the save. Otherwise the
            /// query runs and the lots get this line number and are saved. When there is an article
            /// and units are non-zero, the stock is updated and field changes are committed. On
            /// failure the database error goes to the parent document.
            /// </summary>
            private bool DoSave(Func<string> saveQueryGenerator)
            {
                bool llreturn = false;
                if (_oStockInv._Solo_Lectura) { return false; }
                
                if (!this.IsDirty) { return true; }

                if (OperacionArticulosZeroEnCurso)
                {
                    Trace.WriteLineIf(Debugger.IsAttached, "Skip SAVE " + this._Articulo, "Detalle");
                    return true;
                }

                // IsSaving lets SaveMemento take a snapshot after a successful write.
                IsSaving = true;

                // The generated SQL is first passed through ToConcatenableQuery before execution.
                if (DB.SQLExec(UtilesStocks.ToConcatenableQuery(saveQueryGenerator())))
                {
                    if (_Lotes != null)
                    {
                        foreach (LoteInventario loLote in _Lotes)
                        {
                            loLote._Linia = _Linea;
                            loLote._Save();
                        }
                    }

                    //Actualizacion del coste del articulo
                    if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo) && _Unidades != 0)
                    {
                        // Stock is updated before the field values are committed, so the update
                        // uses the line's pending changes.
                        ActualizarStocks();

                        _cArticulo._Update();
                        _cTalla._Update();
                        _cColor._Update();
                        _nUnidades._Update();
                        _nCajas._Update();
                        _nPeso._Update();
                        _nPMCompra._Update();
                        _nPMStock._Update();

                        // The article's last cost is updated when its last purchase date is not
                        // later than the line date, when it has no last purchase date, or when
                        // both size and colour are filled. A later purchase on a line missing size
                        // or colour keeps the current cost.
                        if (_oArticulo._FechaUltimaCompra <= this._Fecha || !(_oArticulo._FechaUltimaCompra != null && (string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color))))
                        {
                            _oArticulo._Actualizar_Coste(_UltimoCoste, true);
                            _oArticulo._Actualizar_Coste_TablaUltimosCostes(_UltimoCoste, _Almacen);
                        }
                    }

                    llreturn = true;
                }
                else
                {
                    _oStockInv._Mensaje_Error = DB.Error_Message;
                    llreturn = false;
                }

                // The snapshot is retaken only after a successful write, so a failed save leaves
                // the line dirty.
                if (llreturn) { SaveMemento(); }

                IsSaving = false;
                return llreturn;
            }


            /// <summary>
            /// Builds an IF EXISTS script keyed by company, warehouse, code, date and linia that
            /// runs the update when the row exists and the insert otherwise. When the query is not
            /// empty, the lots are also saved while it is built, before it is executed.
            /// </summary>
            public string ObtenerQuery_Save()
            {
                var condicionWhere = " WHERE empresa = " + DB.SQLString(_oStockInv._Empresa) +
                             " AND almacen = " + DB.SQLString(_oStockInv._Almacen) +
                             " AND documento = " + DB.SQLString(_oStockInv._Documento) +
                             " AND fecha = " + DB.SQLString(_oStockInv._Fecha.Value.Date) +
                             " AND linia = " + DB.SQLString(_Linea);

                var query = " IF EXISTS " + Environment.NewLine +
                            " ( SELECT empresa FROM " + DB.SQLDatabase("GESTION", _oStockInv._Tabla) + condicionWhere + " ) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                                ObtenerQuery_SaveExisting() + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE " + Environment.NewLine +
                            " BEGIN" + Environment.NewLine +
                                ObtenerQuery_SaveNew() + Environment.NewLine +
                            " END ";

                query = UtilesStocks.ToConcatenableQuery(query);

                if (!string.IsNullOrEmpty(query) && _Lotes != null)
                {
                    foreach (var loteInventario in _Lotes)
                    {
                        loteInventario._Linia = _Linea;
                        loteInventario._Save();
                    }
                }

                return query;
            }


            /// <summary>
            /// Insert for one row. FECHASTOCK and OBSERVACIONES come from the document header and
            /// the rest from the line, each value formatted by DB.SQLString.
            /// </summary>
            public string ObtenerQuery_SaveNew()
            {
                return " Insert Into " + DB.SQLDatabase("GESTION", _oStockInv._Tabla) + Environment.NewLine +
                               " (EMPRESA, ALMACEN, DOCUMENTO, FECHA, FECHASTOCK, OBSERVACIONES, ARTICULO, UNIDADES, " +
                               " LINIA, PMSTOCK, PMCOM, COST_ULT, TALLA, COLOR, PESO, CAJAS, ESCANDAL, ASI) " + Environment.NewLine +
                                " Values(" + DB.SQLString(_oStockInv._Empresa) +
                               ", " + DB.SQLString(_oStockInv._Almacen) +
                               ", " + DB.SQLString(_oStockInv._Documento) +
                               ", " + DB.SQLString(_oStockInv._Fecha.Value.Date) +
                               ", " + DB.SQLString(_oStockInv._FechaStock) +
                               ", " + DB.SQLString(_oStockInv._Observaciones) +
                               ", " + DB.SQLString(_Articulo) +
                               ", " + DB.SQLString(_Unidades) +
                               ", " + DB.SQLString(_Linea) +
                               ", " + DB.SQLString(_PMStock) +
                               ", " + DB.SQLString(_PMCompra) +
                               ", " + DB.SQLString(_UltimoCoste) +
                               ", " + DB.SQLString(_Talla) +
                               ", " + DB.SQLString(_Color) +
                               ", " + DB.SQLString(_Peso) +
                               ", " + DB.SQLString(_Cajas) +
                               ", " + DB.SQLString(_Escandal) +
                               ", " + DB.SQLString(_Asi) + ")" + Environment.NewLine;
            }


            /// <summary>
            /// Update of the row matching the five-part key. It rewrites quantity, cost, size,
            /// colour, notes and entry fields, stamps MODIFIED with the local time, and never
            /// changes the key columns.
            /// </summary>
            public string ObtenerQuery_SaveExisting()
            {
                var condicionWhere = " WHERE empresa = " + DB.SQLString(_oStockInv._Empresa) +
                                     " AND almacen = " + DB.SQLString(_oStockInv._Almacen) +
                                     " AND documento = " + DB.SQLString(_oStockInv._Documento) +
                                     " AND fecha = " + DB.SQLString(_oStockInv._Fecha.Value.Date) +
                                     " AND linia = " + DB.SQLString(_Linea);

                return " Update " + DB.SQLDatabase("GESTION", _oStockInv._Tabla) + " Set ARTICULO = " + DB.SQLString(_Articulo) +
                               ",  UNIDADES = " + DB.SQLString(_Unidades) +
                               ",  PMSTOCK = " + DB.SQLString(_PMStock) +
                               ",  PMCOM = " + DB.SQLString(_PMCompra) +
                               ",  COST_ULT = " + DB.SQLString(_UltimoCoste) +
                               ",  CAJAS = " + DB.SQLString(_Cajas) +
                               ",  PESO = " + DB.SQLString(_Peso) +
                               ",  TALLA = " + DB.SQLString(_Talla) +
                               ",  COLOR = " + DB.SQLString(_Color) +
                               ",  OBSERVACIONES = " + DB.SQLString(_oStockInv._Observaciones) +
                               ",  ESCANDAL = " + DB.SQLString(_Escandal) +
                               ",  ASI = " + DB.SQLString(_Asi) +
                               ",  MODIFIED = " + DB.SQLString(DateTime.Now) + " " +
                               condicionWhere;
            }

            /// <summary>
            /// Clears any earlier database error, so only errors from this delete are reported on
            /// the document. On success the line leaves the parent's list. When it has an article,
            /// the stock is recalculated as if the line had no units, the last cost is
            /// recalculated, and the result of the extended delete becomes the return value.
            /// </summary>
            public override bool _Delete()
            {
                bool lbReturn = true;
                if (!string.IsNullOrWhiteSpace(DB.Error_Message))
                {
                    DB.Error_Message = "";
                }
                lbReturn = base._Delete();
                if (lbReturn)
                {
                    _StockINV._DocumentLineas.Remove(this);
                }
                else if (!string.IsNullOrWhiteSpace(DB.Error_Message))
                {
                    _StockINV._Mensaje_Error = DB.Error_Message;
                }

                if (lbReturn && _oArticulo != null && !string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                {
                    // Units go to null and boxes and weight to 0 before ActualizarStocks, so the
                    // stock update takes away this line's contribution.
                    _nUnidades._NewVal = null;
                    _nCajas._NewVal = 0;
                    _nPeso._NewVal = 0;
                    ActualizarStocks();
                    _oArticulo.Calcular_Ultimo_Coste();
                    lbReturn = this.__Delete_Extendido();
                }

                return lbReturn;
            }

            /// <summary>
            /// Runs the base defaults, then recalculates the line costs for the current article.
            /// </summary>
            public override void _Cargar_Valores_Por_Defecto_Articulo()
            {
                base._Cargar_Valores_Por_Defecto_Articulo();

                _AsignarCosteLinea();
            }

            /// <summary>
            /// Opens the size and colour selector. The first selected row reuses this line and each
            /// later row adds a new line with its own units; every one is validated, costed,
            /// reviewed and saved.
            /// </summary>
            public override bool _Show_Unidades_Tallas_Colores(bool tlForzar = false)
            {
                DataTable tdtDatos = null;
                bool llReturn = true;
                bool llUtilizarXDefecto;

                var lfrmUtcs = new brinoria.formul.Forms.frmUnidadesTallasColores(_oArticulo, out llUtilizarXDefecto) { _TrabajarConUnidadesACero = true };
                // The dialog is shown only when the selector reports it should be used by default.
                // Otherwise tdtDatos stays null and the old values are restored below.
                if (llUtilizarXDefecto)
                {
                    lfrmUtcs._Talla = _Talla;
                    lfrmUtcs._Color = _Color;
                    lfrmUtcs._Unidades = _Unidades;
                    lfrmUtcs._ShowDialog();

                    if (lfrmUtcs.DialogResult == DialogResult.OK)
                    {
                        tdtDatos = lfrmUtcs._Tallas_Colores_Sel;
                    }
                    else if (string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color))
                    {
                        // Cancelling while size or colour is empty fails with a message and
                        // restores the previous units.
                        _oDocumentStock._Mensaje_Error = "Es necesario indicar una Talla y un Color";
                        this._nUnidades._NewVal = this._nUnidades._OldVal;
                        return false;
                    }
                }

                if (tdtDatos != null && tdtDatos.Rows.Count > 0)
                {
                    var primerClon = (ArticuloStockInventario)null;
                    var esClonPredefinido = true;

                    foreach (DataRow fila in tdtDatos.Rows)
                    {
                        // Trimmed and padded to the document's field lengths; these values are
                        // used for added lines, while the first row is written to this line
                        // unpadded.
                        string lctalla = fila["talla"].ToString().Trim().PadRight(_oDocumentStock._nLongTalla);
                        string lccolor = fila["color"].ToString().Trim().PadRight(_oDocumentStock._nLongColor);
                        decimal lnCosteMedioCompra = 0.0m, lnCosteMedio = 0.0m, lnCosteUltimo = 0.0m;
                        bool llEsMateriaPrima = false;
                        string tcMensaje = string.Empty;

                        // If validation fails on the first row, this line is emptied to zero units
                        // with no size or colour. The flag is still cleared, so the next row
                        // creates a new line rather than reusing this one.
                        if (esClonPredefinido)
                        {
                            this._cColor._NewVal = this._oArticulo._Color = fila["color"].ToString();
                            this._cTalla._NewVal = this._oArticulo._Talla = fila["talla"].ToString();
                            this._nUnidades._NewVal = Convert.ToDecimal(fila["unidades"]);

                            if (this._llTorbetro)
                            {
                                if (!this._Validar_Articulo(ref lnCosteUltimo, ref lnCosteMedio, ref lnCosteMedioCompra, ref llEsMateriaPrima, ref tcMensaje, "", _Linea))
                                {
                                    this._nUnidades._NewVal = 0;
                                    this._cColor._NewVal = this._oArticulo._Color = "";
                                    this._cTalla._NewVal = this._oArticulo._Talla = "";
                                    esClonPredefinido = false;
                                    continue;
                                }
                            }

                            this._AsignarCosteLinea();
                            // Here the flag is true, so lot review runs only when tlForzar is
                            // true. For added lines the argument is always false, so lot
                            // assignment always runs for lines that use lots.
                            this._Revisar_Unidades_Asignadas_Tallas_Colores(esClonPredefinido && !tlForzar);
                            this._Cargar_Valores_Stock();
                            this._Save();
                            esClonPredefinido = false;
                        }
                        else
                        {
                            // Adds a line at the end and fills it with the article, units, size
                            // and colour, with both prices at zero.
                            var oClon = primerClon = this._oDocumentStock._AddLinea(-1);

                            oClon._Add(this._oArticulo._Codigo, Convert.ToDecimal(fila["unidades"]), lctalla, lccolor, 0.0m, 0.0m);

                            if (this._llTorbetro)
                            {
                                if (!oClon._Validar_Articulo(ref lnCosteUltimo, ref lnCosteMedio, ref lnCosteMedioCompra, ref llEsMateriaPrima, ref tcMensaje, "", oClon._Linea))
                                {
                                    // An added line that fails validation is deleted from the
                                    // document and the next row is processed.
                                    oClon._oDocumentStock._DeleteLinea(oClon);
                                    continue;
                                }
                            }

                            oClon._AsignarCosteLinea();
                            oClon._Revisar_Unidades_Asignadas_Tallas_Colores(esClonPredefinido && !tlForzar);
                            oClon._Cargar_Valores_Stock();
                            oClon._Save();
                        }
                    }

                    llReturn = true;
                }
                else
                {
                    // Null means no selection, so the previous values come back. An empty
                    // selection clears size, colour and units. Both cases return false.
                    if (tdtDatos == null)
                    {
                        this._cColor._NewVal = this._cColor._OldVal;
                        this._cTalla._NewVal = this._cTalla._OldVal;
                        this._nUnidades._NewVal = this._nUnidades._OldVal;
                    }
                    else
                    {
                        this._cColor._NewVal = "";
                        this._cTalla._NewVal = "";
                        this._nUnidades._NewVal = 0;
                    }

                    llReturn = false;
                }
                return llReturn;
            }

            /// <summary>
            /// With the wl_torbetro setting, both stock and purchase cost take the TORBETRO last cost.
            /// Otherwise the costs are the average stock and purchase costs at the line's date and
            /// warehouse. Old values are set equal to the new ones, so a recalculated cost does not
            /// by itself mark the line as changed.
            /// </summary>
            public void _AsignarCosteLinea()
            {
                // Does nothing when the line has no article code.
                if (!string.IsNullOrWhiteSpace(this._oArticulo._Codigo))
                {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        _nPMStock._NewVal = _nPMStock._OldVal = _nPMCompra._OldVal = _nPMCompra._NewVal = Convert.ToDecimal(_oArticulo._Coste_Ultimo_TORBETRO(_Almacen, _Fecha));
                    }
                    else
                    {
                        _oArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                        // The stock calculation type is set first so the average stock cost uses
                        // stock figures for this warehouse and line date.
                        _nPMStock._NewVal = _nPMStock._OldVal = Convert.ToDecimal(_oArticulo._Coste_Medio_stock(_Almacen,_Fecha));
                        _nPMCompra._NewVal = _nPMCompra._OldVal = Convert.ToDecimal(_oArticulo._Coste_Medio_Compra(_Almacen, _Fecha));
                      
                        // With neither size nor colour, the article's stored last cost is used.
                        // Otherwise it is calculated for the warehouse and the factor is
                        // discarded.
                        if (string.IsNullOrEmpty(this._Talla) && string.IsNullOrEmpty(this._Color))
                            _nUltimoCoste._NewVal = _nUltimoCoste._OldVal = _oArticulo._UltimoCoste;
                        else
                        {
                            decimal ldFactor;
                            _nUltimoCoste._NewVal = _nUltimoCoste._OldVal = _oArticulo._Coste_Ultimo(out ldFactor, this._Almacen, null, "", true);
                        }
                    }
                }
            }

            /// <summary>
            /// Fills the stock update as a regularisation. Importe1 carries the stock cost,
            /// Importe2 the purchase cost and the extended cost the last cost. StockCero is true
            /// and the client is empty.
            /// </summary>
            public override void _Cargar_Valores_Stock()
            {
                base._Cargar_Valores_Stock();
                _oUpdateStock._Documento = Update_Stocks._TipoDocumento.Regulari;
                _oUpdateStock._Importe1 = _nPMStock;
                _oUpdateStock._Importe2 = _nPMCompra;
                _oUpdateStock._CosteExtendido = _nUltimoCoste;
                _oUpdateStock._StockCero = new ewCampo(true);
                _oUpdateStock._Cliente = new ewCampo("");
            }

            /// <summary>
            /// A snapshot is taken only while the parent is loading or the line is saving. At other
            /// times the existing memento, and so the dirty state, is kept.
            /// </summary>
            protected override internal void SaveMemento()
            {
                if (this._oStockInv.IsLoading || this.IsSaving)
                {
                    Memento = new ArticuloStockInventarioMemento(this);
                }
            }

            /// <summary>
            /// Lot assignment runs only for lines that use lots and only outside the first pass.
            /// The units then take the quantity the lot assignment decided.
            /// </summary>
            protected override void _Revisar_Unidades_Asignadas_Tallas_Colores(bool tlPrimera)
            {
                if (_UsaLotes && !tlPrimera)
                {
                    LoteDocStockInventario loLote = new LoteDocStockInventario() {_ewUnidades = _nUnidades};
                    loLote._Iniciar_Asignacion_Lotes(this, true, false);
                    _nUnidades._NewVal = loLote._ewUnidades._NewVal;
                }
            }

            /// <summary>
            /// Stock validation is switched off for inventory lines; every change of units is
            /// accepted.
            /// </summary>
            public override bool _Validar_Stock(decimal tnUnidadesAnt, decimal tnUnidadesAct, string tcMensaje = "")
            {
                return true;
            }

            /// <summary>
            /// Assigns values by field name through reflection over non-public instance fields,
            /// without triggering property setters or saves. Keys that match no field are ignored,
            /// and an exception on one field is logged and the loop continues.
            /// </summary>
            public override void _UpdateSilent(Dictionary<string, object> toValores)
            {
                foreach (var loFld in typeof(ArticuloStockInventario).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                {
                    if (toValores.ContainsKey(loFld.Name))
                    {
                        try
                        {
                            // Units are not replaced with the given ewCampo. Its new value is
                            // copied in, and the previous new value becomes the old one. A value
                            // that is not an ewCampo is ignored.
                            if (loFld.Name == "_nUnidades")
                            {
                                var lnUni = toValores[loFld.Name] as ewCampo;
                                if (lnUni != null)
                                {
                                    _nUnidades._OldVal = _nUnidades._NewVal;
                                    _nUnidades._NewVal = Convert.ToDecimal(lnUni._NewVal);
                                }
                            }
                            else
                            {
                                loFld.SetValue(this, toValores[loFld.Name]);
                            }
                        }
                        catch (Exception ex)
                        {
                            DB.Registrar_Error(ex);
                        }
                    }
                }
            }

            #endregion
        }


        /// <summary>
        /// Snapshot of a line used to detect changes. Beyond the base fields it holds units with
        /// serials, the three costs and the parent document's observations.
        /// </summary>
        internal sealed class ArticuloStockInventarioMemento : DocStockLineaMemento, IEquatable<ArticuloStockInventario>
        {
            private readonly int _UnidadesConSerie;
            private readonly decimal _PMStock;
            private readonly decimal _PMCompra;
            private readonly decimal _UltimoCoste;
            private readonly string _Observaciones;

            private ArticuloStockInventarioMemento() { }

            public ArticuloStockInventarioMemento(ArticuloStockInventario origen) : base(origen)
            {
                _UnidadesConSerie = origen._UnidadesConSerie;
                _PMStock = origen._PMStock;
                _PMCompra = origen._PMCompra;
                _UltimoCoste = origen._UltimoCoste;
                // Observations belong to the document, so changing the header notes makes every
                // line's comparison fail.
                _Observaciones = origen._oDocumentStock._Observaciones;
            }

            /// <summary>
            /// A non-inventory line casts to null and is handed to the typed comparison.
            /// </summary>
            public override bool Equals(IDocStockLinea other)
            {
                return Equals(other as ArticuloStockInventario);
            }

            public bool Equals(ArticuloStockInventario other)
            {
                // Equal only when the base fields, serial units, all three costs and the document
                // observations all match the live line.
                return
                    base.Equals(other) &&
                    _UnidadesConSerie.Equals(other._UnidadesConSerie) &&
                    _PMStock.Equals(other._PMStock) &&
                    _PMCompra.Equals(other._PMCompra) &&
                    _UltimoCoste.Equals(other._UltimoCoste) &&
                    _Observaciones.Equals(other._oDocumentStock._Observaciones);
            }
        }
    }
}
