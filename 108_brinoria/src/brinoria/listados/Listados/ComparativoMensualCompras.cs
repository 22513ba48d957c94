/*
 * Builds the monthly purchases comparison as a DataTable. It joins purchase delivery headers
 * (C_ALBCOM, alias C) with their lines (D_ALBCOM, alias D) and appends the user's filters to the
 * SQL text. DB.SQLPivotEjer then pivots the summed value into one column per fiscal year. On
 * success the result is transposed, totalled and given percentages. Option reading must come
 * before CalcularParametrosAgrupacion, because that call fills _cAgrupacion, _cColumnasPivot and
 * _cInPivot, which the query reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class ComparativoMensualCompras : ComparativosMensuales
    {
        /// <summary>
        /// Both constructors fix the comparison type to Compras. The second one also passes its
        /// object array to the base class.
        /// </summary>
        public ComparativoMensualCompras() : base(eTipoComparativa.Compras) { }
        public ComparativoMensualCompras(object[] toObjects) : base(eTipoComparativa.Compras, toObjects) { }
        protected override void InitComparativa()
        {
            // The title is reused as the chart X-axis label and as the name given to __Trasponer.
            _cTituloListado = "Comparativo compras";
        }
        /// <summary>
        /// Always returns true. It only sets the axis label and loads the options, so it never
        /// rejects a selection.
        /// </summary>
        public override bool _Valid()
        {
            _Eje_X_Graficos = _cTituloListado;
            Recuperar_Opciones();
            return true;
        }

        //******************************** Funciones Generales de la clase ********************************

        /// <summary>
        /// Recuperar_Opciones()
        /// </summary>
        private void Recuperar_Opciones()
        {
            // The three option reads run here so their results are in place before _DataTable
            // builds any query text.
            DeterminarOpcionDeSuma();
            DeterminarTipoAgrupacion();
            DeterminarOpcionDeFecha();
        }


        /// <summary>
        /// Crear el datatable resultado en base a los paramtros seleccionados.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable returnTable = new DataTable();
            DataTable retornoTrasponer = new DataTable();
            //	VARIABLES LOCALES
            string cSql = string.Empty;
            string cSqlFiltros = string.Empty;

            _Eje_X_Graficos = _cTituloListado;

            // Options are reloaded here, so the table follows the current selections even if
            // _Valid was not called first.
            Recuperar_Opciones();

            //	FILTROS
            cSqlFiltros = _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "D", "ARTICULO", _Operador_Condicional.And);
            // Line-level filters (article, size, colour) use alias D and pass And explicitly. The
            // header-level filters below use alias C and the method's default operator.
            cSqlFiltros = cSqlFiltros + _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "D", "TALLA", _Operador_Condicional.And);
            cSqlFiltros = cSqlFiltros + _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "D", "COLOR", _Operador_Condicional.And);

            cSqlFiltros = cSqlFiltros + _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "C", "CLIENTE");
            cSqlFiltros = cSqlFiltros + _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "C", "VENDEDOR");
            cSqlFiltros = cSqlFiltros + _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "C", "PROVEEDOR");
            cSqlFiltros = cSqlFiltros + _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "C", "RUTA");
            cSqlFiltros = cSqlFiltros + _Filtro_String(_Filtros, _Tipo_Filtro_String.Obra, "C", "OBRA");
            cSqlFiltros = cSqlFiltros + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "C", "ALMACEN");
            cSqlFiltros = cSqlFiltros + _Filtro_String(_Filtros, _Tipo_Filtro_String.Operario, "C", "OPERARIO");

            //3-6-2022 FiltrosParaEjercicios
            FiltrosParaEjercicios = _FiltroFechaPorEjercicio(_Filtros, "Fecha", "C", "fecha", _Ejercicios, _Operador_Condicional.And);

            // The invoice-date filter goes into the shared WHERE text, so it applies to every year
            // alike.
            cSqlFiltros = cSqlFiltros + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.FechaFac, "C", "FECHA_FAC");

            //Filtros de fichero enlazado se anaden a la consulta principal, soportado con el LEFT JOIN que se anade mas abajo
            bool hasFilterFromEnlazados = false;
            string enlazadosFilter = string.Empty;

            //Filtro de Marca-Obsoleto v16
            enlazadosFilter = _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca");

            // A linked filter is appended only when it is not blank. It also sets the flag that
            // adds the ARTICULO join as alias A; without that join, the "a." references would have
            // no table.
            if (!string.IsNullOrWhiteSpace(enlazadosFilter))
            {
                hasFilterFromEnlazados = true;
                cSqlFiltros += enlazadosFilter;
            }

            enlazadosFilter = _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia");

            if (!string.IsNullOrWhiteSpace(enlazadosFilter))
            {
                hasFilterFromEnlazados = true;
                cSqlFiltros += enlazadosFilter;
            }

            enlazadosFilter = _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia");

            if (!string.IsNullOrWhiteSpace(enlazadosFilter))
            {
                hasFilterFromEnlazados = true;
                cSqlFiltros += enlazadosFilter;
            }

            string cSqlTemp = string.Empty;
            string cSqlSel = string.Empty;

            // With no years selected, for example a null or empty array, the list becomes just
            // DB.Ejercicio_EW and the per-year filter is rebuilt for it.
            if (_Ejercicios == null || _Ejercicios.Length == 0)
            {
                _Ejercicios = new string[] { DB.Ejercicio_EW };
                FiltrosParaEjercicios = _FiltroFechaPorEjercicio(_Filtros, "Fecha", "C", "fecha", _Ejercicios, _Operador_Condicional.And);
            }

            // The "C." prefix makes the grouping columns come from the header table.
            CalcularParametrosAgrupacion("C.");

            cSqlTemp = cSqlTemp + "SELECT " + _cAgrupacion + ", D." + _cOpcSumaDe + " as SumaDe  " +
                " FROM " + DB.SQLDatabase("", "C_ALBCOM") + " C  " +
                " INNER JOIN " + DB.SQLDatabase("", "D_ALBCOM") + " D  " +
                " On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.PROVEEDOR=D.PROVEEDOR ";

            if (hasFilterFromEnlazados)
            {
                cSqlTemp += " LEFT JOIN " + DB.SQLDatabase("", "ARTICULO") + " A On A.CODIGO = D.ARTICULO ";
            }

            // Lines with an empty TIPO_IVA are left out, on top of the company consolidation
            // condition.
            cSqlTemp += " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA") + " AND D.TIPO_IVA <> ''";

            if (_DivisaConfig?._DivisaEspecifica == true)
            {
                // The currency code is passed through DB.SQLString before being concatenated into
                // the query.
                cSqlTemp += $" AND C.DIVISA = {DB.SQLString(_DivisaConfig._DivisaCodigo)} ";
            }

            if (_lfacturas)
            {
                // When _lfacturas is set, only deliveries that carry an invoice number are
                // counted.
                cSqlTemp += " AND C.FACTURA <> '' ";
            }

            cSqlTemp += cSqlFiltros;

            // This zero-valued extra row is handed to the pivot as its dummy-row query.
            string selFicticio = $" UNION ALL SELECT 0 as {_cTituloAgrupacion}, 0 as SumaDe ";
            cSqlSel = " sum(SumaDe) ";
            string OrderBy = " ORDER BY EJERCICIO ASC ";

            bool lbOk = DB.SQLPivotEjer(new SqlPivotConfig()
            {
                ColumnasPivot = _cColumnasPivot,
                SqlSourcetable = cSqlTemp,
                AgregadoPivot = cSqlSel,
                InPivot = _cInPivot,
                QueryGeneracionFilaFicticia = selFicticio,
                EjerciciosConSusFiltrosEspecificos = FiltrosParaEjercicios,
                OrderBy = OrderBy
            }, ref returnTable);

            // The reorder runs whether or not the pivot succeeded.
            ReordenarColumnasEjercicioPartido(ref returnTable);

            // The navigable columns are the year codes with trailing spaces trimmed, so they match
            // the transposed column names.
            _NavigableColumns = _Ejercicios.Select(loEle => loEle.TrimEnd()).ToList();

            if (lbOk)
            {
                // Transposing, totalling and percentages happen only when lbOk is true. Otherwise
                // the method returns the empty table created at the start.
                _GarantizarAlmenosUnRegistro(ref returnTable);
                retornoTrasponer = returnTable.__Trasponer(_cTituloListado);
                List<int> lColumnasTotalizar = new List<int>();

                // Column 0 holds the row labels, so totalling starts at index 1. For example,
                // three columns give the indices [1, 2].
                for (int i = 1; i < retornoTrasponer.Columns.Count; i++)
                {
                    lColumnasTotalizar.Add(i);
                }

                retornoTrasponer = retornoTrasponer.__Totalizar(lColumnasTotalizar, 0);
                retornoTrasponer = retornoTrasponer.__Porcentualizar(lColumnasTotalizar, true);
            }


            //DIVISA-Si hay una divisa en sesión, más allá de que hayamos usado la moneda local, las columnas llevan la divisa agregada ya que se calcula usando la tasa para poder cambiar de divisa en el navegador
            if (_DivisaConfig?._DivisaEspecifica == true && _lAcumulandoImporte == true)
            {
                // The currency object is attached only to year columns that actually exist in the
                // result.
                foreach (string loColNav in _NavigableColumns)
                {
                    if (retornoTrasponer.Columns.Contains(loColNav))
                    {
                        retornoTrasponer.Columns[loColNav].ExtendedProperties.Add("Divisa", _DivisaConfig);
                    }
                }
            }

            return retornoTrasponer;
        }

        protected override string ObtenerCodigoListadoDeNavegacion()
        {
            // This fixed code names the listing opened when navigating from this report.
            return "COM_PA";
        }
    }
}
