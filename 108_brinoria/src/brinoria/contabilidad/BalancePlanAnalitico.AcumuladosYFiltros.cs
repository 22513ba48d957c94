/*
 * Prepares the analytic-plan balance listing: it turns the window options into a listing type,
 * builds the SQL filter text for the balance query, and merges accumulated amounts into the period
 * results. recuperarOpcionesListado sets tipoListado, and both the row matching and the final sort
 * in tratamientoAcumulados switch on it, so the options must be read first.
 * recuperacionFiltrosBalance fills shared filter fields such as _cFiltroFecha and _cFiltroSecCA
 * and joins them. With bAcumulado it replaces the form's date range with an upper bound only,
 * taken from recuperarFiltroFechaMaxima. The remaining helpers split the code analytic filter into
 * levels, trim text columns and blank repeated key values between rows.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.listados;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace brinoria.contabilidad
{
    public partial class BalancePlanAnalitico : Listados
    {
        #region Enumeraciones
        /// <summary>
        /// Each member is one pairing of sort order (orden) and grouping (agrupar). In
        /// tratamientoAcumulados it picks which key columns identify a result line, both for
        /// matching accumulated rows and for sorting.
        /// </summary>
        private enum TIPOLISTADO
        {
            OrdenadoPlanAnalitico = 0,
            OrdenadoPlanAnaliticoAgrupadoPlanAnalitico,
            OrdenadoPlanAnaliticoAgrupadoNA1,
            OrdenadoCuentaContable,
            OrdenadoCuentaContableAgrupadoNA1,
            OrdenadoCuentaContableAgrupadoPlanAnalitico,
            OrdenadoCuentaContableAgrupadoNA2,
            OrdenadoCuentaContableAgrupadoCA,
            OrdenadoPlanAnaliticoAgrupadoNA2,
            OrdenadoPlanAnaliticoAgrupadoCA
        }

        /// <summary>
        /// Starts at 1, so an option value of 0 is not a member; recuperarOpcionesListado maps 0 to
        /// sinAgrupar.
        /// </summary>
        private enum agrupar
        {
            sinAgrupar = 1,
            planAnalitico,
            nivel1,
            nivel2,
            codigoanalitico
        }

        /// <summary>
        /// Starts at 0, so an unset or zero option reads as cuentaContable.
        /// </summary>
        private enum orden
        {
            cuentaContable = 0,
            planAnalitico,
        }
        #endregion

        /// <summary>
        /// Funcionalidad para añadir los resultados acumulados a los movimientos habituales
        /// para al final mostrar por cada línea de resultados los importes acumulados.
        /// </summary>
        /// <param name="ldtResul"></param>
        /// <param name="ldtAcumulado"></param>
        protected void tratamientoAcumulados(ref DataTable ldtResul, ref DataTable ldtAcumulado)
        {
            string filtroResultados = string.Empty;

            // Each accumulated row either fills the accumulated columns of the result lines that
            // share its keys, or becomes a new line of its own.
            foreach (DataRow line in ldtAcumulado.Rows)
            {
                string filtroDRresultado = string.Empty;

                // Filtro a buscar el resultado
                string ejercicio = line["ejercicio"].ToString();
                string codplan = line["codplan"].ToString();
                // Columns missing from the accumulated table leave these empty. The filter then
                // compares that column with an empty value, but only the cases that use the column
                // are affected.
                string codigona1 = string.Empty;
                string codigona2 = string.Empty;
                string codigoanalitico = string.Empty;
                string cuenta = line["cuenta"].ToString();
                if (ldtAcumulado.Columns.Contains("codigona1"))
                {
                    codigona1 = line["codigona1"].ToString();
                }

                if (ldtAcumulado.Columns.Contains("codigona2"))
                {
                    codigona2 = line["codigona2"].ToString();
                }

                if (ldtAcumulado.Columns.Contains("codigoanalitico"))
                {
                    codigoanalitico = line["codigoanalitico"].ToString();
                }

                // Una vez inicializado toca realizar in 'switch' de combinaciones
                switch (tipoListado)
                {
                    // In every case the filter columns are the same as the sort keys used below.
                    // Example for OrdenadoPlanAnaliticoAgrupadoNA1 with codplan P1, codigona1 N1
                    // and cuenta 570: EJERCICIO, CODPLAN = P1, CODIGONA1 = N1 and CUENTA = 570 are
                    // joined with AND, each value passed through DB.SQLString.
                    case TIPOLISTADO.OrdenadoPlanAnalitico:
                        filtroDRresultado = "EJERCICIO = "
                            + DB.SQLString(ejercicio) + " AND "
                            + "CODPLAN = " + DB.SQLString(codplan) + " AND "
                            + "CODIGONA1 = " + DB.SQLString(codigona1) + " AND "
                            + "CODIGONA2 = " + DB.SQLString(codigona2) + " AND "
                            + "CUENTA = " + DB.SQLString(cuenta);
                        break;
                    // With plan grouping there are no NA columns in the key, so every result line
                    // of that year, plan and account gets the same accumulated amounts.
                    case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoPlanAnalitico:
                        filtroDRresultado = "EJERCICIO = "
                            + DB.SQLString(ejercicio) + " AND "
                            + "CODPLAN = " + DB.SQLString(codplan) + " AND "
                            + "CUENTA = " + DB.SQLString(cuenta);
                        break;
                    case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA1:
                        filtroDRresultado = "EJERCICIO = "
                            + DB.SQLString(ejercicio) + " AND "
                            + "CODPLAN = " + DB.SQLString(codplan) + " AND "
                            + "CODIGONA1 = " + DB.SQLString(codigona1) + " AND "
                            + "CUENTA = " + DB.SQLString(cuenta);
                        break;
                    // Same key columns as OrdenadoPlanAnalitico, only listed account first. The
                    // order of the AND terms does not change which rows match.
                    case TIPOLISTADO.OrdenadoCuentaContable:
                        filtroDRresultado = "EJERCICIO = "
                            + DB.SQLString(ejercicio) + " AND "
                            + "CUENTA = " + DB.SQLString(cuenta) + " AND "
                            + "CODPLAN = " + DB.SQLString(codplan) + " AND "
                            + "CODIGONA1 = " + DB.SQLString(codigona1) + " AND "
                            + "CODIGONA2 = " + DB.SQLString(codigona2);
                        break;
                    case TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA1:
                        filtroDRresultado = "EJERCICIO = "
                            + DB.SQLString(ejercicio) + " AND "
                            + "CUENTA = " + DB.SQLString(cuenta) + " AND "
                            + "CODPLAN = " + DB.SQLString(codplan) + " AND "
                            + "CODIGONA1 = " + DB.SQLString(codigona1);
                        break;
                    case TIPOLISTADO.OrdenadoCuentaContableAgrupadoPlanAnalitico:
                        filtroDRresultado = "EJERCICIO = "
                            + DB.SQLString(ejercicio) + " AND "
                            + "CUENTA = " + DB.SQLString(cuenta) + " AND "
                            + "CODPLAN = " + DB.SQLString(codplan);
                        break;
                    case TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA2:
                        filtroDRresultado = "EJERCICIO = "
                            + DB.SQLString(ejercicio) + " AND "
                            + "CUENTA = " + DB.SQLString(cuenta) + " AND "
                            + "CODPLAN = " + DB.SQLString(codplan) + " AND "
                            + "CODIGONA2 = " + DB.SQLString(codigona2);
                        break;
                    // CODIGOANALITICO is only part of the key in the two CA groupings.
                    case TIPOLISTADO.OrdenadoCuentaContableAgrupadoCA:
                        filtroDRresultado = "EJERCICIO = "
                            + DB.SQLString(ejercicio) + " AND "
                            + "CUENTA = " + DB.SQLString(cuenta) + " AND "
                            + "CODPLAN = " + DB.SQLString(codplan) + " AND "
                            + "CODIGOANALITICO = " + DB.SQLString(codigoanalitico);
                        break;
                    case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA2:
                        filtroDRresultado = "EJERCICIO = "
                            + DB.SQLString(ejercicio) + " AND "
                            + "CODPLAN = " + DB.SQLString(codplan) + " AND "
                            + "CODIGONA2 = " + DB.SQLString(codigona2) + " AND "
                            + "CUENTA = " + DB.SQLString(cuenta);
                        break;
                    case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoCA:
                        filtroDRresultado = "EJERCICIO = "
                            + DB.SQLString(ejercicio) + " AND "
                            + "CODPLAN = " + DB.SQLString(codplan) + " AND "
                            + "CODIGOANALITICO = " + DB.SQLString(codigoanalitico) + " AND "
                            + "CUENTA = " + DB.SQLString(cuenta);
                        break;
                }

                // Buscar el resultado
                DataRow[] drResultados = ldtResul.Select(filtroDRresultado);

                // Several result lines can share the key, and all of them receive the accumulated
                // amounts.
                if (drResultados.Count() > 0)
                {
                    foreach (DataRow resultados in drResultados)
                    {
                        // Accumulated debe/haber/saldo values go into the *acu columns. The period
                        // amounts of the matched line are left untouched.
                        resultados["debeacu"] = line["debe"];
                        resultados["haberacu"] = line["haber"];
                        resultados["saldodeudoracu"] = line["saldodeudor"];
                        resultados["saldoacreedoracu"] = line["saldoacreedor"];
                    }
                }
                else
                {
                    // En este caso añadimos una nueva línea que no tiene movimientos dentro
                    DataRow drResultado = ldtResul.NewRow();
                    // ItemArray is assigned by position, so the accumulated table's columns must
                    // line up with ldtResul's. If there are more values than columns, the
                    // assignment throws.
                    drResultado.ItemArray = line.ItemArray.Clone() as object[];

                    // The accumulated totals go into the *acu columns, and the copied period
                    // amounts are then zeroed. The new line therefore shows only accumulated
                    // figures.
                    drResultado["debeacu"] = line["debe"];
                    drResultado["haberacu"] = line["haber"];
                    drResultado["saldodeudoracu"] = line["saldodeudor"];
                    drResultado["saldoacreedoracu"] = line["saldoacreedor"];

                    drResultado["debe"] = 0;
                    drResultado["haber"] = 0;
                    drResultado["saldodeudor"] = 0;
                    drResultado["saldoacreedor"] = 0;

                    // Added rows land at the end of the table, which is why the table is sorted
                    // again below.
                    ldtResul.Rows.Add(drResultado);
                }
            }

            #region Ordena DataTable
            // Orden
            filtroResultados = string.Empty;
            // Sort keys mirror the filter columns of the same case, so the added lines fall into
            // place beside the matched ones.
            switch (tipoListado)
            {
                case TIPOLISTADO.OrdenadoPlanAnalitico:
                    filtroResultados = "ejercicio, codplan, codigona1, codigona2, cuenta";
                    break;
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoPlanAnalitico:
                    filtroResultados = "ejercicio, codplan, cuenta";
                    break;
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA1:
                    filtroResultados = "ejercicio, codplan, codigona1, cuenta";
                    break;
                case TIPOLISTADO.OrdenadoCuentaContable:
                    filtroResultados = "ejercicio, Cuenta, codplan, codigona1, codigona2";
                    break;
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA1:
                    filtroResultados = "ejercicio, Cuenta, codplan, codigona1";
                    break;
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA2:
                    filtroResultados = "ejercicio, Cuenta, codplan, codigona2";
                    break;
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoCA:
                    filtroResultados = "ejercicio, Cuenta, codplan, codigoanalitico";
                    break;
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoPlanAnalitico:
                    filtroResultados = "ejercicio, Cuenta, codplan";
                    break;
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA2:
                    filtroResultados = "ejercicio, codplan, codigona2, cuenta";
                    break;
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoCA:
                    filtroResultados = "ejercicio, codplan, codigoanalitico, cuenta";
                    break;
            }

            // DataView.Sort takes a comma-separated column list, ascending by default.
            ldtResul.DefaultView.Sort = filtroResultados;
            // ToTable builds a new DataTable in the view's order. Because the parameter is ref,
            // the caller's variable now points to this new sorted table.
            ldtResul = ldtResul.DefaultView.ToTable();
            #endregion
        }

        /// <summary>
        /// Método para recuperar los filtros necesarios para realizar la consulta SQL
        /// </summary>
        /// <returns></returns>
        private string recuperacionFiltrosBalance(bool bAcumulado = false)
        {
            DateTime periodoInicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

            string cFiltrosEspecificos = string.Empty;
            // These are shared fields that other methods may read, so they are cleared before
            // being rebuilt. _cFiltrosFormulario stays empty here and adds nothing to the result.
            _cFiltrosFormulario = _cFiltroFecha = String.Empty;
            if (bAcumulado)
            {
                // Obtener fecha máxima y guardar el rango desde dejercicio actual
                // hasta dicha fecha máxima:
                string ltcFiltroFechaMaxima = "";
                // The accumulated query gets only an upper bound on A.fecha, from
                // recuperarFiltroFechaMaxima, and no lower bound.
                recuperarFiltroFechaMaxima(ref ltcFiltroFechaMaxima, "A", "fecha");
                _cFiltroFecha = ltcFiltroFechaMaxima;
            }
            else
            {
                // Otherwise the date range comes from the form filters as entered, applied to
                // A.FECHA.
                _cFiltroFecha = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "A", "FECHA", _Operador_Condicional.And);
            }

            // Each string filter targets a column of the table aliased A. A filter that is not set
            // adds whatever _Filtro_String returns for it.
            _cFiltrocuenta = _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "A", "CODCUEN", _Operador_Condicional.And, false);
            _cFiltroPlan = _Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "A", "PLANCONT", _Operador_Condicional.And, false);
            _cFiltroSecN1 = _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "A", "SECUNDAR", _Operador_Condicional.And, false);
            _cFiltroSecN2 = _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "A", "SECNIVEL2", _Operador_Condicional.And, false);
            // The code analytic filter is built twice from the same form value. It is applied once
            // to SECUNDAR keeping the level 1 part, and once to SECNIVEL2 keeping the level 2
            // part. The two results are concatenated.
            _cFiltroSecCA = AjustarFiltroCodigoAnalitico(_Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoAnalitico, "A", "SECUNDAR", _Operador_Condicional.And, false), true);
            _cFiltroSecCA = _cFiltroSecCA + AjustarFiltroCodigoAnalitico(_Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoAnalitico, "A", "SECNIVEL2", _Operador_Condicional.And, false), false);

            // Fragments are joined in a fixed order: date, account, plan, level 1, level 2, then
            // code analytic.
            cFiltrosEspecificos = cFiltrosEspecificos + _cFiltrosFormulario + _cFiltroFecha + _cFiltrocuenta + _cFiltroPlan + _cFiltroSecN1 + _cFiltroSecN2 + _cFiltroSecCA;
            return cFiltrosEspecificos;
        }

        // En el caso de que se hayan metido filtros de Col/Fila, aquí tocará 
        // modificarlo para todos aquellos que provengan de los selecciones rápidas
        private string AjustarFiltroCodigoAnalitico(string filtroOriginal, bool tomarNivel1)
        {
            string cad = filtroOriginal;
            // Filter keys are the enum name plus a suffix, e.g. CodigoAnaliticoDesde,
            // CodigoAnaliticoHasta, CodigoAnaliticoUnico and CodigoAnaliticoLista.
            string campoFiltros = _Tipo_Filtro_String.CodigoAnalitico.ToString();

            object value;
            _Filtros.TryGetValue(campoFiltros + "Desde", out value);
            if (value != null)
            {
                string nuevoValor;

                // A dotted value holds both levels. For 10.20, level 1 keeps 10 and level 2 keeps
                // 20. An undotted 10 stays 10 for level 1 and becomes empty for level 2.
                if (value.ToString().Contains("."))
                {
                    nuevoValor = tomarNivel1 ? value.ToString().Split('.')[0] : value.ToString().Split('.')[1];
                }
                else
                {
                    nuevoValor = tomarNivel1 ? value.ToString() : "";
                }


                // The single | evaluates both sides. The level 1 call always takes the replace
                // branch, so only a level 2 call with no level 2 part removes the clause.
                if (!string.IsNullOrWhiteSpace(nuevoValor) | tomarNivel1)
                {
                    // Replace swaps every occurrence of the original text in the clause, not only
                    // the bound value.
                    cad = cad.Replace(value.ToString(), nuevoValor);
                }
                else
                {
                    int index;
                    // The start-bound clause comes first: this drops it up to and including the
                    // first "AND", keeping the end-bound clause after the leading " And". With no
                    // end bound, no "AND" is present and nothing is left.
                    index = cad.IndexOf("AND");
                    cad = index < 0 ? string.Empty : " And" + cad.Substring(index + "AND".Length);
                }

            }

            // Same split as the start bound, applied to the end bound.
            _Filtros.TryGetValue(campoFiltros + "Hasta", out value);
            if (value != null)
            {
                string nuevoValor;

                if (value.ToString().Contains("."))
                {
                    nuevoValor = tomarNivel1 ? value.ToString().Split('.')[0] : value.ToString().Split('.')[1];
                }
                else
                {
                    nuevoValor = tomarNivel1 ? value.ToString() : "";
                }


                if (!string.IsNullOrWhiteSpace(nuevoValor) | tomarNivel1)
                {
                    cad = cad.Replace(value.ToString(), nuevoValor);
                }
                else
                {
                    int index;
                    index = cad.IndexOf("AND");
                    // This keeps the text before the first AND, dropping the end-bound clause that
                    // follows it. The search is case-sensitive, so a leading " And" does not
                    // match.
                    cad = index < 0 ? string.Empty : cad.Substring(0, index);
                }

            }

            // A single value is always replaced, even when the new value is empty. The clause is
            // kept rather than removed.
            _Filtros.TryGetValue(campoFiltros + "Unico", out value);
            if (value != null)
            {
                string nuevoValor;

                if (value.ToString().Contains("."))
                {
                    nuevoValor = tomarNivel1 ? value.ToString().Split('.')[0] : value.ToString().Split('.')[1];
                }
                else
                {
                    nuevoValor = tomarNivel1 ? value.ToString() : "";
                }

                cad = cad.Replace(value.ToString(), nuevoValor);
            }

            // The list value must be a sequence of strings. Any other type gives null from the as
            // cast, and the loop then throws.
            _Filtros.TryGetValue(campoFiltros + "Lista", out value);
            if (value != null)
            {
                IEnumerable<string> listvalues = value as IEnumerable<string>;
                foreach (string strvalue in listvalues)
                {
                    string nuevoValor;

                    if (strvalue.Contains("."))
                    {
                        nuevoValor = tomarNivel1 ? strvalue.Split('.')[0] : strvalue.Split('.')[1];
                    }
                    else
                    {
                        nuevoValor = tomarNivel1 ? strvalue : "";
                    }


                    // Each list item is swapped in place by its level part. Items without a level
                    // 2 part become empty strings.
                    cad = cad.Replace(strvalue, nuevoValor);
                }
            }

            // If no CodigoAnalitico key is present, the filter text comes back unchanged.
            return cad;
        }

        /// <summary>
        /// Lo ponemos en un método aparte debido a que al tenerlo duplicado y sólo 
        /// cambiar el nombre de la variable perjudica el mantener y controlar el código
        /// </summary>
        /// <param name="tcFiltroFechaMaxima"></param>
        private void recuperarFiltroFechaMaxima(ref string tcFiltroFechaMaxima, string tcAliasTabla = "", string tcNombreCampo = "fecha")
        {
            DateTime periodoInicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

            // Por orden de preferencia vamos recuperando la fecha máxima, la última de la lista
            Dictionary<string, object> tmpDict = new Dictionary<string, object>();
            // When a to date is given, only that upper bound is used. The accumulated filter then
            // covers every movement up to that date.
            if (_Filtros.ContainsKey("FechaHasta"))
            {
                // The date is parsed from the filter's text. FechaHasta and FechaUnico are stored
                // as DateTime, while the list and default cases store a formatted string.
                tmpDict.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaHasta"])));
            }
            else if (_Filtros.ContainsKey("FechaUnico"))
            {
                tmpDict.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaUnico"])));
            }
            else if (_Filtros.ContainsKey("FechaLista"))
            {
                // Starts at the lowest date, so the loop keeps the latest one. An empty list
                // leaves DateTime.MinValue as the bound.
                DateTime tmpFecha = DateTime.MinValue;

                // The list entry must be a List<string>, or the cast throws.
                foreach (string strfecha in (List<string>)_Filtros["FechaLista"])
                {
                    DateTime fechaActual;
                    fechaActual = DateTime.Parse(strfecha);

                    if (fechaActual > tmpFecha)
                        tmpFecha = fechaActual;
                }

                tmpDict.Add("FechaHasta", tmpFecha.ToString(EW_GLOBAL._CustomFormatDate));
            }
            else
            {
                // With no date filter at all, the bound is the SMALLDATETIME maximum, so every
                // movement falls inside it.
                tmpDict.Add("FechaHasta", GetSmallDateTimeMaxValue().ToString(EW_GLOBAL._CustomFormatDate));
            }

            // The result is appended to the incoming text instead of replacing it, so the caller's
            // existing filter is kept.
            tcFiltroFechaMaxima = tcFiltroFechaMaxima + _Filtro_Fecha(tmpDict, _Tipo_Filtro_Fecha.Fecha, tcAliasTabla, tcNombreCampo, _Operador_Condicional.And);
        }


        /// <summary>
        /// Devuelve la fecha máxima que acepta SQL Server en el campo SMALLDATETIME
        /// </summary>
        /// <returns></returns>
        private DateTime GetSmallDateTimeMaxValue()
        {
            // Seconds are zero because SMALLDATETIME stores time only to the minute.
            DateTime tmpDto = new DateTime(2079, 6, 6, 23, 59, 0);

            return tmpDto;
        }

        /// <summary>
        /// Suprimimos los espacios en blanco finales a los campos sugeridos para no perjudicar
        /// procesos posteriores (tests, configuración a continuar, etc..)
        /// </summary>
        /// <param name="tcNombreCampo"></param>
        /// <param name="ldtResultados"></param>
        private void suprimirEspaciosCampo(string tcNombreCampo, ref DataTable ldtResultados)
        {
            // A missing column is a no-op, so callers can pass names that a given listing does not
            // return.
            if (ldtResultados.Columns.Contains(tcNombreCampo))
            {
                foreach (DataRow ldr in ldtResultados.Rows)
                    ldr[tcNombreCampo] = Convert.ToString(ldr[tcNombreCampo]).TrimEnd();
            }
        }


        /// <summary>
        /// Método para recuperar todas las opciones de ventana de un directo, evitando que
        /// se acumulen aquí las opciones y que realmente sólo llamemos al método de recuperación
        /// de opciones para todos los casos
        /// </summary>
        private void recuperarOpcionesListado()
        {
            // The account level option decides which account-level filter flag is set.
            nivelCuentas = _Opcion_Entero("nCuentaNivel1Nivel");


            // Niveles de cuentas
            usarFiltroNivel1 = (nivelCuentas == 1);
            usarFiltroNivel2 = (nivelCuentas == 2);
            usarFiltroNivel3 = (nivelCuentas == 3);
            usarFiltroNivel4 = (nivelCuentas == 4);

            _lAgrupadoporejercicio = _Opcion_Logico("lAgrupadoporejercic");

            lAcumulado = _Opcion_Logico("lAcumuladoanterior");

            ordenadoPor = (orden)_Opcion_Entero("nCuentacontablePla");

            // The chain below maps each of the two orders against each of the five groupings, ten
            // cases in all, one per TIPOLISTADO member. Any other pair of values leaves
            // tipoListado unchanged.
            agrupadoPor = (agrupar)_Opcion_Entero("ctxtFiltroAgrupacion");
            // An unset option reads as 0, which is not an agrupar member, so it is treated as no
            // grouping.
            if (agrupadoPor == 0)
                agrupadoPor = agrupar.sinAgrupar;


            // Analizamos y decidimos qué tipo de listado vamos a mostrar en base a opciones elegidas
            if (ordenadoPor == orden.planAnalitico &&
                agrupadoPor == agrupar.sinAgrupar)
                tipoListado = TIPOLISTADO.OrdenadoPlanAnalitico;

            else if (ordenadoPor == orden.planAnalitico &&
                agrupadoPor == agrupar.planAnalitico)
                tipoListado = TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoPlanAnalitico;

            else if (ordenadoPor == orden.planAnalitico &&
                agrupadoPor == agrupar.nivel1)
                tipoListado = TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA1;

            else if (ordenadoPor == orden.cuentaContable &&
                agrupadoPor == agrupar.sinAgrupar)
                tipoListado = TIPOLISTADO.OrdenadoCuentaContable;

            else if (ordenadoPor == orden.cuentaContable &&
                agrupadoPor == agrupar.nivel1)
                tipoListado = TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA1;

            else if (ordenadoPor == orden.cuentaContable &&
                agrupadoPor == agrupar.planAnalitico)
                tipoListado = TIPOLISTADO.OrdenadoCuentaContableAgrupadoPlanAnalitico;

            else if (ordenadoPor == orden.cuentaContable &&
                agrupadoPor == agrupar.nivel2)
                tipoListado = TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA2;

            else if (ordenadoPor == orden.cuentaContable &&
                (agrupadoPor == agrupar.codigoanalitico))
                tipoListado = TIPOLISTADO.OrdenadoCuentaContableAgrupadoCA;

            else if (ordenadoPor == orden.planAnalitico &&
                agrupadoPor == agrupar.nivel2)
                tipoListado = TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA2;

            else if (ordenadoPor == orden.planAnalitico &&
                (agrupadoPor == agrupar.codigoanalitico))
                tipoListado = TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoCA;

            // Reset every time the options are read, so a previous run's value does not carry
            // over.
            bCuentaTotalizada = false;
        }

        /// <summary>
        /// Este método nace para ayudar a limpiar duplicidades existentes según la configuración a agrupar. Esto es que, no es necesario repetir el código de la cuenta analítica n1 cuando se
        /// están mostrando todos los movimientos de dicha cuentana analítica de nivel 1 pues sencillamente quedaría redundante mostrarlo en cada línea de resultado
        /// </summary>
        /// <param name="ldr"></param>
        /// <param name="lastRow"></param>
        /// <param name="curRow"></param>
        /// <param name="listaCampos"></param>
        /// <param name="checkcampos"></param>
        private void cleanDuplicates(ref DataRow ldr, ref DataRow lastRow, ref DataRow curRow, List<string> listaCampos, int checkcampos)
        {
            // Walks the first checkcampos names in order. checkcampos must not exceed
            // listaCampos.Count, or the indexer throws.
            for (int i = 0; i < checkcampos; i++)
            {
                // Comprobamos error campo que puede que no se muestre en el resultado
                if (lastRow.Table.Columns.Contains(listaCampos[i]))
                {
                    // The walk stops at the first key that changes from the previous row, so
                    // deeper keys stay visible. Example: names codplan, codigona1; last row P1,N1
                    // and current row P1,N2 blanks only codplan.
                    if (lastRow[listaCampos[i]].ToString() != curRow[listaCampos[i]].ToString()) break;

                    // Only ldr is written. It must contain the same columns, since the check is
                    // done on lastRow's table.
                    ldr[listaCampos[i]] = "";
                }
            }
        }
    }
}
