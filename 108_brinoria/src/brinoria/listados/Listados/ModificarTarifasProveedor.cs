/*
 * Lists one supplier's purchase references (referpro rows joined with article, family, currency
 * and supplier data) in an editable grid where the reference, price, discounts, exchange rate and
 * expenses can be changed. The user then saves the selected rows or applies a bulk change to them.
 * _DataTable runs the query and corrects the cost columns; the cell-enter, validating and
 * value-changed handlers remember the prior value, reject bad input and recalculate the cost on
 * the original result row and in the grid. "Actualizar" writes each selected row through Articulo,
 * recalculates article tariffs and moves the _orig baselines forward. "ModificacionMasiva" asks
 * for a field and a rule, then sets grid cells so the value-changed handling recalculates each
 * row. _lModificado links editing to the unsaved-changes prompt shown when the results form
 * closes.
 */
using brinoria.articulo;
using static brinoria.articulo.Tarifa.Recalcular;
using brinoria.clientes;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.listados.Forms;
using brinoria.objetos;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listado para modificar las tarifas de proveedor de los artículos
    /// </summary>
    public class ModificarTarifasProveedor : Clases.Listados
    {
        #region Atributos.

        /// <summary>
        /// Company currency code, read from the global variable wc_moneda. It is compared with each
        /// row's currency and with the configured currency to decide whether the exchange-rate
        /// columns are shown.
        /// </summary>
        private string _cDivisaEmpresa = string.Empty;
        /// <summary>
        /// Number of discount columns shown, dto1 up to dtoN. The constructor replaces this default
        /// of 2 with the global wn_cAlbDtos, and every loop that builds discount column names runs
        /// up to this count.
        /// </summary>
        private int _nColumnasDtos = 2;
        /// <summary>
        /// Price masks keyed by currency code. The constructor seeds it with the company currency,
        /// and MascaraPrecioDivisa adds other currencies the first time they are needed, so a
        /// Divisa is built at most once per code.
        /// </summary>
        private Dictionary<string, ewMascara> _dictMascaraImporte = new Dictionary<string, ewMascara>();
        /// <summary>
        /// Set by _SetColumnMasks: the decimals of the configured currency's price mask when
        /// exchange columns are shown, otherwise 0.
        /// </summary>
        private int _nDecimalesMascaraPrecio;
        /// <summary>
        /// Percentage mask applied to every discount column and whose decimal count is handed to
        /// the cell evaluator.
        /// </summary>
        private ewMascara _oMascaraTPC;
        /// <summary>
        /// Fixed six-decimal mask built by MascaraCambio, whose .NET format string is applied to
        /// the cambio column.
        /// </summary>
        private ewMascara _oMascaraCambio;
        /// <summary>
        /// Company sale-price mask, used for the price columns when no exchange rate is shown.
        /// </summary>
        private ewMascara _oMascaraPrecio;
        /// <summary>
        /// Editable column names mapped to captions. The grid receives this map through
        /// _EditableColumns, and membership in it decides whether a value change recalculates the
        /// cost.
        /// </summary>
        private Dictionary<string, string> _dictColumnasEditables = new Dictionary<string, string>();
        /// <summary>
        /// Discount-only subset of the editable columns, passed to the cell evaluator.
        /// </summary>
        private Dictionary<string, string> _dictColumnasEditablesDtos = new Dictionary<string, string>();
        /// <summary>
        /// Reference text taken on cell enter or accepted by the last validation; the editor is
        /// reset to it when a new reference is too long.
        /// </summary>
        private string _cValorActualReferencia = string.Empty;
        /// <summary>
        /// Set on any change to a column whose name is longer than three characters, cleared when
        /// the selected rows are saved, and checked when the results form closes.
        /// </summary>
        private bool _lModificado = false;
        /// <summary>
        /// Numeric cell value taken on cell enter; written back into the editor when price or
        /// expense validation fails.
        /// </summary>
        private decimal _nValorActualCelda = 0;
        #endregion Atributos.

        #region Constructores.

        /// <summary>
        /// Marks the listing as operative, then reads the global settings and builds the masks and
        /// the editable-column maps.
        /// </summary>
        public ModificarTarifasProveedor()
        {
            _ListadoOperativo = true;
            _nColumnasDtos = Convert.ToInt16(@global.EW_GLOBAL._GetVariable("wn_cAlbDtos"));
            _cDivisaEmpresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_moneda"));
            _oMascaraPrecio = new ewMascara(@global.EW_GLOBAL._GetMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
            // The company currency must be read first because it is the key here; rows in that
            // currency then get the company price mask without building a Divisa.
            _dictMascaraImporte.Add(_cDivisaEmpresa, _oMascaraPrecio);
            _oMascaraTPC = new ewMascara(@global.EW_GLOBAL._GetMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
            MascaraCambio();
            ColumnasEditables();
        }

        #endregion Constructores.

        #region Listado.

        /// <summary>
        /// Metodo que devuelve un datatable con el resultado del listado
        /// </summary>
        /// <returns></returns>
        public override DataTable _DataTable()
        {
            // Returned empty if the query fails.
            DataTable loDatatable = new DataTable();


            // Each editable field is selected twice, once under its own name and once with an
            // _orig suffix; the _orig copies are the baseline that RestablecerValorInicial
            // compares against. Table columns dto4 to dto7 are aliased dto3 to dto6 so the grid
            // has consecutive dto1..dto6 names. r.coste is read as both coste and divisa_coste
            // until RefreshCosteInicial corrects them. Because a.baja = 0 is tested after a LEFT
            // JOIN, references with no matching article are dropped too.
            if (DB.SQLExec(string.Concat("SELECT r.articulo, r.proveedor, p.nombre as nombre_proveedor, r.talla ,r.color, ",
                                        "r.referencia, r.pcompra, r.dto1, r.dto2, r.dto4 as dto3, r.dto5 as dto4, r.dto6 as dto5, r.dto7 as dto6, r.gasto, ",
                                        "r.coste AS divisa_coste, r.cambio, r.coste, r.moneda As cod_divisa, r.fecha_ult,",
                                        Divisa._ObtenerSqlDivisa("m", "divisa"),
                                        ", a.codigo, a.nombre as nomarticulo, a.marca, a.familia, a.baja, a.fecha_ult as fecha_venta, a.peso, a.tipo_pvp, a.unicaja, f.nombre as nombrefam, m.preuventa as mascara, m.decimales, ",
                                        "r.referencia As referencia_orig, r.pcompra AS pcompra_orig, r.dto1 AS dto1_orig, r.dto2 AS dto2_orig, r.dto4 AS dto3_orig, r.dto5 AS dto4_orig, r.dto6 AS dto5_orig, r.dto7 AS dto6_orig, r.gasto AS gasto_orig, r.coste AS divisa_coste_orig, r.cambio AS cambio_orig, r.coste AS coste_orig ",
                                        "FROM ", DB.SQLDatabase("referpro"), " AS r ",
                                        "LEFT JOIN ", DB.SQLDatabase("articulo"), " AS a ON a.codigo=r.articulo ",
                                        "LEFT JOIN ", DB.SQLDatabase("familias"), " AS f ON a.familia=f.codigo ",
                                        "LEFT JOIN ", DB.SQLDatabase("moneda"), " AS m ON r.moneda=m.codigo ",
                                        "LEFT JOIN ", DB.SQLDatabase("proveed"), " AS p ON p.codigo=r.proveedor ",
                                        "WHERE a.baja = 0 ",
                                        _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "p", "codigo"),
                                        _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia"),
                                        _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia"),
                                        _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca"),
                                        _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "codigo"),
                                        _DivisaConfig.ObtenerFiltroDivisa("moneda", "r"),
                                        " ORDER BY a.nombre"), ref loDatatable))
            {
                // Cost columns are recalculated only when the query succeeded.
                RefreshCosteInicial(ref loDatatable);
            }

            return loDatatable;
        }


        /// <summary>
        /// Metodo para validar al generar el listado
        /// </summary>
        /// <returns></returns>
        public override bool _Valid()
        {
            //Comprobamos que el filtro de proveedores esté informado.
            if (string.IsNullOrWhiteSpace(_Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "p", "codigo")))
            {
                // An empty proveedor fragment means no supplier filter was chosen; the message
                // travels back in _Error_Message together with the false result.
                this._Error_Message = "Debe seleccionar un proveedor para consultar las tarifas.";
                return false;
            }

            return true;
        }

        protected override _TipoListado _ModuloListado
        {
            get
            {
                // Places this listing in the purchasing module.
                return _TipoListado.Compras;
            }
        }
        #endregion Listado.

        #region Botones de navegacion.

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // Single row-level button; its key "Articulo" is the one handled by _Navigate.
                return new Dictionary<string, string>
                {
                    { "Articulo", "Ver artículo" }
                 };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                // These keys must match the cases in _NavigateChecks, where they start the save
                // and the bulk change.
                return new Dictionary<string, string>
                {
                    { "Actualizar", "Actualizar" }
                   ,{ "ModificacionMasiva", "Modificación masiva" }
                 };
            }
        }

        /// <summary>
        /// Evento que se lanza en los botones de navegacion con registros sleccionados
        /// </summary>
        /// <param name="tcKeyNavigate"></param>
        /// <param name="trRowList"></param>
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            // Keys other than these two get only the base handling below.
            switch (tcKeyNavigate)
            {
                case "Actualizar":

                    ActualizarReferencias(trRowList);
                    break;

                case "ModificacionMasiva":

                    ModificacionMasiva(trRowList);
                    break;
            }

            // The base handler runs after the local action, for every key.
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }

        /// <summary>
        /// Evento que se lanza en los botones de navegacion sin registros seleccionados
        /// </summary>
        /// <param name="tcKeyNavigate"></param>
        /// <param name="trRowList"></param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
            if (tcKeyNavigate == "Articulo")
            {
                // Opens the article screen for the row's ARTICULO value; any other key does
                // nothing here.
                _Navegar(Pantalla.Articulo, new List<string>() { Convert.ToString(trRowList["ARTICULO"]) });
            }
        }

        #endregion Botones de navegacion.

        #region reporting

        public override List<string> _ReportColumns
        {
            get
            {
                // The entity definitions are rebuilt on each read. They tie the articulo,
                // proveedor, talla and color columns to their code tables in the GESTION and
                // COMUNES databases.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                _dicDefEntidades.Add("articulo", new Clases.DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "ARTICULO",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                _dicDefEntidades.Add("proveedor", new Clases.DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "PROVEED",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                _dicDefEntidades.Add("talla", new Clases.DefEntidad()
                {
                    _DB = "COMUNES",
                    _Tabla = "TALLAS",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                _dicDefEntidades.Add("color", new Clases.DefEntidad()
                {
                    _DB = "COMUNES",
                    _Tabla = "COLORES",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                // Fixed leading columns. The discount columns follow: with _nColumnasDtos = 3 this
                // adds dto1, dto2 and dto3, and dto4 to dto6 stay out of the report.
                List<string> loRes = new List<string>() { "articulo", "nomarticulo", "referencia", "talla", "color", "pcompra", "divisa" };

                for (int i = 1; i <= _nColumnasDtos; i++)
                {
                    loRes.Add(NombreColumnaDescuento(i));

                }

                loRes.AddRange(new List<string>() { "gasto", "divisa_coste" });
                // The cambio column is included only when another currency can appear, as decided
                // by PresentarCambio.
                if (PresentarCambio())
                {
                    loRes.AddRange(new List<string>() { "cambio" });
                }
                loRes.AddRange(new List<string>() { "coste", "fecha_ult", "fecha_venta" });

                loRes.AddRange(new List<string> { "divisa_coste" });

                return loRes;
            }
        }

        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            // Whatever list the caller passes, the base method receives only divisa_coste as the
            // column to hide.
            base._SetVisibilityColumns(new List<string> { "divisa_coste" });
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The caption dictionary passed in is replaced by this fixed set before it reaches the
            // base method.
            tldTranslate = new Dictionary<string, string>
                                {
                                     {"articulo","artículo" }
                                    ,{"nomarticulo","Definición" }
                                    ,{ "proveedor","Proveedor" }
                                    ,{ "pcompra","Tarifa"}
                                    ,{ "coste","Coste"}
                                    ,{ "cambio","Cambio"}
                                    ,{ "divisa_coste","Coste Divisa"}
                                    ,{ "fecha_ult","Última compra"}
                                    ,{"dto3","Dto. 3" }
                                    ,{"dto4","Dto. 4" }
                                    ,{"dto5","Dto. 5" }
                                    ,{"dto6","Dto. 6" }
                                    ,{"gasto","Gastos" }
                                    ,{ "fecha_venta","Última venta"}
                                 };

            bool lPresentarCambio = PresentarCambio();
            // Exposes the exchange-rate decision to the report as the special filter
            // llPresentarCambio.
            _AddFilterReport("llPresentarCambio", lPresentarCambio.ToString(), FilterReportBase.TypeFilter.Especial);

            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnMasks()
        {
            base._SetColumnMasks();

            // Mask string for the configured currency, applied to the tariff, expense and
            // currency-cost columns.
            string cMascara = _DivisaConfig._DivisaMascaraPrecio;
            ewMascara oMascara = null;
            // With exchange shown, the price columns use the configured currency's mask and its
            // decimals; otherwise they use the company price mask, and the decimals are recorded
            // as 0.
            if (PresentarCambio())
            {
                oMascara = new ewMascara(_DivisaConfig._DivisaMascaraPrecio);
                _nDecimalesMascaraPrecio = oMascara._Num_Decimales;
            }
            else
            {
                oMascara = _oMascaraPrecio;
                _nDecimalesMascaraPrecio = 0;
            }

            for (int i = 1; i <= _nColumnasDtos; i++)
            {
                // Every discount column up to _nColumnasDtos gets the percentage mask.
                AddMascaraColumnaResultados(NombreColumnaDescuento(i), _Mascara_TPC, this._oMascaraTPC, true);
            }

            // Tariff and expenses are marked as line masks; coste takes its format string from
            // _Mascara_Precios but shares the same mask object.
            AddMascaraColumnaResultados("pcompra", cMascara, oMascara, true, true);
            AddMascaraColumnaResultados("gasto", cMascara, oMascara, true, true);
            AddMascaraColumnaResultados("coste", _Mascara_Precios, oMascara, true, false);
            AddMascaraColumnaResultados("divisa_coste", cMascara, oMascara, true, false);

            // cambio uses the six-decimal format string but carries the price mask object chosen
            // above.
            AddMascaraColumnaResultados("cambio", _oMascaraCambio._Mascara_Net, oMascara, true, false);
        }
        #endregion

        #region Properties
        public override string _ReportFile
        {
            get
            {
                return "tarifas_modificacion_masiva.report";
            }
        }

        public override FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }
            set
            {
                base._FormListadoResultados = value;

                if (_FormListadoResultados != null)
                {
                    _FormListadoResultados.FormClosing += new FormClosingEventHandler(FormListadoResultados_FormClosing);
                }
            }
        }

        public override Dictionary<string, string> _EditableColumns
        {
            get
            {
                // Returns the map built in ColumnasEditables, the set the grid lets the user edit.
                return _dictColumnasEditables;
            }
            set
            {
                base._EditableColumns = value;
            }
        }


        #endregion Properties



        #region Editar columnas.

        /// <summary>
        /// Cuando se cambia el valor de la columna
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="editColum"></param>
        public override void _EditColumnsCellValueChanged(object sender, ref EditColumnEventArgs editColum)
        {
            // Column names of three characters or fewer are ignored; every editable column name is
            // longer.
            string cNombreColumnaActual = editColum._CampoColumna;
            if (cNombreColumnaActual.Length > 3)
            {
                bool lCorrespondeCambioCampoReferencia = _dictColumnasEditables.ContainsKey(cNombreColumnaActual);

                // Any change to a column name longer than three characters marks the screen as
                // modified, even when the cost is not recalculated.
                _lModificado = true;
                // The reference text does not enter the cost, so only numeric editable columns
                // trigger RefreshCoste.
                if (lCorrespondeCambioCampoReferencia && cNombreColumnaActual != "referencia")
                {
                    RefreshCoste(sender, editColum);
                }

            }

        }

        /// <summary>
        /// Cuando se valida el valor de la columna
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="editColum"></param>
        public override void _EditColumnsCellValidating(object sender, ref EditColumnEventArgs editColum)
        {
            //llamamos al codigo padre
            base._EditColumnsCellValidating(sender, ref editColum);

            string cNombreColumnaActual = editColum._CampoColumna;
            gridViewList loGrid = (gridViewList)sender;

            switch (cNombreColumnaActual)
            {
                case "referencia":
                    {
                        if (editColum._FormattedValue != null)
                        {
                            // The reference is checked after trimming; for example, 27 characters
                            // with two trailing spaces counts as 25 and is accepted.
                            string cReferencia = Convert.ToString(editColum._FormattedValue).Trim();
                            if (cReferencia.Length > 25)
                            {
                                ErrorValidating(sender, "La longitud máxima de la referencia es de 25 caracteres.", _cValorActualReferencia, ref editColum);
                                return;
                            }
                            // An accepted reference becomes the value to restore if a later edit
                            // of this cell is rejected.
                            _cValorActualReferencia = cReferencia;
                        }
                    }
                    break;

                case "pcompra":
                case "gasto":
                    {
                        string cMensaje = "";

                        // Tariff and expenses are checked only when an exchange rate is shown,
                        // against the price mask of the row's own currency.
                        if (PresentarCambio())
                        {
                            ewMascara oMascara = MascaraPrecioDivisa(editColum);
                            if (!FUNCTIONS._ValidateNumber(Convert.ToString(editColum._FormattedValue), oMascara, ref cMensaje) && !string.IsNullOrWhiteSpace(cMensaje))
                            {
                                oMascara = new ewMascara(_DivisaConfig._DivisaMascaraPrecio);
                                // The restored value is the value from cell enter, rounded to the
                                // configured currency's decimals; for example, 12.34567 with 2
                                // decimals shows as 12.35.
                                ErrorValidating(sender, cMensaje, Convert.ToString(decimal.Round(_nValorActualCelda, oMascara._Num_Decimales)), ref editColum);
                            }
                        }
                    }
                    break;

            }
        }

        public override void _EditColumnsCellEnter(object sender, ref EditColumnEventArgs editColum)
        {
            // Records the value before editing, so validation can put it back: text for the
            // reference, a decimal for other columns, with empty text or 0 when the cell had no
            // value.
            if (editColum._CampoColumna == "referencia")
            {
                if (editColum._OriginalValue != null)
                {
                    _cValorActualReferencia = Convert.ToString(editColum._OriginalValue);
                }
                else
                {
                    _cValorActualReferencia = string.Empty;
                }
            }
            else
            {
                if (editColum._OriginalValue != null)
                {
                    _nValorActualCelda = Convert.ToDecimal(editColum._OriginalValue);
                }
                else
                {
                    _nValorActualCelda = 0;
                }
            }
        }

        /// <summary>
        /// Metodo que crea un evaluador de celdas personalizado.Este evaluador deberá contener implementadas las reglas de
        /// colores de toda la aplicación
        /// </summary>
        /// <returns></returns>
        public override IEvaluadorCelda _GetEvaluadorCeldaPersonalizado()
        {
            DataTable loDttMascaras = new DataTable();
            // Groups the original rows by currency code and keeps, for each currency, the largest
            // mask string and decimal count, plus a mask object built from that mask string.
            var loMascaras = from r in _ResultadoOriginal.AsEnumerable()
                             group r by r.Field<string>("cod_divisa") into g
                             select (new
                             {
                                 Cod_divisa = g.Key,
                                 Max_mascara = g.Max(max => max.Field<string>("mascara")),
                                 Max_decimales = g.Max(x => x.Field<int>("decimales")),
                                 oMascara = new ewMascara(Convert.ToString(g.Max(max => max.Field<string>("mascara"))))

                             });

            loDttMascaras = loMascaras.__CopyToDataTable();

            Dictionary<string, object> loDicMascaras = new Dictionary<string, object>();
            foreach (DataRow loMascara in loDttMascaras.Rows)
            {
                // Keyed by the trimmed currency code, so the evaluator can find each row's
                // currency mask row.
                loDicMascaras.Add(Convert.ToString(loMascara["Cod_divisa"]).Trim(), loMascara);
            }

            // The evaluator receives this listing, the editable and discount column maps, the
            // per-currency masks and the percentage decimals, so it can colour edited cells.
            return new EvalCeldaPersModificarTarifasProveedor(this, _dictColumnasEditables, loDicMascaras, _dictColumnasEditablesDtos, _oMascaraTPC._Num_Decimales);
        }
        #endregion Editar columnas.

        #region Métodos para completar los datos.

        /// <summary>
        /// Writes the mask string, mask object and line flag into the result column's extended
        /// properties. Columns missing from _Resultados are left alone, and with tlMascara false
        /// any existing Mascara string is kept.
        /// </summary>
        private void AddMascaraColumnaResultados(string tcColumna, string tcMascara, ewMascara toMascara, bool tlMascara = true, bool tlMascaraLineal = false)
        {
            if (_Resultados.Columns.Contains(tcColumna))
            {
                if (tlMascara)
                {
                    _Resultados.Columns[tcColumna].ExtendedProperties["Mascara"] = tcMascara;
                }
                _Resultados.Columns[tcColumna].ExtendedProperties["_oMascara"] = toMascara;
                _Resultados.Columns[tcColumna].ExtendedProperties["_lMascaraLineal"] = tlMascaraLineal;
            }
        }

        private string NombreColumnaDescuento(int tnDtos)
        {
            // Builds the discount column name from its number, for example 3 gives "dto3",
            // matching the SQL aliases.
            return "dto" + Convert.ToString(tnDtos).TrimEnd();
        }
        #endregion Métodos para completar los datos.

        #region metodos generales. 

        /// <summary>
        /// Inicializa las columnas editables del grid.
        /// </summary>
        private void ColumnasEditables()
        {
            // All six discount columns are listed regardless of _nColumnasDtos; the names match
            // the query aliases.
            this._dictColumnasEditables = new Dictionary<string, string>
                                    {
                                         {"referencia","Referencia" }
                                        ,{ "pcompra","Tarifa"}
                                        ,{"dto1","Dto. 1" }
                                        ,{"dto2","Dto. 2" }
                                        ,{"dto3","Dto. 3" }
                                        ,{"dto4","Dto. 4" }
                                        ,{"dto5","Dto. 5" }
                                        ,{"dto6","Dto. 6" }
                                        ,{ "cambio","Cambio"}
                                        ,{ "gasto","Gastos"}
                                     };

            this._dictColumnasEditablesDtos = new Dictionary<string, string>
                                    {
                                        {"dto1","Dto. 1" }
                                        ,{"dto2","Dto. 2" }
                                        ,{"dto3","Dto. 3" }
                                        ,{"dto4","Dto. 4" }
                                        ,{"dto5","Dto. 5" }
                                        ,{"dto6","Dto. 6" }
                                     };
        }

        private void MascaraCambio()
        {
            // Exchange-rate mask with six decimals and a range of plus or minus 999999.999999.
            _oMascaraCambio = new ewMascara();
            _oMascaraCambio._Num_Decimales = 6;
            _oMascaraCambio._Rango_Min = -999999.999999m;
            _oMascaraCambio._Rango_Max = 999999.999999m;
            _oMascaraCambio._Mascara_Net = "#,#0.000000";
        }

        private bool PresentarCambio()
        {
            // True when every currency is listed, or when one specific currency is chosen and it
            // is not the company currency. For example, with company currency A, a specific
            // currency B gives true and a specific currency A gives false.
            return _DivisaConfig._DivisaTodas || (_DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != _cDivisaEmpresa);
        }

        private decimal CurrrentCellConvertToDecimal(DataGridViewCell toCell)
            {
            decimal nValor=0;
                // A DBNull cell reads as 0.
                if (toCell.Value != DBNull.Value)
                {
                    nValor = Convert.ToDecimal(toCell.Value);
                }
            return nValor;
            }       

        private void ErrorValidating(object sender, string tcMensaje, string tcOldValue, ref EditColumnEventArgs editColum)
        {
            // An empty message leaves the edit alone. Otherwise the message is shown under the
            // form title, validation is cancelled and the editor text is reset to tcOldValue.
            if (!string.IsNullOrWhiteSpace(tcMensaje))
            {
                gridViewList loGrid = (gridViewList)sender;

                FUNCTIONS._MessageBox(tcMensaje, _FormListadoResultados.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                editColum._Cancel = true;
                loGrid.EditingControl.Text = tcOldValue;
            }
        }

        private DataRow DataRowOriginal(int tnIdS50)
        {
            DataRow loDataRow = null;

            // Finds the original result row whose _ids50 matches; it returns null when there is
            // none and the first match when there are several.
            List<DataRow> loResDataRows = _ResultadoOriginal.AsEnumerable()
                                            .Where(l => l.Field<int>("_ids50") == tnIdS50).ToList();
            if (loResDataRows != null && loResDataRows.Count() > 0)
            {
                loDataRow = loResDataRows.First();
            }

            return loDataRow;
        }

        /// <summary>
        /// Actualiza los datos referpro de los productos seleccionados
        /// </summary>
        /// <param name="tdrReferenciasArticulo">Listado de productos seleccionados (DataRows)</param>
        private void ActualizarReferencias(DataRow[] tdrReferenciasArticulo)
        {
            //Se resetea la variable por si se ha modificado el grid anteriormente, hay que preguntar si desea guardar los cambios.
            _lModificado = false;

            //Lista de artículos seleccionados.
            List<IArticuloPrecio> loArticulosPrecio = new List<IArticuloPrecio>();

            //Realizamos el proceso de actualización.
            using (Articulo loArticulo = new Articulo())
            {
                foreach (DataRow loReferencia in tdrReferenciasArticulo)
                {
                    // Each selected grid row becomes a ReferenciaArticulo that carries its edited
                    // values.
                    ReferenciaArticulo loReferenciaArticulo = new ReferenciaArticulo(loReferencia, true);
                    loReferenciaArticulo._Divisa = Convert.ToString(loReferencia["cod_divisa"]); //Necesario para actualizar el coste, coste_divisa y cambio.
                    // Persists this reference through the shared Articulo instance, one row at a
                    // time.
                    loArticulo._Actualizar_Referpro(loReferenciaArticulo, false);

                    //Necesario para no modificar las tarifas.
                    IArticuloPrecio loArticulo_Precio = new ArticuloPrecio();
                    // Collects the article code so its tariff prices can be recalculated after
                    // every reference is saved.
                    loArticulo_Precio._Articulo = Convert.ToString(loReferencia["articulo"]);
                    loArticulo._Talla = Convert.ToString(loReferencia["talla"]);
                    loArticulo._Color = Convert.ToString(loReferencia["color"]);

                    loArticulosPrecio.Add(loArticulo_Precio);
                }
            }

            //Recalculamos precios tarifas artículos (PARA QUE NO MODIFIQUE LAS TARIFAS).
            FUNCTIONS._RecalcularPreciosTarifas(loArticulosPrecio
                                                , TipoCalculoPreciosTarifa.Automatico, true);

            // The same list is recalculated a second time in semi-automatic mode, after the
            // automatic pass.
            FUNCTIONS._RecalcularPreciosTarifas(loArticulosPrecio
                                                , TipoCalculoPreciosTarifa.SemiAutomatico, true);


            // After saving, the saved values become the new baselines so the changed-cell marking
            // clears.
            RestablecerColores(tdrReferenciasArticulo);

            //Mostramos mensaje resultado de la actualización.
            FUNCTIONS._MessageBox("Se han actualizado las tarifas de proveedor de los artículos seleccionados.",
                "Actualización masiva de tarifas", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void RestablecerColores(DataRow[] tdrReferenciasArticulo)
        {
            // The grid is looked up by its control name; if it is missing, the baselines stay
            // unchanged but the refresh below still runs.
            gridViewList loGrid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");

            if (loGrid != null)
            {
            tdrReferenciasArticulo.ToList().ForEach(toRow =>
            {
                // Resets the reference, tariff, expenses, exchange rate and each shown discount
                // column.
                RestablecerValorInicial(loGrid, toRow, "referencia");
                RestablecerValorInicial(loGrid, toRow, "pcompra");
                RestablecerValorInicial(loGrid, toRow, "gasto");
                RestablecerValorInicial(loGrid, toRow, "cambio");

                for (int i = 1; i <= _nColumnasDtos; i++)
                {
                    RestablecerValorInicial(loGrid, toRow, NombreColumnaDescuento(i));
                }
            });
            }
            //Refrescamos grid para que se actualice el color de las celdas.
            RefreshGrid();
        }

        private void RestablecerValorInicial(gridViewList toGrid, DataRow toRow, string tcColumna)
        {

            // Only columns present in the grid are reset.
            if (toGrid.Columns.Contains(tcColumna))
            {
                bool lResult = false;
                string cColumnaOriginal = tcColumna + "_orig";

                // The reference is compared as text; the other columns are compared as decimals
                // against their _orig copies.
                if (tcColumna == "referencia")
                {
                    lResult = Convert.ToString(toRow[cColumnaOriginal]) != Convert.ToString(toRow[tcColumna]);
                }
                else
                {
                    lResult = Convert.ToDecimal(toRow[cColumnaOriginal]) != Convert.ToDecimal(toRow[tcColumna]);
                }

                if (lResult)
                {
                    int nIdRow = Convert.ToInt32(toRow["_ids50"]);

                    // The current value becomes the new baseline, both in the grid row and in
                    // _ResultadoOriginal. The code uses _ids50 as the row's position in
                    // _ResultadoOriginal.
                    toRow[cColumnaOriginal] = toRow[tcColumna];

                    _ResultadoOriginal.Rows[nIdRow][cColumnaOriginal] = toRow[tcColumna];

                    int nColumn = toGrid.Columns[tcColumna].Index;

                    if (nColumn >= 0 && nIdRow >= 0)
                    {
                        // The key is the column index and the row id, each padded to 10
                        // characters; for example, column 7 and row 42 give "7         42
                        // ". The form stores the new initial value of that cell under this key.
                        string cCodRowColumn = nColumn.ToString().PadRight(10) + nIdRow.ToString().PadRight(10);
                        _FormListadoResultados._SetValueDicValIniTo(cCodRowColumn, toRow[tcColumna]);
                    }
                }
            }
        }

        private void RefreshGrid()
        {
            // Looks up the grid by name and repaints it only if it is found, so cell colours
            // follow the new baselines.
            gridViewList loGrid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");

            if (loGrid != null)
            {
                loGrid.Refresh();
            }
        }

        private void ModificacionMasiva(DataRow[] trRowList)
        {
            // With no rows in the result, no dialog is opened.
            if (_ResultadoOriginal.Rows.Count == 0)
            {
                return;
            }

            // The dialog receives the selected rows and returns the field, the rule and the value.
            frmModificacionMasivaReferenciasProveedor loFrmMasivo = new frmModificacionMasivaReferenciasProveedor(trRowList);
            loFrmMasivo._ShowDialog();

            // The change is applied only when the dialog was accepted; the dialog is closed in
            // either case.
            if (loFrmMasivo._Aceptar)
            {
                //Actualizar.
                ActualizacionMasivaReferencias(loFrmMasivo._CampoAModificar, loFrmMasivo._AplicarComo, loFrmMasivo._Valor, trRowList);
            }

            loFrmMasivo.Close();
        }

        private void ActualizacionMasivaReferencias(string tcCampoDatoAModificar, string tcAplicarComo, decimal tnValor, DataRow[] tdrReferencias)
        {
            frmProgreso loExeProgreso = new frmProgreso();
            // One progress step per selected row; the window closes even when the grid or the
            // column is missing.
            loExeProgreso._ValorMaximo = tdrReferencias.Count();
            loExeProgreso._Show();

            gridViewList loGrid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            if (loGrid != null)
            {
                // The bulk change applies only to a field that is a grid column.
                if (loGrid.Columns.Contains(tcCampoDatoAModificar))
                {
                    int nColumnIndexModificar = loGrid.Columns[tcCampoDatoAModificar].Index;
                    foreach (DataRow loReferencia in tdrReferencias)
                    {
                        //Obtenemos valor campo referencia (o)
                        decimal nValorCampo = Convert.ToDecimal(loReferencia[tcCampoDatoAModificar]);

                        decimal nNuevoValor = 0;

                        //metodo que recibe campo, agt o final o porcentaje, valor --> Devolver 
                        nNuevoValor = AplicarActualizacionMasivaReferencias(nValorCampo, tcAplicarComo, tnValor);

                        // _ids50 identifies the row in the grid, since the selected DataRows and
                        // the grid rows are matched through it.
                        int nIdS50Referencia = Convert.ToInt32(loReferencia["_ids50"]);

                        //Actualizamos el datatable original , y también el datagrid
                        RefreshValueGrid(loGrid, nNuevoValor, nColumnIndexModificar, nIdS50Referencia);

                        loExeProgreso._PerformStep();
                    }
                }
            }

            loExeProgreso.Close();
        }

        private void RefreshValueGrid(gridViewList toGridViewList, decimal tnNuevoValor, int tnColumnIndexModificar, int tnIds50)
        {
            // The grid row is found by its _ids50. Setting the cell value raises the normal
            // value-changed handling, which recalculates cost and marks the screen as modified.
            foreach (DataGridViewRow loGridRow in toGridViewList.Rows)
            {
                DataRowView loView = loGridRow.DataBoundItem as DataRowView;
                if (loView != null && Convert.ToInt32(loView.Row["_ids50"]) == tnIds50)
                {
                    // Only the first grid row with this id is changed.
                    loGridRow.Cells[tnColumnIndexModificar].Value = tnNuevoValor;
                    break;
                }
            }
        }

        private decimal AplicarActualizacionMasivaReferencias(decimal tnValorCampo, string tcAplicarComo, decimal tnValor)
        {
            decimal nNuevoCampo = tnValorCampo;

            // The rule text must match exactly; any other text leaves the value unchanged. For
            // example, with a field value of 80: percentage 10 gives 80 + 8 = 88, amount -5 gives
            // 75, and value 50 gives 50.
            switch (tcAplicarComo)
            {
                case "Aplicar como porcentaje":
                    nNuevoCampo = nNuevoCampo + (nNuevoCampo * (tnValor / 100));
                    break;

                case "Aplicar como importe":
                    nNuevoCampo = nNuevoCampo + tnValor;
                    break;

                case "Aplicar como valor":
                    //Rewrite con el nuevo valor.
                    nNuevoCampo = tnValor;
                    break;

                default:
                    break;
            }

            return nNuevoCampo;
        }

        private void FormListadoResultados_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only after an edit made since the last save. Answering No cancels
            // the close, and Yes closes the form and drops the unsaved edits.
            if (_lModificado && FUNCTIONS._MessageBox("Los cambios realizados en las tarifas de compra no han sido actualizados." + Environment.NewLine + Environment.NewLine +
                         "Si cierra la pantalla los cambios realizados no se actualizarán." + Environment.NewLine + Environment.NewLine + "¿Desea cerrar la pantalla actual?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Devuelve la mascara asociada a la divisa de la referpro de la fila.
        /// </summary>
        /// <param name="editColum"></param>
        /// <returns>Mascara</returns>
        private ewMascara MascaraPrecioDivisa(EditColumnEventArgs editColum)
        {
            // The row's currency comes from the original result row whose _ids50 equals the edited
            // row's _RowId.
            string cCodDivisa = Convert.ToString(DataRowOriginal(editColum._RowId)["cod_divisa"]);

            if (!_dictMascaraImporte.ContainsKey(cCodDivisa))
            {
                // On a cache miss, the currency's price mask is read once through Divisa and kept
                // for later edits.
                Divisa loDivisa = new Divisa(cCodDivisa);
                _dictMascaraImporte.Add(cCodDivisa, loDivisa._MascaraPrecioVenta);
            }

            return _dictMascaraImporte[cCodDivisa];
        }

        /// <summary>
        /// Actualiza el valor inicial del coste en el datatable.
        /// </summary>
        /// <param name="tdtDatatable">Datatable con el resultado del listado</param>
        private void RefreshCosteInicial(ref DataTable tdtDatatable)
        {
            // For each row, _CosteDiv is the cost in the row's currency. A row counts as foreign
            // when its currency code is non-blank and differs from the company currency.
            decimal nCoste = 0;
            string cDivisa = string.Empty;
            bool lDivisaReferenciaDistinta = false;

            foreach(DataRow loRow in tdtDatatable.Rows)
            {
                ReferenciaArticulo loReferenciaArticulo = new ReferenciaArticulo(loRow, true);
                cDivisa = Convert.ToString(loRow["cod_divisa"]);
                loReferenciaArticulo._Divisa = cDivisa;
                nCoste = loReferenciaArticulo._CosteDiv;
                lDivisaReferenciaDistinta = _cDivisaEmpresa != cDivisa && !string.IsNullOrWhiteSpace(cDivisa);

                // Rows are updated when the computed cost differs from the stored coste, or when
                // the row is foreign. divisa_coste takes the currency cost; coste takes _Coste for
                // foreign rows and the currency cost otherwise. Company-currency rows whose cost
                // already matches keep the query values, where divisa_coste equals coste.
                if (nCoste != Convert.ToDecimal(loRow["coste"]) | lDivisaReferenciaDistinta)
                {
                    loRow["divisa_coste"] = nCoste;

                    if (lDivisaReferenciaDistinta)
                    {
                        loRow["coste"] = loReferenciaArticulo._Coste;
                    }
                    else
                    {
                        loRow["coste"] = nCoste;
                    }
                }
            }
        }

            private void RefreshCoste(object sender, EditColumnEventArgs editColum)
        {
            string cDivisa = string.Empty;
            gridViewList loGrid = (gridViewList)sender;
            // The edited value is read from the grid cell and also written into the matching
            // original result row, so the recalculation sees it.
            int nRowIndex = loGrid.CurrentCell.RowIndex;

            DataRow trRowActive = DataRowOriginal(editColum._RowId);

            // The stored cost is read before the edit is applied, so the recalculated cost can be
            // compared with it.
            decimal nCosteOriginal = Convert.ToDecimal(trRowActive["coste"]);
            decimal nValorCampo = Convert.ToDecimal(loGrid.Rows[editColum._RowIndex].Cells[editColum._ColumnIndex].Value);

            if (trRowActive.Table.Columns.Contains(editColum._CampoColumna))
            {
                trRowActive[editColum._CampoColumna] = Convert.ToDecimal(nValorCampo);
            }

            // The cost is recomputed from the updated original row with that row's currency.
            ReferenciaArticulo loRecalculado = new ReferenciaArticulo(trRowActive, true);
            cDivisa = Convert.ToString(trRowActive["cod_divisa"]);
            loRecalculado._Divisa = cDivisa;
            decimal nCoste = loRecalculado._Coste;

            // Nothing else changes when the edit leaves the cost unchanged.
            if (nCoste != nCosteOriginal)
            {
                trRowActive["coste"] = nCoste;

                int nColumnCosteIndex = loGrid.Columns["coste"].Index;
                // A pending edit is committed before other cells of the same row are written.
                if (loGrid.IsCurrentCellDirty)
                {
                    loGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }

                loGrid.Rows[editColum._RowIndex].Cells[nColumnCosteIndex].Value = nCoste;


                // divisa_coste is updated in the grid and in the original row only when the grid
                // has that column.
                if (loGrid.Columns.Contains("divisa_coste"))
                {
                    int nColumnIndex = loGrid.Columns["divisa_coste"].Index;
                    loGrid.Rows[editColum._RowIndex].Cells[nColumnIndex].Value = loRecalculado._CosteDiv;
                    trRowActive["divisa_coste"] = loRecalculado._CosteDiv;
                }

            }
        }
        #endregion métodos generales. 
    }
}
