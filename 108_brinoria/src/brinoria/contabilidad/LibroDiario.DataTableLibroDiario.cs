/*
 * Builds the general journal report as a DataTable by putting together one SQL statement from the
 * form's filters and options, running it over the selected exercises and then reworking the rows
 * in memory. recuperacionFiltrosLibroDiario fills the filter fields and the usarFiltro flags, and
 * dataTableLibroDiario reads them. dataTableLibroDiario appends to _cFiltrosFormulario, so that
 * field has to be reset first, which recuperacionFiltrosLibroDiario does.
 * recuperarFiltroFechaMinima builds the "before the period" date condition.
 * tratamientoAcumuladosAnteriores, suprimirEspaciosCampo and tratamientoComentariosRTF
 * post-process the result table: opening balance row, trimmed text and plain-text observations.
 */
namespace brinoria.contabilidad
{
    using brinoria.contabilidad.Clases;
    using brinoria.db;
    using brinoria.global;
    using brinoria.listados.Clases;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web.Script.Serialization;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using DateTime = System.DateTime;

    public partial class LibroDiario : Listados
    {
        // Methods
        private DataTable dataTableLibroDiario(string tcFiltroFechas, ref DataTable ldtAnalitica)
        {
            // The statement is built in a fixed order: SELECT list, FROM and JOINs, WHERE, GROUP
            // BY, ORDER BY. Each later piece is concatenated onto cSelectLibroDiario, so moving a
            // block changes the SQL produced.
            DataTable table = new DataTable();
            string cSelectLibroDiario = string.Empty;
            string cGrupoBy = string.Empty;
            // Without secondary (analytic) accounts, the plain ungrouped select is used and there
            // is no GROUP BY.
            if (!incluirSecundarias)
            {
                cSelectLibroDiario = querySinAgrupar();
                cGrupoBy = string.Empty;
            }
            else
            {
                // When ordered by analytic plan, the GROUP BY starts with DatosSecundaria.codplan.
                // The rest of the key follows ordenacionFecha: date first when it is positive,
                // otherwise entry number first.
                if (ordenadoPlanAnalitico)
                {
                    cGrupoBy = " GROUP BY DatosSecundaria.codplan, " + ((ordenacionFecha > 0) ? 
                        " a.Fecha, a.empresa, a.numero, a.linea "
                        :
                        " a.numero, a.Fecha, a.empresa, a.linea ");
                    // Each grouping level pairs a select list with the matching extra GROUP BY
                    // columns. Sin_agrupar drops the GROUP BY entirely even though a key was just
                    // built. An agrupacionAnalitica value not listed here leaves
                    // cSelectLibroDiario empty.
                    switch (agrupacionAnalitica)
                    {
                        case TipoAgrupacion.Sin_agrupar:
                            cSelectLibroDiario = querySinAgrupar();
                            cGrupoBy = string.Empty;
                            break;

                        case TipoAgrupacion.Plan:
                            cSelectLibroDiario = queryAgruparPlan();
                            cGrupoBy = cGrupoBy + " ,DatosSecundaria.codplan ";
                            break;

                        case TipoAgrupacion.Nivel_1:
                            cSelectLibroDiario = queryAgruparNivel1();
                            cGrupoBy = cGrupoBy + " ,DatosSecundaria.codplan, DatosSecundaria.codigona1 ";
                            break;

                        case TipoAgrupacion.Nivel_2:
                            cSelectLibroDiario = queryAgruparNivel2();
                            cGrupoBy = cGrupoBy + " ,DatosSecundaria.codplan, DatosSecundaria.codigona2 ";
                            break;

                        case TipoAgrupacion.Codigo_analitico:
                            cSelectLibroDiario = queryAgruparCodigoAnalitico();
                            cGrupoBy = cGrupoBy + " ,DatosSecundaria.codplan, DatosSecundaria.codigoanalitico ";
                            break;
                    }                    
                }
                else
                {
                    // Same choices as the plan-ordered branch, but the GROUP BY key does not start
                    // with the analytic plan code.
                    cGrupoBy = " GROUP BY " + ((ordenacionFecha > 0) ? 
                        " a.Fecha, a.empresa, a.numero, a.linea "
                        :
                        " a.numero, a.Fecha, a.empresa, a.linea ");
                    switch (this.agrupacionAnalitica)
                    {
                        case TipoAgrupacion.Sin_agrupar:
                            cSelectLibroDiario = this.querySinAgrupar();
                            cGrupoBy = string.Empty;
                            break;

                        case TipoAgrupacion.Plan:
                            cSelectLibroDiario = this.queryAgruparPlan();
                            cGrupoBy = cGrupoBy + " ,DatosSecundaria.codplan ";
                            break;

                        case TipoAgrupacion.Nivel_1:
                            cSelectLibroDiario = this.queryAgruparNivel1();
                            cGrupoBy = cGrupoBy + " ,DatosSecundaria.codplan, DatosSecundaria.codigona1 ";
                            break;

                        case TipoAgrupacion.Nivel_2:
                            cSelectLibroDiario = this.queryAgruparNivel2();
                            cGrupoBy = cGrupoBy + " ,DatosSecundaria.codplan, DatosSecundaria.codigona2 ";
                            break;

                        case TipoAgrupacion.Codigo_analitico:
                            cSelectLibroDiario = this.queryAgruparCodigoAnalitico();
                            cGrupoBy = cGrupoBy + " ,DatosSecundaria.codplan, DatosSecundaria.codigoanalitico ";
                            break;
                    }
                }
            }
            // Every entry line from ASIENTOS is kept, and its account from CUENTAS is attached
            // when it exists.
            cSelectLibroDiario = cSelectLibroDiario + " FROM " + DB.SQLDatabase("", "ASIENTOS") + " a LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " c ON a.cuenta = c.codigo ";
            if (incluirObservaciones)
            {
                // Observations are matched by the ASI value. A LEFT JOIN keeps entry lines that
                // have none.
                cSelectLibroDiario = cSelectLibroDiario + " LEFT JOIN " + DB.SQLDatabase("", "OBSERASI") + " obserasi ON " + " a.ASI = obserasi.Asi ";
            }
            if (incluirDatosIva)
            {
                // VAT data is the UNION of the input-VAT and output-VAT tables, each with its
                // account name and limited to the consolidated companies. Input VAT's BASEDIV is
                // aliased BIMPODIV so both halves share column names. UNION also drops identical
                // rows from the two halves.
                cSelectLibroDiario = cSelectLibroDiario + " LEFT JOIN " +
                    "(" +
                    "SELECT " + 
                    "TABLAIVA.empresa, " + 
                    "TABLAIVA.CUENTA, " +
                    "CUENTAS.NOMBRE, " +
                    "TABLAIVA.FECHA, " +
                    "TABLAIVA.NUMFRA, " +
                    "TABLAIVA.BIMPO, " +
                    "TABLAIVA.BASEDIV as BIMPODIV, " +
                    "TABLAIVA.ASI, " + 
                    "TABLAIVA.TIPO_IVA, " +
                    "TABLAIVA.IVA, " + 
                    "TABLAIVA.IVADIV, " + 
                    "TABLAIVA.PORCEN_IVA, " + 
                    "TABLAIVA.RECARGO, " +
                    "TABLAIVA.PORCEN_REC " +
                    " FROM " + DB.SQLDatabase("", "IVASOPOR") + " TABLAIVA " +
                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " CUENTAS ON TABLAIVA.CUENTA = CUENTAS.CODIGO " +
                    " WHERE " + EW_GLOBAL._Consolida("TABLAIVA.Empresa", false, false, "") +
                    " UNION " +
                    " SELECT " +
                    "TABLAIVA.empresa, " +
                    "TABLAIVA.CUENTA, " +
                    "CUENTAS.NOMBRE, " +
                    "TABLAIVA.FECHA, " +
                    "TABLAIVA.NUMFRA, " +
                    "TABLAIVA.BIMPO, " + 
                    "TABLAIVA.BIMPODIV, " +
                    "TABLAIVA.ASI, " + 
                    "TABLAIVA.TIPO_IVA, " + 
                    "TABLAIVA.IVA, " +
                    "TABLAIVA.IVADIV, " +
                    "TABLAIVA.PORCEN_IVA, " + 
                    "TABLAIVA.RECARGO, " +
                    "TABLAIVA.PORCEN_REC " +
                    " FROM " + DB.SQLDatabase("", "IVAREPER") + " TABLAIVA " +
                    " LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " CUENTAS ON TABLAIVA.CUENTA = CUENTAS.CODIGO " +
                    " WHERE " + EW_GLOBAL._Consolida("TABLAIVA.Empresa", false, false, "") +
                    ") DatosIva on a.ASI = DatosIva.Asi ";
                // The counterpart account name is joined only when the entry line actually has a
                // counterpart code.
                cSelectLibroDiario = cSelectLibroDiario + "LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " CTACTRAPAR ON a.CONTRAPAR = CTACTRAPAR.CODIGO AND a.CONTRAPAR != '' ";
            }
            // The analytic derived table is also needed when only filtering by analytic data,
            // because the in-memory filters later refer to its columns (codplan, codigona1,
            // codigona2, codigoanalitico).
            if (incluirSecundarias || usarFiltroSecundarias)
            {
                string cFiltroCodigoAnalitico = string.Empty;
                if (!string.IsNullOrWhiteSpace(_cFiltroCodigoAnalitico))
                {
                    // The codigoanalitico alias cannot be used inside the WHERE of the same
                    // derived SELECT. So the column name in the filter is replaced by the
                    // expression that computes it. The expression trims the level-1 code and adds
                    // "." plus the level-2 code only when that code is not empty. Example: level-1
                    // "100 " and level-2 "20" give "100.20". Level-1 "100" with no level 2 gives
                    // "100".
                    cFiltroCodigoAnalitico = _cFiltroCodigoAnalitico.Replace("codigoanalitico", " COALESCE(RTRIM(SECUNDARN1.CODIGO), '') + case when(COALESCE(RTRIM(SECUNDARN2.CODIGO), '') != '') then('.' + COALESCE(RTRIM(SECUNDARN2.CODIGO), '')) else ('') end ");
                }

                // One row per OTRASIEN line carries plan, level-1 and level-2 codes and names,
                // plus the analytic debit and credit in local and foreign currency. The per-level
                // amount columns are fixed zeros here. The plan, level and combined-code filters
                // are applied inside the derived table, and it joins back on both ASI and Empresa.
                cSelectLibroDiario = cSelectLibroDiario + " LEFT JOIN " +
                    "(SELECT OTRASIEN.EMPRESA, OTRASIEN.ASI, COALESCE(PLANS.CODIGO,'') as codplan, COALESCE(PLANS.NOMBRE,'') as nomplan, " + Environment.NewLine +
                    "COALESCE(SECUNDARN1.CODIGO,'') AS codigona1, COALESCE(SECUNDARN1.NOMBRE,'') AS nombrena1, " + Environment.NewLine +
                    "CAST(0 AS DECIMAL) AS debena1, CAST(0 AS DECIMAL) AS haberna1, " + Environment.NewLine +
                    "CAST(0 AS DECIMAL) AS divisa_debena1, CAST(0 AS DECIMAL) AS divisa_haberna1, " + Environment.NewLine +
                    "COALESCE(SECUNDARN2.CODIGO,'') AS codigona2, COALESCE(SECUNDARN2.NOMBRE,'') AS nombrena2, " + Environment.NewLine +
                    "COALESCE(RTRIM(SECUNDARN1.CODIGO), '') + case when(COALESCE(RTRIM(SECUNDARN2.CODIGO), '') != '') then('.' + COALESCE(RTRIM(SECUNDARN2.CODIGO), '')) else ('') end as codigoanalitico, " + Environment.NewLine +
                    "COALESCE(RTRIM(SECUNDARN1.NOMBRE), '') + case when(COALESCE(RTRIM(SECUNDARN2.CODIGO), '') != '') then('.' + COALESCE(RTRIM(SECUNDARN2.NOMBRE), '')) else ('') end as nombreanalitico, " + Environment.NewLine +
                    "CAST(0 AS DECIMAL) AS debena2, CAST(0 AS DECIMAL) AS haberna2, " + Environment.NewLine +
                    "CAST(0 AS DECIMAL) AS divisa_debena2, CAST(0 AS DECIMAL) AS divisa_haberna2, " + Environment.NewLine +
                    "OTRASIEN.DEBE as debeanaliticas, OTRASIEN.HABER as haberanaliticas, " + Environment.NewLine +
                    "OTRASIEN.DEBEDIV as divisa_debeanaliticas, OTRASIEN.HABERDIV as divisa_haberanaliticas " + Environment.NewLine +
                    " FROM "+ DB.SQLDatabase("", "OTRASIEN") + " OTRASIEN " + Environment.NewLine +
                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " SECUNDARN1 ON OTRASIEN.SECUNDAR = SECUNDARN1.CODIGO and SECUNDARN1.NIVEL = 1 " + Environment.NewLine +
                    " LEFT JOIN " + DB.SQLDatabase("", "SECUNDAR") + " SECUNDARN2 ON OTRASIEN.SECNIVEL2 = SECUNDARN2.CODIGO and SECUNDARN2.NIVEL = 2  " + Environment.NewLine +
                    " LEFT JOIN " + DB.SQLDatabase("", "PLANS") + " PLANS ON PLANS.CODIGO = OTRASIEN.PLANCONT " + Environment.NewLine +
                    " WHERE " + EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false, "") + Environment.NewLine +
                    this._Filtro_String(this._Filtros, _Tipo_Filtro_String.PlanAnalitico, "PLANS", "codigo", _Operador_Condicional.And, false)  + Environment.NewLine +
                    this._Filtro_String(this._Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "SECUNDARN1", "CODIGO", _Operador_Condicional.And, false) + Environment.NewLine +
                    this._Filtro_String(this._Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "SECUNDARN2", "CODIGO", _Operador_Condicional.And, false) + Environment.NewLine +
                    cFiltroCodigoAnalitico + Environment.NewLine +
                    ") DatosSecundaria on a.ASI = DatosSecundaria.Asi AND a.Empresa = DatosSecundaria.Empresa ";
            }
            // The main WHERE starts with the company consolidation condition. Every following
            // condition is expected to begin with AND.
            cSelectLibroDiario = cSelectLibroDiario + " WHERE " + EW_GLOBAL._Consolida("a.Empresa", false, false, "");
            // Adds the condition that excludes opening and/or closing entries according to the
            // report options, using table alias A.
            this._cFiltrosFormulario += AsientoTipo.Libros(excluirAsientoApertura, excluirAsientoCierre, "A");
            if (excluirImportesCero)
            {
                // Drops lines whose debit minus credit is zero. Example: debe 50, haber 50 is
                // excluded; debe 0, haber 10 is kept.
                _cFiltrosFormulario += " AND (a.debe - a.haber) != 0.00 ";
            }

            // The currency filter on column divisa is applied only to non-official books.
            if (_usarDivisa && this.tipoLibro != eTipoLibro.Oficial)
            {
                _cFiltrosFormulario += _DivisaConfig.ObtenerFiltroDivisa("divisa", "a");
            }

            // The counterpart filter targets alias at, so it can only be used in the subquery
            // below, not on the main query.
            string cLibrosContrapar = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Contrapar, "at", "contrapar", _Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(cLibrosContrapar))
            {
                // Keeps every line of any entry number that has at least one line matching the
                // counterpart filter. A matching line's whole entry is listed, not just that line.
                _cFiltrosFormulario += " AND a.numero IN (@SEL at.numero " +
                    " FROM " + DB.SQLDatabase("", "asientos") + " AS at " +
                    " WHERE " + EW_GLOBAL._Consolida("at.Empresa", false, false, "") + 
                    cLibrosContrapar + " ) ";
            }

            // Form filters go before the date filter passed in by the caller, which is expected to
            // start with AND as well.
            cSelectLibroDiario = cSelectLibroDiario + this._cFiltrosFormulario + tcFiltroFechas;
            // When the lSolonotraspasados option exists at all, lines with proveedor LIQUIDAR are
            // always excluded. The isv = false condition is added only when the option is true.
            if (this._Opciones.ContainsKey("lSolonotraspasados"))
            {
                if (this._Opcion_Logico("lSolonotraspasados", false))
                {
                    cSelectLibroDiario = cSelectLibroDiario + " AND a.isv = " + DB.SQLString(false);
                }
                cSelectLibroDiario = cSelectLibroDiario + " AND (a.proveedor != 'LIQUIDAR') ";
            }
            // GROUP BY must come after all WHERE conditions and before ORDER BY.
            cSelectLibroDiario = cSelectLibroDiario + cGrupoBy;
            string cOrdenacionSecundarias = string.Empty;
            // With analytic data but no plan ordering, analytic codes only break ties after the
            // entry ordering. With plan ordering they were already placed first by the GROUP BY
            // and are sorted in memory below.
            if (incluirSecundarias && !ordenadoPlanAnalitico)
            {
                cOrdenacionSecundarias = ", codplan ASC, codigona1 ASC, codigona2 ASC ";
            }
            cSelectLibroDiario = cSelectLibroDiario + " ORDER BY " + ((ordenacionFecha > 0) ? " a.Fecha, a.empresa, a.numero, a.linea " : " a.numero, a.Fecha, a.empresa, a.linea ") + cOrdenacionSecundarias;

            // DB.SQLExecEjer runs the statement for the exercises in _Ejercicios and fills table.
            // The in-memory sorts below rely on the result having an EJERCICIO column, and on the
            // entry number coming back as asiento.
            DB.SQLExecEjer(cSelectLibroDiario, ref table, this._Ejercicios); // Consulta principal libro diario
            if (table.Rows.Count > 0)
            {
                string cOrdenacionSecundarias2 = string.Empty;
                // With analytic data and plan ordering, the result is re-sorted in memory so that
                // plan, level-1 and level-2 codes come first.
                if (incluirSecundarias && ordenadoPlanAnalitico)
                {
                    cOrdenacionSecundarias2 = " codplan ASC, codigona1 ASC, codigona2 ASC, ";
                }

                if (!string.IsNullOrEmpty(cOrdenacionSecundarias2))
                {
                    // When results are grouped by exercise and more than one exercise is selected,
                    // EJERCICIO becomes the primary key, ahead of the analytic codes and the entry
                    // ordering.
                    if (_lAgrupadoporejercicio && this._Ejercicios.Count<string>() > 1)
                    {
                        //permitimos la ordenacion primaria por ejercicio
                        table.DefaultView.Sort =
                            "EJERCICIO asc, " +
                            cOrdenacionSecundarias2 +
                            ((ordenacionFecha > 0) ? " Fecha ASC, empresa ASC, asiento ASC, linea ASC " : " asiento ASC, Fecha ASC, empresa ASC, linea ASC ") +
                            (incluirSecundarias ? ", codplan ASC, codigona1 ASC, codigona2 ASC " : " ");
                    }
                    else
                    {
                        // Otherwise the exercise is only the last tie-breaker after the analytic
                        // codes and the entry ordering.
                        table.DefaultView.Sort =
                            cOrdenacionSecundarias2 +
                            ((ordenacionFecha > 0) ? " Fecha ASC, empresa ASC, asiento ASC, linea ASC " : " asiento ASC, Fecha ASC, empresa ASC, linea ASC ") +
                            ", EJERCICIO asc ";
                    }
                    // Sorting a DefaultView does not reorder the table's rows, so ToTable copies
                    // them into a new table in view order.
                    table = table.DefaultView.ToTable();
                }
                // Account names and entry descriptions can come back with trailing spaces; they
                // are trimmed before printing or filtering.
                this.suprimirEspaciosCampo("denominacion", ref table);
                this.suprimirEspaciosCampo("definicion", ref table);
                // In mode 2, entries get consecutive display numbers in the order they appear in
                // the table. Example: asiento values 7, 7, 12, 3 become renumerar 1, 1, 2, 3.
                if (this.ordenacionFecha == 2)
                {
                    // Distinct keeps the first-seen order, so numbering follows the current row
                    // order, not the numeric value of the entry.
                    List<int> lnNumAsientos = (from dr in table.AsEnumerable() select dr.Field<int>("asiento")).Distinct().ToList<int>();
                    table.Columns.Add(new DataColumn("renumerar", typeof(string)));
                    int ln = 0;
                    foreach (int lnNumAsiento in lnNumAsientos)
                    {
                        var query = from r in table.AsEnumerable()
                                    where r.Field<int>("asiento") == lnNumAsiento
                                    select r;
                        if (query.Any<DataRow>())
                        {
                            ln++;
                        }
                        foreach (DataRow lr in query)
                        {
                            // The int is stored in a string column, so the display number is kept
                            // as text.
                            lr.SetField<int>("renumerar", ln);
                        }
                    }
                }
            }

            // These filters use bare result column names (cuenta, codplan, codigona1, nivel1,
            // ...). They are applied to the DataTable after the query, not in SQL. The "1=1"
            // prefix lets each AND-prefixed filter be appended as is.
            if (usarFiltroCuentas || usarFiltroSecundarias || this.usarFiltroNivel1 || this.usarFiltroNivel2 || this.usarFiltroNivel3 || this.usarFiltroNivel4)
            {
                string cFiltroGeneral = "1=1 " + _cFiltrocuenta + _cFiltroPlan + _cFiltroSecN1 + _cFiltroSecN2 + _cFiltroCodigoAnalitico + _cFiltroNivel1 + _cFiltroNivel2 + _cFiltroNivel3 + _cFiltroNivel4;
                this.aplicarFiltrosInclusion(cFiltroGeneral, ref table);
            }
            if (incluirSecundarias || usarFiltroSecundarias)
            {
                // Analytic post-processing receives the flag separately. When only analytic
                // filters are active, the analytic data can be handled without being shown.
                // ldtAnalitica is passed by reference for that method to fill.
                tratamientoCuentasSecundarias(incluirSecundarias, ref table, ref ldtAnalitica);
            }
            return table;
        }

        private void recuperacionFiltrosLibroDiario()
        {
            // Both fields are cleared so that repeated report runs do not pile up conditions from
            // earlier runs. The usarFiltro flags below are only ever set to true here, never
            // cleared.
            this._cFiltrosFormulario = _cFiltroFecha = "";
            // The date and entry-number filters use alias a, because they go straight into the
            // main SQL.
            this._cFiltroFecha = this._cFiltroFecha + this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "fecha", _Operador_Condicional.And);
            this._cFiltrosFormulario += this._Filtro_Decimal(this._Filtros, _Tipo_Filtro_Decimal.Asiento, "a", "numero", _Operador_Condicional.And);
            // The string filters use an empty alias and result column names, because they are
            // later evaluated in memory by aplicarFiltrosInclusion.
            _cFiltrocuenta = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cuenta, "", "cuenta", _Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(_cFiltrocuenta))
            {
                usarFiltroCuentas = true;
            }

            // Any plan, level or combined analytic filter turns on usarFiltroSecundarias. That
            // forces the analytic join in dataTableLibroDiario even when secondary accounts are
            // not shown.
            _cFiltroPlan = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.PlanAnalitico, "", "codplan", _Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(_cFiltroPlan))
            {
                usarFiltroSecundarias = true;
            }
            
            _cFiltroSecN1 = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "", "codigona1", _Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(_cFiltroSecN1))
            {
                usarFiltroSecundarias = true;
            }

            _cFiltroSecN2 = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "", "codigona2", _Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(_cFiltroSecN2))
            {
                usarFiltroSecundarias = true;
            }

            _cFiltroCodigoAnalitico = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.CodigoAnalitico, "", "codigoanalitico", _Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(_cFiltroCodigoAnalitico))
            {
                usarFiltroSecundarias = true;
            }

            // Each account-level filter has its own flag. Any one of them is enough to run the
            // in-memory inclusion filtering.
            _cFiltroNivel1 = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel1, "", "nivel1", _Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(_cFiltroNivel1))
            {
                usarFiltroNivel1 = true;
            }

            _cFiltroNivel2 = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel2, "", "nivel2", _Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(_cFiltroNivel2))
            {
                usarFiltroNivel2 = true;
            }

            _cFiltroNivel3 = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel3, "", "nivel3", _Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(_cFiltroNivel3))
            {
                usarFiltroNivel3 = true;
            }

            _cFiltroNivel4 = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel4, "", "nivel4", _Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(_cFiltroNivel4))
            {
                usarFiltroNivel4 = true;
            }
        }

        /// <summary>
        /// Builds a date condition covering everything before the report period, appended to the
        /// ref argument. The period start comes from FechaDesde, then FechaUnico, then the earliest
        /// FechaLista date, and the condition ends one day before it. Example: FechaDesde 15/03
        /// gives FechaHasta 14/03.
        /// </summary>
        private void recuperarFiltroFechaMinima(ref string tcFiltroFechaMinima, string tcAliasTabla = "", string tcNombreCampo = "fecha")
        {
            // A local filter dictionary is used so the form's _Filtros is not changed.
            Dictionary<string, object> Filtros = new Dictionary<string, object>();
            if (_Filtros.ContainsKey("FechaDesde"))
            {
                // The DateTime itself is stored here, while the list and default branches store a
                // string in _CustomFormatDate.
                Filtros.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaDesde"])).AddDays(-1.0));
            }
            else if (_Filtros.ContainsKey("FechaUnico"))
            {
                Filtros.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaUnico"])).AddDays(-1.0));
            }
            else if (_Filtros.ContainsKey("FechaLista"))
            {
                // Starting at MaxValue lets any parsed date replace it. An empty list would leave
                // MaxValue, and the AddDays(-1) that follows would give the day before it.
                DateTime minima = DateTime.MaxValue;
                foreach (string fecha in (List<string>)_Filtros["FechaLista"])
                {
                    DateTime fechaAux = DateTime.Parse(fecha);
                    if (fechaAux < minima)
                    {
                        minima = fechaAux;
                    }
                }
                Filtros.Add("FechaHasta", minima.AddDays(-1.0).ToString(EW_GLOBAL._CustomFormatDate));
            }
            else
            {
                // With no date filter, the upper bound is DateTime.MinValue, so the condition
                // should match no earlier dates.
                Filtros.Add("FechaHasta", DateTime.MinValue.ToString(EW_GLOBAL._CustomFormatDate));
            }
            tcFiltroFechaMinima = tcFiltroFechaMinima + this._Filtro_Fecha(Filtros, _Tipo_Filtro_Fecha.Fecha, tcAliasTabla, tcNombreCampo, _Operador_Condicional.And);
        }

        private void suprimirEspaciosCampo(string tcNombreCampo, ref DataTable ldtResultados)
        {
            if (ldtResultados.Columns.Contains(tcNombreCampo))
            {
                foreach (DataRow row in ldtResultados.Rows)
                {
                    // TrimEnd with an empty array removes trailing whitespace. A DBNull value
                    // becomes an empty string through Convert.ToString.
                    row[tcNombreCampo] = Convert.ToString(row[tcNombreCampo]).TrimEnd(new char[0]);
                }
            }
        }

        /// <summary>
        /// When earlier totals exist, a bold "ACUMULADO ANTERIOR" row with their summed debit and
        /// credit (local and foreign currency) is put at the top. Those amounts are also added to a
        /// closing "TOTAL FINAL" row if that is the last row.
        /// </summary>
        private void tratamientoAcumuladosAnteriores(ref DataTable tdtResultados, ref DataTable tdtAcumuladosAnterior)
        {
            if (tdtAcumuladosAnterior.Rows.Count > 0)
            {
                int ln;
                // The bold column is added only once, so calling this on a table that already has
                // it does not fail.
                if (!tdtResultados.Columns.Contains("bold"))
                {
                    DataColumn col = new DataColumn("bold", typeof(bool));
                    tdtResultados.Columns.Add(col);
                }
                DataRow dr = tdtResultados.NewRow();
                dr["denominacion"] = "ACUMULADO ANTERIOR";
                // An empty filter string makes Compute sum over all rows of the earlier-totals
                // table.
                dr["debe"] = tdtAcumuladosAnterior.Compute("Sum(debe)", "");
                dr["haber"] = tdtAcumuladosAnterior.Compute("Sum(haber)", "");
                dr["divisa_debe"] = tdtAcumuladosAnterior.Compute("Sum(divisa_debe)", "");
                dr["divisa_haber"] = tdtAcumuladosAnterior.Compute("Sum(divisa_haber)", "");
                dr["bold"] = true;
                // Inserting at index 0 is what lets the code below read the opening amounts back
                // from Rows[0].
                tdtResultados.Rows.InsertAt(dr, 0);
                // Only a last row whose denominacion starts with "TOTAL FINAL" is adjusted.
                // Example: total debe 500 with earlier debe 200 becomes 700.
                if (Convert.ToString(tdtResultados.Rows[ln = tdtResultados.Rows.Count - 1]["denominacion"]).StartsWith("TOTAL FINAL"))
                {
                    tdtResultados.Rows[ln]["debe"] = Convert.ToDecimal(tdtResultados.Rows[ln]["debe"]) + Convert.ToDecimal(tdtResultados.Rows[0]["debe"]);
                    tdtResultados.Rows[ln]["haber"] = Convert.ToDecimal(tdtResultados.Rows[ln]["haber"]) + Convert.ToDecimal(tdtResultados.Rows[0]["haber"]);

                    // Actualizar columnas de divisa
                    tdtResultados.Rows[ln]["divisa_debe"] = Convert.ToDecimal(tdtResultados.Rows[ln]["divisa_debe"]) + Convert.ToDecimal(tdtResultados.Rows[0]["divisa_debe"]);
                    tdtResultados.Rows[ln]["divisa_haber"] = Convert.ToDecimal(tdtResultados.Rows[ln]["divisa_haber"]) + Convert.ToDecimal(tdtResultados.Rows[0]["divisa_haber"]);

                }
            }
        }

        /// <summary>
        /// Observations stored as RTF are turned into plain text in place, and only when
        /// observations are part of the report.
        /// </summary>
        private void tratamientoComentariosRTF(string tcColumnaRTF, ref DataTable tdtResultados)
        {
            if (this.incluirObservaciones)
            {
                // The matching rows are copied to a list first, so changing cells does not affect
                // the query being enumerated.
                foreach (DataRow row in (from dr in tdtResultados.AsEnumerable()
                                         where dr[tcColumnaRTF].ToString() != string.Empty
                                         select dr).ToList<DataRow>())
                {
                    // Only values containing the \rtf marker are converted. Plain-text
                    // observations are left unchanged.
                    if (Convert.ToString(row[tcColumnaRTF]).Contains(@"\rtf"))
                    {
                        // A RichTextBox parses the RTF and its Text property gives the plain text.
                        // The using block disposes the control after each row.
                        using (RichTextBox nuevoRtb = new RichTextBox())
                        {
                            nuevoRtb.Rtf = Convert.ToString(row[tcColumnaRTF]);
                            row[tcColumnaRTF] = nuevoRtb.Text;
                        }
                    }
                }
            }
        }
    }
}
