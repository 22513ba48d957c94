/*
 * Builds a sales comparison report from delivery-note headers (C_ALBVEN, alias c) and their lines
 * (D_ALBVEN, alias d). It runs one pivot query per fiscal year through SQLPivotEjer, using filter
 * SQL assembled from the user's filters. When profit display is on, it repeats the pivot to add
 * rows for absolute profit, margin percentage and sales amount. It then transposes the combined
 * table, appends a Total row, recomputes the Total margin from the totalled figures, and adds
 * percentage columns. Options must be resolved through Recuperar_Opciones before any SQL is
 * composed, because the query text uses the option fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.listados.Clases;
using static brinoria.db.DB;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Sales flavour of ComparativosMensuales; both constructors fix the comparison type to
    /// eTipoComparativa.Ventas and pass any other arguments straight to the base.
    /// </summary>
    public class ComparativoMensual : ComparativosMensuales
    {
        public ComparativoMensual()
            : base(eTipoComparativa.Ventas)
        {
        }

        /// <summary>
        /// toObjects is handed to the base unchanged; nothing here reads it.
        /// </summary>
        public ComparativoMensual(object[] toObjects)
            : base(eTipoComparativa.Ventas, toObjects)
        {
        }

        /// <summary>
        /// The title set here is reused as the chart X-axis label in _Valid and _DataTable, and as
        /// the header passed to __Trasponer.
        /// </summary>
        protected override void InitComparativa()
        {
            _cTituloListado = "Comparativo ventas";
        }

        /// <summary>
        /// Performs no checks and always returns true; it only refreshes the axis label and the
        /// sum, date and grouping options.
        /// </summary>
        public override Boolean _Valid()
        {
            _Eje_X_Graficos = _cTituloListado;

            Recuperar_Opciones();
            
            return true;
        }

        /// <summary>
        /// Resolves the sum, date and grouping options in this fixed order; _DataTable calls it
        /// again, so report generation does not depend on _Valid having run first.
        /// </summary>
        private void Recuperar_Opciones()
        {                   
            DeterminarOpcionDeSuma();

            DeterminarOpcionDeFecha();

            DeterminarTipoAgrupacion();
        }

        /// <summary>
        /// Returns the transposed, totalled table. If profit rows are requested, the table also
        /// carries profit, margin and helper sales rows, and lbProceso ends up holding the outcome
        /// of the last pivot call, which gates the transpose step.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtResultado = new DataTable();
            DataTable ldtTransposicion = new DataTable();
            String lcTablaTemporal = string.Empty;
            String lcSQLPivot = string.Empty;
            String lcFiltros = String.Empty;
            bool lbProceso = false;

            _Eje_X_Graficos = _cTituloListado;
            Recuperar_Opciones();

            // With no years selected, the report falls back to the single current year
            // Ejercicio_EW, so the per-year filters and labels below always have at least one
            // entry.
            if(_Ejercicios==null || _Ejercicios.Length==0 )
            {
                _Ejercicios = new String[] { Ejercicio_EW };
            }
            else
            {
                // Orders the year strings with a culture-invariant comparison, so for example
                // "2023" sorts before "2024".
                Array.Sort(_Ejercicios, StringComparer.InvariantCulture);
                _Ejercicios.Reverse();
            }           

            // Se añaden todos los filtros, no solo los de tipo nada
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo");         
            // Size and colour filters target the line alias d, the same alias as the article
            // filter.
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "d", "talla");
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "d", "color");

            // In invoice mode a client can match either the invoiced client or the final client.
            // The two fragments are OR-joined and wrapped in parentheses so the OR stays inside
            // the surrounding AND chain, e.g. " AND (c.cliente ... OR c.clifinal ...)".
            if (_lfacturas)
            {
                String lcFiltro = "";
                lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.None);
                lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "clifinal", _Operador_Condicional.Or);

                if (!String.IsNullOrWhiteSpace(lcFiltro))
                {
                    lcFiltros += $" AND ({lcFiltro})";
                }

                FiltrosParaEjercicios = _FiltroFechaPorEjercicio(_Filtros, "Fecha", "c", "fecha_fac", _Ejercicios, _Operador_Condicional.And);
            }
            else
            {
                lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente");
                FiltrosParaEjercicios = _FiltroFechaPorEjercicio(_Filtros, "Fecha", "c", "fecha", _Ejercicios, _Operador_Condicional.And);
            }
            
            // These header-level filters all apply to alias c, whichever mode is active.
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor");
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra");
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta");
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Obra, "c", "obra");
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen");
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Operario, "c", "operario");
            // The invoice-date filter on c.fecha_fac is added in both modes, on top of the
            // per-year date filter.
            lcFiltros += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.FechaFac, "c", "fecha_fac");
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Canal, "c", "canal");

            var lcFiltroAux = string.Empty;
            var lbFiltroArticulo = false;
            var lbFiltroCaja = false;

            // Brand, subfamily and family filters point at alias a. A non-empty fragment raises
            // lbFiltroArticulo, so the ARTICULO join is added; without that join the filter would
            // name an alias the query never defines.
            lcFiltroAux = _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true);
            if (!string.IsNullOrWhiteSpace(lcFiltroAux))
            {
                lbFiltroArticulo = true;
                lcFiltros += lcFiltroAux;
            }

            lcFiltroAux = _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true);
            if (!string.IsNullOrWhiteSpace(lcFiltroAux))
            {
                lbFiltroArticulo = true;
                lcFiltros += lcFiltroAux;
            }

            lcFiltroAux = _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true);
            if (!string.IsNullOrWhiteSpace(lcFiltroAux))
            {
                lbFiltroArticulo = true;
                lcFiltros += lcFiltroAux;
            }

            // The cash-register filter uses alias t and raises lbFiltroCaja, which adds the
            // TPV-side C_ALBVEN join below.
            lcFiltroAux = _Filtro_String(_Filtros, _Tipo_Filtro_String.Caja, "t", "caja", _Operador_Condicional.And);
            if (!string.IsNullOrWhiteSpace(lcFiltroAux))
            {
                lbFiltroCaja = true;
                lcFiltros += lcFiltroAux;
            }

            String lcSQLFiltroCliDel = string.Empty;

            // The client/delegation fragment uses alias Cli; a non-empty result is the only
            // trigger for the CLIENTES inner join.
            lcSQLFiltroCliDel = _Filtro_Cliente_Delegacion("Cli");
            lcFiltros += lcSQLFiltroCliDel;

            String lcQueryGeneracionFilasFicticias = string.Empty;
            String lcSQLPivot2 = string.Empty;

            // Consulta que considera también las facturas
            CalcularParametrosAgrupacion("c.");
            // Each source row holds the grouping columns plus the line field chosen by the sum
            // option, renamed SumaDe so the pivot aggregate below can sum it.
            lcSQLPivot = "SELECT " + _cAgrupacion + ", d." + _cOpcSumaDe + " as SumaDe ";
            // Header and lines are matched on the three key columns Empresa, Numero and Letra.
            lcSQLPivot += " FROM " + SQLDatabase("", "C_ALBVEN")
                + " C  INNER JOIN " + SQLDatabase("", "D_ALBVEN") + " D  On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra ";
            // Optional joins are added only when a matching filter was built, because lcFiltros
            // may reference aliases a, t or Cli.
            if (lbFiltroArticulo)
            {
                lcSQLPivot += "LEFT JOIN " + SQLDatabase("", "ARTICULO") + " A On a.CODIGO = d.ARTICULO ";
            }

            if (lbFiltroCaja)
            {
                lcSQLPivot += "LEFT JOIN " + SQLDatabase("TPV", "C_ALBVEN") + " T On C.EMPRESA = T.EMPRESA AND C.NUMERO = T.NUMERO AND C.LETRA = T.LETRA ";
            }

            if (!string.IsNullOrEmpty(lcSQLFiltroCliDel))
            {
                lcSQLPivot += " INNER JOIN " + SQLDatabase("", "CLIENTES") + " Cli On c.CLIENTE = Cli.CODIGO ";
            }

            // Restricts the query to the consolidated companies and drops lines with an empty tax
            // type.
            lcSQLPivot += " WHERE " + _Consolida("c.Empresa");
            lcSQLPivot += " AND d.tipo_iva <> ''";
            // Leaves out documents whose factura appears in entre_cl with both factura and
            // n_factura filled in; this exclusion is applied to this base query only, not to the
            // profit queries.
            lcSQLPivot += " AND c.factura NOT IN (@SEL factura FROM " + SQLDatabase("", "entre_cl") + " WHERE factura <> '' AND n_factura <> '') ";
            if (_lfacturas)
            {
                // Invoice mode keeps only documents that carry an invoice number and a non-empty,
                // non-null invoice date.
                lcSQLPivot += " AND c.factura <> '' and c.fecha_fac<>'' and not fecha_fac is null ";
            }

            // With a specific currency configured, only documents in that currency are included;
            // SQLString quotes the code.
            if (_DivisaConfig._DivisaEspecifica)
            {
                lcSQLPivot += " AND c.divisa = " + SQLString(_DivisaConfig._DivisaCodigo) + " ";
            }

            lcSQLPivot += lcFiltros;

            lcSQLPivot2 = lcSQLPivot;

            // Se totaliza por columnas, y así además el PDF muestra una fila con los totales

            lcQueryGeneracionFilasFicticias = " UNION ALL SELECT 0 as " + _cTituloAgrupacion + ", 0 as SumaDe ";

            // Tiene que haber un espacio al final
            var lcAgregado = " Sum(SumaDe) ";
            // Years come out oldest first; the filler row above supplies a zero row whose column
            // name is _cTituloAgrupacion.
            var lcOrderBy = " ORDER BY EJERCICIO ASC ";            

            // Pivots the source query into year-labelled rows using the per-year date filters; the
            // base query alone gets the filler row and the ordering.
            lbProceso = SQLPivotEjer(new SqlPivotConfig
            {
                ColumnasPivot = _cColumnasPivot,
                SqlSourcetable = lcSQLPivot,
                AgregadoPivot = lcAgregado,
                InPivot = _cInPivot,
                QueryGeneracionFilaFicticia = lcQueryGeneracionFilasFicticias,
                EjerciciosConSusFiltrosEspecificos = FiltrosParaEjercicios,
                OrderBy = lcOrderBy
            }, ref ldtResultado);

            ReordenarColumnasEjercicioPartido(ref ldtResultado);

            // Adds three row sets, each built from its own pivot: absolute profit, profit as a
            // percentage of sales, and sales amount. The sales rows serve only to rebuild the
            // Total margin and are removed afterwards.
            if (_Mostrar_Beneficio_TPC)  //Hay que añadir columnas de beneficio
            {
                //Beneficio en absoluto  (
                DataTable ldtBeneficiosAbsolutos = new DataTable();
                
                lcSQLPivot = "SELECT " + _cAgrupacion;
                //Nuevo campo calculado para obtener el beneficio 

                var lcSQLdtCosteAux = SQLIif("d.importe>=0", "d.coste * " + SQLIif("d.peso!=0", "d.peso", "d.unidades"), SQLIif("d.coste<0", "1", "-1") + " * d.coste * " + SQLIif("d.peso!=0", SQLAbs("d.peso"), SQLAbs("d.unidades")));
                lcSQLPivot += ", d.importe - " + lcSQLdtCosteAux + " as Beneficio ";

                lcSQLPivot += " FROM " + SQLDatabase("", "C_ALBVEN")
                    + " C  INNER JOIN " + SQLDatabase("", "D_ALBVEN") + " D  On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra ";
                if (lbFiltroArticulo)
                {
                    lcSQLPivot += "LEFT JOIN " + SQLDatabase("", "ARTICULO") + " A On a.CODIGO = d.ARTICULO ";
                }

                if (lbFiltroCaja)
                {
                    lcSQLPivot += "LEFT JOIN " + SQLDatabase("TPV", "C_ALBVEN") + " T On C.EMPRESA = T.EMPRESA AND C.NUMERO = T.NUMERO AND C.LETRA = T.LETRA ";
                }


                if (!string.IsNullOrEmpty(lcSQLFiltroCliDel))
                {
                    lcSQLPivot += " INNER JOIN " + SQLDatabase("", "CLIENTES") + " Cli On c.CLIENTE = Cli.CODIGO ";
                }

                lcSQLPivot += " WHERE " + _Consolida("c.Empresa");
                lcSQLPivot += " AND d.tipo_iva <> ''";
                if (_lfacturas)
                {
                    lcSQLPivot += " AND c.factura <> '' and c.fecha_fac<>'' and not fecha_fac is null ";
                }

                if (_DivisaConfig._DivisaEspecifica)
                {
                    lcSQLPivot += " AND c.divisa = " + SQLString(_DivisaConfig._DivisaCodigo) + " ";
                }

                lcSQLPivot += lcFiltros;

                lcAgregado = " Sum(Beneficio) ";

                // The profit pivot has no filler row and no ORDER BY, so its rows follow whatever
                // order SQLPivotEjer returns.
                lbProceso = SQLPivotEjer(new SqlPivotConfig
                {
                    ColumnasPivot = _cColumnasPivot,
                    SqlSourcetable = lcSQLPivot,
                    AgregadoPivot = lcAgregado,
                    InPivot = _cInPivot,
                    QueryGeneracionFilaFicticia = string.Empty,
                    EjerciciosConSusFiltrosEspecificos = FiltrosParaEjercicios,
                    OrderBy = string.Empty
                }, ref ldtBeneficiosAbsolutos);

                ReordenarColumnasEjercicioPartido(ref ldtBeneficiosAbsolutos);

                //fiche#112196
                if (ldtBeneficiosAbsolutos.Rows.Count == FUNCTIONS.RECORDS_0)
                {
                    //Creamos la fila con "Beneficio" como título
                    foreach (String lcEjercicio in _Ejercicios)
                    {
                        // When profit returned no rows, one empty row per year is added so the
                        // profit label still exists after transposing. These labels have no space
                        // before the year, while the data rows at 281 do; the lookup at 492
                        // accepts both forms.
                        if (_Ejercicios.Count() > 1)
                        {
                            _AddColumnaAlResultado(ref ldtResultado, ldtResultado.NewRow(), "EJERCICIO", "Beneficio" + lcEjercicio.TrimEnd());
                        }
                        else
                        {
                            _AddColumnaAlResultado(ref ldtResultado, ldtResultado.NewRow(), "EJERCICIO", "Beneficio");
                        }
                    }
                }

                // More than one row means one row per year, so each row is labelled with its own
                // EJERCICIO, e.g. "Beneficio 2024"; a single row gets the plain label "Beneficio".
                if (ldtBeneficiosAbsolutos.Rows.Count > 1)
                {
                    foreach (DataRow row in ldtBeneficiosAbsolutos.Rows)
                    {
                        _AddColumnaAlResultado(ref ldtResultado, row, "EJERCICIO", "Beneficio " + Convert.ToString(row["EJERCICIO"]).TrimEnd());
                    }
                }
                else
                {
                    foreach (DataRow row in ldtBeneficiosAbsolutos.Rows)
                    {
                        _AddColumnaAlResultado(ref ldtResultado, row, "EJERCICIO", "Beneficio");
                    }
                }

                //Beneficio venta  %/venta media por mes
                ldtBeneficiosAbsolutos = new DataTable();               
                // Margin is (sum of sales - sum of cost) / sum of sales * 100, with a zero sales
                // sum replaced by 1 to avoid dividing by zero. For example, sales 200 and cost 150
                // give 25.
                lcSQLPivot = "SELECT " + _cAgrupacion;

                lcSQLPivot += ", ((SUM(d.importe) - SUM(" + lcSQLdtCosteAux + ")) / CASE SUM(d.IMPORTE) WHEN 0 THEN 1 ELSE SUM(d.IMPORTE) END ) * 100 as Beneficio ";

                lcSQLPivot += " FROM " + SQLDatabase("", "C_ALBVEN")
                    + " C  INNER JOIN " + SQLDatabase("", "D_ALBVEN") + " D  On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra ";
                if (lbFiltroArticulo)
                {
                    lcSQLPivot += "LEFT JOIN " + SQLDatabase("", "ARTICULO") + " A On a.CODIGO = d.ARTICULO ";
                }

                if (lbFiltroCaja)
                {
                    lcSQLPivot += "LEFT JOIN " + SQLDatabase("TPV", "C_ALBVEN") + " T On C.EMPRESA = T.EMPRESA AND C.NUMERO = T.NUMERO AND C.LETRA = T.LETRA ";
                }

                if (!string.IsNullOrEmpty(lcSQLFiltroCliDel))
                {
                    lcSQLPivot += " INNER JOIN " + SQLDatabase("", "CLIENTES") + " Cli On c.CLIENTE = Cli.CODIGO ";
                }

                lcSQLPivot += " WHERE " + _Consolida("c.Empresa");
                lcSQLPivot += " AND d.tipo_iva <> ''";
                if (_lfacturas)
                {
                    lcSQLPivot += " AND c.factura <> '' and c.fecha_fac<>'' and not fecha_fac is null ";
                }

                if (_DivisaConfig._DivisaEspecifica)
                {
                    lcSQLPivot += " AND c.divisa = " + SQLString(_DivisaConfig._DivisaCodigo) + " ";
                }

                lcSQLPivot += lcFiltros;

                lcAgregado = " Sum(Beneficio) ";

                // Grouping by the month of the selected date column computes the margin per month
                // before pivoting, instead of summing per-line ratios.
                lbProceso = SQLPivotEjer(new SqlPivotConfig
                {
                    ColumnasPivot = _cColumnasPivot,
                    SqlSourcetable = lcSQLPivot,
                    SqlSourcetableGroupBy = " GROUP BY MONTH(c." + _cOpcFechas + ") ",
                    AgregadoPivot = lcAgregado,
                    InPivot = _cInPivot,
                    QueryGeneracionFilaFicticia = string.Empty,
                    EjerciciosConSusFiltrosEspecificos = FiltrosParaEjercicios,
                    OrderBy = string.Empty
                }, ref ldtBeneficiosAbsolutos);

                ReordenarColumnasEjercicioPartido(ref ldtBeneficiosAbsolutos);

                //fiche#112196
                if (ldtBeneficiosAbsolutos.Rows.Count == FUNCTIONS.RECORDS_0)
                {
                    //Creamos la fila con "Beneficio venta" como título
                    foreach (String lcEjercicio in _Ejercicios)
                    {
                        if (_Ejercicios.Count() > 1)
                        {
                            _AddColumnaAlResultado(ref ldtResultado, ldtResultado.NewRow(), "EJERCICIO", "Beneficio venta" + lcEjercicio.TrimEnd());
                        }
                        else
                        {
                            _AddColumnaAlResultado(ref ldtResultado, ldtResultado.NewRow(), "EJERCICIO", "Beneficio venta");
                        }
                    }
                }

                if (ldtBeneficiosAbsolutos.Rows.Count > 1)
                {
                    foreach (DataRow row in ldtBeneficiosAbsolutos.Rows)
                    {
                        // Margin rows are labelled "Beneficio venta" plus the year, with no
                        // separator, e.g. "Beneficio venta2024".
                        _AddColumnaAlResultado(ref ldtResultado, row, "EJERCICIO", "Beneficio venta" + Convert.ToString(row["EJERCICIO"]).TrimEnd());
                    }
                }
                else
                {
                    foreach (DataRow row in ldtBeneficiosAbsolutos.Rows)
                    {
                        _AddColumnaAlResultado(ref ldtResultado, row, "EJERCICIO", "Beneficio venta");
                    }
                }

                //Importe ventas
                ldtBeneficiosAbsolutos = new DataTable();
                  
                // Sales-amount rows feed only the Total margin rebuild further down; the plain
                // "Importe venta" column is dropped before returning.
                lcSQLPivot = "SELECT " + _cAgrupacion;

                lcSQLPivot += ", sum(d.importe) as importe ";
                lcSQLPivot += " FROM " + SQLDatabase("", "C_ALBVEN")
                    + " C  INNER JOIN " + SQLDatabase("", "D_ALBVEN") + " D  On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra ";
                if (lbFiltroArticulo)
                {
                    lcSQLPivot += "LEFT JOIN " + SQLDatabase("", "ARTICULO") + " A On a.CODIGO = d.ARTICULO ";
                }

                if (lbFiltroCaja)
                {
                    lcSQLPivot += "LEFT JOIN " + SQLDatabase("TPV", "C_ALBVEN") + " T On C.EMPRESA = T.EMPRESA AND C.NUMERO = T.NUMERO AND C.LETRA = T.LETRA ";
                }


                if (!string.IsNullOrEmpty(lcSQLFiltroCliDel))
                {
                    lcSQLPivot += " INNER JOIN " + SQLDatabase("", "CLIENTES") + " Cli On c.CLIENTE = Cli.CODIGO ";
                }

                lcSQLPivot += " WHERE " + _Consolida("c.Empresa");
                lcSQLPivot += " AND d.tipo_iva <> ''";
                if (_lfacturas)
                {
                    lcSQLPivot += " AND c.factura <> '' and c.fecha_fac<>'' and not fecha_fac is null ";
                }

                if (_DivisaConfig._DivisaEspecifica)
                {
                    lcSQLPivot += " AND c.divisa = " + SQLString(_DivisaConfig._DivisaCodigo) + " ";
                }

                lcSQLPivot += lcFiltros;

                lcAgregado = " Sum(importe) ";

                lbProceso = SQLPivotEjer(new SqlPivotConfig
                {
                    ColumnasPivot = _cColumnasPivot,
                    SqlSourcetable = lcSQLPivot,
                    SqlSourcetableGroupBy = " GROUP BY MONTH(c." + _cOpcFechas + ") ",
                    AgregadoPivot = lcAgregado,
                    InPivot = _cInPivot,
                    QueryGeneracionFilaFicticia = string.Empty,
                    EjerciciosConSusFiltrosEspecificos = FiltrosParaEjercicios,
                    OrderBy = string.Empty
                }, ref ldtBeneficiosAbsolutos);

                ReordenarColumnasEjercicioPartido(ref ldtBeneficiosAbsolutos);

                //fiche#112196
                if (ldtBeneficiosAbsolutos.Rows.Count == FUNCTIONS.RECORDS_0)
                {
                    //Creamos la fila con "Importe venta" como título
                    foreach (String lcEjercicio in _Ejercicios)
                    {
                        if (_Ejercicios.Count() > 1)
                        {
                            _AddColumnaAlResultado(ref ldtResultado, ldtResultado.NewRow(), "EJERCICIO", "Importe venta" + lcEjercicio.TrimEnd());
                        }
                        else
                        {
                            _AddColumnaAlResultado(ref ldtResultado, ldtResultado.NewRow(), "EJERCICIO", "Importe venta");
                        }
                    }
                }

                if (ldtBeneficiosAbsolutos.Rows.Count > 1)
                {
                    foreach (DataRow row in ldtBeneficiosAbsolutos.Rows)
                    {
                        _AddColumnaAlResultado(ref ldtResultado, row, "EJERCICIO", "Importe venta" + Convert.ToString(row["EJERCICIO"]).TrimEnd());
                    }
                }
                else
                {
                    foreach (DataRow row in ldtBeneficiosAbsolutos.Rows)
                    {
                        _AddColumnaAlResultado(ref ldtResultado, row, "EJERCICIO", "Importe venta");
                    }
                }
            }

            // Navigable columns are the year strings with trailing spaces trimmed, matching the
            // trimmed labels used as row labels.
            _NavigableColumns = _Ejercicios.Select(loEle => loEle.TrimEnd()).ToList();


            if (lbProceso)
            {
                // __Trasponer turns the labels written into EJERCICIO into column names; the
                // column lookups below by "Importe venta", "Beneficio" and "Beneficio venta" rely
                // on this.
                _GarantizarAlmenosUnRegistro(ref ldtResultado);
                ldtTransposicion = ldtResultado.__Trasponer(_cTituloListado);

                List<int> lnColumnasATotalizar = new List<int>();
                // Totalizamos las columnas
                for (int i = 1; i < ldtTransposicion.Columns.Count; i++)
                {
                    // Column 0 is left out, so every other column gets summed into the Total row.
                    lnColumnasATotalizar.Add(i);
                }

                // Appends a "Total" row that sums each listed column; the margin fix below reads
                // it as the last row.
                ldtTransposicion = ldtTransposicion.__Totalizar(lnColumnasATotalizar, 0,
                    "Total", _Operacion_Calculo.Suma, string.Empty);

                if (_Mostrar_Beneficio_TPC)
                {
                    // The last row is the Total row that __Totalizar just added. Summing monthly
                    // percentages gives no real margin, so its margin is rebuilt from the total
                    // sales and total profit, for the plain labels and for each year's labels.
                    DataRow dr = ldtTransposicion.AsEnumerable().Last();
                    // Suffixes are the empty string plus each trimmed year, e.g. "", "2023",
                    // "2024", covering single-year and per-year labels.
                    foreach (string lcSufijo in new[] { string.Empty }.Concat(_Ejercicios.Select(loEle => loEle.TrimEnd())))
                    {
                        string lcVentas = "Importe venta" + lcSufijo;
                        string lcMargen = "Beneficio venta" + lcSufijo;
                        // Profit labels may be "Beneficio 2024" (data rows) or "Beneficio2024"
                        // (placeholders); for the empty suffix this checks "Beneficio " before
                        // falling back to "Beneficio".
                        string lcBeneficio = ldtTransposicion.Columns.Contains("Beneficio " + lcSufijo) ? "Beneficio " + lcSufijo : "Beneficio" + lcSufijo;
                        if (!ldtTransposicion.Columns.Contains(lcVentas) || !ldtTransposicion.Columns.Contains(lcBeneficio) || !ldtTransposicion.Columns.Contains(lcMargen))
                        {
                            continue;
                        }

                        // A null sales or profit total gives a margin of 0; otherwise the margin
                        // comes from FUNCTIONS._TPCBeneficioVenta using the totalled sales and
                        // profit.
                        if (dr[lcVentas] != DBNull.Value && dr[lcBeneficio] != DBNull.Value)
                        {
                            var dcVentas = Convert.ToDecimal(dr[lcVentas]);
                            var dcBeneficio = Convert.ToDecimal(dr[lcBeneficio]);
                            dr[lcMargen] = FUNCTIONS._TPCBeneficioVenta(dcVentas, dcBeneficio);
                        }
                        else
                        {
                            dr[lcMargen] = 0.0m;
                        }
                    }
                }

                // Adds percentage columns for the totalled columns. The "Importe venta %" removal
                // below relies on those columns carrying a " %" suffix.
                ldtTransposicion = ldtTransposicion.__Porcentualizar(lnColumnasATotalizar, true);

                // Only the plain helper column and its percentage are removed here; these checks
                // do not cover year-suffixed sales columns.
                if (ldtTransposicion.Columns.Contains("Importe venta"))
                {
                    ldtTransposicion.Columns.Remove("Importe venta");
                }

                if (ldtTransposicion.Columns.Contains("Importe venta %"))
                {
                    ldtTransposicion.Columns.Remove("Importe venta %");
                }
            }

            // En caso de deberse mostrar importes, meterle la divisa en su propiedad extendida
            if (_DivisaConfig._DivisaEspecifica && _lAcumulandoImporte)
            {
                // Tags each year column found with the currency configuration through an extended
                // property, so later formatting can read it; this applies only when a specific
                // currency is set and amounts are being accumulated.
                foreach (string lcColumna in _NavigableColumns)
                {
                    if (ldtTransposicion.Columns.Contains(lcColumna))
                    {
                        ldtTransposicion.Columns[lcColumna].ExtendedProperties.Add("Divisa", _DivisaConfig);
                    }
                }
            }

            return ldtTransposicion;
        }

        // Evita la repetición de etiquetas
        private static void _AddColumnaAlResultado(ref DataTable ldtResultado, DataRow ldrRow, string tcColumnName, string tcValor)
        {
            ldrRow[tcColumnName] = tcValor;
            ldtResultado.Rows.Add(ldrRow.ItemArray);
        }

        /// <summary>
        /// Returns the listing code used for drill-down: "VEN_CA" by default, or "VENTASCANAL" when
        /// the listing properties name screen COM_CAN.
        /// </summary>
        protected override string ObtenerCodigoListadoDeNavegacion()
        {
            var lcCodigoListado = "VEN_CA";

            // Guards against null properties, an empty row or a missing PANTALLA column before
            // reading it, so those cases keep the default code.
            if (_PropiedadesListado != null && _PropiedadesListado.ItemArray.Count() > 0 &&
                _PropiedadesListado.Table.Columns.Contains("PANTALLA") && _PropiedadesListado["PANTALLA"].ToString().TrimEnd() == "COM_CAN")
            {
                lcCodigoListado = "VENTASCANAL";
            }

            return lcCodigoListado;
        }
    }
}
