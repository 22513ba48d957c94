/*
 * Builds a lot-by-lot stock inventory listing. _DataTable turns a start-of-period date, an
 * optional cut-off date and the user's filters into SQL filter text, then asks Lote._Stocklote for
 * stock that includes deposits. It groups the rows per warehouse, article, size, colour and lot,
 * keeps either the groups with negative totals or those with positive totals depending on an
 * option, and joins them with article names. It then computes each row's importe from its cost and
 * passes the result to __Agrupar keyed by article or by lot. The lot configuration read when the
 * instance is created drives the report title, the expiry filter and which option controls are
 * shown or relabelled.
 */
using brinoria.db;
using brinoria.global;
using brinoria.listados.Clases;
using brinoria.lote.Clases;
using brinoria.objetos;
using brinoria.reports;
using velnetor;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.CodeDom;
using System.Windows.Forms;

namespace gardenix.trazabilidad.Negocio.Listados
{
    /// <summary>
    /// Each override supplies one part of the listing to the Listados base; the fields below carry
    /// state between those overrides.
    /// </summary>
    public class LotesInventario : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Lot configuration read once when the instance is created; its _Definicion,
        /// _Sin_Caducidad and _Coste_Lote are used by the title, the expiry filter and the option
        /// controls.
        /// </summary>
        brinoria.global.LotesConfig _oLotesConfig = (brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig");
        bool _lTorbetro = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));

        /// <summary>
        /// Filter text passed to _Stocklote; _DataTable clears it and rebuilds it from its
        /// fragments on every run.
        /// </summary>
        string _cFiltro = string.Empty;
        /// <summary>
        /// True when lots carry expiry dates; both _DataTable and _SetDefaultValues set it from
        /// _Sin_Caducidad.
        /// </summary>
        bool _lCaducidad;

        /// <summary>
        /// Result of the last _DataTable run, replaced by each grouping, join and aggregation step
        /// in turn.
        /// </summary>
        DataTable _dtDades;

        #region OVERRIDE

        public override List<string> _ReportColumns
        {
            get
            {
                // The dictionary is rebuilt on every read of this property, mapping each code
                // column to the table whose CODIGO field identifies it.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = string.Empty, _Empresa = false });
                _dicDefEntidades.Add("talla", new DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = string.Empty, _Empresa = false });
                _dicDefEntidades.Add("color", new DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = string.Empty, _Empresa = false });
                _dicDefEntidades.Add("almacen", new DefEntidad() { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = string.Empty, _Empresa = false });

                List<string> _listColumnas = new List<string>() {
                    "articulo",
                    "nombre_articulo",
                    "talla",
                    "color",
                    "almacen",
                    "unidades",
                    "peso",
                    "lote",
                    "caducidad"};

                //Por opción de usuario, pueden ver o no...
                if (base._Opcion_Logico("lMostrarcoste", false))
                {
                    // Only the column list depends on the lMostrarcoste option; _DataTable
                    // produces coste and importe either way.
                    _listColumnas.Add("coste");
                    _listColumnas.Add("importe");
                }

                return _listColumnas;
            }
        }

        public override string _ReportFile
        {
            get
            {
                return "list_linvexis.report";
            }
        }

        /// <summary>
        /// The key "Articulo" must match the key tested in _Navigate; the getter always returns a
        /// new dictionary, so a value passed to the setter is not read back here.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    {"Articulo", "Ver artículo"}
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the article screen for the row's article code; a null row, any other key or a
        /// blank code does nothing.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            if (tcKeyNavigate == "Articulo")
            {
                string codArt = Convert.ToString(trRow["articulo"]);

                if (!string.IsNullOrWhiteSpace(codArt))
                {
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.Articulo, new List<string>() { codArt }, null);
                }
            }
        }

        public override DataTable _DataTable()
        {
            DataTable _dtTemp = new DataTable(), _dtArticulos = new DataTable();
            string _dbGestion = string.Empty;

            Lote _oLote = new Lote();

            // The option value 0, which is also the default, groups the result by article; any
            // other value groups it by lot.
            bool _lArticulos = base._Opcion_Entero("nArticuloPartidaco", 0) == 0;

            //FILTROS ESTÁTICOS
            _cFiltro = string.Empty;

            //Evitar que salgan los lotes de los años donde no haya más ventas que lo que hay de stock. Ej: 2015, €015, 2016...
            _cFiltro += ((" AND lt.fecha >= " + DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"))));

            // The upper date bound comes from FechaUnico if present, else from FechaHasta; with
            // neither, only the start-of-period bound applies.
            DateTime? dtFecha = filtroFecha("Fecha");

            if (dtFecha.HasValue)
            {
                _cFiltro += ((" AND lt.fecha <= " + DB.SQLString(dtFecha)));
            }

            //FILTROS COMPLEMENTARIOS
            _cFiltro += ((base._Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "lt", "articulo", _Operador_Condicional.And, false)));
            // These fragments filter on alias a, while the article, lot and warehouse filters use
            // lt, so the query built by _Stocklote has to expose both aliases.
            _cFiltro += ((base._Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true)));
            _cFiltro += ((base._Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true)));
            _cFiltro += ((base._Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true)));
            _cFiltro += ((base._Filtro_String(_Filtros, _Tipo_Filtro_String.Lote, "lt", "lote", _Operador_Condicional.And, false)));

            _lCaducidad = !_oLotesConfig._Sin_Caducidad;

            if (_lCaducidad)
            {
                // The expiry range filter Fecha1 is added only when lots have expiry dates;
                // otherwise its control is hidden in _SetDefaultValues.
                _cFiltro += ((base._Filtro_Fecha(_Filtros, "Fecha1", "lt", "caducidad", _Operador_Condicional.And)));
            }

            _cFiltro += ((base._Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "lt", "almacen", _Operador_Condicional.And, false)));

            // _cFiltro is rebuilt from empty on every run, so earlier filters never carry over;
            // the stock counts deposits too, as 108's lot stock does by default.
            _dtDades = _oLote._Stocklote(_cFiltro, Stock.TipoValoracion.IncluyendoDepositos, null);

            // Both branches sum units and weight per warehouse, article, size, colour and lot,
            // take the latest expiry and the highest cost, and differ only in the test. For
            // example, rows with units 5 and -8 and weight 0 sum to -3: that group is kept with
            // lStockNegativo and dropped without it. A group with units 2 and weight -1 passes
            // both tests.
            if (base._Opcion_Logico("lStockNegativo", false))
            {
                //Quitar los que no tengan solo stock negativo.. 
                _dtDades = _dtDades.AsEnumerable()
                .GroupBy(item => new
                {
                    almacen = item.Field<string>("almacen"),
                    articulo = item.Field<string>("articulo"),
                    talla = item.Field<string>("talla"),
                    color = item.Field<string>("color"),
                    lote = item.Field<string>("lote")
                })
                .Where(g => g.Sum(x => x.Field<decimal>("unidades")) < 0 || g.Sum(x => x.Field<decimal>("peso")) < 0)
                .Select(g => new
                {
                    almacen = g.Key.almacen,
                    articulo = g.Key.articulo,
                    talla = g.Key.talla,
                    color = g.Key.color,
                    lote = g.Key.lote,
                    unidades = g.Sum(x => x.Field<decimal>("unidades")),
                    peso = g.Sum(x => x.Field<decimal>("peso")),
                    caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
                    coste = g.Max(x => x.Field<decimal>("coste"))
                }).__CopyToDataTable();
            }
            else
            {
                //Quitar los que no tengan stock en negativo o en positivo
                _dtDades = _dtDades.AsEnumerable()
                    .GroupBy(item => new
                    {
                        almacen = item.Field<string>("almacen"),
                        articulo = item.Field<string>("articulo"),
                        talla = item.Field<string>("talla"),
                        color = item.Field<string>("color"),
                        lote = item.Field<string>("lote")
                    })
                    .Where(g => g.Sum(x => x.Field<decimal>("unidades")) > 0 || g.Sum(x => x.Field<decimal>("peso")) > 0)
                    .Select(g => new
                    {
                        almacen = g.Key.almacen,
                        articulo = g.Key.articulo,
                        talla = g.Key.talla,
                        color = g.Key.color,
                        lote = g.Key.lote,
                        unidades = g.Sum(x => x.Field<decimal>("unidades")),
                        peso = g.Sum(x => x.Field<decimal>("peso")),
                        caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
                        coste = g.Max(x => x.Field<decimal>("coste"))
                    }).__CopyToDataTable();
            }

            // Loads every article code and name. Aliasing CODIGO as ARTICULO lets the join read
            // the field "articulo", because DataRow column lookup ignores case when the name is
            // unambiguous.
            DB.SQLExec(" SELECT CODIGO as ARTICULO, NOMBRE FROM " + DB.SQLDatabase("GESTION", "ARTICULO"), ref _dtArticulos);

            // This is an inner join, so stock rows whose article has no ARTICULO row are dropped.
            // importe multiplies cost by weight when weight is non-zero, else by units: cost 2.5
            // with weight 4 gives 10, and cost 2.5 with weight 0 and 3 units gives 7.5.
            _dtDades = (from DataRow a in _dtDades.AsEnumerable()
                        join DataRow b in _dtArticulos.AsEnumerable() on a.Field<string>("articulo") equals b.Field<string>("articulo")
                        select new
                        {
                            almacen = a.Field<string>("almacen"),
                            articulo = a.Field<string>("articulo"),
                            nombre_articulo = b.Field<string>("nombre"),
                            talla = a.Field<string>("talla"),
                            color = a.Field<string>("color"),
                            lote = a.Field<string>("lote"),
                            unidades = a.Field<decimal>("unidades"),
                            peso = a.Field<decimal>("peso"),
                            caducidad = a.Field<DateTime?>("caducidad"),
                            coste = a.Field<decimal>("coste"),
                            importe = a.Field<decimal>("coste") * (a.Field<decimal>("peso") != 0 ? a.Field<decimal>("peso") : a.Field<decimal>("unidades"))
                        }).__CopyToDataTable();

            // Columns handed to __Agrupar as accumulated values; coste and caducidad are not among
            // them.
            List<string> Acumular = new List<string>();
            Acumular.Add("unidades");
            Acumular.Add("peso");
            Acumular.Add("importe");

            // nombre_articulo is passed alongside the key column in both cases, whether the key is
            // article or lot.
            if (_lArticulos)
            {
                _dtDades = _dtDades.__Agrupar("articulo", "nombre_articulo", Acumular, true, true, false, "");
            }
            else
            {
                _dtDades = _dtDades.__Agrupar("lote", "nombre_articulo", Acumular, true, true, false, "");
            }

            return _dtDades;
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            base._SetColumnCaptions(tldTranslate);

            // The title uses the lot definition in lower case. DefLote upper-cases its first
            // character, lower-cases the rest and trims the end, so "lote" becomes "Lote".
            base._AddFilterReport("DefTitulo", "Inventario por " + this._oLotesConfig._Definicion.ToLower(), brinoria.reports.FilterReportBase.TypeFilter.Especial);
            base._AddFilterReport("DefLote", this._oLotesConfig._Definicion.First().ToString().ToUpper() + this._oLotesConfig._Definicion.Substring(1).ToLower().Trim(), brinoria.reports.FilterReportBase.TypeFilter.Especial);
        }

        /// <summary>
        /// Adjusts the option and filter controls to the lot configuration. Item 1 of the grouping
        /// combo is renamed only when the combo has at least two items.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, dynamic> toControlsFiltros = null, Dictionary<string, dynamic> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("cmbArticuloPartidaco"))
            {
                ewcombobox cmbArticuloPartidaco = (ewcombobox)toControlsOpciones["cmbArticuloPartidaco"];

                if (cmbArticuloPartidaco.Items.Count > 1)
                {
                    cmbArticuloPartidaco.Items[1] = this._oLotesConfig._Definicion.First().ToString().ToUpper() + this._oLotesConfig._Definicion.Substring(1).ToLower().Trim();
                }
            }

            if (toControlsOpciones.ContainsKey("chMostrarcoste"))
            {
                ewcheckbox chMostrarcoste = (ewcheckbox)toControlsOpciones["chMostrarcoste"];
                // The cost checkbox is shown only when lots track cost.
                chMostrarcoste.Visible = this._oLotesConfig._Coste_Lote;
            }

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta1"))
            {
                // _lCaducidad is refreshed here as well, so the filter panel and _DataTable agree
                // on whether expiry applies.
                _lCaducidad = !this._oLotesConfig._Sin_Caducidad;

                if (!_lCaducidad)
                {
                    txtFechaDesdeHasta txtFechaDesdeHasta1 = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta1"];
                    txtFechaDesdeHasta1.Visible = false;
                }
            }
        }

        public override bool _Valid()
        {
            // Looks up the MODULOS row named LOTES in the COMUNES database; a blank result means
            // the traceability module is absent, and the listing refuses to run with that message.
            Boolean _lHaLotes = !string.IsNullOrWhiteSpace(DB.SQLValor("MODULOS", "NOMBRE", "LOTES", "NOMBRE", "COMUNES").ToString());

            if (!_lHaLotes)
            {
                _Error_Message = "Para poder ejecutar este listado deberá tener instalado el módulo de trazabilidad.";
                return false;
            }
            return true;

        }

        #endregion


        #region METODOS PRIVADOS

        /// <summary>
        /// Reads a date filter by key prefix: for "Fecha" it tries FechaUnico first and then
        /// FechaHasta, converting the first non-null value found; it returns null when neither is
        /// present or both are null.
        /// </summary>
        private DateTime? filtroFecha(string tcFiltro)
        {
            DateTime? _dtFechaRet = null;

            object _dtFecha = null;

            _Filtros.TryGetValue(tcFiltro + "Unico", out _dtFecha);


            if (_dtFecha != null)
            {
                _dtFechaRet = Convert.ToDateTime(_dtFecha);
                _dtFecha = null;
            }
            else
            {
                _Filtros.TryGetValue(tcFiltro + "Hasta", out _dtFecha);

                if (_dtFecha != null)
                {
                    _dtFechaRet = Convert.ToDateTime(_dtFecha);
                    _dtFecha = null;
                }
            }

            return _dtFechaRet;
        }

        #endregion
    }
}
