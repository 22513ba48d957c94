/*
 * Builds the data for a listing of replenishment rows (re, from the TPV REPOSI table), joined to
 * till and operator names, either summed per operator or till or shown row by row. Two options
 * drive every member: nOperarioCajacombo (0 operator, 1 till) and nAgrupadoDesglosad (0 grouped, 1
 * detailed). They choose the SQL columns, grouping and ordering, the post-processing, the report
 * file, the column list, the captions and the navigation button, so each member must read them the
 * same way. A currency flag, computed identically in _DataTable and _ReportColumns, adds a moneda
 * column. When _FiltroArqueo applies a closing filter, it replaces the date-range filter.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using brinoria.global;
using brinoria.ewbase;
using brinoria.reports;

namespace brinoria.listados.Listados
{
    public class Reposiciones : brinoria.listados.Clases.Listados
    {
        // + _DataTable
        public override DataTable _DataTable()
        {
            DataTable ldTable = new DataTable();
            string lsSql = String.Empty;
            // True only when the Sage50 flag and wl_divisaventa are both set and the chosen
            // currency differs from EW_GLOBAL._Moneda._Codigo or all currencies are chosen. For
            // example, with both flags on and the base currency selected alone, it is false and no
            // moneda column is queried.
            bool GetDataTableBase = _lSage50 && Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_divisaventa")) && (_DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo || _DivisaConfig._DivisaTodas);
            int lnOperarioCajacombo = 0;
            int lnAgrupado = 0;

            // Registers the importe caption filter before the query is built.
            AddFilterToReport();

            // Get operario o caja
            lnOperarioCajacombo = _Opcion_Entero("nOperarioCajacombo");
            // Get Agrupado o Desglosado
            lnAgrupado = _Opcion_Entero("nAgrupadoDesglosad");

            // Necessary local variables
            string lsCampos = " * ";
            // With option values other than 0 or 1, these stay empty and lsCampos stays " * ", so
            // the query has no grouping or ordering.
            string lsGroupBy = "";
            string lsOrderBy = "";
            string lsFiltros = "";

            switch (lnAgrupado)
            {
                case 0: // Agrupado
                    if (lnOperarioCajacombo == 0) // Operario
                    {
                        if (GetDataTableBase)
                        {
                            // moneda is part of the GROUP BY so each currency sums separately. An
                            // operator with amounts in two currencies yields two rows.
                            lsCampos = " re.operario ,isnull(op.nombre,'') as nombreoperario, re.moneda ,SUM(re.reposicion) as importe ";
                            lsGroupBy = " GROUP BY re.operario, op.nombre, re.moneda ";
                        }
                        else
                        {
                            lsCampos = " re.operario ,isnull(op.nombre,'') as nombreoperario, SUM(re.reposicion) as importe ";
                            lsGroupBy = " GROUP BY re.operario, op.nombre ";
                        }
                        // Sorts by operator name, not code.
                        lsOrderBy = " ORDER BY op.nombre ASC ";
                    }
                    else if (lnOperarioCajacombo == 1) // Caja
                    {
                        if (GetDataTableBase)
                        {
                            lsCampos = " re.caja , isnull(ca.nombre,'') as nombrecaja, re.moneda,  SUM(re.reposicion) as importe ";
                            lsGroupBy = " GROUP BY re.caja, ca.nombre , re.moneda ";
                        }
                        else
                        {
                            lsCampos = " re.caja , isnull(ca.nombre,'') as nombrecaja,  SUM(re.reposicion) as importe ";
                            lsGroupBy = " GROUP BY re.caja, ca.nombre ";
                        }
                        lsOrderBy = " ORDER BY ca.nombre ASC ";

                    }

                    break;

                case 1: // Desglosado

                    if (lnOperarioCajacombo == 0) // Operario
                    {
                        if (GetDataTableBase)
                        {
                            // No GROUP BY in detailed mode. re.caja is repeated as cajanav, and
                            // arqueo and fecha are included, because _Navigate reads these three
                            // columns from the row.
                            lsCampos = " re.operario ,isnull(op.nombre,'') as nombreoperario, re.fecha, re.moneda,  re.reposicion as importe, re.caja, isnull(ca.nombre,'') as nombrecaja, re.arqueo, re.caja as cajanav ";
                        }
                        else
                        {
                            lsCampos = " re.operario ,isnull(op.nombre,'') as nombreoperario, re.fecha, re.reposicion as importe, re.caja, isnull(ca.nombre,'') as nombrecaja, re.arqueo, re.caja as cajanav ";
                        }
                        lsOrderBy = "ORDER BY re.operario, re.fecha";
                    }
                    else if (lnOperarioCajacombo == 1) // Caja
                    {
                        if (GetDataTableBase)
                        {
                            lsCampos = "re.caja , isnull(ca.nombre,'') as nombrecaja , fecha, re.moneda, re.reposicion as importe, re.operario, isnull(op.nombre,'') as nombreoperario, re.arqueo, re.caja as cajanav ";
                        }
                        else
                        {
                            lsCampos = "re.caja , isnull(ca.nombre,'') as nombrecaja , fecha, re.reposicion as importe, re.operario, isnull(op.nombre,'') as nombreoperario, re.arqueo, re.caja as cajanav ";
                        }
                        lsOrderBy = "ORDER BY re.caja, re.fecha";
                    }

                    break;
            }

            #region Arqueo
            // Filtro por arqueos en función de si se ha seleccionado una caja
            if (!_FiltroArqueo(ref lsFiltros))
            {
                // Filtro de fechas entre
                lsFiltros += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "re", "fecha");
            }
            #endregion Arqueo

            // Filtro operario y caja
            lsFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Operario, "re", "operario", _Operador_Condicional.And, false);
            // Operator and till filters are appended after the closing or date filter.
            lsFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Caja, "re", "caja", _Operador_Condicional.And, false);

            // Filtro divisa
            lsFiltros += _DivisaConfig._DivisaTodas || !GetDataTableBase ? String.Empty : String.Format(" AND re.moneda = {0}", DB.SQLString(_DivisaConfig._DivisaCodigo));

            // Build query
            lsSql = String.Format("SELECT  {0} FROM {1} re ", lsCampos, DB.SQLDatabase("TPV", "REPOSI"));
            // LEFT JOINs keep replenishments that have no matching till or operator; their names
            // come back as '' through isnull.
            lsSql += String.Format(" LEFT JOIN {0} ca ON ca.CODIGO =  re.CAJA ", DB.SQLDatabase("TPV", "CAJAS"));
            lsSql += String.Format(" LEFT JOIN {0} op ON op.CODIGO = re.OPERARIO ", DB.SQLDatabase("COMUNES", "OPERARIO"));
            // The company consolidation condition opens the WHERE clause, so every filter
            // fragment, each beginning with AND, chains onto it. GROUP BY and ORDER BY follow the
            // filters.
            lsSql += String.Format("WHERE {0} {1} {2} {3} ", EW_GLOBAL._Consolida("re.empresa"), lsFiltros, lsGroupBy, lsOrderBy);

            // Execute query, return datatable
            if (_Ejercicios != null && _Ejercicios.Length > 0)
                DB.SQLExecEjer(lsSql, ref ldTable, _Ejercicios);
            else
                DB.SQLExec(lsSql, ref ldTable);

            // In detailed mode, the rows are passed to __Agrupar with the operator or till key
            // columns, plus moneda under the currency flag, and importe as the summed column.
            if (lnAgrupado == 1) // Desglosado
            {
                // For operators the fifth __Agrupar argument follows GetDataTableBase; for tills
                // it is always true.
                if (lnOperarioCajacombo == 0)
                    ldTable = ExtensionesListados.__Agrupar(ldTable, !GetDataTableBase ? new List<string>() { "operario", "nombreoperario" } : new List<string>() { "operario", "nombreoperario", "moneda" }, "", new List<string> { "importe" }, GetDataTableBase, true, 0);
                else if (lnOperarioCajacombo == 1)
                    ldTable = ExtensionesListados.__Agrupar(ldTable, !GetDataTableBase ? new List<string>() { "caja", "nombrecaja" } : new List<string>() { "caja", "nombrecaja", "moneda" }, "", new List<string> { "importe" }, true, true, 0);

                if (_DivisaConfig._DivisaTodas)
                {                
                    // When all currencies are listed, the last row of the table returned by
                    // __Agrupar is removed.
                    ldTable.Rows.RemoveAt(ldTable.Rows.Count - 1);
                }
            }
            else
            {
                // Grouped mode totals only for a single currency. The index passed is 4 with the
                // moneda column and 3 without, one more than importe's zero-based position (3 or
                // 2) in the grouped SELECT.
                if (!_DivisaConfig._DivisaTodas)
                    ldTable = ExtensionesListados.__Totalizar(ldTable, new List<int> { GetDataTableBase ? 4 : 3 }, 1, "Total", _Operacion_Calculo.Suma, "");
            }

            // Converts moneda codes to symbols after totalling, so the grouping above works on the
            // raw codes.
            if (GetDataTableBase)
                ExtensionesListados.__TransformarSimboloDivisa(ldTable, "moneda");

            // Adds a bold column only if the helpers did not already create one; rows added here
            // leave it unset.
            if (!ldTable.Columns.Contains("bold"))
            {
                DataColumn dcolumn = new DataColumn("bold", typeof(Boolean));
                ldTable.Columns.Add(dcolumn);
            }
            return ldTable;
        }

        #region Arqueo
        /// <summary>
        /// -1 means no closing filter; only 0 triggers the closing filter in _FiltroArqueo.
        /// </summary>
        public int _nArqueo = -1;
        /// <summary>
        /// Any entry here takes precedence over _nArqueo and the dates.
        /// </summary>
        public Dictionary<string, object> _nArqueos = new Dictionary<string, object>();

        // Función auxiliar. Aplica filtros particulares para arqueos en función del ejecicio seleccionado y si en _Filtros hay
        // o no valor en el filtro de fechas inicio-fin (_Desde_Fecha y _Hasta_Fecha, respectivamente)
        private bool _FiltroArqueo(ref string tcFiltros)
        {
            // Filtro por numero de arqueo
            if (_nArqueos.Count() > 0)
            {
                // Returning true makes _DataTable skip the date-range filter.
                tcFiltros += _Filtro_String(_nArqueos, _Tipo_Filtro_String.Arqueo, "re", "arqueo");
                return true;
            }

            // Only the value 0 is handled; any other value falls through and returns false.
            if (_nArqueo == 0)
            {
                // Filtro arqueo del ejercicio 
                tcFiltros += " AND re.arqueo = " + _nArqueo;

                // Recuperar valor de la UC txtFechaUnicoListados seleccionado por el usuario si se ha puesto en la pantalla de selección
                object loText;
                // TryGetValue leaves loText null when the key is missing, which the next check
                // covers.
                _Filtros.TryGetValue("FechaUnico", out loText);

                // Convert.ToDateTime throws on text it cannot parse.
                if (loText != null && !String.IsNullOrWhiteSpace(loText.ToString()))
                {
                    // A single date acts as an upper bound, so all closing 0 rows up to that day
                    // are included.
                    tcFiltros += " AND re.fecha <= " + DB.SQLString(Convert.ToDateTime(loText));
                    //Filtros por ejercicio
                    if (!_llejercicioautomatico)
                    {
                        // When the automatic-exercise mode is off, the query is limited to the
                        // current year stored in wc_any.
                        tcFiltros += " AND ejercicio = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any"));
                    }

                    return true;
                }
            }
            // With _nArqueo 0 and no FechaUnico value, the arqueo = 0 condition has already been
            // appended, but false is still returned, so the date range is added as well.
            return false;
        }
        #endregion Arqueo

        // + _ReportColumns
        public override List<string> _ReportColumns
        {
            get
            {
                int lnOperarioCajacombo = _Opcion_Entero("nOperarioCajacombo");
                int lnAgrupado = _Opcion_Entero("nAgrupadoDesglosad");
                // Must match the flag in _DataTable so the moneda column is listed exactly when
                // the query returns it.
                bool GetDataTableBase = _lSage50 && Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_divisaventa")) && (_DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo || _DivisaConfig._DivisaTodas);
                List<string> llstRow = new List<string>();
                // Rebuilt on every read, so entity definitions always follow the current options.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                if (lnOperarioCajacombo == 0) //operario
                {
                    if (lnAgrupado == 0) //agrupado
                    {
                        _dicDefEntidades.Add("operario", new DefEntidad() { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        llstRow = new List<string> { "operario", "nombreoperario" };
                    }
                    else
                    {
                        _dicDefEntidades.Add("titulo", new DefEntidad() { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("caja", new DefEntidad() { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        // Detailed layouts use titulo and titulo1, whose captions are set in
                        // _SetColumnCaptions.
                        llstRow = new List<string> { "titulo", "titulo1", "fecha", "caja", "nombrecaja" };
                    }
                }
                else //caja
                {
                    if (lnAgrupado == 0) //agrupado
                    {
                        _dicDefEntidades.Add("caja", new DefEntidad() { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        llstRow = new List<string> { "caja", "nombrecaja" };
                    }
                    else
                    {
                        _dicDefEntidades.Add("titulo", new DefEntidad() { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("operario", new DefEntidad() { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        llstRow = new List<string> { "titulo", "titulo1", "fecha", "operario", "nombreoperario" };
                    }
                }
                if (GetDataTableBase)
                    llstRow.Add("moneda");
                // importe is always the last column, after moneda when it is present.
                llstRow.Add("importe");
                return llstRow;
            }
        }

        // + _ReportFile
        public override string _ReportFile
        {
            get
            {
                int lnOperarioCajacombo = _Opcion_Entero("nOperarioCajacombo");
                int lnAgrupado = _Opcion_Entero("nAgrupadoDesglosad");
                // opc1 is operator grouped, opc2 till grouped and opc3 operator detailed. Any
                // other combination, including till detailed, gets opc4.
                if (lnOperarioCajacombo == 0 && lnAgrupado == 0)
                    return "list_reposiciones.opc1.report";
                else if (lnOperarioCajacombo == 1 && lnAgrupado == 0)
                    return "list_reposiciones.opc2.report";
                else if (lnOperarioCajacombo == 0 && lnAgrupado == 1)
                    return "list_reposiciones.opc3.report";
                else
                    return "list_reposiciones.opc4.report";
            }
        }

        // + _SetColumnCaptions
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Any dictionary passed in is replaced, so callers cannot add captions through the
            // parameter.
            tldTranslate = new Dictionary<string, string>();
            if (_Opcion_Entero("nAgrupadoDesglosad") == 1)
            {
                if (_Opcion_Entero("nOperarioCajacombo") == 0)
                {
                    tldTranslate.Add("titulo", "Operario");
                    tldTranslate.Add("titulo1", "Nombre Operario");
                }
                else
                {
                    tldTranslate.Add("titulo", "Caja");
                    tldTranslate.Add("titulo1", "Nombre Caja");
                }
            }
            // Compares against EW_GLOBAL._Empresa._Moneda. For a single non-matching currency, the
            // caption becomes "Importe(" plus that currency's symbol plus ")".
            if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != EW_GLOBAL._Empresa._Moneda)
                tldTranslate.Add("importe", String.Format("{0}{1}", "Importe(", Divisa._ObtenerSimboloDivisa(_DivisaConfig._DivisaCodigo) + ")" ));
            // The moneda caption is added even when the column is absent.
            tldTranslate.Add("moneda", "Divisa");
            base._SetColumnCaptions(tldTranslate);

        }

        // + _SetDefaultValues
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // txtFechaDesdeHasta1
            txtFechaDesdeHasta loTxtFecha = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            // Both ends default to today's short date, so the listing opens on the current day.
            // The cast throws if the txtFechaDesdeHasta key is absent.
            loTxtFecha._Desde = Convert.ToString(DateTime.Now.ToShortDateString());
            loTxtFecha._Hasta = Convert.ToString(DateTime.Now.ToShortDateString());
        }

        // + _NavigateButtons { get; set; }
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // Only detailed rows carry the arqueo, fecha and cajanav columns that _Navigate
                // needs, so grouped mode gets no button.
                if (_Opcion_Entero("nAgrupadoDesglosad") == 1)
                    return new Dictionary<string, string> { { "Reposicion", "&Ver reposición" } };
                else
                    return new Dictionary<string, string>();
            }
            set
            {
                // The value is stored in the base class, but the getter above ignores it.
                base._NavigateButtons = value;
            }
        }

        // + _Navigate
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // A null row, for example when none is selected, does nothing.
            if (trRow == null)
                return;
            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            switch (tcKeyNavigate)
            {
                /********************************************************************************************/
                /*       R E P O S I C I Ó N                                                                */
                /********************************************************************************************/
                case "Reposicion":
                    string lsArqueo = Convert.ToString(trRow["arqueo"]);
                    string lsFecha = Convert.ToString(trRow["fecha"]);
                    string lsCajaNav = Convert.ToString(trRow["cajanav"]);
                    // Company, date and till must be non-blank; arqueo may be empty and is passed
                    // as is.
                    if(!String.IsNullOrWhiteSpace(lcEmpresa) && !String.IsNullOrWhiteSpace(lsFecha) && !String.IsNullOrWhiteSpace(lsCajaNav))
                        _Navegar(Pantalla.Reposicion, new List<string>() {lcEmpresa, lsFecha, lsCajaNav, lsArqueo});
                    break;
            }
        }

        #region Auxiliares
        /// <summary>
        /// Field initializers read the global variables once, when the object is constructed.
        /// </summary>
        private bool _llejercicioautomatico = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Torbetro")) && Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_ejercicioautomatico"));

        private bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
        /// <summary>
        /// Sets the importe filter caption. With Sage50, it reads "Importe(divisa)" for all
        /// currencies, "Importe(" plus the symbol plus ")" for a non-base currency, and plain
        /// "Importe" otherwise.
        /// </summary>
        void AddFilterToReport()
        {
            if (_lSage50)
            {
                if (_DivisaConfig._DivisaTodas)
                    _AddFilterReport("importe", "Importe(divisa)", FilterReportBase.TypeFilter.Especial);
                else if (_DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
                    _AddFilterReport("importe", "Importe(" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(_DivisaConfig._DivisaCodigo) + ")", FilterReportBase.TypeFilter.Especial);
                else
                    _AddFilterReport("importe", "Importe", FilterReportBase.TypeFilter.Especial);
            }
            else
                _AddFilterReport("importe", "Importe", FilterReportBase.TypeFilter.Especial);
        }
        #endregion Auxiliares

    }
}
