/*
 * Lists fixed-asset depreciation amounts that are still waiting to be posted, and posts the ones
 * the user checks as accounting entries. _DataTable reads the form options and month filters,
 * queries the inventory items joined to their depreciation table, and returns annual or per-month
 * rows sorted so that related rows sit together. When the user presses Contabilizar,
 * _NavigateChecks walks the checked rows. It builds one entry per row or one per group of
 * consecutive rows through GenerarAsiento, then records each posted amount through
 * ActualizarDatosPartida. The form options are only read by _Valid and _DataTable, so those must
 * run before the rows are posted.
 */
namespace gardenix.amortiza.Negocio.Listados
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using brinoria.contabilidad;
    using brinoria.db;
    using brinoria.formul;
    using brinoria.functions;
    using brinoria.global;
    using brinoria.interficies;
    using brinoria.listados.Clases;
    using brinoria.objetos;

    /// <summary>
    /// Clase que gestiona el listado de asientos de amortización.
    /// </summary>
    public class AsientosAmortizacion : Listados
    {
        #region Variables

        /// <summary>
        /// Number of months added to each row's month to give the month the entry is dated in,
        /// wrapping past 12; read once from the depreciation settings in the constructor.
        /// </summary>
        private readonly int _nDesplazamientoInicial;
        private readonly bool _lDesplazamientoInverso;

        /// <summary>
        /// Company and fiscal year codes taken from the session when the listing is built; every
        /// query filters on both, and the year code is also parsed as an integer to build entry
        /// dates.
        /// </summary>
        private readonly string _cEmpresa;
        private readonly string _cEjercicio;
        /// <summary>
        /// Start and end of the working period from the session; annual entries are dated at the
        /// end, and when a month shift is active both bounds decide which calendar year a monthly
        /// entry falls in.
        /// </summary>
        private readonly DateTime _ld_periodoini;
        private readonly DateTime _ld_periodofin;

        /// <summary>
        /// When true, each generated entry line gets analytic plans and, where available, the
        /// item's own secondary distributions.
        /// </summary>
        private readonly bool trabajaConPlanesAnaliticos;
        /// <summary>
        /// When true, analytic plans and secondary distributions are taken from the inventory item
        /// itself before falling back to the plans of the accounts.
        /// </summary>
        private readonly bool analiticasPorPartida;

        #endregion Variables

        #region Propiedades

        #region Opciones Formulario

        /// <summary>
        /// Set from the form in _DataTable; when true, _NavigateChecks merges consecutive rows that
        /// share account, expense account, accumulated account and month into a single entry.
        /// </summary>
        private bool _lAgruparPorCuentas;

        /// <summary>
        /// 0 selects annual depreciation; _DataTable treats any other value as monthly, while
        /// _Valid and _ReportColumns test for exactly 1.
        /// </summary>
        private int _nTipoAmortizacion;

        /// <summary>
        /// Meses seleccionados en el formulario (Todos, único o / dentro un rango o lista)
        /// </summary>
        /// <returns>Lista de strings para usar en los SQL de selección de meses.</returns>
        private List<string> FiltroMeses()
        {
            //Todos
            const string lcBaseFiltro = "MesesPartido";

            //Unico 
            string lcMesesPartidoUnico = string.Empty;

            //Lista
            string lcMesesPartidoDesde = string.Empty;
            string lcMesesPartidoHasta = string.Empty;
            // Set by FiltroString only when a filter key exists with a blank value, so a
            // present-but-empty single month can be told apart from a missing one.
            bool llVacio = false; //Para los unicos
            // Holds month codes as two-digit strings ("01" to "12"), the same form the callers
            // compare against.
            var mesesStr = new List<string>();

            //Garantía lista vacía
            lcMesesPartidoUnico = FiltroString(lcBaseFiltro + "Unico", ref llVacio);
            // The single-month filter wins when it has a value, or when it exists but is blank; in
            // the blank case the list holds just "", which matches no month, so _Valid then
            // reports that no month was chosen.
            if (!String.IsNullOrWhiteSpace(lcMesesPartidoUnico) | llVacio)
            {
                mesesStr.Add(lcMesesPartidoUnico);
            }
            else if (!FiltroLista(lcBaseFiltro, ref mesesStr))
            {
                // Only reached when neither a single month nor a non-empty month list was given; a
                // range needs both ends, otherwise every month is used.
                lcMesesPartidoDesde = FiltroString(lcBaseFiltro + "Desde", ref llVacio);
                lcMesesPartidoHasta = FiltroString(lcBaseFiltro + "Hasta", ref llVacio);
                if (!(String.IsNullOrWhiteSpace(lcMesesPartidoDesde) || String.IsNullOrWhiteSpace(lcMesesPartidoHasta)))
                {
                    // Each month from the lower end to the upper end is added padded to two
                    // digits, e.g. "3" to "5" gives "03", "04", "05"; a lower end above the upper
                    // end adds nothing.
                    for (int i = Convert.ToInt32(lcMesesPartidoDesde);
                        i <= Convert.ToInt32(lcMesesPartidoHasta);
                        i++)
                        mesesStr.Add(Convert.ToString(i).PadLeft(2, '0'));
                }
                else
                {
                    // With no month filter of any kind, all twelve months "01" to "12" are
                    // selected.
                    for (int i = 1; i <= 12; i++)
                        mesesStr.Add(Convert.ToString(i).PadLeft(2, '0'));
                }
            }

            return mesesStr;
        }

        /// <summary>
        /// Lee el filtro de tipo string a partir del gestor de filtros del listado.
        /// </summary>
        /// <param name="tcFiltro">Filtro a leer</param>
        /// <param name="tlVacio">parámetro obligatorio por tratar filtros (unico, desde, hasta) con null y '' como datos diferentes</param>
        /// <returns>El string seleccionado o '' si no hay ninguno.</returns>
        private string FiltroString(string tcFiltro, ref bool tlVacio)
        {
            // A key that is absent from _Filtros, or that maps to null, returns "" and leaves
            // tlVacio as the caller set it.
            string resultado = String.Empty;

            //[Control de Nulos] -estoy trabajando con unicos
            object wrkFiltro = null;
            _Filtros.TryGetValue(tcFiltro, out wrkFiltro);

            if (wrkFiltro != null)
            {
                resultado = Convert.ToString(wrkFiltro);
                // tlVacio becomes true only when the stored value converts to a blank string.
                tlVacio = String.IsNullOrWhiteSpace(resultado);
                wrkFiltro = null;
            }

            return resultado;
        }

        /// <summary>
        /// Lee el filtro de tipo lista a partir del gestor de filtros del listado.
        /// </summary>
        /// <param name="tcFiltro">Filtro a leer</param>
        /// <returns>Lista del filtro tipo lista (ListString)</returns>
        private bool FiltroLista(string tcFiltro, ref List<string> lisMeses)
        {
            // Returns true only when a non-empty list is found; the caller's list is then
            // replaced, otherwise it is left unchanged.
            bool llSeleccionouna = false;

            object wrkFiltro = null;
            // The list filter is stored under the base name plus "Lista", e.g.
            // "MesesPartidoLista".
            _Filtros.TryGetValue(tcFiltro + "Lista", out wrkFiltro);
            if (wrkFiltro != null)
            {
                List<string> wlisMeses = (List<string>)wrkFiltro;
                if (wlisMeses.Count > 0)
                {
                    // The caller now holds the very list object stored in the filter dictionary,
                    // since only the reference is assigned.
                    lisMeses = wlisMeses;
                    llSeleccionouna = true;
                }
                wrkFiltro = null;
            }

            return llSeleccionouna;
        }

        #endregion Opciones Formulario

        #endregion Propiedades

        #region Metodos

        #region Inicializadores

        /// <summary>
        /// Función que devuelve la información del Sql que será lanzado 
        /// para obtener los datos de los asientos a realizar.
        /// </summary>
        /// <returns>DataTable resultado del sql o conjuntos sql de meses</returns>
        public override DataTable _DataTable()
        {
            string lStrSql = String.Empty;
            string lcUnion = String.Empty;
            int mespartida = 0;

            //[Opciones Formulario]
            _lAgruparPorCuentas = _Opcion_Logico("lAgruparporcuentas", false);
            // These options are read each time the data is loaded; the grouping flag read here is
            // what _NavigateChecks uses later, and the type is re-read because _Valid may have run
            // on different options.
            _nTipoAmortizacion = _Opcion_Entero("nAnualMensualcombo", 0);

            #region [Filtros Sq]


            // Aplicación de filtros añadidos mediante campos del fichero.
            string mcConditions = string.Empty;
            // Optional account and reference filters are appended as extra WHERE conditions to
            // whichever query is built below.
            mcConditions += _Filtro_String(_Filtros, "Identificador", "p", "cuenta");
            mcConditions += _Filtro_String(_Filtros, "Codigo", "p", "referencia");
            #endregion

            DataTable lrDatasIn = new DataTable();

            // Annual mode selects items that depreciate yearly (mensual = 0), are active (no
            // disposal date), have a non-zero annual amount and have no month flagged as posted
            // yet; mes and mespartida are returned as 0 and gastos/acumulada fall back to the
            // depreciation plan of the account when the item's own value is ''.
            if (_nTipoAmortizacion == 0)
            {
                //Solo pondremos los seleccionados o todos (p.cuenta + p.referencia, mescontab = 1)
                //Anual - No depende de los meses contables
                lStrSql = " SELECT p.cuenta, p.referencia, p.concepto, a.importe, 0 as mes, 0 as mespartida, '' as asiento, "
                        + "  p.importe as importe_partida, p.porcont as porcentaje, "
                        + DB.SQLIif("p.gastos = ''", "r.gastos", "p.gastos") + " as gastos, "
                        + DB.SQLIif("p.acumulada = ''", "r.acumulada", "p.acumulada") + " as acumulada "
                    + " FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " p "
                    + " INNER JOIN " + DB.SQLDatabase("AMORTIZA", "TABLA_AM") + " a ON p.empresa = a.empresa AND p.cuenta = a.cuenta AND p.referencia = a.referencia AND a.periodo  = " + DB.SQLString(_cEjercicio)
                    + " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "PLANAMOR") + " r ON p.empresa = r.empresa AND p.cuenta = r.cuenta "
                    + " WHERE p.empresa = " + DB.SQLString(_cEmpresa)
                    + " AND p.amortiza = 1 AND p.mensual = 0 AND p.bajainmo IS NULL "
                    + " AND a.A_01 = 0 AND a.A_02 = 0 AND a.A_03 = 0 AND a.A_04 = 0 AND a.A_05 = 0 AND a.A_06 = 0 "
                    + " AND a.A_07 = 0 AND a.A_08 = 0 AND a.A_09 = 0 AND a.A_10 = 0 AND a.A_11 = 0 AND a.A_12 = 0 "
                    + " AND a.importe != 0 "
                    + mcConditions;

            }
            else
            {
                //[FiltroMeses]
                List<string> meses = FiltroMeses();

                //Mensual - Depende de los meses contables
                for (int i = 1; i <= 12; i++)
                {
                    // Monthly mode emits one SELECT per chosen month, taking that month's M_xx
                    // amount and requiring that month's A_xx flag to be 0; e.g. month 4 reads M_04
                    // as importe, returns 4 as mes and mespartida, and needs A_04 = 0 and M_04 !=
                    // 0.
                    if (meses.Contains(Convert.ToString(i).PadLeft(2, '0')))
                    {
                        lStrSql += lcUnion
                            + " SELECT p.cuenta,p.referencia,p.concepto, a.M_" + Convert.ToString(i).PadLeft(2, '0') + " as importe, "
                            + DB.SQLString(i) + " as mes, " + DB.SQLString(i) + " as mespartida, '' as asiento, "
                            + "  p.importe as importe_partida, p.porcont as porcentaje, "
                            + DB.SQLIif("p.gastos = ''", "r.gastos", "p.gastos") + " as gastos, "
                            + DB.SQLIif("p.acumulada = ''", "r.acumulada", "p.acumulada") + " as acumulada "
                        + " FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " p "
                        + " INNER JOIN " + DB.SQLDatabase("AMORTIZA", "TABLA_AM") + " a ON p.empresa = a.empresa AND p.cuenta = a.cuenta AND p.referencia = a.referencia AND a.periodo  = " + DB.SQLString(_cEjercicio)
                        + " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "PLANAMOR") + " r ON p.empresa = r.empresa AND p.cuenta = r.cuenta "
                        + " WHERE p.empresa = " + DB.SQLString(_cEmpresa)
                        + " AND p.amortiza = 1 AND p.mensual = 1 AND p.bajainmo IS NULL "
                        + " AND a.A_" + Convert.ToString(i).PadLeft(2, '0') + " = 0 "
                        + " AND a.M_" + Convert.ToString(i).PadLeft(2, '0') + " != 0 "
                        + mcConditions;

                        // The separator is empty before the first SELECT and UNION ALL after it,
                        // so the pieces join into one statement with duplicates kept.
                        lcUnion = " UNION ALL ";
                    }
                }
            }

            // The query results land in lrDatasIn; the grouping in _NavigateChecks only compares
            // each row with the one before it, so this sort keeps rows of the same month and
            // accounts next to each other.
            DB.SQLExec(lStrSql, ref lrDatasIn);
            lrDatasIn.DefaultView.Sort = " mes ASC, cuenta ASC, gastos ASC, acumulada ASC ";
            // ToTable copies the rows in sorted order, so later row access and the grid follow the
            // sort.
            lrDatasIn = lrDatasIn.DefaultView.ToTable();

            #region [DesplazamientoInicial - Está todo pensado para AppMeses -].

            // With a shift of N months, mespartida (the month the entry is dated in) moves N
            // months forward and wraps around 12, while mes keeps the table month used for flags.
            if (_nDesplazamientoInicial > 0)
            {
                foreach (DataRow lrowDatosIn in lrDatasIn.Rows)
                {
                    // Example: mes 11 with a shift of 3 gives 14, which wraps to 2; annual rows
                    // with mes 0 become 3.
                    mespartida = Convert.ToInt32(lrowDatosIn["mespartida"]) + _nDesplazamientoInicial;
                    if (mespartida > 12)
                        mespartida = mespartida - 12;

                    lrowDatosIn["mespartida"] = mespartida;
                }
            }
            #endregion

            return lrDatasIn;

        }

        #region Validación Previa a la consulta
        /// <summary>
        /// Revisa un listado que tenga que hacer una verificación de los parámetros de entrada previa al acceso a base de datos.
        /// </summary>
        /// <returns>Devolverá TRUE si no hay problema alguno.<br /> En caso contrario se cargará el Resource de error específico: Messages._Error_Message.</returns>
        public override bool _Valid()
        {
            // Set only when at least one of "01" to "12" appears in the month filter.
            bool hayMesSeleccionado = false;

            _nTipoAmortizacion = _Opcion_Entero("nAnualMensualcombo", 0);
            // Only the monthly type is checked here; the annual type needs no month and always
            // passes.
            if (_nTipoAmortizacion == 1)
            {
                //[FiltroMeses]
                List<string> meses = FiltroMeses();

                //Garantía lista vacía
                for (int i = 1; i <= 12; i++)
                {
                    if (meses.Contains(Convert.ToString(i).PadLeft(2, '0')))
                    {
                        hayMesSeleccionado = true;
                    }
                }

                if (!hayMesSeleccionado)
                {
                    _Error_Message = "No se ha seleccionado ningún mes para asentar.";
                    return false;
                }
            }

            return true;
        }
        #endregion Validación Previa a la consulta
        #endregion Inicializadores

        #region Report. .Report es un fichero de Infragistics donde se indican
        //aspectos de envío y formato con los datos del Report.

        /// <summary>
        /// Obtiene la ruta por completo del fichero report que define la presentación de los datos en
        /// caso de que se quiera categorizar un informe específicamente.
        /// </summary>
        /// <returns>El nombre del fichero .report tipo string.</returns>
        public override string _ReportFile
        {
            get
            {
                // Name of the report layout file used to present this listing.
                return "asientosamortizacion.report";
            }
        }

        /// <summary>
        /// Método que cambia las anchuras de las columnas prefijadas
        /// </summary>
        /// <param name="tldTranslate">Diccionario de variables.</param>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Only the concepto column gets a custom width (400); any dictionary passed in is
            // ignored and replaced by this one.
            Dictionary<string, int> wldTranslate = new Dictionary<string, int>
            {
                { "concepto", 400 }
            };

            base._SetColumnWidth(wldTranslate);
        }

        /// <summary>
        /// Sobrecarga del método que asigna máscaras a ciertos campos
        /// </summary>
        public override void _SetColumnMasks()
        {
            // Nothing to format until results exist.
            if (this._Resultados == null)
                return;

            foreach (DataColumn loCol in this._Resultados.Columns)
            {
                switch (loCol.ColumnName.ToString().Trim())
                {
                    case "porcentaje":
                        // Percentage columns use the VAT-percentage mask, and both amount columns
                        // use the amount mask.
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_TPC_IVA);
                        break;
                    case "importe":
                    case "importe_partida":
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    default:
                        break;
                }
            }

            base._SetColumnMasks();
        }
        #endregion Report

        #region Configuración Campos

        #region [Configuración Campos][ColumnList, ColumnCaption]

        /// <summary>
        /// Define los campos del DataTable que se mostrará en función de elección por el usuario.<br />
        /// Getter del campo _Listado retornando todos los campos devueltos.
        /// </summary>
        /// <returns>Devuelve al término el conjunto de campos seleccionados.</returns>
        public override List<string> _ReportColumns
        {
            get
            {
                // Lookup definitions for linkable columns: referencia is resolved relative to
                // cuenta within the company, while gastos and acumulada are looked up among the
                // general accounts without a company filter.
                _dicDefEntidades = new Dictionary<String, IDefEntidad>
                {
                    { "cuenta", new DefEntidad { _DB = "AMORTIZA", _Tabla = "PARTINVE", _Campo = "CUENTA", _Relacion = "", _Empresa = true } },
                    { "referencia", new DefEntidad { _DB = "AMORTIZA", _Tabla = "PARTINVE", _Campo = "REFERENCIA", _Relacion = "cuenta", _Empresa = true } },
                    { "gastos", new DefEntidad { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                    { "acumulada", new DefEntidad { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                };

                List<string> wlisCampos = new List<string>();
                // The month column is shown only for monthly depreciation, where rows come from
                // different months; annual rows all carry mes 0.
                if (_nTipoAmortizacion == 1) wlisCampos.Add("mes");

                wlisCampos.Add("cuenta");
                wlisCampos.Add("referencia");
                wlisCampos.Add("concepto");
                wlisCampos.Add("importe");
                wlisCampos.Add("gastos");
                wlisCampos.Add("acumulada");
                wlisCampos.Add("porcentaje");
                wlisCampos.Add("importe_partida");
                wlisCampos.Add("asiento");

                return wlisCampos;
            }
        }


        /// <summary>
        /// Define la etiqueta de los campos de columna del DataTable. <br />
        /// Una vez creado el Listado se llama a este método ( itera por cada columna en función de las columnas del DataTable):
        /// <br />o Lee el texto por defecto o issue del DataTable de la columna. <br />o Le manda el dato al método que se encarga de buscar la etiqueta correcta.
        /// </summary>
        /// <param name="tldTranslate">Diccionario de variables. Si no existe la clave le asigna la actual del campo.</param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Captions for the columns that need one other than their field name; any dictionary
            // passed in is ignored and replaced by this one.
            Dictionary<string, string> wldTranslate = new Dictionary<string, string>
            {
                { "mes", "Mes" },
                { "porcentaje", "@% Contable" },
                { "importe", "Importe" },
                { "importe_partida", "Importe partida" },
                { "acumulada", "Cuenta de amortización acumulada" },
                { "gastos", "Cuenta de gastos" },
                { "concepto", "Observaciones" }
            };

            base._SetColumnCaptions(wldTranslate);
        }
        #endregion [Configuración Campos][ColumnList, ColumnCaption]
        #endregion Configuración Campos

        #region Checks (Checks y Sumas)
        /// <summary>
        /// Handles the check-button actions; for Contabilizar it validates every checked row, skips
        /// rows already flagged as posted for their month, creates the entries, updates the item
        /// and depreciation tables, and writes the resulting entry numbers back into the rows and
        /// the grid.
        /// </summary>
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            if (tcKeyNavigate == "Contabilizar")
            {
                // Buffer of the rows merged into the current group, used after the grouped entry
                // is saved to update each item and fill its entry number.
                Asientos wrkAsiento = new Asientos();
                DataTable datosAsientos = new DataTable();
                datosAsientos.Columns.Add("empresa", typeof(string));
                datosAsientos.Columns.Add("cuenta", typeof(string));
                datosAsientos.Columns.Add("referencia", typeof(string));
                datosAsientos.Columns.Add("periodo", typeof(string));
                datosAsientos.Columns.Add("mes", typeof(int));
                datosAsientos.Columns.Add("mespartida", typeof(int));
                datosAsientos.Columns.Add("importe", typeof(decimal));
                string lcKeyNav = String.Empty;

                //[AgruparPorCuentas] [Variables]
                //Inicial
                string wcCuenta = string.Empty;
                string wcGastos = string.Empty;
                string wcAcumulada = string.Empty;
                int wnMes = 0;
                int wnMesPartida = 0;
                //Por Fila Seleccionada
                decimal wnBaseImponibleDivisa = default;
                int nPpasiento = 0;
                bool llSinAsientos = true;

                #region [ValidacionDeCuentasSeleccionadas]

                //Primero verifico que TODOS los registros seleccionados tengan cuenta de gastos.
                if (trRowList.Count() > 0)
                {
                    // The group tracking starts from the first checked row's values, so that row
                    // does not trigger a save of an empty group.
                    wcCuenta = Convert.ToString(trRowList[0]["cuenta"]);
                    wcGastos = Convert.ToString(trRowList[0]["gastos"]);
                    wcAcumulada = Convert.ToString(trRowList[0]["acumulada"]);
                    wnMes = Convert.ToInt32(trRowList[0]["mes"]);
                    wnMesPartida = Convert.ToInt32(trRowList[0]["mespartida"]);
                }

                // Every checked row must have both an expense and an accumulated-depreciation
                // account; one missing account cancels the whole batch before any entry is
                // created.
                foreach (DataRow lrowDatosIn in trRowList)
                {
                    if (String.IsNullOrWhiteSpace(Convert.ToString(lrowDatosIn["gastos"])) || String.IsNullOrWhiteSpace(Convert.ToString(lrowDatosIn["acumulada"])))
                    {
                        FUNCTIONS._MessageBox("Existen registros seleccionados sin asignar cuenta de gastos y/o cuenta de amortización acumulada." + Environment.NewLine + "Revise las partidas de inventario.", "Asientos de amortización", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                #endregion [ValidacionDeCuentasSeleccionadas]

                foreach (DataRow lrowDatosIn in trRowList)
                {
                    //Checks para evitar doble amortización (por si las moscas)
                    if (!PartidaPeriodoAsentada(Convert.ToString(lrowDatosIn["cuenta"]), Convert.ToString(lrowDatosIn["referencia"]), Convert.ToInt32(lrowDatosIn["mes"])))
                    {
                        // Rows whose month is already flagged in TABLA_AM are skipped entirely, in
                        // both the single and grouped modes.
                        if (!_lAgruparPorCuentas)
                        {
                            // Ungrouped mode: one entry per row, dated by mespartida, with the
                            // expense account debited and the accumulated account credited by the
                            // row amount.
                            lcKeyNav = "Amortización Cuenta " + Convert.ToString(lrowDatosIn["cuenta"]) + " Referencia " + Convert.ToString(lrowDatosIn["referencia"]);

                            wrkAsiento = GenerarAsiento(Convert.ToString(lrowDatosIn["cuenta"]), Convert.ToString(lrowDatosIn["referencia"]), Convert.ToInt32(lrowDatosIn["mespartida"])
                                , lcKeyNav, Convert.ToString(lrowDatosIn["gastos"]), Convert.ToString(lrowDatosIn["acumulada"]), Convert.ToDecimal(lrowDatosIn["importe"]));

                            if (wrkAsiento != null && wrkAsiento._Lineas.Count > 0)
                            {
                                // The tables are updated using mes, the table month, not the
                                // shifted mespartida, and the row receives the entry number of the
                                // first line.
                                this.ActualizarDatosPartida(wrkAsiento._Lineas[0]._Asi, Convert.ToInt32(lrowDatosIn["mes"]), Convert.ToString(lrowDatosIn["cuenta"]), Convert.ToString(lrowDatosIn["referencia"]), Convert.ToDecimal(lrowDatosIn["importe"]));
                                lrowDatosIn["asiento"] = wrkAsiento._Lineas[0]._Numero;
                            }
                        }
                        else //[AgruparPorCuentas] -Se genera el asiento al cambiar de cuenta, gastos, acumulada o mes
                        {
                            // Stays true only if every checked row was already posted, which stops
                            // an empty final group from being saved after the loop.
                            llSinAsientos = false;
                            // A change in account, expense account, accumulated account or month
                            // closes the previous group. Example: rows A (cuenta 1, mes 3, 100), B
                            // (cuenta 1, mes 3, 50), C (cuenta 2, mes 3, 70): A and B add up to
                            // 150, C triggers one entry of 150 for cuenta 1, then C starts a new
                            // group of 70.
                            if (wcCuenta != Convert.ToString(lrowDatosIn["cuenta"]) || wcGastos != Convert.ToString(lrowDatosIn["gastos"]) || wcAcumulada != Convert.ToString(lrowDatosIn["acumulada"]) || wnMes != Convert.ToInt32(lrowDatosIn["mes"]))
                            {
                                lcKeyNav = "Amortización Agrupada Cuenta " + wcCuenta;
                                wrkAsiento = GenerarAsiento(wcCuenta, String.Empty, wnMesPartida, lcKeyNav, wcGastos, wcAcumulada, wnBaseImponibleDivisa);

                                if (wrkAsiento != null && wrkAsiento._Lineas.Count > 0)
                                {
                                    foreach (DataRow wrow in datosAsientos.Rows)
                                    {
                                        this.ActualizarDatosPartida(wrkAsiento._Lineas[0]._Asi, Convert.ToInt32(wrow["mes"]), Convert.ToString(wrow["cuenta"]), Convert.ToString(wrow["referencia"]), Convert.ToDecimal(wrow["importe"]));
                                        // Entry numbers are handed out to trRowList in order using
                                        // a running index, one per buffered row, so the index
                                        // moves in step with the groups as they are saved.
                                        trRowList[nPpasiento]["asiento"] = wrkAsiento._Lineas[0]._Numero;
                                        nPpasiento++;
                                    }
                                }

                                // The new group takes its keys from the current row and starts
                                // with a zero total and an empty buffer; the row is then added to
                                // it below.
                                wcCuenta = Convert.ToString(lrowDatosIn["cuenta"]);
                                wcGastos = Convert.ToString(lrowDatosIn["gastos"]);
                                wcAcumulada = Convert.ToString(lrowDatosIn["acumulada"]);
                                wnMes = Convert.ToInt32(lrowDatosIn["mes"]);
                                wnMesPartida = Convert.ToInt32(lrowDatosIn["mespartida"]);
                                wnBaseImponibleDivisa = default;
                                datosAsientos.Clear();
                            }

                            //Sumatorios
                            wnBaseImponibleDivisa += Convert.ToDecimal(lrowDatosIn["importe"]);

                            //Rellen datatable datos en caso de actualizar asientos
                            DataRow wordenario = datosAsientos.NewRow();
                            // Every row of the group is buffered so that each item's own amount
                            // and month can be passed to ActualizarDatosPartida once the combined
                            // entry exists.
                            wordenario["empresa"] = _cEmpresa;
                            wordenario["cuenta"] = Convert.ToString(lrowDatosIn["cuenta"]);
                            wordenario["referencia"] = Convert.ToString(lrowDatosIn["referencia"]);
                            wordenario["periodo"] = _cEjercicio;
                            wordenario["mes"] = Convert.ToInt32(lrowDatosIn["mes"]);
                            wordenario["importe"] = Convert.ToDecimal(lrowDatosIn["importe"]);
                            datosAsientos.Rows.Add(wordenario);
                        }
                    }
                }

                //[AgruparPorCuentas]
                if (_lAgruparPorCuentas && !llSinAsientos && !String.IsNullOrWhiteSpace(wcCuenta) && !String.IsNullOrWhiteSpace(wcGastos) && !String.IsNullOrWhiteSpace(wcAcumulada))
                {
                    // The last group is never closed by a change inside the loop, so it is saved
                    // here, provided all three account keys are filled.
                    lcKeyNav = "Amortización Agrupada Cuenta " + wcCuenta;
                    wrkAsiento = GenerarAsiento(wcCuenta, String.Empty, wnMesPartida, lcKeyNav, wcGastos, wcAcumulada, wnBaseImponibleDivisa);
                    if (wrkAsiento != null && wrkAsiento._Lineas.Count > 0)
                    {
                        foreach (DataRow wrow in datosAsientos.Rows)
                        {
                            this.ActualizarDatosPartida(wrkAsiento._Lineas[0]._Asi, Convert.ToInt32(wrow["mes"]), Convert.ToString(wrow["cuenta"]), Convert.ToString(wrow["referencia"]), Convert.ToDecimal(wrow["importe"]));
                            trRowList[nPpasiento]["asiento"] = wrkAsiento._Lineas[0]._Numero;
                            nPpasiento++;
                        }
                    }
                }


                //Guaradmos el nº de asiento
                gridViewList lcGrid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
                // The grid's checked rows are walked in order and given the entry numbers from
                // trRowList in the same order, so the visible asiento column matches the saved
                // entries.
                if (lcGrid != null)
                {
                    nPpasiento = 0;
                    for (int i = 0; i < lcGrid.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(lcGrid.Rows[i].Cells["checkSelec"].Value))
                        {
                            lcGrid.Rows[i].Cells["asiento"].Value = trRowList[nPpasiento]["asiento"];
                            nPpasiento++;
                        }
                    }
                }
            }

            // This message and the base call run for every check-button key, not only
            // Contabilizar.
            FUNCTIONS._MessageBox("Proceso finalizado.", "Asientos de amortización", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }
        #endregion Checks y Sumas

        #region Analisis Resultados

        /// <summary>
        /// Permite la marcación de los analisis para realimentar a infragistics 
        /// y que haga la correspondiente parametrización de resultados.
        /// </summary>
        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            get
            {
                // Rows with no expense or no accumulated account are drawn in red on white,
                // marking the rows that Contabilizar would refuse.
                return new Dictionary<string, Dictionary<string, object>>
                {
                    //Efecto de atención a todas las letras de las columnas de las filas que cumplan la condición.
                    { " [gastos] is null or [acumulada] is null ", new Dictionary<string, object>{ { "backcolor", Color.White}, { "forecolor", Color.Red } } },
                };
            }
            set { base.AnalisisResultados = value; }
        }

        #endregion Analisis Resultados

        #region Metodos propios
        /// <summary>
        /// Returns true when the item's TABLA_AM row for the current company and year has the given
        /// month flagged; mes 0 checks A_00, the flag set for annual entries.
        /// </summary>
        private bool PartidaPeriodoAsentada(string tcCuenta, string tcReferencia, int tnMes)
        {
            DataTable lrDatasIn = new DataTable();
            DB.SQLExec(" SELECT empresa "
                + " FROM " + DB.SQLDatabase("AMORTIZA", "TABLA_AM")
                + " WHERE empresa = " + DB.SQLString(_cEmpresa)
                + " AND cuenta = " + DB.SQLString(tcCuenta)
                + " AND referencia = " + DB.SQLString(tcReferencia)
                + " AND periodo = " + DB.SQLString(_cEjercicio)
                + " AND A_" + Convert.ToString(tnMes).PadLeft(2, '0') + " = 1 ", ref lrDatasIn);

            // Any matching row counts as already posted; no row means the month can still be
            // posted.
            return (lrDatasIn.Rows.Count != 0);
        }

        /// <summary>
        /// Records a posted amount: moves it from pending to total accounting amounts on PARTINVE,
        /// moves the still-unflagged fiscal amount of the same months on TABLA_FI from pending to
        /// total fiscal, then flags the months on TABLA_AM (with the entry number) and on TABLA_FI.
        /// </summary>
        private void ActualizarDatosPartida(string tcAsi, int tnMes, string tcCuenta, string tcReferencia, decimal tnImporte)
        {
            string campoAsientoDa_Marcado = String.Empty;
            string campoAsientoMarcado = String.Empty;
            string lcSumCol = String.Empty;

            // Each month 1 to 12 builds three SQL fragments: the TABLA_AM SET with entry number
            // and flag, the TABLA_FI SET with the flag only, and the fiscal sum of that month if
            // its flag is still false.
            switch (tnMes)
            {
                case 1:
                    campoAsientoDa_Marcado = " SET ASI_1 = " + DB.SQLString(tcAsi) + ", A_01 = 1 ";
                    campoAsientoMarcado = " SET A_01 = 1 ";
                    // The fiscal amount counts only when the month is not yet flagged on TABLA_FI;
                    // otherwise the literal zero is summed, so a month already moved is not moved
                    // twice.
                    lcSumCol = " SUM(" + DB.SQLIif("A_01 = " + DB.SQLFalse(), "M_01", "000000000.00") + ") ";
                    break;
                case 2:
                    campoAsientoDa_Marcado = " SET ASI_2 = " + DB.SQLString(tcAsi) + ", A_02 = 1 ";
                    campoAsientoMarcado = " SET A_02 = 1 ";
                    lcSumCol = " SUM(" + DB.SQLIif("A_02 = " + DB.SQLFalse(), "M_02", "000000000.00") + ") ";
                    break;
                case 3:
                    campoAsientoDa_Marcado = " SET ASI_3 = " + DB.SQLString(tcAsi) + ", A_03 = 1 ";
                    campoAsientoMarcado = " SET A_03 = 1 ";
                    lcSumCol = " SUM(" + DB.SQLIif("A_03 = " + DB.SQLFalse(), "M_03", "000000000.00") + ") ";
                    break;
                case 4:
                    campoAsientoDa_Marcado = " SET ASI_4 = " + DB.SQLString(tcAsi) + ", A_04 = 1 ";
                    campoAsientoMarcado = " SET A_04 = 1 ";
                    lcSumCol = " SUM(" + DB.SQLIif("A_04 = " + DB.SQLFalse(), "M_04", "000000000.00") + ") ";
                    break;
                case 5:
                    campoAsientoDa_Marcado = " SET ASI_5 = " + DB.SQLString(tcAsi) + ", A_05 = 1 ";
                    campoAsientoMarcado = " SET A_05 = 1 ";
                    lcSumCol = " SUM(" + DB.SQLIif("A_05 = " + DB.SQLFalse(), "M_05", "000000000.00") + ") ";
                    break;
                case 6:
                    campoAsientoDa_Marcado = " SET ASI_6 = " + DB.SQLString(tcAsi) + ", A_06 = 1 ";
                    campoAsientoMarcado = " SET A_06 = 1 ";
                    lcSumCol = " SUM(" + DB.SQLIif("A_06 = " + DB.SQLFalse(), "M_06", "000000000.00") + ") ";
                    break;
                case 7:
                    campoAsientoDa_Marcado = " SET ASI_7 = " + DB.SQLString(tcAsi) + ", A_07 = 1 ";
                    campoAsientoMarcado = " SET A_07 = 1 ";
                    lcSumCol = " SUM(" + DB.SQLIif("A_07 = " + DB.SQLFalse(), "M_07", "000000000.00") + ") ";
                    break;
                case 8:
                    campoAsientoDa_Marcado = " SET ASI_8 = " + DB.SQLString(tcAsi) + ", A_08 = 1 ";
                    campoAsientoMarcado = " SET A_08 = 1 ";
                    lcSumCol = " SUM(" + DB.SQLIif("A_08 = " + DB.SQLFalse(), "M_08", "000000000.00") + ") ";
                    break;
                case 9:
                    campoAsientoDa_Marcado = " SET ASI_9 = " + DB.SQLString(tcAsi) + ", A_09 = 1 ";
                    campoAsientoMarcado = " SET A_09 = 1 ";
                    lcSumCol = " SUM(" + DB.SQLIif("A_09 = " + DB.SQLFalse(), "M_09", "000000000.00") + ") ";
                    break;
                case 10:
                    campoAsientoDa_Marcado = " SET ASI_10 = " + DB.SQLString(tcAsi) + ", A_10 = 1 ";
                    campoAsientoMarcado = " SET A_10 = 1 ";
                    lcSumCol = " SUM(" + DB.SQLIif("A_10 = " + DB.SQLFalse(), "M_10", "000000000.00") + ") ";
                    break;
                case 11:
                    campoAsientoDa_Marcado = " SET ASI_11 = " + DB.SQLString(tcAsi) + ", A_11 = 1 ";
                    campoAsientoMarcado = " SET A_11 = 1 ";
                    lcSumCol = " SUM(" + DB.SQLIif("A_11 = " + DB.SQLFalse(), "M_11", "000000000.00") + ") ";
                    break;
                case 12:
                    campoAsientoDa_Marcado = " SET ASI_12 = " + DB.SQLString(tcAsi) + ", A_12 = 1 ";
                    campoAsientoMarcado = " SET A_12 = 1 ";
                    lcSumCol = " SUM(" + DB.SQLIif("A_12 = " + DB.SQLFalse(), "M_12", "000000000.00") + ") ";
                    break;
                // Any other month value, in practice 0 for annual rows, stores the entry number in
                // ASI_0 and flags A_00 plus all twelve months.
                default:
                    //Tipo de amortización ANUAL
                    campoAsientoDa_Marcado = " SET ASI_0 = " + DB.SQLString(tcAsi) + ",  A_00 = 1, A_01 = 1, A_02 = 1, A_03 = 1, A_04 = 1, A_05 = 1, A_06 = 1, "
                        + " A_07 = 1, A_08 = 1, A_09 = 1, A_10 = 1, A_11 = 1, A_12 = 1 ";
                    campoAsientoMarcado = " SET A_00 = 1, A_01 = 1, A_02 = 1, A_03 = 1, A_04 = 1, A_05 = 1, A_06 = 1, "
                            + " A_07 = 1, A_08 = 1, A_09 = 1, A_10 = 1, A_11 = 1, A_12 = 1 ";
                    // Annual mode sums the fiscal amounts of all twelve months, each included only
                    // if its own flag is still false.
                    lcSumCol = " SUM(" + DB.SQLIif("A_01 = " + DB.SQLFalse(), "M_01", "000000000.00") + ") + "
                        + "SUM(" + DB.SQLIif("A_02 = " + DB.SQLFalse(), "M_02", "000000000.00") + ") + "
                        + "SUM(" + DB.SQLIif("A_03 = " + DB.SQLFalse(), "M_03", "000000000.00") + ") + "
                        + "SUM(" + DB.SQLIif("A_04 = " + DB.SQLFalse(), "M_04", "000000000.00") + ") + "
                        + "SUM(" + DB.SQLIif("A_05 = " + DB.SQLFalse(), "M_05", "000000000.00") + ") + "
                        + "SUM(" + DB.SQLIif("A_06 = " + DB.SQLFalse(), "M_06", "000000000.00") + ") + "
                        + "SUM(" + DB.SQLIif("A_07 = " + DB.SQLFalse(), "M_07", "000000000.00") + ") + "
                        + "SUM(" + DB.SQLIif("A_08 = " + DB.SQLFalse(), "M_08", "000000000.00") + ") + "
                        + "SUM(" + DB.SQLIif("A_09 = " + DB.SQLFalse(), "M_09", "000000000.00") + ") + "
                        + "SUM(" + DB.SQLIif("A_10 = " + DB.SQLFalse(), "M_10", "000000000.00") + ") + "
                        + "SUM(" + DB.SQLIif("A_11 = " + DB.SQLFalse(), "M_11", "000000000.00") + ") + "
                        + "SUM(" + DB.SQLIif("A_12 = " + DB.SQLFalse(), "M_12", "000000000.00") + ") ";
                    break;
            }

            //PARTINVE - importes contables
            DB.SQLExec( "UPDATE " + DB.SQLDatabase("amortiza", "partinve")
                + " SET PDTECONT = PDTECONT - " + DB.SQLString(tnImporte)
                + ",  TOTALCONT = TOTALCONT + " + DB.SQLString(tnImporte)
                + "  WHERE empresa = " + DB.SQLString(_cEmpresa)
                + " AND cuenta = " + DB.SQLString(tcCuenta)
                + " AND referencia = " + DB.SQLString(tcReferencia));

            //TABLA_FI - importes fiscales pendientes
            DataTable wrkTable = new DataTable();
            // Read after the PARTINVE accounting update and before TABLA_FI is flagged; flagging
            // first would zero every term of the sum.
            DB.SQLExec(" SELECT " + lcSumCol + " as Importe "
                + " FROM " + DB.SQLDatabase("amortiza", "tabla_fi")
                + " WHERE empresa = " + DB.SQLString(_cEmpresa)
                + " AND cuenta = " + DB.SQLString(tcCuenta)
                + " AND referencia = " + DB.SQLString(tcReferencia)
                + " AND periodo = " + DB.SQLString(_cEjercicio), ref wrkTable);

            // The fiscal totals are moved only when exactly one summary row came back with a
            // value; SUM over no matching rows yields NULL, so items without a fiscal table row
            // are left unchanged.
            if (wrkTable.Rows.Count == 1 && wrkTable.Rows[0]["Importe"] != DBNull.Value)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("amortiza", "partinve")
                    + " SET PDTEFIS = PDTEFIS - " + DB.SQLString(wrkTable.Rows[0]["Importe"])
                    + ",  TOTALFIS = TOTALFIS + " + DB.SQLString(wrkTable.Rows[0]["Importe"])
                    + "  WHERE empresa = " + DB.SQLString(_cEmpresa)
                    + " AND cuenta = " + DB.SQLString(tcCuenta)
                    + " AND referencia = " + DB.SQLString(tcReferencia));
            }

            //Se marca el asiento sobre TABLA_AM
            DB.SQLExec("UPDATE " + DB.SQLDatabase("amortiza", "tabla_am") + campoAsientoDa_Marcado
                + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND cuenta = " + DB.SQLString(tcCuenta) + " AND referencia = " + DB.SQLString(tcReferencia)
                + " AND periodo = " + DB.SQLString(_cEjercicio));

            // Flags the same months on the fiscal table, which keeps a later call from counting
            // these fiscal amounts again.
            DB.SQLExec("UPDATE " + DB.SQLDatabase("amortiza", "tabla_fi") + campoAsientoMarcado
                + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND cuenta = " + DB.SQLString(tcCuenta) + " AND referencia = " + DB.SQLString(tcReferencia)
                + " AND periodo = " + DB.SQLString(_cEjercicio));

        }

        /// <summary>
        /// Builds and saves a two-line entry: the expense account debited and the accumulated
        /// account credited with the same amount, with analytic plans when they are enabled.
        /// Returns null, after showing the error, if the entry reports an error before the lines
        /// are built or after saving.
        /// </summary>
        private Asientos GenerarAsiento(string tcCuenta, string tcReferencia, int tnMes, string tcDefinicion
            , string tcGastos, string tcAcumulada, decimal tnImporte)
        {
            //Variables
            Asientos waserto = new Asientos();

            //[Fecha]
            if (tnMes == 0)
                waserto._Fecha = _ld_periodofin;
            else
            {
                // A month of 0 (annual) dates the entry at the period end; otherwise the date is
                // the last day of that month in the fiscal year, e.g. month 2 of a leap year gives
                // day 29.
                int wnDaysInMonth = DateTime.DaysInMonth(Convert.ToInt32(_cEjercicio), tnMes);
                try
                {
                    waserto._Fecha = DateTime.ParseExact(Convert.ToString(wnDaysInMonth).PadLeft(2, '0') + "/" + Convert.ToString(tnMes).PadLeft(2, '0') + "/" + Convert.ToString(Convert.ToInt32(_cEjercicio)), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (System.Exception)
                {
                    waserto._Fecha = DateTime.Today;
                }

                //[DesplazamientoInicial]
                if (_nDesplazamientoInicial > 0)
                {
                    // With a month shift the fiscal period can span two calendar years, so a date
                    // after the period end is moved to the same month of the previous year.
                    if (waserto._Fecha > _ld_periodofin)
                    {
                        wnDaysInMonth = DateTime.DaysInMonth(Convert.ToInt32(_cEjercicio) - 1, tnMes);
                        try
                        {
                            waserto._Fecha = DateTime.ParseExact(Convert.ToString(wnDaysInMonth).PadLeft(2, '0') + "/" + Convert.ToString(tnMes).PadLeft(2, '0') + "/" + Convert.ToString(Convert.ToInt32(_cEjercicio) - 1), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (System.Exception)
                        {
                            waserto._Fecha = DateTime.Today;
                        }
                    }

                    // Likewise a date before the period start is moved to the same month of the
                    // following year; a failed parse in any of these steps falls back to today's
                    // date.
                    if (waserto._Fecha < _ld_periodoini)
                    {
                        wnDaysInMonth = DateTime.DaysInMonth(Convert.ToInt32(_cEjercicio) + 1, tnMes);
                        try
                        {
                            waserto._Fecha = DateTime.ParseExact(Convert.ToString(wnDaysInMonth).PadLeft(2, '0') + "/" + Convert.ToString(tnMes).PadLeft(2, '0') + "/" + Convert.ToString(Convert.ToInt32(_cEjercicio) + 1), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (System.Exception)
                        {
                            waserto._Fecha = DateTime.Today;
                        }
                    }
                }
            }

            // A message already present on the new entry stops the process here, before any line
            // is added.
            if (!String.IsNullOrWhiteSpace(waserto._Mensaje_Error))
            {
                FUNCTIONS._MessageBox(waserto._Mensaje_Error, "Asientos de amortización", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                waserto._Mensaje_Error = "";
                return null;
            }

            AsientosLinea waserto1 = new AsientosLinea(waserto, null);
            AsientosLinea waserto2 = new AsientosLinea(waserto, null);

            List<string> wlisPlanContables = new List<string>();
            List<string> wlisPlanContabCta = new List<string>();
            DataTable wrkTable = new DataTable();

            //[Gastos al Debe]
            waserto1 = new AsientosLinea(waserto, null);
            waserto2 = new AsientosLinea(waserto, null);
            waserto1._Linea = 1;
            waserto1._Cuenta = tcGastos;
            waserto1._Definicion = tcDefinicion;
            waserto1._DebeDiv = tnImporte;
            waserto1._HaberDiv = 0;

            //Planes contables
            int iii = 0;
            // With item-level analytics, both lines start from the item's plan list, and the
            // item's secondary distribution rows are loaded once for both.
            if (trabajaConPlanesAnaliticos)
            {
                if (analiticasPorPartida)
                {
                    gardenix.amortiza.Negocio.Mantes.Partidas wcls = new gardenix.amortiza.Negocio.Mantes.Partidas(tcCuenta, tcReferencia);
                    wlisPlanContables = wcls._Lista_Planes();

                    //Ahora también hay que cargar las distribuciones de la partida de inventario en cada línea contable.
                    wlisPlanContabCta = wcls._Lista_Planes();
                    wrkTable = wcls._SecundariasPartidaLinea();
                }

                if (wlisPlanContables.Count() == 0)
                {
                    brinoria.contabilidad.Cuenta wcls = new brinoria.contabilidad.Cuenta(tcGastos);
                    wlisPlanContables = brinoria.contabilidad.CONTABILIDAD._CuentaContable_ListaPlanes(tcGastos);

                    wcls = new brinoria.contabilidad.Cuenta(tcAcumulada);
                    wlisPlanContabCta = brinoria.contabilidad.CONTABILIDAD._CuentaContable_ListaPlanes(tcAcumulada);
                }
            }

            waserto._AddLinea(waserto1);

            //[Acumulada al Haber]
            waserto2._Linea = 2;
            waserto2._Cuenta = tcAcumulada;
            waserto2._Definicion = tcDefinicion;
            waserto2._DebeDiv = 0;
            waserto2._HaberDiv = tnImporte;

            if (trabajaConPlanesAnaliticos)
            {
                iii = 0;
                foreach (string wcPlan in wlisPlanContables)
                {
                    iii += 1;
                    // The first plan goes to _PlanContable1 and each later plan overwrites
                    // _PlanContable2, so only the first and the last of more than two plans stay.
                    if (iii == 1)
                        waserto1._PlanContable1 = wcPlan;
                    else
                        waserto1._PlanContable2 = wcPlan;

                    //[Asignación de las secundarias de la partida y reparto del importe]
                    if (analiticasPorPartida && wrkTable.Rows.Count > 0)
                    {
                        // Only the distribution rows whose plancont equals the current plan are
                        // wrapped and attached to the line.
                        var wlisTempSec = new BindingList<IAsientosDatosSecundarias>();
                        var query = from sec in wrkTable.AsEnumerable()
                                    where sec.Field<string>("plancont") == wcPlan
                                    select sec;
                        foreach (DataRow wrow in query.ToList())
                        {
                            IAsientosDatosSecundarias wloTempSec = new AsientosDatosSecundarias(waserto1, wrow);
                            wlisTempSec.Add(wloTempSec);
                        }

                        // The existing entry for this plan is removed first so that Add does not
                        // fail on a duplicate key.
                        waserto1._DatosNivelesAnaliticos.Remove(wcPlan);
                        waserto1._DatosNivelesAnaliticos.Add(wcPlan, wlisTempSec);
                        //Reparto de la imputación del asiento - Después de haber asignado los datos de la tabla de secundarias detalle
                        waserto1._RepartirImporteSecundarias(wcPlan, false);
                    }
                }
            }

            if (trabajaConPlanesAnaliticos)
            {
                iii = 0;
                foreach (string wcPlan in wlisPlanContabCta)
                {
                    iii += 1;
                    if (iii == 1)
                        waserto2._PlanContable1 = wcPlan;
                    else
                        waserto2._PlanContable2 = wcPlan;

                    if (analiticasPorPartida && wrkTable.Rows.Count > 0)
                    {
                        var wlisTempSec = new BindingList<IAsientosDatosSecundarias>();
                        var query = from sec in wrkTable.AsEnumerable()
                                    where sec.Field<string>("plancont") == wcPlan
                                    select sec;
                        foreach (DataRow wrow in query.ToList())
                        {
                            IAsientosDatosSecundarias wloTempSec = new AsientosDatosSecundarias(waserto2, wrow);
                            wlisTempSec.Add(wloTempSec);
                        }

                        waserto2._DatosNivelesAnaliticos.Remove(wcPlan);
                        waserto2._DatosNivelesAnaliticos.Add(wcPlan, wlisTempSec);
                        //Reparto de la imputación del asiento - Después de haber asignado los datos de la tabla de secundarias detalle
                        waserto2._RepartirImporteSecundarias(wcPlan, false);
                    }
                }
            }

            waserto._AddLinea(waserto2);
            // Saves the entry with both lines; an error message set by the save stops the process
            // below.
            waserto._Save();

            if (!String.IsNullOrWhiteSpace(waserto._Mensaje_Error))
            {
                FUNCTIONS._MessageBox(waserto._Mensaje_Error, "Asientos de amortización", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                waserto._Mensaje_Error = "";
                return null;
            }

            //[GenerarEOS]
            string lcIdbie = DB.SQLValor("PARTINVE", "EMPRESA = " + DB.SQLString(_cEmpresa) + " AND CUENTA = " + DB.SQLString(tcCuenta) + " AND REFERENCIA", tcReferencia, "CLAVEIDBIE", "AMORTIZA").ToString();
            // The item's CLAVEIDBIE, read from PARTINVE for this company, account and reference,
            // is passed to _GenerarEOS once the entry is saved.
            waserto._GenerarEOS(lcIdbie);
            return waserto;
        }

        #endregion Metodos propios

        #region Gestion de Formulario
        /// <summary>
        /// Defines the one action run over the checked rows, handled in _NavigateChecks.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Contabilizar", "Contabilizar" }
                };
            }
        }

        /// <summary>
        /// Row actions for the current row, handled in _Navigate.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Partida", "Ver partida" },
                    { "Asiento", "Ver asiento" }
                };
            }
            set { base._NavigateButtons = value; }
        }

        /// <summary>
        /// Opens the inventory item or the posted entry of the current row; a null row does
        /// nothing.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            if (tcKeyNavigate == "Partida")
            {
                // Trailing spaces are trimmed, and the item form opens only when both account and
                // reference have a value.
                string lcCodigo = Convert.ToString(trRow["cuenta"]).TrimEnd();
                string lcReferencia = Convert.ToString(trRow["referencia"]).TrimEnd();
                if (!String.IsNullOrWhiteSpace(lcCodigo) && !String.IsNullOrWhiteSpace(lcReferencia))
                {
                    gardenix.amortiza.Negocio.Mantes.Partidas wanaliMante = new gardenix.amortiza.Negocio.Mantes.Partidas();
                    wanaliMante._Empresa = _cEmpresa;
                    wanaliMante._Cuenta = lcCodigo;
                    wanaliMante._Referencia = lcReferencia;

                    wanaliMante._Load();
                    wanaliMante._Show();
                }
            }
            else if (tcKeyNavigate == "Asiento")
            {
                // Rows not yet posted have an empty asiento, so nothing opens for them.
                string lcAsiento = Convert.ToString(trRow["asiento"]).TrimEnd();
                if (!String.IsNullOrWhiteSpace(_cEmpresa) && !String.IsNullOrWhiteSpace(lcAsiento))
                {
                    _Navegar(Pantalla.Asientos, new List<string> { this._cEmpresa, lcAsiento});
                }
            }
        }

        #endregion Gestion de Formulario
        #endregion Metodos

        /// <summary>
        /// Captures the depreciation settings, company, year, period bounds and analytic options
        /// once, so every later query and entry uses the values in force when the listing was
        /// created.
        /// </summary>
        public AsientosAmortizacion()
        {
            _nDesplazamientoInicial = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInicial;
            _lDesplazamientoInverso = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInverso;

            _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            _ld_periodoini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            _ld_periodofin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            trabajaConPlanesAnaliticos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));

            // A company option read through _GetOpcEmp for the current company decides whether
            // analytics come from the inventory item.
            analiticasPorPartida = EW_GLOBAL._Empresa._GetOpcEmp("37001", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
        }
    }
}
