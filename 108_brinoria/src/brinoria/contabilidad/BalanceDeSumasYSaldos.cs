/*
 * Builds a trial balance of debit and credit sums and balances per account. _DataTable reads the
 * options and the account range, runs one SQL query per selected account level, merges the level
 * rows sorted by account, and adds opening-entry, accumulated and optional analytic detail before
 * totalling. Analytic rows come from OTRASIEN, get subtotal rows from the Totaliza methods, and
 * are injected into the main table. _Valid rejects incompatible options, _ReportFile picks the
 * layout, and the column, caption, width and navigation members describe the grid. The helpers
 * read levels, digit counts and flags from fields that _Valid and _DataTable set first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.listados.Clases;
using brinoria.interficies;
using brinoria.@global;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.objetos;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.contabilidad.Clases;
using brinoria.txtbox.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.contabilidad
{
    /// <summary>
    /// Listing class that plugs into the Listados framework by overriding its data, column,
    /// caption, width, mask, validation and navigation members; the report engine gets its rows
    /// from _DataTable and its layout file from _ReportFile.
    /// </summary>
    public class BalanceDeSumasYSaldos : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Order of the analytic detail, cast from the integer option nCuentacontablePla.
        /// Cuenta_contable keeps account order and totals through tratamientoAgruparCuenta and
        /// InyectarRegistrosSecunCuenta; Plan_analitico orders by plan and analytic levels, queries
        /// every selected level for the analytic rows, and goes through tratamientoAgruparPlan and
        /// InyectarRegistrosSecunPlan.
        /// </summary>
        private enum TipoOrden
        {
            Cuenta_contable = 0,
            Plan_analitico = 1
        }

        protected enum eMovimentoAcumu
        {
            Movimientos = 0,
            MovimiAper = 1,
            MovimiCie = 2,
            Todo = 3
        }   
        /// <summary>
        /// Analytic grouping, parsed as an integer from the ctxtFiltroAgrupacion option string; an
        /// empty string maps to Sin_agrupar. Values start at 1, so a parsed 0 matches no member. It
        /// picks which analytic columns _ConstruirQuerySecun fills, which subtotal rows TotalizaNA1
        /// and TotalizaNA2 insert, the report file and the grid columns.
        /// </summary>
        private enum TipoAgrupacion
        {
            Sin_agrupar = 1,
            Plan = 2,
            Nivel_1 = 3,
            Nivel_2 = 4,
            Codigo_analitico = 5
        }

        private TipoOrden ordenadoPlanAnalitico;
        private TipoAgrupacion agrupacionAnalitica;
        /// <summary>
        /// The label and control references are captured in _SetDefaultValues and only have their
        /// margins set in _RefreshScreen, which expects them to be assigned by then under the same
        /// option keys.
        /// </summary>
        private ewlabel loLabelOrdenado;
        private ewcombobox loComboOrdenado;
        private ewlabel loLabelAgrupado;
        private brinoria.txtbox.UserControls.txtFiltroAgrupacionAnalitica loComboAgrupado;

        /// <summary>
        /// Reads the company configuration once per instance: how many digits each of the four
        /// fixed levels uses, the full account length, and flags controlling analytic options.
        /// Fields that depend on user options (levels chosen, working digits) get placeholders here
        /// and real values in _Valid and _DataTable.
        /// </summary>
        public BalanceDeSumasYSaldos()
        {
            agrupacionAnalitica = TipoAgrupacion.Sin_agrupar;
            _lImputarpor = EW_GLOBAL._Empresa._ImputarPor == 0 ? true : false;
            _cAnyActual =  System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            // True only when the wl_secundar flag is set and wn_TipoProd is above 0;
            // _SetDefaultValues uses it to show or hide the analytic-detail checkbox and the order
            // and grouping controls.
            usarSecundariasFlag = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) && System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd", 0)) > 0 ? true : false;
            
            numDigitosNivel1 = System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito1"));
            numDigitosNivel2 = System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito2"));
            numDigitosNivel3 = System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito3"));
            numDigitosNivel4 = System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito4"));
            // Starts as the full account length minus one; _Valid replaces it with the length of
            // the variable-level filter control when that control exists.
            numDigitosNivelVariable = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos)) - 1;
            numDigitosCuenta = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            // Placeholder; _DataTable sets it to the deepest selected level before any query uses
            // it, and AplicarCondiciones truncates the account range to this many digits.
            numDigitosDeTrabajo = -99;
            lisNivelesSeleccionados = new List<int>();

            // Decimal literal used as the else value of the saldodeudor and saldoacreedor SQLIif
            // expressions in _ConstruirQuery, so a side with no balance reads as zero.
            _cCeros = "0000000000.000000";
            _cWhere = string.Empty;
            // When true, the Sin_agrupar branches of _ReportColumns leave out the analytic level 2
            // column.
            _lColSecUnico = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secunico"));


            // Default for the accumulated entry kinds; _DataTable overwrites it from option
            // nMovimientosMovimi before any accumulated query is built.
            this.MovimientoAcumu = eMovimentoAcumu.MovimiAper;
            this._Imprimir_CambiarFecha = true;
            this._Imprimir_CambiarNumPagina = true;
            this.VerImportes0 = true;
        }

        /// <summary>
        /// Chooses the report layout file from four options read again here, so the result does not
        /// depend on _DataTable having run. Example: grouping Nivel_1, no accumulated, not
        /// vertical, ordered by plan gives balancesumasysaldosOPA.report. Plan, Nivel_1 and Nivel_2
        /// resolve exactly like Sin_agrupar; Codigo_analitico ignores the vertical option and, with
        /// accumulated on, uses balancesumasysaldos2OCC_CA.report whatever the order. A grouping
        /// value outside the enum reaches the default branch and returns an empty file name.
        /// </summary>
        public override string _ReportFile 
        {
            get
            {   
                incluiracumulado = this._Opcion_Logico("lIncluiracumulado", false);
                imprimirVertical = this._Opcion_Logico("lImprimirenvertical", false);
                ordenadoPlanAnalitico = (TipoOrden)this._Opcion_Entero("nCuentacontablePla", 0);
                // An empty option string means Sin_agrupar; any other text goes through
                // Convert.ToInt32, which throws FormatException for non-numeric text.
                agrupacionAnalitica = (TipoAgrupacion)(String.IsNullOrEmpty(this._Opcion_String("ctxtFiltroAgrupacion", "")) ? (int)TipoAgrupacion.Sin_agrupar : System.Convert.ToInt32(this._Opcion_String("ctxtFiltroAgrupacion", "")));

                string lcFichero = string.Empty;

                switch (agrupacionAnalitica)
	            {
                    case TipoAgrupacion.Sin_agrupar:
                        // With accumulated on, the vertical option is not consulted; _Valid
                        // rejects vertical printing together with accumulated anyway.
                        if (incluiracumulado) { if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico) { lcFichero = "balancesumasysaldos2OPA.report"; } else { lcFichero = "balancesumasysaldos2.report"; } }
                        else { if (imprimirVertical) { lcFichero = "balancesumasysaldos_vertical.report"; } else { if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico) { lcFichero = "balancesumasysaldosOPA.report"; } else { lcFichero = "balancesumasysaldos.report"; } } }
                        break;
                    case TipoAgrupacion.Plan:   case TipoAgrupacion.Nivel_1: case TipoAgrupacion.Nivel_2:
                        if (incluiracumulado) 
                        { 
                            if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico) 
                            { 
                                lcFichero = "balancesumasysaldos2OPA.report"; 
                            } 
                            else 
                            { 
                                lcFichero = "balancesumasysaldos2.report";
                            } 
                        }
                        else 
                        { 
                            if (imprimirVertical) 
                            { 
                                lcFichero = "balancesumasysaldos_vertical.report"; 
                            } 
                            else 
                            { 
                                if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico) 
                                { 
                                    lcFichero = "balancesumasysaldosOPA.report"; 
                                } 
                                else 
                                { 
                                    lcFichero = "balancesumasysaldos.report";
                                } 
                            } 
                        }
                        break;  
                    // Codigo_analitico has its own _CA layouts; accumulated takes priority over
                    // the order option here.
                    case TipoAgrupacion.Codigo_analitico:
                        if (incluiracumulado) 
                        {
                            lcFichero = "balancesumasysaldos2OCC_CA.report"; 
                        }
                        else if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico) 
                        {
                            lcFichero = "balancesumasysaldosOPA_CA.report"; 
                        }
                        else 
                        {
                            lcFichero = "balancesumasysaldosOCC_CA.report";
                        }
                        break;	
		            default:
                        break;
	            }

                return lcFichero;
            }
        }

        /// <summary>
        /// Main pipeline that returns the rows of the listing. Steps in order: read options into
        /// fields, work out the selected levels, resolve the account range, build the shared WHERE,
        /// query the deepest level and each extra level, repeat for opening entries and accumulated
        /// amounts, add analytic detail if requested, total everything in TotalizarDatos, inject
        /// analytic rows, and finally add computed balance columns and bold flags. The order
        /// matters because later steps read fields and columns created by earlier ones.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable DtResulSaldoSecund = new DataTable();
            DataTable ldtConsultaSaldos = new DataTable();
            DataTable ldtAcumulado = new DataTable();
            DataTable ldtApertura = new DataTable();
            DataTable ldtCierre = new DataTable();
            DataTable ldtSecun = new DataTable();
            DataTable ldtAcumSecun = new DataTable();
            string lcCalculoSaldo = string.Empty;

            // These option fields are read later by AplicarCondiciones, the Totaliza methods,
            // _ReportColumns and _Navigate, so they must be set here before any query is built.
            incluiracumulado = this._Opcion_Logico("lIncluiracumulado", false);
            MovimientoAcumu = (eMovimentoAcumu)this._Opcion_Entero("nMovimientosMovimi", 0);
            bNopresentarsaldosa0 = this._Opcion_Logico("lNopresentarsaldosa", false);
            bIncluirasientodeap = this._Opcion_Logico("lIncluirasientodeap", false);
            bIncluirasientodeci = this._Opcion_Logico("lIncluirasientodeci", false);
            incluirSecundarias = this._Opcion_Logico("lIncluirdetalleanal", false);
            ordenadoPlanAnalitico = (TipoOrden)this._Opcion_Entero("nCuentacontablePla", 0);
            agrupacionAnalitica = (TipoAgrupacion)(String.IsNullOrEmpty(this._Opcion_String("ctxtFiltroAgrupacion", "")) ? (int)TipoAgrupacion.Sin_agrupar : System.Convert.ToInt32(this._Opcion_String("ctxtFiltroAgrupacion", "")));           

            // The presence check uses the list key but the value read is under the indices key; it
            // holds zero-based checked positions, either as a comma-separated string or as a
            // List<int>. Each position plus one is a level number, and nivelSeleccionado ends as
            // the last one read. Example with 10-digit accounts: "2,9" gives levels 3 and 10, and
            // nivelSeleccionado 10, because position 9 is the trailing "Cuentas" item added in
            // _SetDefaultValues.
            if (this._Opciones.ContainsKey("ewchklistListaselecc"))
            {
                if (this._Opciones["ewchklistListaseleccindices"].GetType() == typeof(String))
                {
                    List<string> listaEnteros = Convert.ToString(this._Opciones["ewchklistListaseleccindices"]).Split(',').ToList();
                    lisNivelesSeleccionados.Clear();
                    foreach (string lcIndex in listaEnteros)
                    {
                        lisNivelesSeleccionados.Add(Convert.ToInt32(lcIndex) + 1);
                        // nivelSeleccionado follows the order of the indices, so it is the deepest
                        // level only when positions arrive in ascending order.
                        nivelSeleccionado = Convert.ToInt32(lcIndex) + 1;
                    }
                }
                else
                {
                    lisNivelesSeleccionados.Clear();
                    foreach (int liIndex in (List<int>)this._Opciones["ewchklistListaseleccindices"])
                    {
                        lisNivelesSeleccionados.Add(Convert.ToInt32(liIndex) + 1);
                        nivelSeleccionado = Convert.ToInt32(liIndex) + 1;
                    }
                }
            }
            else
            { 
                //Caso de que pasemos por bloque resumen no tenemos este datos presente en los _Contruir
                //El otro caso es cuando pasamos por los cálculos para la expresion
                lisNivelesSeleccionados.Add(3);
                // Together with level 3 appended just above, this fallback gives two levels, so
                // subtotals by group are switched on; unlike the branches above, this one does not
                // clear the list first.
                lisNivelesSeleccionados.Add(numDigitosCuenta);
                nivelSeleccionado = numDigitosCuenta;
            }

            // Subtotal rows are built only when more than one level is selected; with a single
            // level only that level is queried.
            bSubtotalesporgrupo = lisNivelesSeleccionados.Count > 1;
            // The level number itself becomes the digit count of the deepest query, without going
            // through _GetNumDigitosDeTrabajo; for the full-account level both are the account
            // length.
            numDigitosDeTrabajo = nivelSeleccionado;
            // Read by TotalizarDatos and the injection methods to decide whether rows are grouped
            // under per-exercise titles.
            _lAgrupadoporejercicio = this._Opcion_Logico("lAgrupadoporejercic", false);

            string p1 = string.Empty;
            string p2 = string.Empty;

            //FUNCION PARA COGER LOS MAX Y MIN DE LAS CUENTAS DE LA TABLA "CUENTAS"
            FUNCTIONS._MaxMin("CODIGO", "CUENTAS", ref p1, ref p2);

            // A single-account filter sets both bounds; otherwise the from and to filters each
            // override only their own bound, leaving the table minimum or maximum found above for
            // the other.
            object lo5 = null;
            _Filtros.TryGetValue("CuentaUnico", out lo5);
            if (lo5 != null)
            {
                p1 = System.Convert.ToString(lo5); //Cuenta Desde
                p2 = System.Convert.ToString(lo5); //Cuenta Hasta
            }
            else
            {
                _Filtros.TryGetValue("CuentaDesde", out lo5);
                if(lo5 != null)
                {
                    p1 = System.Convert.ToString(lo5); //Cuenta Desde
                }
                lo5 = null;
                _Filtros.TryGetValue("CuentaHasta", out lo5);
                if (lo5 != null)
                {
                    p2 = System.Convert.ToString(lo5); //Cuenta Hasta
                }
            }

            // Must run before the first _ConstruirQuery, because AplicarCondiciones starts every
            // condition block with the _cWhere this builds.
            BuildFilterExpression(incluirSecundarias);

            // Deepest level, with both flags false, so AplicarCondiciones applies the period date
            // filter and the opening/closing inclusion options.
            DB.SQLExecEjer(_ConstruirQuery(p1, p2, nivelSeleccionado, numDigitosDeTrabajo, false, false), ref ldtConsultaSaldos, _Ejercicios);

            // The resolved bounds are kept in separate variables and reused by the extra-level
            // loops below.
            string lcCuentaInicial = p1;
            string lcCuentaFinal = p2;
            int liDigitosTrabajo = numDigitosDeTrabajo;


            // For each i, level nivelSeleccionado - i is queried only when it is in the selected
            // list. Example: levels {3,10}, nivelSeleccionado 10: only i = 7 matches, giving level
            // 3, queried with numDigitosNivel3 digits. Merge appends the new rows, and sorting the
            // text column cuenta puts a group row such as "572" before the detail rows
            // "5720000001" that start with it.
            if (ldtConsultaSaldos != null && ldtConsultaSaldos.Rows.Count > 0 && bSubtotalesporgrupo)
            {
                for (int i = 1; i < numDigitosDeTrabajo; i++)
                {
                    // The loop bounds already keep i at 1 or more; the list lookup is what decides
                    // whether a level gets its own query.
                    if (i >= 1 && i <= numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                    {
                        liDigitosTrabajo = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);
                        DataTable ldtAcumTemp = new DataTable();
                        // The extra-level query uses the default flags, so it also returns period
                        // movements, matching the deepest-level query.
                        DB.SQLExecEjer(_ConstruirQuery(lcCuentaInicial, lcCuentaFinal, nivelSeleccionado - i, liDigitosTrabajo), ref ldtAcumTemp, _Ejercicios);
                        ldtConsultaSaldos.Merge(ldtAcumTemp);
            			ldtConsultaSaldos.DefaultView.Sort = ("cuenta ASC");
                        // DefaultView.ToTable returns a new sorted table, which replaces the
                        // reference; the merged rows would otherwise stay appended at the end.
                        ldtConsultaSaldos = ldtConsultaSaldos.DefaultView.ToTable();
                    }
                }
            }
            // Added here so TotalizarDatos can fill it; it marks rows whose account length differs
            // from the selected level.
            ldtConsultaSaldos.Columns.Add(new DataColumn("negrita", typeof(bool)));
		
            // The opening-entry query passes bApertura, so AplicarCondiciones keeps only opening
            // entries; TotalizarDatos uses these amounts to split an opening balance out of the
            // period debit and credit.
            if (bIncluirasientodeap)
            {
                DB.SQLExecEjer(_ConstruirQuery(p1, p2, nivelSeleccionado, numDigitosDeTrabajo, false, true), ref ldtApertura, _Ejercicios);

                // The same per-level expansion as the main query, so opening amounts exist for
                // group rows too and can be matched by exercise and account.
                if (ldtApertura != null && ldtApertura.Rows.Count > 0 && bSubtotalesporgrupo)
                {
                    for (int i = 1; i < numDigitosDeTrabajo; i++)
                    {
                        if (i >= 1 && i <= numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                        {
                            liDigitosTrabajo = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);

                            DataTable ldtAcumTemp = new DataTable();
                            DB.SQLExecEjer(_ConstruirQuery(lcCuentaInicial, lcCuentaFinal, nivelSeleccionado - i, liDigitosTrabajo, false, true), ref ldtAcumTemp, _Ejercicios);
                            ldtApertura.Merge(ldtAcumTemp);
                            ldtApertura.DefaultView.Sort = ("cuenta ASC");
                            ldtApertura = ldtApertura.DefaultView.ToTable();
                        }
                    }
                }
            }

            // The accumulated query passes bAcumular, so AplicarCondiciones bounds dates by
            // recuperarFiltroFechaMaxima and filters entry kinds by MovimientoAcumu.
            if (incluiracumulado)
            {
                DB.SQLExecEjer(_ConstruirQuery(p1, p2, nivelSeleccionado, numDigitosDeTrabajo, true, false), ref ldtAcumulado, _Ejercicios);
       
            	if (ldtAcumulado != null && ldtAcumulado.Rows.Count > 0 && bSubtotalesporgrupo) 
                {
		            for (int i = 1; i < numDigitosDeTrabajo; i++) 
                    {
                        if (i >= 1 && i <= numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                        {
                            liDigitosTrabajo = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);
                            DataTable ldtAcumTemp = new DataTable();
                            // The extra-level accumulated query passes true for bAcumular and
                            // leaves bApertura false.
                            DB.SQLExecEjer(_ConstruirQuery(lcCuentaInicial, lcCuentaFinal, nivelSeleccionado - i, liDigitosTrabajo, true), ref ldtAcumTemp, _Ejercicios);
                            ldtAcumulado.Merge(ldtAcumTemp);
                            ldtAcumulado.DefaultView.Sort = ("cuenta ASC");
                            ldtAcumulado = ldtAcumulado.DefaultView.ToTable();
			            }
		            }
                }

                // Copies the accumulated amounts into the acu columns of the matching period rows,
                // adding rows for accounts that have accumulated movement but no period movement.
                tratamientoAcumulados(ref ldtConsultaSaldos, ref ldtAcumulado); //tratamiento datatable resultado con los niveles de cuenta acumulados
            }

            // Analytic detail, totals and injection run only when the main query returned rows;
            // otherwise only the computed columns below are added.
            if (ldtConsultaSaldos != null && ldtConsultaSaldos.Rows.Count > 0)
            {
                if (incluirSecundarias)
                {
                    //obtener cuentas presentes en el resultado
                    int liDigitosTrabajoSecun = numDigitosDeTrabajo;
                    // Distinct trimmed non-blank accounts of every level present in the result;
                    // DefaultIfEmpty keeps the list non-empty with a single "".
                    // _ConstruirQuerySecun then keeps only those whose length equals the digits it
                    // is called with.
                    List<string> cuentasPresentes = ldtConsultaSaldos.AsEnumerable().Cast<DataRow>().Where(r => !String.IsNullOrWhiteSpace(r.Field<string>("cuenta"))).Select(r => r.Field<string>("cuenta").TrimEnd()).Distinct().DefaultIfEmpty("").ToList();
                    // Analytic rows for the deepest level first.
                    DtResulSaldoSecund = _ConstruirQuerySecun(cuentasPresentes, false, liDigitosTrabajoSecun);

                    // Extra analytic levels are queried only in plan order; in account order the
                    // analytic detail stays at the deepest level.
                    if (bSubtotalesporgrupo && ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                    {
                        for (int i = 1; i < numDigitosDeTrabajo; i++)
                        {
                            if (i >= 1 && i <= numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                            {
                                liDigitosTrabajoSecun = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);
                                DataTable ldtAcumTemp = null;
                                ldtAcumTemp = _ConstruirQuerySecun(cuentasPresentes, false, liDigitosTrabajoSecun);
                                DtResulSaldoSecund.Merge(ldtAcumTemp);
                                // This sort order is what tratamientoAgruparPlan relies on when it
                                // detects a change of plan or analytic level between consecutive
                                // rows.
                                DtResulSaldoSecund.DefaultView.Sort = ("ejercicio ASC, codplan ASC, codigona1 ASC, codigona2 ASC, cuenta ASC");
                                DtResulSaldoSecund = DtResulSaldoSecund.DefaultView.ToTable();
                            }
                        }
                    }

                    // Applies the analytic code filter in memory, after the levels are merged, on
                    // the codigoanalitico column that the secondary query builds.
                    FiltrarPorCodigoAnalitico(ref DtResulSaldoSecund);

                    if (incluiracumulado)
                    {
                        int liDigitosTrabajoSecunAcum = numDigitosDeTrabajo;
                        // Same analytic query with incluirAcumulado true, so its date filter has
                        // only the upper bound from recuperarFiltroFechaMaxima.
                        DataTable ldtAcumulado2 = _ConstruirQuerySecun(cuentasPresentes, true, liDigitosTrabajoSecunAcum); //tratamiento datatable secundarias con los niveles de cuenta seleccionados

                        if (bSubtotalesporgrupo && ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                        {
                            for (int i = 1; i < numDigitosDeTrabajo; i++)
                            {
                                if (i >= 1 && i <= numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                                {
                                    liDigitosTrabajoSecunAcum = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);
                                    DataTable ldtAcumTemp2 = null;
                                    ldtAcumTemp2 = _ConstruirQuerySecun(cuentasPresentes, true, liDigitosTrabajoSecunAcum);
                                    ldtAcumulado2.Merge(ldtAcumTemp2);
                                    ldtAcumulado2.DefaultView.Sort = ("ejercicio ASC, codplan ASC, codigona1 ASC, codigona2 ASC, cuenta ASC");
                                    ldtAcumulado2 = ldtAcumulado2.DefaultView.ToTable();
                                }
                            }
                        }

                        FiltrarPorCodigoAnalitico(ref ldtAcumulado2);
                        // Copies the accumulated analytic amounts onto rows with the same account
                        // and analytic codes, or adds rows for combinations found only in the
                        // accumulated data.
                        tratamientoAcumuladosSecun(ref DtResulSaldoSecund, ref ldtAcumulado2); //tratamiento datatable secundarias con los niveles de cuenta seleccionados
                    }

                    // _TratamientoAgrupar adds the bold, orden, ordenSec and ancho columns and the
                    // subtotal rows that the injection step reads, so it must run before
                    // InyectarRegistrosSecun.
                    if (DtResulSaldoSecund.Rows.Count > 0)
                    { _TratamientoAgrupar(ref DtResulSaldoSecund); }
                }

                // TotalizarDatos walks rows in this exercise and account order.
                ldtConsultaSaldos.DefaultView.Sort = "EJERCICIO, cuenta";
                ldtConsultaSaldos = ldtConsultaSaldos.DefaultView.ToTable();

                // ldtCierre is still the empty table created at the top; the opening table is read
                // only when the opening option is on.
                TotalizarDatos(ref ldtConsultaSaldos, ldtAcumulado, ldtApertura, ldtCierre, bSubtotalesporgrupo);
                //Inyectar registros secundarias a la db editada
                if (incluirSecundarias && ldtConsultaSaldos != null && ldtConsultaSaldos.Rows.Count > 0)
                {
                    // Adds the analytic rows from DtResulSaldoSecund into the main table, after
                    // TotalizarDatos has built the totals.
                    InyectarRegistrosSecun(ref ldtConsultaSaldos, DtResulSaldoSecund);
                }
            }

            if (ldtConsultaSaldos != null)
            {
                //Columnas Calculadas
                ldtConsultaSaldos = CrearColumnaCalculada(ldtConsultaSaldos, "saldoperiodo", "saldodeudor - saldoacreedor", "saldoacreedor");

                if (incluiracumulado)
                {
                    ldtConsultaSaldos = CrearColumnaCalculada(ldtConsultaSaldos, "saldoperiodoacu", "saldodeudoracu - saldoacreedoracu", "saldoacreedoracu");
                }

                // With analytic detail the bold flag comes from the grouping and injection steps,
                // so it is only recomputed for the plain listing.
                if(!incluirSecundarias)
                {
                    //Sacamos totales del listado
                    if (!ldtConsultaSaldos.Columns.Contains("bold"))
                    {
                        DataColumn columna = new DataColumn("bold", typeof(bool));
                        ldtConsultaSaldos.Columns.Add(columna);
                    }
                    for (int lnCont = 0; lnCont < ldtConsultaSaldos.Rows.Count; lnCont++)
                    {
                        DataRow fila = ldtConsultaSaldos.Rows[lnCont];
                        // Rows whose account length differs from the deepest working length are
                        // bold. Example: with numDigitosDeTrabajo 10, the group row "572" is bold
                        // and "5720000001" is not.
                        fila["bold"] = fila["cuenta"].ToString().Length == this.numDigitosDeTrabajo ? false : true;
                    }
                }
            }
            // Runs last, after all totals and computed columns, on the debe and haber columns
            // only.
            FUNCTIONS.VaciarSiCero(ldtConsultaSaldos, new string[] { "debe", "haber" });

            return ldtConsultaSaldos;
        }

        /// <summary>
        /// The row filter starts with "1=1 ", so when no analytic code filter is set the whole
        /// table is kept; the ref parameter is replaced by a filtered copy, and the source table's
        /// DefaultView keeps the filter.
        /// </summary>
        private void FiltrarPorCodigoAnalitico(ref DataTable ldtSecun)
        {
            string lcFiltroOtrasEmpresasDeGrupo = _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoAnalitico, "", "codigoanalitico", _Operador_Condicional.And);

            string lcFiltroDT = "1=1 " + lcFiltroOtrasEmpresasDeGrupo;
            DataView dv = ldtSecun.DefaultView;
            dv.RowFilter = lcFiltroDT;
            // Tabla filtrada
            ldtSecun = dv.ToTable();
        }

        /// <summary>
        /// Adds a decimal expression column named nombre. The precedente column must exist, because
        /// its index is read and it is moved by name. If precedente is the last column, the new
        /// column follows it; otherwise the new column is appended at the end and precedente is
        /// moved to the ordinal after its old one.
        /// </summary>
        private DataTable CrearColumnaCalculada(DataTable datos,string nombre,string expresion,string precedente)
        {
            DataColumn columnaCalculada = new DataColumn(nombre, typeof(decimal));
            columnaCalculada.Expression = expresion;

            int indice = datos.Columns.IndexOf(precedente);

            if (indice == (datos.Columns.Count -1))
            {
                datos.Columns.Add(columnaCalculada);
            }
            else
            {
                datos.Columns.Add(columnaCalculada);
                datos.Columns[precedente].SetOrdinal(indice + 1);            
            }

            return datos;
        }

        #region "metodos_tratamientoDatatable"

        /// <summary>
        /// Prepares the analytic table for grouping. orden keeps each row's position, ordensec is 0
        /// for data rows, and ancho marks rows at the deepest working length. Subtotal rows later
        /// copy orden from the last row of their group and add one to ordensec, so sorting by orden
        /// then ordensec places them right after that group.
        /// </summary>
        protected void _TratamientoAgrupar(ref DataTable ldtResult)
        {
            // Detached rows from NewRow used as scratch copies of the current and previous row;
            // they are not added to the table here.
            DataRow curRow = ldtResult.NewRow();
            DataRow lastRow = ldtResult.NewRow(); //nuevo
            
            DataColumn boldcolm = new DataColumn("bold", typeof(bool));
            ldtResult.Columns.Add(boldcolm);
            DataColumn newcolumn1 = new DataColumn("orden", typeof(int)); //nuevo
            ldtResult.Columns.Add(newcolumn1); //nuevo
            // Created as "ordenSec" but written as "ordensec"; DataTable column lookup falls back
            // to case-insensitive matching, so both names reach this column.
            DataColumn newcolumn2 = new DataColumn("ordenSec", typeof(int)); //nuevo
            ldtResult.Columns.Add(newcolumn2); //nuevo
            DataColumn newcolumn3 = new DataColumn("ancho", typeof(bool)); //nuevo
            ldtResult.Columns.Add(newcolumn3); //nuevo

            int index = 0;
            foreach (DataRow tRow in ldtResult.Rows)
            {
                tRow["orden"] = index;
                tRow["ordensec"] = 0;
                // The account is trimmed before the length test, so padded codes from the query
                // still count as deepest-level rows.
                tRow["ancho"] = (tRow["cuenta"].ToString().TrimEnd().Length == this.numDigitosDeTrabajo);
                index++;
            }

            // Running totals keyed by level and amount. The roll-up goes N2 into N1 (TotalizaNA2),
            // N1 into Plan (TotalizaNA1) and Plan into Cta (TotalizaPlan); the Cta...Total keys
            // take only the first plan total, as controlled by lbTotalizaPlan.
            Dictionary<string, decimal> totales = new Dictionary<string, decimal>();
            totales.Add("CtaDebe", 0.0M); totales.Add("CtaHaber", 0.0M); 
            totales.Add("CtaSaldoDeudor", 0.0M); totales.Add("CtaSaldoAcreedor", 0.0M); 
            totales.Add("CtaDebeAcu", 0.0M); totales.Add("CtaHaberAcu", 0.0M); totales.Add("CtaSaldoDeudorAcu", 0.0M); totales.Add("CtaSaldoAcreedorAcu", 0.0M);
            totales.Add("PlanDebe", 0.0M); totales.Add("PlanHaber", 0.0M); totales.Add("PlanSaldoDeudor", 0.0M); totales.Add("PlanSaldoAcreedor", 0.0M);
            totales.Add("PlanDebeAcu", 0.0M); totales.Add("PlanHaberAcu", 0.0M); totales.Add("PlanSaldoDeudorAcu", 0.0M); totales.Add("PlanSaldoAcreedorAcu", 0.0M);
            totales.Add("N1Debe", 0.0M); totales.Add("N1Haber", 0.0M); totales.Add("N1SaldoDeudor", 0.0M); totales.Add("N1SaldoAcreedor", 0.0M);
            totales.Add("N1DebeAcu", 0.0M); totales.Add("N1HaberAcu", 0.0M); totales.Add("N1SaldoDeudorAcu", 0.0M); totales.Add("N1SaldoAcreedorAcu", 0.0M);
            totales.Add("N2Debe", 0.0M); totales.Add("N2Haber", 0.0M); totales.Add("N2SaldoDeudor", 0.0M); totales.Add("N2SaldoAcreedor", 0.0M);
            totales.Add("N2DebeAcu", 0.0M); totales.Add("N2HaberAcu", 0.0M); totales.Add("N2SaldoDeudorAcu", 0.0M); totales.Add("N2SaldoAcreedorAcu", 0.0M);
            totales.Add("CtaDebeTotal", 0.0M); totales.Add("CtaHaberTotal", 0.0M);
            totales.Add("CtaSaldoDeudorTotal", 0.0M); totales.Add("CtaSaldoAcreedorTotal", 0.0M);
            totales.Add("CtaDebeAcuTotal", 0.0M); totales.Add("CtaHaberAcuTotal", 0.0M);	
            totales.Add("CtaSaldoDeudorAcuTotal", 0.0M); totales.Add("CtaSaldoAcreedorAcuTotal", 0.0M);

            // With level-2 grouping, rows that have a plan but no level 2 code are dropped. They
            // are collected with Select first, because removing rows while enumerating the
            // collection would fail.
            if (agrupacionAnalitica == TipoAgrupacion.Nivel_2) {
                //eliminar filas con codigona2 vacio
                DataRow[] drFiltradas = ldtResult.Select("codplan <> '' AND  codigona2 = ''");
                for (int i = 0; i < drFiltradas.Length; i++)
                {
                    ldtResult.Rows.Remove(drFiltradas[i]);
                }
                ldtResult.AcceptChanges();
            }	

            // The two paths differ in which changes close a group and which subtotal rows they
            // insert.
            if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
            {
                tratamientoAgruparPlan(ref ldtResult, ref curRow, ref lastRow, ref totales);
            }
            else
            {
                tratamientoAgruparCuenta(ref ldtResult, ref curRow, ref lastRow, ref totales);
            }     
        }

        /// <summary>
        /// Deletes rows in which every listed field holds a non-null zero; a single DBNull or
        /// non-zero value keeps the row. The index moves on only when a row is kept, because Remove
        /// shifts the next row into the same slot. Example with {debe, haber}: 0/0 is removed,
        /// 0/DBNull is kept.
        /// </summary>
        private void IfCeroRemove(DataTable ldr, List<string> campos)
        {
            int lnRow = 0;
            while (lnRow < ldr.Rows.Count)
            {
                DataRow row = ldr.Rows[lnRow];
                bool deleteRow = true;

                foreach (string campo in campos)
                {
                    if (row[campo] == DBNull.Value || (row[campo] != DBNull.Value && Convert.ToDecimal(row[campo]) != 0.00M))
                    {
                        deleteRow = false;
                        break;
                    }
                }

                if (deleteRow)
                    ldr.Rows.Remove(row);
                else
                    lnRow++;
            }
            ldr.AcceptChanges();
        }

        /// <summary>
        /// Plan-order grouping. Deepest-level rows (ancho true) are walked in order and upper-level
        /// rows are held aside. A new plan closes the level 2, level 1 and plan totals; a new level
        /// 1 closes level 2 and level 1; a new level 2 closes only level 2; otherwise the row adds
        /// into the level 2 totals. Each totalizer inserts its row before the current one and
        /// advances iRow past it.
        /// </summary>
        private void tratamientoAgruparPlan(ref DataTable ldtResult, ref DataRow curRow, ref DataRow lastRow, ref Dictionary<string, decimal> totales)
        {
            int iRow = 0;
            // cleanDuplicates checks only the first five fields of campos: plan, level 1 and level
            // 2 labels, analytic code and analytic name.
            int checkcampos = 5;
            List<string> campos = new List<string>() { "codplannomplan", "codigona1nombrena1", "codigona2nombrena2", "codigoanalitico", "nombreanalitico", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu",  "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };

            /*NUEVO*/
            DataTable ldtResultOblig = new DataTable();
            // Upper-level rows are copied aside so they do not break the change detection; they
            // get labels and bold later and are merged back by orden.
            DataRow[] drFiltradas = ldtResult.Select("ancho = false");
            if (drFiltradas.Length != 0) { ldtResultOblig = drFiltradas.CopyToDataTable(); }

            DataRow[] drFiltradasCondic = ldtResult.Select("ancho = true");
            // If no row is at the deepest length, the table is left as it is, so the walk then
            // includes the upper-level rows too.
            if (drFiltradasCondic.Length != 0) { ldtResult = drFiltradasCondic.CopyToDataTable(); }
            /*FIN NUEVO*/

            if (ldtResult.Rows.Count > 0)
            { 
                for (; iRow < ldtResult.Rows.Count; iRow++)
                {
                    DataRow ldr = ldtResult.Rows[iRow];
                    // The first row and each row that opens a new plan get GroupSageReports set to
                    // "1".
                    if (iRow == 0) { ldr["GroupSageReports"] = "1"; }
                    // Fills the three label columns before the row is copied to curRow, so
                    // comparisons and totals see the labels.
                    agruparCampos(ref ldr, ref ldtResult);

                    curRow.ItemArray = ldr.ItemArray.Clone() as object[];
                    ldr["bold"] = (curRow["cuenta"].ToString().Length == this.numDigitosDeTrabajo ? false : true);

                    // The plan code is compared trimmed, the level codes untrimmed; totals go from
                    // level 2 up to plan so that each level has already absorbed the one below
                    // before it is closed.
                    if ((iRow > 0) && (lastRow["codplan"].ToString().Trim() != curRow["codplan"].ToString().Trim()))
                    {
                        //totalizar N2
                        TotalizaNA2(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

                        //totalizar N1
                        TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

                        //totalizar Plan
                        TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

                        ldr["GroupSageReports"] = "1";
                    }
                    else if ((iRow > 0) && (lastRow["codigona1"].ToString() != curRow["codigona1"].ToString()))
                    {
                        //totalizar N2
                        TotalizaNA2(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

                        //totalizar N1
                        TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
                    }
                    else if ((iRow > 0) && (lastRow["codigona2"].ToString() != curRow["codigona2"].ToString()))
                    {
                        //totalizar N2
                        TotalizaNA2(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
                    }
                    else
                    {
                        // Only rows that stay in the same level 2 group add here; a row that opens
                        // a new group is counted because the totalizer reloads N2 from curRow.
                        totales["N2Debe"] += Convert.ToDecimal(curRow["debe"]);
                        totales["N2Haber"] += Convert.ToDecimal(curRow["haber"]);
                        totales["N2SaldoDeudor"] += Convert.ToDecimal(curRow["saldodeudor"]);
                        totales["N2SaldoAcreedor"] += Convert.ToDecimal(curRow["saldoacreedor"]);

                        if (incluiracumulado)
                        {
                            totales["N2DebeAcu"] += Convert.ToDecimal(curRow["debeacu"]);
                            totales["N2HaberAcu"] += Convert.ToDecimal(curRow["haberacu"]);
                            totales["N2SaldoDeudorAcu"] += Convert.ToDecimal(curRow["saldodeudoracu"]);
                            totales["N2SaldoAcreedorAcu"] += Convert.ToDecimal(curRow["saldoacreedoracu"]);
                        }
                    }

                    // Runs after the totals and compares against lastRow, a copy taken before any
                    // blanking, so repeated labels are cleared without hiding the next change.
                    if (iRow > 0) { cleanDuplicates(ref ldr, ref lastRow, ref curRow, campos, checkcampos); }
                    lastRow.ItemArray = (curRow.ItemArray.Clone()) as object[];
                }


                // After the loop iRow equals the row count, so these closing totals are appended
                // at the end of the table.
                TotalizaNA2(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

                //totalizar N1
                TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

                //totalizar Plan
                TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
               
                /*NUEVO*/
                if (ldtResultOblig.Rows.Count > 0)
                {
                    // Upper-level rows are marked bold and labelled, then merged back; sorting by
                    // orden and ordensec returns each one to its original position among the
                    // detail rows and totals.
                    iRow = 0; 
                    for (; iRow < ldtResultOblig.Rows.Count; iRow++)
                    {
                        DataRow ldr2 = ldtResultOblig.Rows[iRow];
                        if (iRow == 0) { ldr2["GroupSageReports"] = "1"; }
                        ldr2["bold"] = true;
                        agruparCampos(ref ldr2, ref ldtResultOblig);
                    }
                    ldtResult.Merge(ldtResultOblig);
                    ldtResult.DefaultView.Sort = "orden ASC, ordensec ASC, ejercicio ASC, codplan ASC, codigona1 ASC, codigona2 ASC, cuenta ASC";
                    ldtResult = ldtResult.DefaultView.ToTable();
                }
                /*FIN NUEVO*/
            }
        }

        /// <summary>
        /// Account-order grouping. A change of account or exercise closes the level 1 and plan
        /// totals and marks the row; a change of plan closes the same two; a new level 1 closes
        /// only level 1; otherwise the row adds into level 1. No level 2 totals are produced on
        /// this path.
        /// </summary>
        private void tratamientoAgruparCuenta(ref DataTable ldtResult, ref DataRow curRow, ref DataRow lastRow, ref Dictionary<string, decimal> totales)
        {
            int checkcampos = 5;
            int iRow = 0;
            // With cuenta and definicion first, cleanDuplicates compares account, description,
            // plan label, level 1 label and level 2 label.
            List<string> campos = new List<string>() { "cuenta", "definicion", "codplannomplan", "codigona1nombrena1", "codigona2nombrena2", "codigoanalitico", "nombreanalitico", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };

            if (ldtResult.Rows.Count > 0)
            {
                for (; iRow < ldtResult.Rows.Count; iRow++)
                {
                    DataRow ldr = ldtResult.Rows[iRow];
                    if (iRow == 0) { ldr["GroupSageReports"] = "1"; }
                    agruparCampos(ref ldr, ref ldtResult);

                    curRow.ItemArray = ldr.ItemArray.Clone() as object[];
                    ldr["bold"] = ((curRow["cuenta"].ToString().Length == this.numDigitosDeTrabajo) ? false : true);

                    // && binds tighter than ||, so this reads (iRow > 0 and the account changed)
                    // or (the previous exercise is set and differs). On the first row lastRow is
                    // still blank, so its empty exercise keeps the second part false.
                    if (iRow > 0 && lastRow["cuenta"].ToString().Trim() != curRow["cuenta"].ToString().Trim() || !string.IsNullOrEmpty(lastRow["ejercicio"].ToString()) && lastRow["ejercicio"].ToString().Trim() != curRow["ejercicio"].ToString().Trim())
                    {
                        //totalizar N1
                        TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

                        //totalizar Plan
                        TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
                        ldr["GroupSageReports"] = "1";
                    }
                    else
                    {
                        if (iRow > 0 && lastRow["codplan"].ToString() != curRow["codplan"].ToString() || !string.IsNullOrEmpty(lastRow["ejercicio"].ToString()) && lastRow["ejercicio"].ToString().Trim() != curRow["ejercicio"].ToString().Trim())
                        {
                            //totalizar N1
                            TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

                            //totalizar Plan
                            TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
                        }
                        else if (iRow > 0 && lastRow["codigona1"].ToString() != curRow["codigona1"].ToString())
                        {
                            //totalizar N1
                            TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
                        }
                        else
                        {
                            totales["N1Debe"] += Convert.ToDecimal(curRow["debe"]);
                            totales["N1Haber"] += Convert.ToDecimal(curRow["haber"]);
                            totales["N1SaldoDeudor"] += Convert.ToDecimal(curRow["saldodeudor"]);
                            totales["N1SaldoAcreedor"] += Convert.ToDecimal(curRow["saldoacreedor"]);

                            if (incluiracumulado)
                            {
                                totales["N1DebeAcu"] += Convert.ToDecimal(curRow["debeacu"]);
                                totales["N1HaberAcu"] += Convert.ToDecimal(curRow["haberacu"]);
                                totales["N1SaldoDeudorAcu"] += Convert.ToDecimal(curRow["saldodeudoracu"]);
                                totales["N1SaldoAcreedorAcu"] += Convert.ToDecimal(curRow["saldoacreedoracu"]);
                            }
                        }

                        // Only rows that stay in the same account reach this branch, so a row
                        // opening a new account keeps all its labels.
                        if (iRow > 0) { cleanDuplicates(ref ldr, ref lastRow, ref curRow, campos, checkcampos); }
                    }
                    lastRow.ItemArray = (curRow.ItemArray.Clone()) as object[];
                }

                //totalizar N1
                TotalizaNA1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

                //totalizar Plan
                TotalizaPlan(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
            }
        }

        /// <summary>
        /// Builds the combined label columns when their code columns exist: codes are right-padded
        /// to 5 or 7 characters before the name. Example: codplan "A1" and nomplan "X" give "A1
        /// X"; longer codes are not cut.
        /// </summary>
        protected void agruparCampos(ref DataRow ldr, ref DataTable dt)
        {

            if (dt.Columns.Contains("codplan"))
            {
                ldr["codplannomplan"] = Convert.ToString(ldr["codplan"]).PadRight(5, ' ') + Convert.ToString(ldr["nomplan"]);
            }

            if (dt.Columns.Contains("codigona1"))
            {
                ldr["codigona1nombrena1"] = Convert.ToString(ldr["codigona1"]).PadRight(7, ' ') + Convert.ToString(ldr["nombrena1"]);
            }
            if (dt.Columns.Contains("codigona2"))
            {
                ldr["codigona2nombrena2"] = Convert.ToString(ldr["codigona2"]).PadRight(7, ' ') + Convert.ToString(ldr["nombrena2"]);
            }
        }

        /// <summary>
        /// Closes a level 1 group. A "Total" row is inserted only for Sin_agrupar, or for Nivel_1
        /// in plan order. The level 1 amounts are then added into the plan totals and reloaded from
        /// curRow, which opens the next group. In plan order they are reset to zero afterwards,
        /// because TotalizaNA2 runs first and has already put curRow into the level 2 totals, which
        /// flow into level 1 later.
        /// </summary>
        protected void TotalizaNA1(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
        {
            TipoAgrupacion analitica = (TipoAgrupacion)Convert.ToInt32(agrupacionAnalitica);
            //NA1
            if (analitica == TipoAgrupacion.Sin_agrupar ||
                (analitica == TipoAgrupacion.Nivel_1 && ordenadoPlanAnalitico == TipoOrden.Plan_analitico))
            {
                DataRow newRow = ldtResult.NewRow();
                newRow["bold"] = true;
                // Labels use the codes and names of lastRow, the last row of the closed group, not
                // of the current row.
                newRow["codigona1nombrena1"] = "Total " + Convert.ToString(lastRow["codigona1"]).PadRight(7, ' ') + Convert.ToString(lastRow["nombrena1"]).TrimEnd();
                newRow["nombreanalitico"] = "Total " + Convert.ToString(lastRow["codigoanalitico"]).TrimEnd() + "    " + Convert.ToString(lastRow["nombreanalitico"]).TrimEnd();
                newRow["ejercicio"] = lastRow["ejercicio"];
                newRow["debe"] = totales["N1Debe"];
                newRow["haber"] = totales["N1Haber"];

                // The net decides which side is filled. Example: debe 300 and haber 120 give
                // saldodeudor 180; debe 50 and haber 80 give saldoacreedor 30; a zero net writes 0
                // on the credit side.
                decimal lcResultadoFDH = Convert.ToDecimal(totales["N1Debe"]) - Convert.ToDecimal(totales["N1Haber"]);
                newRow["saldodeudor"] = 0;
                newRow["saldoacreedor"] = 0;
                if (lcResultadoFDH > 0)
                    newRow["saldodeudor"] = lcResultadoFDH;
                else
                    newRow["saldoacreedor"] = Math.Abs(lcResultadoFDH);

                if (incluiracumulado)
                {
                    newRow["debeacu"] = totales["N1DebeAcu"];
                    newRow["haberacu"] = totales["N1HaberAcu"];

                    decimal lcResultadoFDHAcu = Convert.ToDecimal(totales["N1DebeAcu"]) - Convert.ToDecimal(totales["N1HaberAcu"]);
                    newRow["saldodeudoracu"] = 0;
                    newRow["saldoacreedoracu"] = 0;
                    if (lcResultadoFDHAcu > 0)
                        newRow["saldodeudoracu"] = lcResultadoFDHAcu;
                    else
                        newRow["saldoacreedoracu"] = Math.Abs(lcResultadoFDHAcu);
                }
                // Same orden as the last row of the group and one higher ordensec, so the sort in
                // tratamientoAgruparPlan keeps the total right after that group.
                newRow["orden"] = Convert.ToInt32(lastRow["orden"]);
                newRow["ordensec"] = Convert.ToInt32(lastRow["ordensec"]) + 1;

                // Inserting at iRow pushes the current row down one place; the increment keeps
                // iRow on it, so the caller's loop goes on with the next row.
                ldtResult.Rows.InsertAt(newRow, iRow);
                iRow += 1;
            }

            totales["PlanDebe"] += totales["N1Debe"];
            totales["PlanHaber"] += totales["N1Haber"];
            totales["PlanSaldoDeudor"] += totales["N1SaldoDeudor"];
            totales["PlanSaldoAcreedor"] += totales["N1SaldoAcreedor"];
            if (incluiracumulado)
            {
                totales["PlanDebeAcu"] += totales["N1DebeAcu"];
                totales["PlanHaberAcu"] += totales["N1HaberAcu"];
                totales["PlanSaldoDeudorAcu"] += totales["N1SaldoDeudorAcu"];
                totales["PlanSaldoAcreedorAcu"] += totales["N1SaldoAcreedorAcu"];
            }

            totales["N1Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales["N1Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales["N1SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales["N1SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);

            if (incluiracumulado)
            {
                totales["N1DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["N1HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["N1SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["N1SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }

            if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
            {
                totales["N1Debe"] = 0.0M;
                totales["N1Haber"] = 0.0M;
                totales["N1SaldoDeudor"] = 0.0M;
                totales["N1SaldoAcreedor"] = 0.0M;

                if (incluiracumulado)
                {
                    totales["N1DebeAcu"] = 0.0M;
                    totales["N1HaberAcu"] = 0.0M;
                    totales["N1SaldoDeudorAcu"] = 0.0M;
                    totales["N1SaldoAcreedorAcu"] = 0.0M;
                }
            }
        }

        /// <summary>
        /// Closes a level 2 group. A "Total" row is inserted for Sin_agrupar, Nivel_2 and
        /// Codigo_analitico; the level 2 amounts are then added into level 1 and reloaded from
        /// curRow, which opens the next group.
        /// </summary>
        protected void TotalizaNA2(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
        {
            TipoAgrupacion analitica = (TipoAgrupacion) Convert.ToInt32(agrupacionAnalitica);

            if (analitica == TipoAgrupacion.Sin_agrupar || analitica == TipoAgrupacion.Nivel_2 || analitica == TipoAgrupacion.Codigo_analitico)
            {
                DataRow newRow = ldtResult.NewRow();
                newRow["bold"] = true;
                newRow["codigona2nombrena2"] = "Total " + Convert.ToString(lastRow["codigona2"]).PadRight(7, ' ') + Convert.ToString(lastRow["nombrena2"]).TrimEnd();
                newRow["nombreanalitico"] = "Total " + Convert.ToString(lastRow["codigoanalitico"]).TrimEnd() + "    " + Convert.ToString(lastRow["nombreanalitico"]).TrimEnd();
                newRow["ejercicio"] = lastRow["ejercicio"];
                newRow["debe"] = totales["N2Debe"];
                newRow["haber"] = totales["N2Haber"];

                decimal lcResultadoFDH = Convert.ToDecimal(totales["N2Debe"]) - Convert.ToDecimal(totales["N2Haber"]);
                newRow["saldodeudor"] = 0;
                newRow["saldoacreedor"] = 0;
                if (lcResultadoFDH > 0)
                    newRow["saldodeudor"] = lcResultadoFDH;
                else
                    newRow["saldoacreedor"] = Math.Abs(lcResultadoFDH);

                if (incluiracumulado)
                {
                    newRow["debeacu"] = totales["N2DebeAcu"];
                    newRow["haberacu"] = totales["N2HaberAcu"];

                    decimal lcResultadoFDHAcu = Convert.ToDecimal(totales["N2DebeAcu"]) - Convert.ToDecimal(totales["N2HaberAcu"]);
                    newRow["saldodeudoracu"] = 0;
                    newRow["saldoacreedoracu"] = 0;
                    if (lcResultadoFDHAcu > 0)
                        newRow["saldodeudoracu"] = lcResultadoFDHAcu;
                    else
                        newRow["saldoacreedoracu"] = Math.Abs(lcResultadoFDHAcu);
                }

                newRow["orden"] = Convert.ToInt32(lastRow["orden"]);
                newRow["ordensec"] = Convert.ToInt32(lastRow["ordensec"]) + 1;

                // Inserted before the current row, with iRow moved along so the caller continues
                // with the same row.
                ldtResult.Rows.InsertAt(newRow, iRow);
                iRow += 1;
            }

            totales["N1Debe"] += totales["N2Debe"];
            totales["N1Haber"] += totales["N2Haber"];
            totales["N1SaldoDeudor"] += totales["N2SaldoDeudor"];
            totales["N1SaldoAcreedor"] += totales["N2SaldoAcreedor"];
            if (incluiracumulado)
            {
                totales["N1DebeAcu"] += totales["N2DebeAcu"];
                totales["N1HaberAcu"] += totales["N2HaberAcu"];
                totales["N1SaldoDeudorAcu"] += totales["N2SaldoDeudorAcu"];
                totales["N1SaldoAcreedorAcu"] += totales["N2SaldoAcreedorAcu"];
            }

            totales["N2Debe"] = Convert.ToDecimal(curRow["debe"]);
            totales["N2Haber"] = Convert.ToDecimal(curRow["haber"]);
            totales["N2SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
            totales["N2SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);

            if (incluiracumulado)
            {
                totales["N2DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                totales["N2HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                totales["N2SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["N2SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }
        }

        /// <summary>
        /// Closes a plan group and, unlike the level totalizers, inserts its "TOTAL" row whatever
        /// the grouping. The label starts in upper case, which EsRegistroTotalesSecundarias matches
        /// with StartsWith("TOTAL"). The plan amounts go into the Cta totals, then the plan totals
        /// are reset.
        /// </summary>
        protected void TotalizaPlan(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
        {
            DataRow newRow = ldtResult.NewRow();
            newRow["bold"] = true;
            newRow["codplannomplan"] = "TOTAL " + Convert.ToString(lastRow["codplan"]).PadRight(5, ' ') + Convert.ToString(lastRow["nomplan"]).TrimEnd();
            newRow["ejercicio"] = lastRow["ejercicio"];
            newRow["debe"] = totales["PlanDebe"];
            newRow["haber"] = totales["PlanHaber"];

            // Same split as the level totals: a positive net goes to saldodeudor, otherwise its
            // absolute value goes to saldoacreedor.
            decimal lcResultadoFDH = Convert.ToDecimal(totales["PlanDebe"]) - Convert.ToDecimal(totales["PlanHaber"]);
            newRow["saldodeudor"] = 0;
            newRow["saldoacreedor"] = 0;
            if (lcResultadoFDH > 0)
                newRow["saldodeudor"] = lcResultadoFDH;
            else
                newRow["saldoacreedor"] = Math.Abs(lcResultadoFDH);

            if (incluiracumulado)
            {
                newRow["debeacu"] = totales["PlanDebeAcu"];
                newRow["haberacu"] = totales["PlanHaberAcu"];

                decimal lcResultadoFDHAcu = Convert.ToDecimal(totales["PlanDebeAcu"]) - Convert.ToDecimal(totales["PlanHaberAcu"]);
                newRow["saldodeudoracu"] = 0;
                newRow["saldoacreedoracu"] = 0;
                if (lcResultadoFDHAcu > 0)
                    newRow["saldodeudoracu"] = lcResultadoFDHAcu;
                else
                    newRow["saldoacreedoracu"] = Math.Abs(lcResultadoFDHAcu);
            }

            newRow["orden"] = Convert.ToInt32(lastRow["orden"]);
            newRow["ordensec"] = Convert.ToInt32(lastRow["ordensec"]) + 1;

            ldtResult.Rows.InsertAt(newRow, iRow);
            iRow += 1;

            totales["CtaDebe"] += totales["PlanDebe"];
            totales["CtaHaber"] += totales["PlanHaber"];
            totales["CtaSaldoDeudor"] += totales["PlanSaldoDeudor"];
            totales["CtaSaldoAcreedor"] += totales["PlanSaldoAcreedor"];
            if (incluiracumulado)
            {
                totales["CtaDebeAcu"] += totales["PlanDebeAcu"];
                totales["CtaHaberAcu"] += totales["PlanHaberAcu"];
                totales["CtaSaldoDeudorAcu"] += totales["PlanSaldoDeudorAcu"];
                totales["CtaSaldoAcreedorAcu"] += totales["PlanSaldoAcreedorAcu"];
            }


            // Only the first plan total reaching this point feeds the Cta...Total keys; the flag
            // is a field, and nothing in this class sets it back to false.
            if (!lbTotalizaPlan)
            {
                totales["CtaDebeTotal"] += totales["PlanDebe"];
                totales["CtaHaberTotal"] += totales["PlanHaber"];
                totales["CtaSaldoDeudorTotal"] += totales["PlanSaldoDeudor"];
                totales["CtaSaldoAcreedorTotal"] += totales["PlanSaldoAcreedor"];
                if (incluiracumulado)
                {
                    totales["CtaDebeAcuTotal"] += totales["PlanDebeAcu"];
                    totales["CtaHaberAcuTotal"] += totales["PlanHaberAcu"];
                    totales["CtaSaldoDeudorAcuTotal"] += totales["PlanSaldoDeudorAcu"];
                    totales["CtaSaldoAcreedorAcuTotal"] += totales["PlanSaldoAcreedorAcu"];
                }
                lbTotalizaPlan = true;
            }

            totales["PlanDebe"] = 0.0M;
            totales["PlanHaber"] = 0.0M;
            totales["PlanSaldoDeudor"] = 0.0M;
            totales["PlanSaldoAcreedor"] = 0.0M;
            if (incluiracumulado)
            {
                totales["PlanDebeAcu"] = 0.0M;
                totales["PlanHaberAcu"] = 0.0M;
                totales["PlanSaldoDeudorAcu"] = 0.0M;
                totales["PlanSaldoAcreedorAcu"] = 0.0M;
            }

            // When the new current row is at the deepest length, it seeds the level that
            // accumulates data in this order: level 2 in plan order, level 1 in account order.
            if (curRow["cuenta"].ToString().TrimEnd().Length == this.numDigitosDeTrabajo)
            {
                if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                {
                    totales["N2Debe"] = Convert.ToDecimal(curRow["debe"]);
                    totales["N2Haber"] = Convert.ToDecimal(curRow["haber"]);
                    totales["N2SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
                    totales["N2SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
                    if (incluiracumulado)
                    {
                        totales["N2DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                        totales["N2HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                        totales["N2SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                        totales["N2SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
                    }
                }
                else
                {
                    totales["N1Debe"] = Convert.ToDecimal(curRow["debe"]);
                    totales["N1Haber"] = Convert.ToDecimal(curRow["haber"]);
                    totales["N1SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
                    totales["N1SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
                    if (incluiracumulado)
                    {
                        totales["N1DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
                        totales["N1HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
                        totales["N1SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
                        totales["N1SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the first checkcampos fields in order and blanks in ldr each one that equals the
        /// previous row, stopping at the first difference. Example: same plan and level 1 but a new
        /// level 2 blanks the plan and level 1 labels and keeps the rest.
        /// </summary>
        protected void cleanDuplicates(ref DataRow ldr, ref DataRow lastRow, ref DataRow curRow, List<string> listaCampos, int checkcampos)
        {
            for (int i = 0; i < checkcampos; i++)
            {
                if (!(lastRow[listaCampos[i]].ToString() == curRow[listaCampos[i]].ToString())) { break; }
                ldr[(listaCampos[i])] = "";
            }
        }

        /// <summary>
        /// Merges accumulated amounts into the period table by exercise and account. Matching rows
        /// get their acu columns overwritten; an accumulated row with no match becomes a new row
        /// with zero period amounts. Example: accumulated debe 500 and haber 700 give resultado
        /// -200, so saldoacreedoracu 200 and saldodeudoracu 0. New rows go to the end; _DataTable
        /// sorts the table again before totalling.
        /// </summary>
        protected void tratamientoAcumulados(ref System.Data.DataTable ldtResul, ref System.Data.DataTable ldtAcumulado)
        {
            // Construir un índice de búsqueda para ldtResul
            var indiceConsultaSaldos = new Dictionary<string, DataRow>(ldtResul.Rows.Count);
            foreach (DataRow row in ldtResul.Rows)
            {
                // Keys are built from the raw values, not trimmed, so both tables must hold the
                // account and exercise in the same form.
                string clave = row["EJERCICIO"].ToString() + "|" + row["cuenta"].ToString();
                // Only the first row per exercise and account is indexed. If that pair appears
                // more than once, only that first row receives the accumulated amounts.
                if (!indiceConsultaSaldos.ContainsKey(clave)) // Asegurar que la clave sea única
                {
                    indiceConsultaSaldos[clave] = row;
                }
            }
            // Actualizar ldtResul con los valores de ldtAcumulado
            foreach (DataRow acumuladoRow in ldtAcumulado.Rows)
            {
                string cuenta = acumuladoRow["cuenta"].ToString();
                string claveAcu = acumuladoRow["EJERCICIO"].ToString() + "|" + cuenta;
                decimal debe = Convert.ToDecimal(acumuladoRow["debe"]);
                decimal haber = Convert.ToDecimal(acumuladoRow["haber"]);
                decimal resultado = debe - haber;

                if (!indiceConsultaSaldos.TryGetValue(claveAcu, out DataRow filaResultado))
                {
                    // Si no existe, crear una nueva fila y agregarla a ldtResul
                    DataRow nuevaFila = ldtResul.NewRow();
                    nuevaFila["EJERCICIO"] = acumuladoRow["EJERCICIO"];
                    nuevaFila["cuenta"] = cuenta;
                    nuevaFila["definicion"] = acumuladoRow["definicion"];
                    // A new row has only its accumulated amounts; its period columns are zero, so
                    // it shows movement in the accumulated period alone.
                    nuevaFila["saldoini"] = 0.0M;
                    nuevaFila["debe"] = 0.0M;
                    nuevaFila["haber"] = 0.0M;
                    nuevaFila["saldodeudor"] = 0.0M;
                    nuevaFila["saldoacreedor"] = 0.0M;
                    nuevaFila["debeacu"] = debe;
                    nuevaFila["haberacu"] = haber;
                    nuevaFila["saldodeudoracu"] = resultado > 0 ? resultado : 0.0M;
                    nuevaFila["saldoacreedoracu"] = resultado < 0 ? Math.Abs(resultado) : 0.0M;

                    ldtResul.Rows.Add(nuevaFila);
                    // Indexing the new row means a later accumulated row with the same key
                    // overwrites this one instead of adding another.
                    indiceConsultaSaldos[claveAcu] = nuevaFila; // Actualizar el índice
                }
                else
                {
                    // Si existe, actualizar los valores
                    filaResultado["debeacu"] = debe;
                    filaResultado["haberacu"] = haber;
                    filaResultado["saldodeudoracu"] = resultado > 0 ? resultado : 0.0M;
                    filaResultado["saldoacreedoracu"] = resultado < 0 ? Math.Abs(resultado) : 0.0M;
                }
            }
        }


        /// <summary>
        /// Like tratamientoAcumulados but keyed by account and the three analytic codes, and a key
        /// can map to several rows, all of which are updated. The exercise is not part of the key,
        /// so rows of different exercises with the same codes get the same accumulated amounts.
        /// </summary>
        protected void tratamientoAcumuladosSecun(ref System.Data.DataTable ldtSecun, ref System.Data.DataTable ldtAcumSecun)
        {
            // Diccionario para acceso rápido por clave concatenada
            var indiceConsultaSaldosSecun = new Dictionary<string, List<DataRow>>(ldtSecun.Rows.Count);
            foreach (DataRow fila in ldtSecun.Rows)
            {
                string clave = $"{fila["cuenta"]}|{fila["codplan"]}|{fila["codigona1"]}|{fila["codigona2"]}";
                if (!indiceConsultaSaldosSecun.ContainsKey(clave))
                {
                    indiceConsultaSaldosSecun[clave] = new List<DataRow>();
                }
                indiceConsultaSaldosSecun[clave].Add(fila);
            }
            // Actualizar ldtSecun combinando valores
            foreach (DataRow acumuladoSecun in ldtAcumSecun.Rows)
            {
                string cuenta = acumuladoSecun["cuenta"].ToString();
                string codPlan = acumuladoSecun["codplan"].ToString();
                string codigona1 = acumuladoSecun["codigona1"].ToString();
                string codigona2 = acumuladoSecun["codigona2"].ToString();
                string clave = $"{cuenta}|{codPlan}|{codigona1}|{codigona2}";

                decimal debe = Convert.ToDecimal(acumuladoSecun["debe"]);
                decimal haber = Convert.ToDecimal(acumuladoSecun["haber"]);
                decimal resultado = debe - haber;

                if (indiceConsultaSaldosSecun.TryGetValue(clave,out List<DataRow> filasSecundarias))
                {
                    foreach (DataRow fila in filasSecundarias) { 
                        fila["debeacu"] = debe;
                        fila["haberacu"] = haber;
                        fila["saldodeudoracu"] = resultado > 0 ? resultado : 0.0M;
                        fila["saldoacreedoracu"] = resultado < 0 ? Math.Abs(resultado) : 0.0M;
                    }
                }
                else
                {
                    var empRow = ldtSecun.NewRow();
                    // The accumulated table comes from _ConstruirQuerySecun with the same grouping
                    // as ldtSecun, so both have the same columns and the whole ItemArray can be
                    // copied.
                    empRow.ItemArray = (acumuladoSecun.ItemArray.Clone()) as object[];
                    empRow["debeacu"] = debe;
                    empRow["haberacu"] = haber;
                    // For added rows the accumulated balances come from the SQL saldodeudor and
                    // saldoacreedor of the accumulated query; the period columns are then zeroed.
                    empRow["saldodeudoracu"] = acumuladoSecun["saldodeudor"];
                    empRow["saldoacreedoracu"] = acumuladoSecun["saldoacreedor"];
                    empRow["debe"] = 0;
                    empRow["haber"] = 0;
                    empRow["saldodeudor"] = 0;
                    empRow["saldoacreedor"] = 0;

                    ldtSecun.Rows.Add(empRow);
                    if (!indiceConsultaSaldosSecun.ContainsKey(clave))
                    {
                        indiceConsultaSaldosSecun[clave] = new List<DataRow>();
                    }
                    indiceConsultaSaldosSecun[clave].Add(empRow);
                }
            }
            
        }

        /// <summary>
        /// Builds a trial-balance query grouped by LEFT(C.CODIGO, digitosTrabajo) over the level
        /// table for nivelCta. Without analytic filters, subquery A adds up ASIENTOS per account
        /// with all conditions inside it. With analytic filters, A is the ASIENTOS rows with debit
        /// and credit taken from the matching OTRASIEN lines, and the conditions are applied
        /// outside. The flags pick period, accumulated or opening-entry conditions in
        /// AplicarCondiciones.
        /// </summary>
        protected string _ConstruirQuery(string cuentaInicial, string cuentaFinal, int nivelCta, int digitosTrabajo, bool bAcumular = false, bool bApertura = false)
        {
            // The description comes from the nivel4 name when the digit count is between 5 and one
            // less than the account length, otherwise from the level table. saldoini and the acu
            // columns are zero placeholders filled later, and niveldatos marks rows from this
            // query for CalcularImporteSinAsignarAlPlan.
            string lcQuery = string.Format("SELECT LEFT(C.CODIGO,{0}) AS cuenta, " + Environment.NewLine +
                             "    " + (digitosTrabajo > 4 && digitosTrabajo < this.numDigitosCuenta ? " MAX(N.NOMBRE) " : " MAX(C.NOMBRE) ") + " as definicion," + Environment.NewLine +
                             "    0.00 as saldoini, " + Environment.NewLine +
                             "    SUM(COALESCE(A.DEBE, 0.0)) AS debe, SUM(COALESCE(A.HABER, 0.0)) AS haber, ", digitosTrabajo) + Environment.NewLine +
                             "    " + DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", _cCeros) + " as saldodeudor, " + Environment.NewLine +
                             "    " + DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", _cCeros) + " as saldoacreedor, " + Environment.NewLine +
                             "    0.00 as debeacu, " + Environment.NewLine +
                             "    0.00 as haberacu, " + Environment.NewLine +
                             "    0.00 as saldodeudoracu, " + Environment.NewLine +
                             "    0.00 as saldoacreedoracu, " + Environment.NewLine +
                             "    cast(1 as bit) as niveldatos" + Environment.NewLine;

            string lcFrom = " FROM " + DB.SQLDatabase("", _GetTablaDeTrabajo(nivelCta)) + " C " + Environment.NewLine;
            string lcSubconsulta = string.Empty;
            string lcFiltroSecundarias = string.Empty;

            // The four analytic filters are concatenated; if any of them produces text, the query
            // switches to the OTRASIEN-based subquery.
            lcFiltroSecundarias += _Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", _Operador_Condicional.And, false);
            lcFiltroSecundarias += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", _Operador_Condicional.And, false);
            lcFiltroSecundarias += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", _Operador_Condicional.And, false);
            lcFiltroSecundarias += _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", _Operador_Condicional.And, true);

            // Field set as a side effect of each call and read further down in the same call.
            _usarFiltroSecundarias = !string.IsNullOrWhiteSpace(lcFiltroSecundarias);

            if (_usarFiltroSecundarias)
            {
                // The analytic projection builds codigoanalitico as the trimmed first-level code,
                // plus "." and the trimmed second-level code when that is not empty. Example: "A10
                // " and "B2" give "A10.B2"; "A10 " with an empty second level gives "A10".
                lcSubconsulta = "(SELECT Asientos.[USUARIO],Asientos.[EMPRESA],Asientos.[NUMERO],Asientos.[CUENTA],Asientos.[FECHA],Asientos.[DEFINICION]," + Environment.NewLine +
                                "     DatosSecundaria.[DEBE],DatosSecundaria.[HABER],DatosSecundaria.[DEBEDIV],DatosSecundaria.[HABERDIV]," + Environment.NewLine +
                                "     Asientos.[TIPO],Asientos.[PUNTEO],Asientos.[FACTURA],Asientos.[PROVEEDOR],Asientos.[ASI],Asientos.[LINEA],Asientos.[IMPORTEDIV],Asientos.[DIVISA],Asientos.[VISTA]," + Environment.NewLine +
                                "     Asientos.[CAMBIO],Asientos.[ARQUEO],Asientos.[REFERENCIA],Asientos.[ARCHIVO],Asientos.[CIERRE89],Asientos.[LIBRO]," + Environment.NewLine +
                                "     Asientos.[GUID],Asientos.[FCREADO],Asientos.[OPERACION],Asientos.[CONCIFECHA],Asientos.[CONCIAUT]," + Environment.NewLine +
                                "     Asientos.[CAPTURE],Asientos.[TIPO_MOV],Asientos.[ISV],Asientos.[EXPORTAR],Asientos.[CONCICONCEP], " + Environment.NewLine +
                                "     Asientos.[SUPLIDO],Asientos.[DTS],Asientos.[MANUAL],Asientos.[ENTRADAMAN] " + Environment.NewLine +
                                "FROM  " + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS " + Environment.NewLine +
                                "INNER JOIN ( " + Environment.NewLine +
                                "     SELECT EMPRESA, ASI, PLANCONT as codplan, SECUNDAR as codigona1, SECNIVEL2 as codigona2, " + Environment.NewLine +
                                "COALESCE(RTRIM(SECUNDAR), '') + case when(COALESCE(RTRIM(SECNIVEL2), '') != '') then('.' + COALESCE(RTRIM(SECNIVEL2), '')) else ('') end as codigoanalitico, " + Environment.NewLine +
                                "DEBE, HABER, DEBEDIV, HABERDIV " + Environment.NewLine +
                                "    FROM " + DB.SQLDatabase("", "OTRASIEN") + " " + Environment.NewLine +
                                "     ) as DatosSecundaria ON DatosSecundaria.ASI = Asientos.ASI          AND " + EW_GLOBAL._Consolida("DatosSecundaria.Empresa", false, false, "") + " " + lcFiltroSecundarias + " " + Environment.NewLine +
                                ") " + Environment.NewLine;
            }
            else
            {
                // Pre-aggregated per account, with the conditions inside the subquery, so the
                // outer query only regroups by the level prefix.
                lcSubconsulta = " SELECT A.CUENTA, SUM(A.DEBE) AS debe, SUM(A.HABER) AS haber, " + Environment.NewLine +
                                "        case when(SUM(A.DEBE - A.HABER) > 0) then(SUM(A.DEBE - A.HABER)) else (0000000000.000000) end as saldodeudor, " + Environment.NewLine +
                                "        case when(SUM(A.DEBE - A.HABER) < 0) then(SUM(A.HABER - A.DEBE)) else (0000000000.000000) end as saldoacreedor " + Environment.NewLine;
                lcSubconsulta += " FROM " + DB.SQLDatabase("", "Asientos") + " A " + Environment.NewLine;
                lcSubconsulta += AplicarCondiciones(cuentaInicial, cuentaFinal, bAcumular, bApertura);
                lcSubconsulta += " GROUP BY A.CUENTA " + Environment.NewLine;
                // Drops accounts whose net movement is zero. Only this subquery gets the HAVING,
                // which is why _Valid rejects this option together with analytic filters.
                if (bNopresentarsaldosa0)
                {
                    lcSubconsulta += " HAVING SUM(A.DEBE - A.HABER) <> 0 " + Environment.NewLine;
                }
            }

            // Above 4 digits, rows join on the exact account code and pick the name from nivel4 by
            // the first 4 digits; up to 4 digits, they join on the prefix. Example: with 3 digits,
            // LEFT(C.CODIGO,3) = LEFT(A.CUENTA,3) collapses every account starting "572" into one
            // row.
            if (digitosTrabajo > 4)
            {
                lcFrom += " INNER JOIN (" + lcSubconsulta + ") A ON C.CODIGO = A.CUENTA" + Environment.NewLine;
                lcFrom += " LEFT JOIN " + DB.SQLDatabase("", "nivel4") + " N on N.codigo = LEFT(A.CUENTA, 4) " + Environment.NewLine;
            }
            else
            {
                lcFrom += string.Format(" INNER JOIN ({0}) A ON LEFT(C.CODIGO,{1}) = LEFT(A.CUENTA,{2}) ", lcSubconsulta, digitosTrabajo, digitosTrabajo) + Environment.NewLine;
            }

            // In the analytic path the subquery has no WHERE of its own, so _cWhere and the range,
            // date and entry-type conditions are appended to the outer FROM here.
            if (_usarFiltroSecundarias)
            {
                lcFrom += AplicarCondiciones(cuentaInicial, cuentaFinal, bAcumular, bApertura);
            }

            // ORDER BY 1 sorts by the first selected column, the truncated account.
            lcQuery = lcQuery + lcFrom + string.Format(" GROUP BY LEFT(C.CODIGO,{0}) ORDER BY 1 ", digitosTrabajo) + Environment.NewLine;
            return lcQuery;
        }

        /// <summary>
        /// Combines _cWhere with the account range, a non-zero movement test and the
        /// date/entry-type mode. The range compares LEFT(A.CUENTA, numDigitosDeTrabajo), the field
        /// and not the query's own digit count, so extra-level queries keep the deepest-level
        /// range. Accumulated mode uses the upper date bound and MovimientoAcumu, opening mode
        /// keeps only opening entries, and the default mode filters by the period dates.
        /// </summary>
        private string AplicarCondiciones(string cuentaInicial, string cuentaFinal, bool bAcumular, bool bApertura)
        {
            string lcCondiciones = _cWhere + string.Format(" AND LEFT(A.CUENTA,{0}) >= LEFT({1},{0}) AND LEFT(A.CUENTA,{0}) <= LEFT({2},{0}) ", numDigitosDeTrabajo, DB.SQLString(cuentaInicial), DB.SQLString(cuentaFinal)) + " AND ( COALESCE(A.DEBE,0) != 0 OR COALESCE(A.HABER,0) !=0 )";

            if (bAcumular)
            {
                string lcFiltroFechaAcumulado = "";
                this.recuperarFiltroFechaMaxima(ref lcFiltroFechaAcumulado, "A", "fecha");
                lcCondiciones += " AND " + lcFiltroFechaAcumulado;

                switch (MovimientoAcumu)
                {
                    case eMovimentoAcumu.Movimientos:
                        lcCondiciones += " AND (" + AsientoTipo.Balances(true, false, false, "A") + ") ";
                        break;
                    case eMovimentoAcumu.MovimiAper:
                        lcCondiciones += " AND (" + AsientoTipo.Balances(true, true, false, "A") + ") ";
                        break;
                    case eMovimentoAcumu.MovimiCie:
                        lcCondiciones += " AND (" + AsientoTipo.Balances(true, false, true, "A") + ") ";
                        break;
                    default:
                        break;
                }
            }
            else if (bApertura)
            {
                lcCondiciones += " AND (" + AsientoTipo.Balances(false, true, false, "A") + ") ";
            }
            else
            {
                lcCondiciones += " AND ( ";
                // The period date filter sits inside the first group, so the opening and closing
                // entries ORed in after it are not restricted by the period dates.
                lcCondiciones += " ((" + AsientoTipo.Balances(true, bIncluirasientodeap, bIncluirasientodeci, "A") + ") " + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "A", "FECHA", _Operador_Condicional.And) + " ) ";
                if (bIncluirasientodeap)
                {
                    lcCondiciones += " OR " + AsientoTipo.Balances(false, true, false, "A");
                }
                if (bIncluirasientodeci)
                {
                    lcCondiciones += " OR " + AsientoTipo.Balances(false, false, true, "A");
                }
                lcCondiciones += " ) ";
            }

            return lcCondiciones;
        }

        /// <summary>
        /// Implementacion de la consulta 'datos secundarias' asi como sus respectivos datos de 'acumulado secundarias'
        /// </summary>
        /// <param name="listaCuentas"></param>
        /// <param name="incluirAcumulado"></param>
        /// <param name="digitosTrabajo"></param>
        protected DataTable _ConstruirQuerySecun(List<string> listaCuentas, bool incluirAcumulado, int digitosTrabajo)
        {
            DataTable lodConsultaSaldosSecun = new DataTable();
            var lcQuery = string.Empty;

            //Where  Cuenta
            string lcWhere = " WHERE " + EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false, "");
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "OTRASIEN", "CODCUEN", _Operador_Condicional.And);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel1, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", numDigitosNivel1), _Operador_Condicional.And);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel2, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", numDigitosNivel2), _Operador_Condicional.And);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel3, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", numDigitosNivel3), _Operador_Condicional.And);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel4, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", numDigitosNivel4), _Operador_Condicional.And);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.NivelVariable, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", numDigitosNivelVariable), _Operador_Condicional.And);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "OTRASIEN", "PLANCONT", _Operador_Condicional.And);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "OTRASIEN", "SECUNDAR", _Operador_Condicional.And);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "OTRASIEN", "SECNIVEL2", _Operador_Condicional.And);
           
            //Where Fecha
            string p_FechaFiltro;
            // Accumulated runs use only the upper date bound; period runs use the user's date
            // filter on OTRASIEN.FECHA.
            if (incluirAcumulado)
            {
                string lcFiltroFechaAcumulado = "";
                this.recuperarFiltroFechaMaxima(ref lcFiltroFechaAcumulado, "OTRASIEN", "fecha");
                p_FechaFiltro = $" AND {lcFiltroFechaAcumulado}";
            }
            else
            {
                p_FechaFiltro = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "OTRASIEN", "FECHA", _Operador_Condicional.And);
            }
            lcWhere += p_FechaFiltro;

            // Keeps only accounts whose length equals digitosTrabajo. Example:
            // {"572","5720000001"} with 3 digits gives IN ('572'). The blank entry from
            // DefaultIfEmpty has length 0 and is always dropped. If nothing matches the length, no
            // IN clause is added and the query is not limited to the accounts in the main result.
            if (System.Linq.Enumerable.Any(listaCuentas))
            {
                listaCuentas = listaCuentas.Where(c => c.Length == digitosTrabajo).ToList();
                if (System.Linq.Enumerable.Any(listaCuentas))
                {
                    lcWhere += $" AND LEFT(OTRASIEN.CODCUEN, {digitosTrabajo}) IN (" +
                    string.Join(", ", listaCuentas.Select(loEle => DB.SQLString(loEle))) + ") ";
                }
            }

            // The opening and closing options are passed negated to AsientoTipo.Libros for the
            // ASIENTOS alias.
            lcWhere += AsientoTipo.Libros(!bIncluirasientodeap, !bIncluirasientodeci, "ASIENTOS");

            //where para inner join
            string lcTableWhere = "";
            // The account-name table is joined under the alias CUENTAS whatever its real name:
            // CUENTAS at full length, NIVEL1 to NIVEL3 for 1 to 3 digits, NIVEL4 for anything
            // else.
            if (numDigitosCuenta == digitosTrabajo)
            {
                lcTableWhere = "CUENTAS";
            }
            else
            {
                switch (digitosTrabajo)
                {
                    case 1: lcTableWhere = "NIVEL1"; break;
                    case 2: lcTableWhere = "NIVEL2"; break;
                    case 3: lcTableWhere = "NIVEL3"; break;
                    default: lcTableWhere = "NIVEL4"; break;
                }
            }

            // Each grouping fills different analytic columns and blanks the rest with ''.
            // Sin_agrupar and Codigo_analitico group by plan and both levels; Plan groups by plan
            // only; Nivel_1 by plan and level 1; Nivel_2 by plan and level 2. The last three also
            // return monthly columns.
            switch ((TipoAgrupacion)Convert.ToInt32(agrupacionAnalitica))
            {
                case TipoAgrupacion.Sin_agrupar:
                case TipoAgrupacion.Codigo_analitico:
                    lcQuery = string.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,", digitosTrabajo);
                    lcQuery += (digitosTrabajo > 4 && digitosTrabajo < this.numDigitosCuenta) ? " MAX(NIVEL.NOMBRE) " : " MAX(CUENTAS.NOMBRE) ";
                    // codigoanalitico and nombreanalitico join the two levels with "." only when
                    // there is a second-level code or name.
                    lcQuery += " as definicion , OTRASIEN.PLANCONT as codplan, MAX(PLANS.NOMBRE) as nomplan, OTRASIEN.SECUNDAR  as codigona1, MAX(SECUNDAR1.NOMBRE) as nombrena1, OTRASIEN.SECNIVEL2 as codigona2, MAX(SECUNDAR2.NOMBRE) as nombrena2, " +
                                "RTRIM(MAX(OTRASIEN.secundar)) + (CASE WHEN MAX(OTRASIEN.secnivel2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.secnivel2)) AS codigoanalitico, " + 
                                " RTRIM(MAX(SECUNDAR1.nombre)) + (CASE WHEN MAX(SECUNDAR2.nombre) IS NULL THEN '' ELSE '.' END) +" +
                                DB.SQLNvl("MAX(SECUNDAR2.nombre)", "''") + " AS nombreanalitico, "; // crearnombre

                    // The acu columns are zero placeholders for tratamientoAcumuladosSecun, and
                    // the label columns start empty for agruparCampos to fill.
                    lcQuery += " SUM(OTRASIEN.DEBE) as debe " +
                               " , SUM(OTRASIEN.HABER) as haber ," +
                               DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) > 0", "SUM(OTRASIEN.DEBE-OTRASIEN.HABER)" , "0") + " as saldodeudor, " +
                                DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) < 0", "SUM(OTRASIEN.HABER-OTRASIEN.DEBE)" , "0") + " as saldoacreedor , " +
                               " 0.0 as debeacu, 0.0 as haberacu, 0.0 as saldodeudoracu, 0.0 as saldoacreedoracu " +
                               ", '' as GroupSageReports " +
                               ", '' as codplannomplan " +
                               ", '' as codigona1nombrena1 " +
                               ", '' as codigona2nombrena2 " +
                               " FROM "  + DB.SQLDatabase("", "OTRASIEN") + " OTRASIEN " +
                               " INNER JOIN "  + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "PLANS") + " PLANS ON OTRASIEN.PLANCONT = PLANS.CODIGO " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "SECUNDAR") + " SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "SECUNDAR") + " SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO " +
                               string.Format(" LEFT JOIN {0} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {1}) ", DB.SQLDatabase("", lcTableWhere), digitosTrabajo);
                    if (digitosTrabajo > 4 && digitosTrabajo < this.numDigitosCuenta)
                    {
                        // The nivel4 name table is taken from the Gestion database here, while
                        // _ConstruirQuery reads nivel4 from the default database.
                        lcQuery += " LEFT JOIN " + DB.SQLDatabase("Gestion", "nivel4") + " NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";
                    }
                    lcQuery += lcWhere;
                    // Plan order groups and sorts by analytic codes before the account, so rows
                    // reach tratamientoAgruparPlan in plan order; account order puts the account
                    // first. The deepest-level result is not sorted again in memory, so the order
                    // it is walked in comes from this ORDER BY.
                    if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                    {
                        lcQuery += " GROUP BY OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, OTRASIEN.SECNIVEL2, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + ") ";
                        lcQuery += " ORDER BY ejercicio, OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, OTRASIEN.SECNIVEL2, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + ") ";
                    }
                    else
                    {
                        lcQuery += " GROUP BY LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + "), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, OTRASIEN.SECNIVEL2 ";
                        lcQuery += " ORDER BY ejercicio, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + "), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, OTRASIEN.SECNIVEL2";
                    }		
                    break;
                case TipoAgrupacion.Plan:
                    lcQuery = string.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,", digitosTrabajo);
                    lcQuery += (digitosTrabajo > 4 && digitosTrabajo < this.numDigitosCuenta) ? " MAX(NIVEL.NOMBRE) " : " MAX(CUENTAS.NOMBRE) ";
                    lcQuery += " as definicion " +
                               " , OTRASIEN.PLANCONT  as codplan" +
                               " , MAX(PLANS.NOMBRE)    as nomplan" +
                               " , ''  as codigona1" +
                               " , ''    as nombrena1" +
                               " , '' as codigona2" +
                               " , ''    as nombrena2" +
                               " , RTRIM(MAX(OTRASIEN.SECUNDAR)) + (CASE WHEN MAX(OTRASIEN.SECNIVEL2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.SECNIVEL2)) AS codigoanalitico, " +
                               " RTRIM(MAX(SECUNDAR1.NOMBRE)) + (CASE WHEN MAX(SECUNDAR2.NOMBRE) IS NULL THEN '' ELSE '.' END) +" +
                               DB.SQLNvl("MAX(SECUNDAR2.NOMBRE)", "''") + " AS nombreanalitico, "; // crearnombre
                    lcQuery += " SUM(OTRASIEN.DEBE)      as debe " +
                               " , SUM(OTRASIEN.HABER)     as haber ," +
                               DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) > 0", "SUM(OTRASIEN.DEBE-OTRASIEN.HABER)", "0") + " as saldodeudor, " +
                               DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) < 0", "SUM(OTRASIEN.HABER-OTRASIEN.DEBE)", "0") + " as saldoacreedor , " +
                               " 0.0 as debeacu, 0.0 as haberacu, 0.0 as saldodeudoracu, 0.0 as saldoacreedoracu " +
                               ", '' as GroupSageReports " +
                               ", '' as codplannomplan " +
                               ", '' as codigona1nombrena1 " +
                               ", '' as codigona2nombrena2 " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 1 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS enero " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 2 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS febrero " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 3 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS marzo " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 4 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS abril " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 5 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS mayo " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 6 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS junio " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 7 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS julio " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 8 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS agosto " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 9 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS septiembre " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 10 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS octubre " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 11 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS noviembre " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 12 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS diciembre " +
                               " FROM "  + DB.SQLDatabase("", "OTRASIEN") + " OTRASIEN " +
                               " INNER JOIN "  + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "PLANS") + " PLANS ON OTRASIEN.PLANCONT  = PLANS.CODIGO " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "SECUNDAR") + " SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "SECUNDAR") + " SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO " +
                               string.Format(" LEFT JOIN {0} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {1}) ", DB.SQLDatabase("", lcTableWhere), digitosTrabajo);
                    if (digitosTrabajo > 4 && digitosTrabajo < this.numDigitosCuenta)
                    {
                        lcQuery += " LEFT JOIN " + DB.SQLDatabase("Gestion", "nivel4") + " NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";
                    }
                    lcQuery += lcWhere;
                    if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                    {
                        lcQuery += " GROUP BY OTRASIEN.PLANCONT, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + ") ";
                        lcQuery += " ORDER BY ejercicio, OTRASIEN.PLANCONT, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + ") ";
                    }
                    else
                    {
                        lcQuery += " GROUP BY LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + "), OTRASIEN.PLANCONT ";
                        lcQuery += " ORDER BY ejercicio, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + "), OTRASIEN.PLANCONT";
                    }		
                    break;
                case TipoAgrupacion.Nivel_1:
                    lcQuery = string.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,", digitosTrabajo);
                    lcQuery += (digitosTrabajo > 4 && digitosTrabajo < this.numDigitosCuenta) ? " MAX(NIVEL.NOMBRE) " : " MAX(CUENTAS.NOMBRE) ";
                    lcQuery += " as definicion " +
                               " , OTRASIEN.PLANCONT  as codplan" +
                               " , MAX(PLANS.NOMBRE)    as nomplan" +
                               " , OTRASIEN.SECUNDAR  as codigona1" +
                               " , MAX(SECUNDAR1.NOMBRE) as nombrena1" +
                               " , '' as codigona2" +
                               " , '' as nombrena2" +
                               " , RTRIM(MAX(OTRASIEN.SECUNDAR)) + (CASE WHEN MAX(OTRASIEN.SECNIVEL2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.SECNIVEL2)) AS codigoanalitico, " +
                               " RTRIM(MAX(SECUNDAR1.NOMBRE)) + (CASE WHEN MAX(SECUNDAR2.NOMBRE) IS NULL THEN '' ELSE '.' END) +" +
                               DB.SQLNvl("MAX(SECUNDAR2.NOMBRE)", "''") + " AS nombreanalitico, "; // crearnombre
                    lcQuery += " SUM(OTRASIEN.DEBE)      as debe " +
                               " , SUM(OTRASIEN.HABER)     as haber ," +
                               DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) > 0", "SUM(OTRASIEN.DEBE-OTRASIEN.HABER)", "0") + " as saldodeudor, " +
                               DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) < 0", "SUM(OTRASIEN.HABER-OTRASIEN.DEBE)", "0") + " as saldoacreedor , " +
                               " 0.0 as debeacu, 0.0 as haberacu, 0.0 as saldodeudoracu, 0.0 as saldoacreedoracu " +
                               ", '' as GroupSageReports " +
                               ", '' as codplannomplan " +
                               ", '' as codigona1nombrena1 " +
                               ", '' as codigona2nombrena2 " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 1 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS enero " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 2 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS febrero " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 3 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS marzo " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 4 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS abril " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 5 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS mayo " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 6 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS junio " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 7 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS julio " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 8 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS agosto " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 9 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS septiembre " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 10 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS octubre " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 11 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS noviembre " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 12 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS diciembre " +
                               " FROM "  + DB.SQLDatabase("", "OTRASIEN") + " OTRASIEN " +
                               " INNER JOIN "  + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "PLANS") + " PLANS ON OTRASIEN.PLANCONT  = PLANS.CODIGO " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "SECUNDAR") + " SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "SECUNDAR") + " SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO " +
                               string.Format(" LEFT JOIN {0} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {1}) ", DB.SQLDatabase("", lcTableWhere), digitosTrabajo);
                    if (digitosTrabajo > 4 && digitosTrabajo < this.numDigitosCuenta)
                    {
                        lcQuery += " LEFT JOIN " + DB.SQLDatabase("Gestion", "nivel4") + " NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";
                    }
                    lcQuery += lcWhere;
                    if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                    {
                        lcQuery += " GROUP BY OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + ") ";
                        lcQuery += " ORDER BY ejercicio, OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + ") ";
                    }
                    else
                    {
                        lcQuery += " GROUP BY LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + "), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR ";
                        lcQuery += " ORDER BY ejercicio, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + "), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR ";
                    }		
                    break;
                case TipoAgrupacion.Nivel_2:
                    lcQuery = string.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,", digitosTrabajo);
                    lcQuery += (digitosTrabajo > 4 && digitosTrabajo < this.numDigitosCuenta) ? " MAX(NIVEL.NOMBRE) " : " MAX(CUENTAS.NOMBRE) ";
                    lcQuery += " as definicion " +
                               " , OTRASIEN.PLANCONT  as codplan" +
                               " , MAX(PLANS.NOMBRE)    as nomplan" +
                               " , ''  as codigona1" +
                               " , '' as nombrena1" +
                               " , OTRASIEN.SECNIVEL2 as codigona2" +
                               " , MAX(SECUNDAR2.NOMBRE)    as nombrena2" +
                               " , RTRIM(MAX(OTRASIEN.SECUNDAR)) + (CASE WHEN MAX(OTRASIEN.SECNIVEL2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.SECNIVEL2)) AS codigoanalitico, " +
                               " RTRIM(MAX(SECUNDAR1.NOMBRE)) + (CASE WHEN MAX(SECUNDAR2.NOMBRE) IS NULL THEN '' ELSE '.' END) +" +
                               DB.SQLNvl("MAX(SECUNDAR2.NOMBRE)", "''") + " AS nombreanalitico, "; // crearnombre
                    lcQuery += " SUM(OTRASIEN.DEBE)      as debe " +
                               " , SUM(OTRASIEN.HABER)     as haber ," +
                               DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) > 0", "SUM(OTRASIEN.DEBE-OTRASIEN.HABER)", "0") + " as saldodeudor, " +
                               DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) < 0", "SUM(OTRASIEN.HABER-OTRASIEN.DEBE)", "0") + " as saldoacreedor , " +
                               " 0.0 as debeacu, 0.0 as haberacu, 0.0 as saldodeudoracu, 0.0 as saldoacreedoracu " +
                               ", '' as GroupSageReports " +
                               ", '' as codplannomplan " +
                               ", '' as codigona1nombrena1 " +
                               ", '' as codigona2nombrena2 " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 1 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS enero " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 2 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS febrero " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 3 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS marzo " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 4 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS abril " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 5 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS mayo " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 6 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS junio " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 7 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS julio " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 8 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS agosto " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 9 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS septiembre " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 10 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS octubre " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 11 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS noviembre " +
                               ", SUM(CASE DATEPART (month,OTRASIEN.FECHA) WHEN 12 THEN OTRASIEN.HABER - OTRASIEN.DEBE ELSE 0 END) AS diciembre " +
                               " FROM "  + DB.SQLDatabase("", "OTRASIEN") + " OTRASIEN " +
                               " INNER JOIN "  + DB.SQLDatabase("", "ASIENTOS") + " ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "PLANS") + " PLANS ON OTRASIEN.PLANCONT  = PLANS.CODIGO " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "SECUNDAR") + " SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO " +
                               " LEFT JOIN "  + DB.SQLDatabase("", "SECUNDAR") + " SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO " +
                               string.Format(" LEFT JOIN {0} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {1}) ", DB.SQLDatabase("", lcTableWhere), digitosTrabajo);
                    if (digitosTrabajo > 4 && digitosTrabajo < this.numDigitosCuenta)
                    {
                        lcQuery += " LEFT JOIN " + DB.SQLDatabase("Gestion", "nivel4") + " NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";
                    }
                    lcQuery += lcWhere;
                    if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                    {
                        lcQuery += " GROUP BY OTRASIEN.PLANCONT, OTRASIEN.SECNIVEL2, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + ") ";
                        lcQuery += " ORDER BY ejercicio, OTRASIEN.PLANCONT, OTRASIEN.SECNIVEL2, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo +") ";
                    }
                    else
                    {
                        lcQuery += " GROUP BY LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + "), OTRASIEN.PLANCONT, OTRASIEN.SECNIVEL2 ";
                        lcQuery += " ORDER BY ejercicio, LEFT(OTRASIEN.CODCUEN, " + digitosTrabajo + "), OTRASIEN.PLANCONT, OTRASIEN.SECNIVEL2 ";
                    }		
                    break;
            }			
            // Runs against each exercise in _Ejercicios through SQLExecEjer, like the main
            // queries.
            DB.SQLExecEjer(lcQuery, ref lodConsultaSaldosSecun, _Ejercicios);
            return lodConsultaSaldosSecun;
        }

        #endregion

        #region "propiedades_de_TablaResultado"



        /// <summary>
        /// Moves opening amounts out of the period columns, marks group rows, and adds the final
        /// totals through __Agrupar or __Totalizar. The opening tables are keyed
        /// "exercise-account"; Hashtable.Add throws on a duplicate key, so the opening data must
        /// hold one row per exercise and account. Afterwards it adds multiejercicio and fills bold
        /// from negrita where bold is empty or false.
        /// </summary>
        private void TotalizarDatos(ref System.Data.DataTable ldtResul, System.Data.DataTable ldtAcumulado, System.Data.DataTable ldtApertura, System.Data.DataTable ldtCierre, bool bSubporgrupo = false)
        {
            decimal parcialdebe = 0;
            decimal parcialhaber = 0;
            decimal totaldebe = 0;
            decimal totalhaber = 0;
            decimal parcialsaldoini = 0;
            decimal parcialdebeacu = 0;
            decimal parcialhaberacu = 0;
            decimal totaldebeacu = 0;
            decimal totalhaberacu = 0;            

            Hashtable lhTableApertura = new Hashtable();
            Hashtable lhTableSaldoApertura = new Hashtable();

            bool pbAcumulado = (ldtAcumulado != null && ldtAcumulado.Rows.Count > 0);
            int iWhereLen = 0;
            if (bIncluirasientodeap)
            {
                // ldtApertura is read only when the opening option is on, which is also the case
                // in which _DataTable filled it.
                foreach (DataRow fila in ldtApertura.Rows)
                {
                    string lcCuenta = fila["CUENTA"].ToString().TrimEnd();
                    string lcEjercicio = fila["EJERCICIO"].ToString().TrimEnd();
                    lhTableApertura.Add(lcEjercicio + "-" + lcCuenta, Convert.ToDecimal(fila["debe"]));
                    lhTableSaldoApertura.Add(lcEjercicio + "-" + lcCuenta, Convert.ToDecimal(fila["haber"]));
                }
            }

            string cuentaIni = string.Empty;
            string ejercIni = string.Empty;
            for (int iRow = 0; iRow < ldtResul.Rows.Count; iRow++)
            {
                DataRow ldr = ldtResul.Rows[iRow];
                cuentaIni = ldr["cuenta"].ToString().TrimEnd();
                ejercIni = ldr["EJERCICIO"].ToString().TrimEnd();

                if (bIncluirasientodeap && lhTableApertura.Contains(ejercIni + "-" + cuentaIni))
                {
                    // saldoini is opening debit minus opening credit, and both are taken off the
                    // period amounts. Example: period debe 1000 including an opening debit of 400
                    // and an opening credit of 0 give saldoini 400 and debe 600.
                    decimal lcCtaDifHaber = (decimal)lhTableApertura[ejercIni + "-" + cuentaIni] - (decimal)lhTableSaldoApertura[ejercIni + "-" + cuentaIni];
                    ldr["saldoini"] = lcCtaDifHaber;
                    ldr["debe"] = Convert.ToDecimal(ldr["debe"]) - (decimal)lhTableApertura[ejercIni + "-" + cuentaIni];
                    ldr["haber"] = Convert.ToDecimal(ldr["haber"]) - (decimal)lhTableSaldoApertura[ejercIni + "-" + cuentaIni];
                }

                iWhereLen = Convert.ToString(ldr["cuenta"]).Trim().Length;
                if (iWhereLen <= this.numDigitosCuenta) //la unica forma de diferenciar los totales de las cuentas, es a partir de la longitud de los numeros de 
                {                                       // las cuentas, los totales estan en otra posicion que no sea como la de las cuentas,                                                      
                    // Rows whose account length differs from the selected level, which are the
                    // group rows when several levels were queried, get negrita true.
                    ldr["negrita"] = Convert.ToBoolean(!(iWhereLen == nivelSeleccionado));

                    // With subtotals, only rows whose length differs from the selected level add
                    // into the parcial and total variables; without subtotals, every row of
                    // account length does.
                    if ((iWhereLen != nivelSeleccionado && bSubporgrupo) || !bSubporgrupo)
                    {
                        parcialdebe += Convert.ToDecimal(ldr["debe"]);
                        parcialhaber += Convert.ToDecimal(ldr["haber"]);
                        parcialsaldoini += Convert.ToDecimal(ldr["saldoini"]);

                        totaldebe += Convert.ToDecimal(ldr["saldodeudor"]) + parcialsaldoini;
                        totalhaber += Convert.ToDecimal(ldr["saldoacreedor"]) + parcialsaldoini;
                        
                        if (pbAcumulado)
                        {
                            parcialdebeacu += Convert.ToDecimal(ldr["debeacu"]); 
                            parcialhaberacu += Convert.ToDecimal(ldr["haberacu"]); 
                            totaldebeacu += Convert.ToDecimal(ldr["saldodeudoracu"]);
                            totalhaberacu += Convert.ToDecimal(ldr["saldoacreedoracu"]);
                        }
                    }
                }
            }

            string layerOrder = string.Empty;
            List<string> totalesAgrupacion = new List<string>() { "debe", "haber", "saldodeudor", "saldoacreedor", "saldoini" };
            if (pbAcumulado)
            {
                totalesAgrupacion.Add("debeacu");
                totalesAgrupacion.Add("haberacu");
                totalesAgrupacion.Add("saldodeudoracu");
                totalesAgrupacion.Add("saldoacreedoracu");
            }

            // Per-exercise titles are used only when the option is on, more than one exercise is
            // selected and there are rows; otherwise a single "TOTAL FINAL" is added.
            if (_lAgrupadoporejercicio && Enumerable.Count(_Ejercicios) > 1 && ldtResul.Rows.Count > 0)
            {
                var agrupacion = new List<string> { "EJERCICIO" };
                var agrupacionTitulo = new List<string> { "EJERCICIO" };
                if (bSubtotalesporgrupo)
                { 
                    // With subtotals, the filter "negrita = false" is passed to __Agrupar; without
                    // them, an empty filter is passed.
                    ldtResul = ldtResul.__Agrupar(agrupacion, agrupacionTitulo, totalesAgrupacion, true, "titulo", false, "negrita = false");
                }
                else
                {
                    ldtResul = ldtResul.__Agrupar(agrupacion, agrupacionTitulo, totalesAgrupacion, true, "titulo", false, "");
                }
                // multiejercicio later copies the column named here: the title column when grouped
                // by exercise, the exercise otherwise.
                layerOrder = "titulo";
            }
            else
            {
                if (bSubtotalesporgrupo)
                { 
                ldtResul.__Totalizar(totalesAgrupacion, 2, "TOTAL FINAL", _Operacion_Calculo.Suma, "negrita = false");
                }
                else
                {
                    ldtResul.__Totalizar(totalesAgrupacion, 2, "TOTAL FINAL", _Operacion_Calculo.Suma,"");
                }
                layerOrder = "EJERCICIO";
            } 

            ldtResul.Columns.Add("multiejercicio", typeof(string));

            foreach (DataRow dr in ldtResul.Rows)
            {
                dr["multiejercicio"] = dr[layerOrder];
                // A row keeps an explicit bold true; otherwise negrita decides.
                if (dr["bold"] == DBNull.Value || !Convert.ToBoolean(dr["bold"]))
                { 
                    dr["bold"] = dr["negrita"]; 
                }
            }
        }

        /// <summary>
        /// Returns whether the effective start date equals the company period start wd_periodoini.
        /// The single-date filter wins over the from date; with neither, the period start itself is
        /// compared and the result is true.
        /// </summary>
        private bool esFechaInicial()
        {
            DateTime lcFechaIni = System.Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

            DateTime? lod;
            lod = this._Filtro_Fecha("FechaUnico");
            if (lod.HasValue)
            {
                lod = this._Filtro_Fecha("FechaUnico");
                lcFechaIni = lod.Value;
            }
            else
            {
                lod = this._Filtro_Fecha("FechaDesde");
                if (lod.HasValue)
                {
                    lod = this._Filtro_Fecha("FechaDesde");
                    lcFechaIni = lod.Value;
                }

            }
            return System.Convert.ToDateTime(lcFechaIni) == System.Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        }

        /// <summary>
        /// Adds the analytic label columns the main table lacks (untyped Add makes string columns),
        /// then rebuilds or extends the table depending on the order option.
        /// </summary>
        private void InyectarRegistrosSecun(ref DataTable ldtResul, DataTable ldtEmpresaGrupo)
        {
            if (!ldtResul.Columns.Contains("codplannomplan"))
                ldtResul.Columns.Add("codplannomplan");
            if (!ldtResul.Columns.Contains("codigona1nombrena1"))
                ldtResul.Columns.Add("codigona1nombrena1");
            if (!ldtResul.Columns.Contains("codigona2nombrena2"))
                ldtResul.Columns.Add("codigona2nombrena2");
            if (!ldtResul.Columns.Contains("codigoanalitico"))
                ldtResul.Columns.Add("codigoanalitico");
            if (!ldtResul.Columns.Contains("nombreanalitico"))
                ldtResul.Columns.Add("nombreanalitico");

            if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                ldtResul = InyectarRegistrosSecunPlan(ldtResul, ldtEmpresaGrupo);
            else
                ldtResul = InyectarRegistrosSecunCuenta(ldtResul, ldtEmpresaGrupo);
        }
        /// <summary>
        /// In plan order the main rows are cleared and the table is rebuilt from the analytic rows
        /// alone, keeping the main table's columns. When grouped by exercise, the title and total
        /// rows (ejercicio null) are first copied aside, with their exercise taken from the last
        /// four characters of multiejercicio except for the FINAL row, so TotalizarEjercicios can
        /// put them back.
        /// </summary>
        private DataTable InyectarRegistrosSecunPlan(DataTable ldtResul, DataTable ldtEmpresaGrupo)
        {
            DataTable TotalTotales = new DataTable();
            
            if (_Ejercicios.Length > 1 && _lAgrupadoporejercicio)
            {
                DataRow[] drFiltradas = ldtResul.Select("ejercicio is null");
                if (drFiltradas.Length != 0) { TotalTotales = drFiltradas.CopyToDataTable(); }

                foreach (DataRow tr in TotalTotales.Rows)
                {
                    if (!tr["multiejercicio"].ToString().Trim().Contains("FINAL"))
                    {
                        tr["ejercicio"] = tr["multiejercicio"].ToString().Trim().Substring(tr["multiejercicio"].ToString().Trim().Length - 4, 4);
                    }
                }

            }

            ldtResul.Rows.Clear();


            if (ldtEmpresaGrupo != null && ldtEmpresaGrupo.Rows.Count > 0)
            {
                int iRow = 0;
                string cuentaIni = ldtEmpresaGrupo.Rows[0]["cuenta"].ToString().TrimEnd();
                string ejercIni = ldtEmpresaGrupo.Rows[0]["EJERCICIO"].ToString().TrimEnd();
                string codplanIni = string.Empty;
                string codigona1Ini = string.Empty;
                string codigona2Ini = string.Empty;
                
                for (; iRow < ldtEmpresaGrupo.Rows.Count; iRow++)
                {
                    DataRow ldrEmpresaGrupo = ldtEmpresaGrupo.Rows[iRow];
                    // NewRow on the now-empty table gives a row with the main table's columns,
                    // including multiejercicio added by TotalizarDatos.
                    DataRow ldr = ldtResul.NewRow();                    

                    ldr["cuenta"] = ldrEmpresaGrupo["cuenta"];
                    ldr["ejercicio"]= ldrEmpresaGrupo["ejercicio"];
                    ldr["multiejercicio"]= ldrEmpresaGrupo["ejercicio"];
                    ldr["definicion"] = ldrEmpresaGrupo["definicion"];
                    ldr["debe"] = ldrEmpresaGrupo["debe"];
                    ldr["haber"] = ldrEmpresaGrupo["haber"];
                    ldr["saldodeudor"] = ldrEmpresaGrupo["saldodeudor"];
                    ldr["saldoacreedor"] = ldrEmpresaGrupo["saldoacreedor"];
                    ldr["debeacu"] = ldrEmpresaGrupo["debeacu"];
                    ldr["haberacu"] = ldrEmpresaGrupo["haberacu"];
                    ldr["saldodeudoracu"] = ldrEmpresaGrupo["saldodeudoracu"];
                    ldr["saldoacreedoracu"] = ldrEmpresaGrupo["saldoacreedoracu"];
                    ldr["codplannomplan"] = Convert.ToString(ldrEmpresaGrupo["codplannomplan"]).TrimEnd();
                    ldr["codigona1nombrena1"] = Convert.ToString(ldrEmpresaGrupo["codigona1nombrena1"]).TrimEnd();
                    ldr["codigona2nombrena2"] = Convert.ToString(ldrEmpresaGrupo["codigona2nombrena2"]).TrimEnd();
                    ldr["codigoanalitico"] = Convert.ToString(ldrEmpresaGrupo["codigoanalitico"]).TrimEnd();
                    ldr["nombreanalitico"] = Convert.ToString(ldrEmpresaGrupo["nombreanalitico"]).TrimEnd();
                    ldr["bold"] = ldrEmpresaGrupo["bold"];

                    // Detail rows, and upper-level rows whose ordensec is 0, take part in label
                    // blanking: a plan or level 1 label equal to the previous one is cleared. The
                    // level 2 label is cleared only when level 1 also repeats, and with
                    // Codigo_analitico the code and name go with it. Subtotal rows skip this block
                    // and keep their labels.
                    if (ldrEmpresaGrupo["bold"] == DBNull.Value || !Convert.ToBoolean(ldrEmpresaGrupo["bold"]) 
                        || (ldrEmpresaGrupo["ordensec"] != DBNull.Value && Convert.ToInt32(ldrEmpresaGrupo["ordensec"]) == 0))
                    {
                        if (codplanIni == Convert.ToString(ldrEmpresaGrupo["codplan"]).TrimEnd()) { ldr["codplannomplan"] = string.Empty; }
                        if (codigona1Ini == Convert.ToString(ldrEmpresaGrupo["codigona1"]).TrimEnd()) { ldr["codigona1nombrena1"] = string.Empty; }
                        if ( codigona2Ini == Convert.ToString(ldrEmpresaGrupo["codigona2"]).TrimEnd() && codigona1Ini == Convert.ToString(ldrEmpresaGrupo["codigona1"]).TrimEnd()) 
                        { 
                            ldr["codigona2nombrena2"] = string.Empty;
                            if (agrupacionAnalitica == TipoAgrupacion.Codigo_analitico) {
                                ldr["codigoanalitico"] = string.Empty;
                                ldr["nombreanalitico"] = string.Empty;
                            } 
                        }
                        codplanIni = Convert.ToString(ldrEmpresaGrupo["codplan"]).TrimEnd();
                        codigona1Ini = Convert.ToString(ldrEmpresaGrupo["codigona1"]).TrimEnd();
                        codigona2Ini = Convert.ToString(ldrEmpresaGrupo["codigona2"]).TrimEnd();                        
                    }
                  
                    ldtResul.Rows.Add(ldr);
                    // AcceptChanges runs after each added row, so TotalizarEjercicios sees
                    // committed rows.
                    ldtResul.AcceptChanges();
                }
                if (_Ejercicios.Length > 1 && _lAgrupadoporejercicio)
                    TotalizarEjercicios(ref ldtResul, TotalTotales);
            }
            
            return ldtResul;
        }

        /// <summary>
        /// Puts the saved title and total rows back among the rebuilt rows. A cursor i is shared
        /// across all total rows, so each one resumes where the previous stopped. A title without
        /// "TOTAL" goes in at position 0; otherwise a row is inserted where the exercise changes,
        /// and rows of the same exercise have their exercise and multiejercicio blanked. After the
        /// walk, copies of the total rows from index j - 1 to the end are appended; with three
        /// total rows, rows 1 and 2 are appended.
        /// </summary>
        private void TotalizarEjercicios(ref DataTable ldtResul, DataTable dtTotEjer)
        {
            if (dtTotEjer != null && dtTotEjer.Rows.Count > 0){
            
                bool flag=false;
                bool flag2=false;

                int i=0;
                int j=-1;

                foreach (DataRow dt in dtTotEjer.Rows)
                {
                    j++;
                    string ejercicio=dt["ejercicio"].ToString().TrimEnd();
                    string titulo=dt["titulo"].ToString().TrimEnd();
                    flag = false;

                    while(i < ldtResul.Rows.Count)
                    {
                        if(i==0 && !titulo.Contains("TOTAL")){
                            InsertarRegistro(ref ldtResul, dt, 0);
                            flag=true;
                            i++;
                        }
                        else{
                            // flag2 left set by a previous insertion makes the next total row go
                            // in at the cursor at once; the walk then continues for that same row,
                            // because neither flag is set any more.
                            if(flag2){
                                InsertarRegistro(ref ldtResul, dt, i);
                                flag2=false;
                                i++;
                            }
                            else if(ejercicio!= Convert.ToString(ldtResul.Rows[i]["ejercicio"])){
                                InsertarRegistro(ref ldtResul, dt, i);
                                flag2=true;
                                i++;
                            }
                            else{
                             ldtResul.Rows[i]["ejercicio"] = "";
                             ldtResul.Rows[i]["multiejercicio"]="";
                             i++;
                            }
                            }
                        if(flag || flag2){
                            break;}
                        
                    }
                }

                if(j<=dtTotEjer.Rows.Count){

                    int cont=j-1;
                    for (int auxcont = cont; auxcont < dtTotEjer.Rows.Count; auxcont++) {
                        DataRow ldtfila = ldtResul.NewRow();
                        ldtfila.ItemArray = (dtTotEjer.Rows[auxcont].ItemArray.Clone()) as object[];                        
                        ldtResul.Rows.Add(ldtfila);
                        ldtResul.AcceptChanges(); 
                        cont++;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the whole ItemArray, so dt must have the same columns as ldtResul; the saved rows
        /// were copied from this table before it was cleared.
        /// </summary>
        private void InsertarRegistro(ref DataTable ldtResul,DataRow dt, int pos){

            DataRow fil = ldtResul.NewRow();
            fil.ItemArray = (dt.ItemArray.Clone()) as object[];            
            ldtResul.Rows.InsertAt(fil, pos);
            ldtResul.AcceptChanges();
        }

        /// <summary>
        /// In account order the main rows stay and the analytic rows are appended, then the table
        /// is sorted by two helper columns. colejercicio holds the exercise and colcuenta the
        /// account. Total rows get colcuenta set to nines of account length (10 digits give
        /// "9999999999") so they sort after every account of their exercise, and exercise titles
        /// get "0" so they sort first.
        /// </summary>
        private DataTable InyectarRegistrosSecunCuenta(DataTable ldtResul, DataTable ldtEmpresaGrupo)
        {

            DataColumn newColumn = new DataColumn("colcuenta", typeof(string));            
            ldtResul.Columns.Add(newColumn);
            DataColumn newColumn2 = new DataColumn("colejercicio", typeof(string));
            ldtResul.Columns.Add(newColumn2);

            string colDef= "definicion";
            if (_Ejercicios.Length > 1 && _lAgrupadoporejercicio)
            {
                colDef = "multiejercicio";
            }

            foreach (DataRow fila in ldtResul.Rows){

                fila["colcuenta"] =fila["cuenta"];
                fila["colejercicio"] = fila["ejercicio"];

                // Totals are recognised by "TOTAL" in the description, or in multiejercicio when
                // grouped by exercise. The FINAL total takes the last selected exercise; the
                // others take the label text after its first six characters, so "TOTAL X" gives
                // "X".
                if(fila[colDef].ToString().Contains("TOTAL")){
                    if (fila[colDef].ToString().Contains("FINAL"))
                    {
                        int cont= Enumerable.Count(_Ejercicios);
                        fila["colejercicio"] = _Ejercicios[cont - 1];                        
                    }
                    else { 
                        fila["colejercicio"] = fila[colDef].ToString().Substring(6); 
                    } 

                    fila["colcuenta"] = new string('9', numDigitosCuenta); 
                }
                else
                {
                    fila["colejercicio"] = !string.IsNullOrEmpty(Convert.ToString(fila["multiejercicio"])) ? fila["multiejercicio"]: fila["ejercicio"];
                    if (_Ejercicios.Length > 1 && string.IsNullOrEmpty(Convert.ToString(fila["ejercicio"])))
                    {
                        fila["colcuenta"] = "0";
                    }
                }
            }

            if (ldtEmpresaGrupo != null && ldtEmpresaGrupo.Rows.Count > 0)
            {
                int iRow = 0;
                string cuentaIni = ldtEmpresaGrupo.Rows[0]["cuenta"].ToString().TrimEnd();
                string ejercIni = ldtEmpresaGrupo.Rows[0]["EJERCICIO"].ToString().TrimEnd();
                
                for (; iRow < ldtEmpresaGrupo.Rows.Count; iRow++)
                {
                    DataRow ldrEmpresaGrupo = ldtEmpresaGrupo.Rows[iRow];
                    DataRow ldr = ldtResul.NewRow();

                    CopiarRow(ldrEmpresaGrupo, ref ldr, cuentaIni, ejercIni);
                    // The account carried for later rows is updated whenever the analytic row has
                    // a non-empty account, so inserted subtotal rows with no account inherit the
                    // previous one through CopiarRow.
                    if (cuentaIni == Convert.ToString(ldrEmpresaGrupo["cuenta"]).TrimEnd()
                            || !string.IsNullOrEmpty(Convert.ToString(ldrEmpresaGrupo["cuenta"]))) { cuentaIni = Convert.ToString(ldrEmpresaGrupo["cuenta"]).TrimEnd(); }
                    if (ejercIni == Convert.ToString(ldrEmpresaGrupo["ejercicio"]).TrimEnd()
                            || !string.IsNullOrEmpty(Convert.ToString(ldrEmpresaGrupo["ejercicio"]))) { ejercIni = Convert.ToString(ldrEmpresaGrupo["ejercicio"]).TrimEnd(); }

                    ldtResul.Rows.Add(ldr);
                    ldtResul.AcceptChanges();
                }
            }

            // Sorting by exercise and account groups each analytic row with the main row of the
            // same account and exercise.
            ldtResul.DefaultView.Sort = "colejercicio, colcuenta";
            ldtResul = ldtResul.DefaultView.ToTable();

            CalcularImporteSinAsignarAlPlan(ref ldtResul);
           
            return ldtResul;
        }

        /// <summary>
        /// Adds a row for the part of an account's amounts that the analytic plan does not cover.
        /// Main rows are those with niveldatos true; plan total rows are found by
        /// EsRegistroTotalesSecundarias and handled from last to first. For each plan total with a
        /// main row of the same account and exercise and a difference in debit, credit or
        /// accumulated amounts, a "NO ASIGNADO" row holding main minus plan total is inserted right
        /// after the plan total.
        /// </summary>
        private void CalcularImporteSinAsignarAlPlan(ref DataTable ldtResul)
        {
            
            // Rows added by tratamientoAcumulados do not set niveldatos, so DBNull fails this test
            // and those rows are not treated as main rows.
            var registrosDatosTemp = ldtResul.AsEnumerable().Cast<DataRow>().Where(r => r["niveldatos"].Equals(true));
            List<DataRow> registroDatos = registrosDatosTemp.ToList();

            var totalesSecundariasTemp = ldtResul.AsEnumerable().Cast<DataRow>().Where(r => this.EsRegistroTotalesSecundarias(r).Equals(true));
            List<DataRow> totalesSecundarias = totalesSecundariasTemp.Reverse().ToList();

            if(totalesSecundarias.Any())
            {
                foreach(var totalSecundaria in totalesSecundarias)
                {
                    string cuenta = Convert.ToString(totalSecundaria["colcuenta"]).TrimEnd();
                    string ejercicio = Convert.ToString(totalSecundaria["ejercicio"]).TrimEnd();
                    
                    var rowPosible = registroDatos.Where(r=>Convert.ToString(r["colcuenta"]).TrimEnd().Equals(cuenta)
                        && Convert.ToString(r["ejercicio"]).TrimEnd().Equals(ejercicio)).ToList();

                    if(rowPosible.Any())
                    {
                        var row = rowPosible.First();
                        decimal debe;
                        decimal haber;
                        bool existeDiferencia = this.ExisteDiferenciaImporte(row, totalSecundaria, out debe, out haber);
                        if(existeDiferencia)
                        {
                            var rowdiferencia = ldtResul.NewRow();
                            CopiarRow(totalSecundaria, ref rowdiferencia, cuenta, ejercicio);                        

                            string codplannomplan = "";
                            // The plan label must be longer than five characters and not just
                            // "TOTAL"; the text after its first six characters (past "TOTAL ")
                            // names the plan in the new row.
                            if(totalSecundaria["codplannomplan"].ToString().Trim() != "TOTAL" && totalSecundaria["codplannomplan"].ToString().Trim().Length > 5)
                            {
                                codplannomplan = Convert.ToString(totalSecundaria["codplannomplan"]).TrimEnd().Substring(6);
                            }

                            if(!string.IsNullOrEmpty(codplannomplan))
                            {
                                rowdiferencia["codplannomplan"] = "NO ASIGNADO " + codplannomplan;
                                // Example: account debe 1000 and plan total debe 800 put 200 in
                                // the NO ASIGNADO row.
                                rowdiferencia["debe"] = debe;
                                rowdiferencia["haber"] = haber;

                                decimal saldoAcreedorDif;
                                decimal saldoDeudorDif;
                                this.ExisteDiferenciaImporte(row, totalSecundaria, "saldodeudor", out saldoDeudorDif);
                                this.ExisteDiferenciaImporte(row, totalSecundaria, "saldoacreedor", out saldoAcreedorDif);
                                rowdiferencia["saldodeudor"] = saldoDeudorDif;
                                rowdiferencia["saldoacreedor"] = saldoAcreedorDif;

                                if(incluiracumulado)
                                {
                                    decimal debeAcuDif;
                                    decimal haberAcuDif;
                                    decimal saldoDeudorAcuDif;
                                    decimal saldoAcreedorAcuDif;
                                    this.ExisteDiferenciaImporte(row, totalSecundaria, "debeacu", out debeAcuDif);
                                    this.ExisteDiferenciaImporte(row, totalSecundaria, "haberacu", out haberAcuDif);
                                    this.ExisteDiferenciaImporte(row, totalSecundaria, "saldodeudoracu", out saldoDeudorAcuDif);
                                    this.ExisteDiferenciaImporte(row, totalSecundaria, "saldoacreedoracu", out saldoAcreedorAcuDif);

                                    rowdiferencia["debeacu"] = debeAcuDif;
                                    rowdiferencia["haberacu"] = haberAcuDif;
                                    rowdiferencia["saldodeudoracu"] = saldoDeudorAcuDif;
                                    rowdiferencia["saldoacreedoracu"] = saldoAcreedorAcuDif;
                                }
                                
                                rowdiferencia["bold"] = true;
                                
                                // The position is looked up again with IndexOf for each insert,
                                // right after the plan total row.
                                var posRowDatos = ldtResul.Rows.IndexOf(totalSecundaria);
                                ldtResul.Rows.InsertAt(rowdiferencia, posRowDatos+1);
                                ldtResul.AcceptChanges();
                            }
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies amounts and labels into a row of the account-order table. cuenta and definicion
        /// are blanked so analytic rows show no account of their own, and colcuenta and ejercicio
        /// fall back to the carried values when the source is empty. It writes colcuenta and
        /// colejercicio, so it needs the columns added in InyectarRegistrosSecunCuenta.
        /// </summary>
        private static void CopiarRow(DataRow rowOrigen, ref DataRow rowDestino, string cuenta, string ejercicio)
        {
            rowDestino["cuenta"] = "";
            rowDestino["colcuenta"] =
                string.IsNullOrEmpty(Convert.ToString(rowOrigen["cuenta"])) ? cuenta : rowOrigen["cuenta"];
            rowDestino["ejercicio"] = string.IsNullOrEmpty(Convert.ToString(rowOrigen["ejercicio"]))
                ? ejercicio
                : rowOrigen["ejercicio"];
            rowDestino["colejercicio"] = rowDestino["ejercicio"];
            rowDestino["definicion"] = "";
            rowDestino["saldoini"] = 0.0M;
            rowDestino["debe"] = rowOrigen["debe"];
            rowDestino["haber"] = rowOrigen["haber"];
            rowDestino["saldodeudor"] = rowOrigen["saldodeudor"];
            rowDestino["saldoacreedor"] = rowOrigen["saldoacreedor"];
            rowDestino["debeacu"] = rowOrigen["debeacu"];
            rowDestino["haberacu"] = rowOrigen["haberacu"];
            rowDestino["saldodeudoracu"] = rowOrigen["saldodeudoracu"];
            rowDestino["saldoacreedoracu"] = rowOrigen["saldoacreedoracu"];
            rowDestino["codplannomplan"] = rowOrigen["codplannomplan"];
            rowDestino["codigona1nombrena1"] = rowOrigen["codigona1nombrena1"];
            rowDestino["codigona2nombrena2"] = rowOrigen["codigona2nombrena2"];
            rowDestino["codigoanalitico"] = rowOrigen["codigoanalitico"];
            rowDestino["nombreanalitico"] = rowOrigen["nombreanalitico"];
            rowDestino["bold"] = rowOrigen["bold"];
            // Copied rows are marked niveldatos false, which is how EsRegistroTotalesSecundarias
            // and CalcularImporteSinAsignarAlPlan tell them apart from main rows.
            if(rowDestino.Table.Columns.Contains("niveldatos"))
                rowDestino["niveldatos"] = false;
        }

        /// <summary>
        /// True when debit or credit differ, or, with accumulated on, when the accumulated debit or
        /// credit differ. The out values are main minus analytic for debit and credit.
        /// </summary>
        private bool ExisteDiferenciaImporte(DataRow registroDatos,DataRow totalSecundaria,out decimal debe, out decimal haber)
        {
            bool debediferente = this.ExisteDiferenciaImporte(registroDatos, totalSecundaria, "debe", out debe);
            bool haberdiferente = this.ExisteDiferenciaImporte(registroDatos, totalSecundaria, "haber", out haber);
            bool debeacudiferente = false;
            bool haberacudiferente = false;
            decimal debeacu = 0;
            decimal haberacu = 0;
            if(incluiracumulado)
            {
                debeacudiferente = this.ExisteDiferenciaImporte(registroDatos, totalSecundaria, "debeacu", out debeacu);
                haberacudiferente = this.ExisteDiferenciaImporte(registroDatos, totalSecundaria, "haberacu", out haberacu);
            }

            return (debediferente || haberdiferente||debeacudiferente||haberacudiferente);
        }

        /// <summary>
        /// The difference is always written, 0 when equal, so callers can use it without checking
        /// the result.
        /// </summary>
        private bool ExisteDiferenciaImporte(DataRow rowDatos, DataRow rowSecundaria,string campo,out decimal diferencia)
        {
            var importeDatos = ObtenerImporteCampo(rowDatos, campo);
            var importeSecundaria = ObtenerImporteCampo(rowSecundaria, campo);

            diferencia = importeDatos - importeSecundaria;
            return !importeDatos.Equals(importeSecundaria);
        }

        /// <summary>
        /// Null and DBNull count as 0, so a missing amount compares equal to a zero one.
        /// </summary>
        private decimal ObtenerImporteCampo(DataRow row, string campo)
        {
            if (row[campo] == null || row[campo] == DBNull.Value)
                return 0;
            else
                return Convert.ToDecimal(row[campo]);
        }

        /// <summary>
        /// A plan total row among the injected rows: niveldatos false, bold true, a plan label
        /// starting with "TOTAL" and both level labels blank. The level totals start with "Total",
        /// and StartsWith is case-sensitive, so they do not match.
        /// </summary>
        private bool EsRegistroTotalesSecundarias(DataRow row)
        {
            var esSec = row["niveldatos"].Equals(false);
            var esbold = row["bold"].Equals(true);
            var esTotalFila = Convert.ToString(row["codplannomplan"]).StartsWith("TOTAL");
            var all =string.IsNullOrWhiteSpace(Convert.ToString(row["codigona1nombrena1"]))
                && string.IsNullOrWhiteSpace(Convert.ToString(row["codigona2nombrena2"]));
            return (esSec && esbold && esTotalFila && all);
        }

        #endregion

        #region "metodos privados para la obtencion de la tabla resultado"

        /// <summary>
        /// Builds the shared _cWhere that AplicarCondiciones puts at the start of every main-query
        /// condition block: the consolidation condition on A.Empresa plus the account and level
        /// filters, each level compared on LEFT(A.CUENTA, n) with that level's digit count.
        /// </summary>
        private void BuildFilterExpression(bool bIncluirSecundarias=false)
        {
            string lcWhere = String.Empty;

            lcWhere = lcWhere + " WHERE " + EW_GLOBAL._Consolida("A.Empresa", false, false, "");
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "A", "cuenta", _Operador_Condicional.And);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel1, "", string.Format("LEFT(A.CUENTA, {0})", this.numDigitosNivel1), _Operador_Condicional.And);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel2, "", string.Format("LEFT(A.CUENTA, {0})", this.numDigitosNivel2), _Operador_Condicional.And);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel3, "", string.Format("LEFT(A.CUENTA, {0})", this.numDigitosNivel3), _Operador_Condicional.And);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel4, "", string.Format("LEFT(A.CUENTA, {0})", this.numDigitosNivel4), _Operador_Condicional.And);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.NivelVariable, "", string.Format("LEFT(A.CUENTA, {0})", this.numDigitosNivelVariable), _Operador_Condicional.And);
                
            _cWhere = lcWhere;
        }

        /// <summary>
        /// Builds a date filter ending the day before the start of the selected range: FechaDesde
        /// or FechaUnico minus one day, the earliest date of FechaLista minus one day, or
        /// DateTime.MinValue when no date filter exists. The result is appended to the ref string.
        /// </summary>
        private void recuperarFiltroFechaMinima(ref string tcFiltroFechaMinima, string tcAliasTabla = "", string tcNombreCampo = "fecha")
        {
            Dictionary<string, Object> ldfiltrosFecha = new Dictionary<string, object>();

            if (_Filtros.ContainsKey("FechaDesde"))
            {
                ldfiltrosFecha.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaDesde"])).AddDays(-1));
            }
            else if (_Filtros.ContainsKey("FechaUnico"))
            {
                ldfiltrosFecha.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaUnico"])).AddDays(-1));
            }
            else if(_Filtros.ContainsKey("FechaLista")){
                DateTime oldestDate = DateTime.MaxValue;

                // FechaLista is expected to be a List<string> of parseable dates; the earliest one
                // wins.
                foreach (string dateVar in ((List<string>)_Filtros["FechaLista"]))
                {
                    
                    DateTime postedDate = DateTime.Parse(dateVar);
                    
                    if (postedDate < oldestDate)
                        oldestDate = postedDate;
                }
                ldfiltrosFecha.Add("FechaHasta", oldestDate.AddDays(-1).ToString(EW_GLOBAL._CustomFormatDate));
            }
            else
            {
                ldfiltrosFecha.Add("FechaHasta", DateTime.MinValue.ToString(EW_GLOBAL._CustomFormatDate));
            }

            tcFiltroFechaMinima = tcFiltroFechaMinima + _Filtro_Fecha(ldfiltrosFecha, _Tipo_Filtro_Fecha.Fecha, tcAliasTabla, tcNombreCampo, _Operador_Condicional.None);
        }

        /// <summary>
        /// Builds the upper date bound used for accumulated amounts: FechaHasta, else FechaUnico,
        /// else the latest date of FechaLista, else the company period end. With exactly one
        /// selected exercise, the period end's day and month are moved into that exercise's year. A
        /// day and month missing from that year make ParseExact fail, and the bound becomes
        /// DateTime.MinValue.
        /// </summary>
        private void recuperarFiltroFechaMaxima(ref string tcFiltroFechaMaxima, string tcAliasTabla = "", string tcNombreCampo = "fecha")
        {
            Dictionary<string, Object> ldfiltrosFecha = new Dictionary<string, object>();

            if (_Filtros.ContainsKey("FechaHasta"))
            {
                // With a to date, the upper bound is read from FechaHasta.
                ldfiltrosFecha.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaHasta"])));
            }
            else if (_Filtros.ContainsKey("FechaUnico"))
            {
                ldfiltrosFecha.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaUnico"])));
            }
            else if (_Filtros.ContainsKey("FechaLista"))
            {
                DateTime latestDate = DateTime.MinValue;
                foreach (string dateVar in ((List<string>)_Filtros["FechaLista"]))
                {
                    DateTime postedDate = DateTime.Parse(dateVar);
                    
                    if (postedDate > latestDate)
                        latestDate = postedDate;
                }

                ldfiltrosFecha.Add("FechaHasta", latestDate.ToString(EW_GLOBAL._CustomFormatDate));
            }
            else
            {

                DateTime lod = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

                if (_Filtros.ContainsKey("EjercicioLista") && Enumerable.Count(((List<string>)_Filtros["EjercicioLista"])) == 1){
                    List<string> lista = (List<string>)_Filtros["EjercicioLista"];
                    string fecha = lod.Day.ToString().PadLeft(2, '0') + "/" + lod.Month.ToString().PadLeft(2, '0') + "/" + lista[0];
                    try
                    {
                        lod = DateTime.ParseExact(fecha, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (System.FormatException)
                    {
                        lod = DateTime.MinValue;
                    }
                }
                ldfiltrosFecha.Add("FechaHasta", lod.ToString(EW_GLOBAL._CustomFormatDate));
            }

            tcFiltroFechaMaxima = tcFiltroFechaMaxima + _Filtro_Fecha(ldfiltrosFecha, _Tipo_Filtro_Fecha.Fecha, tcAliasTabla, tcNombreCampo, _Operador_Condicional.None);
        }

        /// <summary>
        /// Maps a level number to a digit count: levels 1 to 4 use the configured digits, any other
        /// level is used as its own digit count. Example: level 3 gives numDigitosNivel3, level 6
        /// gives 6; the account-length branch returns the same value as the general case.
        /// </summary>
        protected int _GetNumDigitosDeTrabajo(int nivelSeleccionado)
        {
            int liDigitosDeTrabajo = -1;

            switch(nivelSeleccionado)
            {
                case 1: liDigitosDeTrabajo = this.numDigitosNivel1; break;
                case 2: liDigitosDeTrabajo = this.numDigitosNivel2; break;
                case 3: liDigitosDeTrabajo = this.numDigitosNivel3; break;
                case 4: liDigitosDeTrabajo = this.numDigitosNivel4; break;
                default: 
                    if (nivelSeleccionado == this.numDigitosCuenta)
                    {
                        liDigitosDeTrabajo = this.numDigitosCuenta;
                    }
                    else
                    {
                        liDigitosDeTrabajo = nivelSeleccionado;
                    }
                    break;
            }

            return liDigitosDeTrabajo;
        }

        /// <summary>
        /// Levels 1 to 4 read the Nivel tables; any other level, including the full-account level,
        /// reads Cuentas. It takes level numbers, not digit counts.
        /// </summary>
        protected string _GetTablaDeTrabajo(int nivelSeleccionado)
        {
            string lcTablaTrabajo = string.Empty;

            switch(nivelSeleccionado)
            {
                case 1: lcTablaTrabajo = "Nivel1"; break;
                case 2: lcTablaTrabajo = "Nivel2"; break;
                case 3: lcTablaTrabajo = "Nivel3"; break;
                case 4: lcTablaTrabajo = "Nivel4"; break;
                default: lcTablaTrabajo= "Cuentas"; break;
            }

            return lcTablaTrabajo;
        }
        
		/// <summary>
		/// Attaches the amount mask to the balance, opening and accumulated columns; debe and haber
		/// are not in this list. ExtendedProperties.Add throws if the key is already there, so this
		/// must run once per result table.
		/// </summary>
		public override void _SetColumnMasks()
        {
            if (_Resultados == null)
            {
                return;
            }

            foreach (DataColumn fCol in _Resultados.Columns)
            {
                switch (fCol.ColumnName.ToString().Trim())
                {
                    case "saldodeudor":
                    case "saldoacreedor":
                    case "saldoini":
                    case "haberacu":
                    case "debeacu":
                    case "saldodeudoracu":
                    case "saldoacreedoracu":
                        fCol.ExtendedProperties.Add("Mascara", this._Mascara_Importe);
                        break;
                    default:
                        continue;
                }
            }      

            base._SetColumnMasks();
        }

        /// <summary>
        /// Builds the visible column order. In plan order the plan label comes first, then the
        /// analytic columns for the grouping, then account and description; in account order,
        /// account and description come first and analytic columns follow only with analytic
        /// detail. Plan grouping adds no level column; with Sin_agrupar, _lColSecUnico leaves out
        /// level 2. Opening and accumulated columns depend on their options.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> columns = new List<string>();

                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                // Maps the cuenta column to the CODIGO field of the CUENTAS table in GESTION.
                _dicDefEntidades.Add("cuenta", new DefEntidad() { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                // multiejercicio exists only after TotalizarDatos, which adds it in every run.
                if (_Ejercicios.Length > 1)
                    columns.Add("multiejercicio");
                
                if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                {
                    columns.Add("codplannomplan");
                    // The plan-order branch reads the grouping option again; the account-order
                    // branch uses the value already stored in the field.
                    agrupacionAnalitica = (TipoAgrupacion)(String.IsNullOrEmpty(this._Opcion_String("ctxtFiltroAgrupacion", "")) ? (int)TipoAgrupacion.Sin_agrupar : System.Convert.ToInt32(this._Opcion_String("ctxtFiltroAgrupacion", "")));



                    switch (agrupacionAnalitica)
                    {
                        case TipoAgrupacion.Sin_agrupar:
                            columns.Add("codigona1nombrena1");
                            if (!this._lColSecUnico) { columns.Add("codigona2nombrena2"); }
                            break;
                        case TipoAgrupacion.Nivel_1:
                            columns.Add("codigona1nombrena1");
                            break;
                        case TipoAgrupacion.Nivel_2:
                            columns.Add("codigona2nombrena2");
                            break;
                        case TipoAgrupacion.Codigo_analitico:
                            columns.Add("codigoanalitico");
                            columns.Add("nombreanalitico");
                            break;
                    }
                    
                    columns.Add("cuenta");
                    columns.Add("definicion");

                }
                else
                {
                    columns.Add("cuenta");
                    columns.Add("definicion");
                    if (incluirSecundarias)
                    {
                        columns.Add("codplannomplan");
                        switch ((TipoAgrupacion)Convert.ToInt32(agrupacionAnalitica))
                        {
                            case TipoAgrupacion.Sin_agrupar:
                                columns.Add("codigona1nombrena1");
                                if (!this._lColSecUnico) { columns.Add("codigona2nombrena2"); }
                                break;
                            case TipoAgrupacion.Nivel_1:
                                columns.Add("codigona1nombrena1");
                                break;
                            case TipoAgrupacion.Nivel_2:
                                columns.Add("codigona2nombrena2");
                                break;
                            case TipoAgrupacion.Codigo_analitico:
                                columns.Add("codigoanalitico");
                                columns.Add("nombreanalitico");
                                break;
                        }
                    }
                }



                if (bIncluirasientodeap)
                {
                    columns.Add("saldoini");
                }

                columns.Add("debe");
                columns.Add("haber");
                columns.Add("saldodeudor");
                columns.Add("saldoacreedor");
                columns.Add("saldoperiodo");

                if (incluiracumulado)
                {
                    columns.Add("debeacu");
                    columns.Add("haberacu");
                    columns.Add("saldodeudoracu");
                    columns.Add("saldoacreedoracu");
                    columns.Add("saldoperiodoacu");
                }

                return columns;
            }
        }

        /// <summary>
        /// Captions are fixed Spanish texts keyed by column name; the tldTranslate argument is not
        /// passed on, only this dictionary is.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {            
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>();

            ldTranslate.Add("multiejercicio", "Ejercicio");
            ldTranslate.Add("cuenta", "Cuenta");
            ldTranslate.Add("definicion", "Definición");
            ldTranslate.Add("codplannomplan", "@Plan analítico");
            ldTranslate.Add("codigona1nombrena1", "@Nivel analítico 1");
            ldTranslate.Add("codigona2nombrena2", "@Nivel analítico 2");
            ldTranslate.Add("codigoanalitico", "@Código analítico");
            ldTranslate.Add("nombreanalitico", "@Nombre analítico");
            ldTranslate.Add("saldoini", "@Saldo Inicial");
            ldTranslate.Add("debe", "@Periodo Debe");
            ldTranslate.Add("haber", "@Periodo Haber");
            ldTranslate.Add("saldoacreedor", "@Periodo Saldo Haber");
            ldTranslate.Add("saldodeudor", "@Periodo Saldo Debe");
            ldTranslate.Add("saldoperiodo", "@Periodo saldo");
            ldTranslate.Add("debeacu", "@Acumulado Debe");
            ldTranslate.Add("haberacu", "@Acumulado Haber");
            ldTranslate.Add("saldodeudoracu", "@Acumulado Saldo Debe");
            ldTranslate.Add("saldoacreedoracu", "@Acumulado Saldo Haber");
            ldTranslate.Add("saldoperiodoacu", "@Acumulado saldo");

            base._SetColumnCaptions(ldTranslate);
        }

        private bool _lImputarpor;
        /// <summary>
        /// Set in _DataTable from option lAgrupadoporejercic; TotalizarDatos and the injection
        /// methods use it only together with more than one exercise.
        /// </summary>
        private bool _lAgrupadoporejercicio;
        private string _cAnyActual;
        private bool usarSecundariasFlag;
        /// <summary>
        /// Reset on every _ConstruirQuery call to whether any analytic filter produced text.
        /// </summary>
        private bool _usarFiltroSecundarias;

        protected int numDigitosNivel1;
        protected int numDigitosNivel2;
        protected int numDigitosNivel3;
        protected int numDigitosNivel4;
        protected int numDigitosNivelVariable;
        protected int numDigitosCuenta;
        /// <summary>
        /// Digit count of the deepest query, set in _DataTable; it also fixes the length of the
        /// account range in AplicarCondiciones and the bold tests.
        /// </summary>
        protected int numDigitosDeTrabajo;
        /// <summary>
        /// Level number of the deepest selected level; it decides which levels are queried below it
        /// and whether navigation buttons are offered.
        /// </summary>
        protected int nivelSeleccionado;
        protected bool bSubtotalesporgrupo;
        protected bool bNopresentarsaldosa0;

        protected bool bIncluirasientodeap;
        protected bool bIncluirasientodeci;
        protected bool incluiracumulado;
        protected bool incluirSecundarias;

        /// <summary>
        /// Level numbers from the checklist, replaced by _Valid and rebuilt by _DataTable.
        /// </summary>
        protected List<int> lisNivelesSeleccionados;
        private string _cCeros;
        /// <summary>
        /// WHERE prefix built by BuildFilterExpression and reused by every main query.
        /// </summary>
        private string _cWhere;

        /// <summary>
        /// Lets only the first TotalizaPlan call feed the Cta...Total amounts.
        /// </summary>
        protected bool lbTotalizaPlan;

        private bool imprimirVertical;

        private bool _lColSecUnico;

        /// <summary>
        /// Read by AplicarCondiciones for accumulated queries; set from option nMovimientosMovimi
        /// in _DataTable.
        /// </summary>
        protected eMovimentoAcumu MovimientoAcumu;
        #endregion

        /// <summary>
        /// The extract and statistics buttons are offered only when the deepest selected level is
        /// the full account, so navigation starts from real accounts.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                if (this.nivelSeleccionado == this.numDigitosCuenta)
                {
                    return new Dictionary<string, string>() { { "VerExtracto", "Ver extracto contable" }, { "VerEstadistica", "Ver estadistica contable" } };
                }
                else
                {
                    return base._NavigateButtons;
                }
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        /// <summary>
        /// Opens another listing for the clicked row; rows with a blank account do nothing. The
        /// extract gets the account as a single value, a date range from the current date filters,
        /// the opening/closing choice and the accumulated and zero-balance options; the statistics
        /// form gets the account, its description and the opening/closing flags.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) { return; }
            string empresaActual = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            bool lcFactser = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
            bool lcSerfact = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

            if (!string.IsNullOrWhiteSpace(System.Convert.ToString(trRow["cuenta"])))
            {
                switch (tcKeyNavigate)
                {
                    case "VerExtracto":
                        btListados loBoton = new btListados();
                        loBoton._NombreListado = "ESTRAC";
                        ConfiguradorFiltroVisual loCuenta = new ConfiguradorFiltroVisual();
                        loCuenta._Unico = trRow["cuenta"].ToString();
                        loBoton._DefaultValues.Add("txtCuentaDesdeHasta", loCuenta);
                        ConfiguradorFiltroVisual lo = new ConfiguradorFiltroVisual();
                        ewcombobox loCombo;
                        // A single date gives a one-day range; a date list gives its earliest to
                        // latest date.
                        if (this._Filtros.ContainsKey("FechaUnico"))
                        {
                            lo._Desde = System.Convert.ToString(this._Filtros["FechaUnico"]);
                            lo._Hasta = System.Convert.ToString(this._Filtros["FechaUnico"]);
                            loBoton._DefaultValues.Add("txtFechaDesdeHasta", lo);
                        }
                        else if (this._Filtros.ContainsKey("FechaLista"))
                        {
                            DateTime oldestDate = DateTime.MaxValue;
                            DateTime latestDate = DateTime.MinValue;
                            foreach (string dateVar in ((List<string>)this._Filtros["FechaLista"]))
                            {
                                DateTime postedDate = DateTime.Parse(dateVar);
                                if (postedDate < oldestDate)
                                    oldestDate = postedDate;
                                if (postedDate > latestDate)
                                    latestDate = postedDate;
                            }
                            lo._Desde = oldestDate.ToString(EW_GLOBAL._CustomFormatDate);
                            lo._Hasta = latestDate.ToString(EW_GLOBAL._CustomFormatDate);
                            loBoton._DefaultValues.Add("txtFechaDesdeHasta", lo);

                        }
                        else if (this._Filtros.ContainsKey("EjercicioLista"))
                        {
                            DateTime lcFecha1 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                            DateTime lcFecha2 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                            int lilen = Enumerable.Count(((List<string>)this._Filtros["EjercicioLista"]));
                            // Years are sorted as text, and the range runs from the period start
                            // day and month in the first year to the period end day and month in
                            // the last one, or in the same year when only one is selected. A day
                            // and month missing from the target year make ParseExact fail and fall
                            // back to DateTime.MinValue.
                            List<string> lista = ((List<string>)this._Filtros["EjercicioLista"]).OrderBy(x => x).ToList();
                            string fecha = lcFecha1.Day.ToString().PadLeft(2, '0') + "/" + lcFecha1.Month.ToString().PadLeft(2, '0') + "/" + lista[0];
                            try
                            {
                                lcFecha1 = DateTime.ParseExact(fecha, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch (System.FormatException)
                            {
                                lcFecha1 = DateTime.MinValue;
                            }

                            if (Enumerable.Count(((List<string>)this._Filtros["EjercicioLista"])) == 1)
                            {
                                fecha = lcFecha2.Day.ToString().PadLeft(2, '0') + "/" + lcFecha2.Month.ToString().PadLeft(2, '0') + "/" + lista[0];
                                try
                                {
                                    lcFecha2 = DateTime.ParseExact(fecha, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch (System.FormatException)
                                {
                                    lcFecha2 = DateTime.MinValue;
                                }
                            }
                            else
                            {
                                fecha = lcFecha2.Day.ToString().PadLeft(2, '0') + "/" + lcFecha2.Month.ToString().PadLeft(2, '0') + "/" + lista[lilen - 1];
                                try
                                {
                                    lcFecha2 = DateTime.ParseExact(fecha, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch (System.FormatException)
                                {
                                    lcFecha2 = DateTime.MinValue;
                                }
                            }

                            lo._Desde = lcFecha1.ToString(EW_GLOBAL._CustomFormatDate);
                            lo._Hasta = lcFecha2.ToString(EW_GLOBAL._CustomFormatDate);
                            loBoton._DefaultValues.Add("txtFechaDesdeHasta", lo);

                        }
                        else
                        {
                            // The from and to filters are copied independently, so a missing one
                            // leaves that side of the range unset.
                            if (this._Filtros.ContainsKey("FechaDesde"))
                            {
                                lo._Desde = this._Filtros["FechaDesde"].ToString();
                            }
                            if (this._Filtros.ContainsKey("FechaHasta"))
                            {
                                lo._Hasta = this._Filtros["FechaHasta"].ToString();
                            }
                            loBoton._DefaultValues.Add("txtFechaDesdeHasta", lo);
                        }

                        loCombo = new ewcombobox();
                        loCombo.Items.Add("Apertura");
                        loCombo.Items.Add("Cierre");
                        loCombo.Items.Add("Todos");
                        loCombo.Items.Add("Ninguno");
                        if (this.bIncluirasientodeap && !this.bIncluirasientodeci)
                        {
                            loCombo.SelectedIndex = 0;
                        }
                        else if (!this.bIncluirasientodeap && this.bIncluirasientodeci)
                        {
                            loCombo.SelectedIndex = 1;
                        }
                        else if (this.bIncluirasientodeap && this.bIncluirasientodeci)
                        {
                            loCombo.SelectedIndex = 2;
                        }
                        else
                        {
                            loCombo.SelectedIndex = 3;
                        }
                        loBoton._DefaultValues.Add("cmbAperturaCierreTod", loCombo);
                        loBoton._DefaultValues.Add("chAcumulado", this.incluiracumulado);
                        loBoton._DefaultValues.Add("chNopresentarcuentas", this.bNopresentarsaldosa0);
                        loBoton._NavegacionDirecta = true;                        
                      
                        loBoton.PerformClick();
                        break;
                    case "VerEstadistica":
                        frmListEstCuentaContables loListEstCuentaContables = new frmListEstCuentaContables();
                        loListEstCuentaContables._Cuenta = trRow["cuenta"].ToString().Trim();
                        loListEstCuentaContables._DescripCuenta = trRow["definicion"].ToString();
                        loListEstCuentaContables._Apertura = this.bIncluirasientodeap;
                        loListEstCuentaContables._Cierre = this.bIncluirasientodeci;
                        loListEstCuentaContables._ShowDialog();
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Default widths; the accumulated widths are added whether or not those columns are shown.
        /// Sin_agrupar and Codigo_analitico name real analytic columns, while Plan, Nivel_1 and
        /// Nivel_2 use keys that _ReportColumns does not produce.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> lop = new Dictionary<string, int>();
            lop.Add("cuenta", 60);
            lop.Add("descripcion", 100);

            if (incluirSecundarias)
            {
                lop.Add("codplannomplan", 100);
                switch ((TipoAgrupacion) Convert.ToInt32(agrupacionAnalitica))
                {
                    case TipoAgrupacion.Sin_agrupar:
                        lop.Add("codigona1nombrena1", 100);
                        lop.Add("codigona2nombrena2", 100);
                        break;
                    case TipoAgrupacion.Plan:
                        lop.Add("plananalitico", 100);
                        lop.Add("nombreanalitico", 100);
                        break;
                    case TipoAgrupacion.Nivel_1:
                        lop.Add("nivel1analitico", 100);
                        lop.Add("nombreanalitico", 100);
                        break;
                    case TipoAgrupacion.Nivel_2:
                        lop.Add("nivel2analitico", 100);
                        lop.Add("nombreanalitico", 100);
                        break;
                    case TipoAgrupacion.Codigo_analitico:
                        lop.Add("codigoanalitico", 100);
                        lop.Add("nombreanalitico", 100);
                        break;
                }
            }

            if (bIncluirasientodeap)
            {
                lop.Add("saldoini", 80);
            }

            lop.Add("debe", 80);
            lop.Add("haber", 80);
            lop.Add("saldodeudor", 80);
            lop.Add("saldoacreedor", 120);
            lop.Add("saldoperiodo", 100);

            lop.Add("debeacu", 80);
            lop.Add("haberacu", 80);
            lop.Add("saldodeudoracu", 80);
            lop.Add("saldoacreedoracu", 80);
            lop.Add("saldoperiodoacu", 100);

            base._SetColumnWidth(lop);
        }

        /// <summary>
        /// Fills the option controls after the base defaults. The level checklist gets "Nivel 1" up
        /// to one less than the account length, with level 3 checked, then "Cuentas" checked, so
        /// position + 1 is the level number _DataTable reads. The movement combo starts at index 1
        /// (MovimiAper), and the opening-entry box starts checked.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsOpciones.ContainsKey("ewchklistListaselecc"))
            {
                ewcheckedlistbox checkedlist = ((ewcheckedlistbox)toControlsOpciones["ewchklistListaselecc"]);

                for (int i = 1; i < this.numDigitosCuenta; i++)
                {
                    checkedlist.Items.Add(("Nivel " + i.ToString()), i == 3 ? true : false);
                }
                checkedlist.Items.Add("Cuentas", true);
            }

            if (toControlsOpciones.ContainsKey("cmbMovimientosMovimi"))
            {
                ewcombobox lco = (ewcombobox)toControlsOpciones["cmbMovimientosMovimi"];
                lco.SelectedIndex = 1;
                lco.Width = 170;
            }

            if (toControlsOpciones.ContainsKey("chIncluirasientodeap"))
            {
                ((ewcheckbox)toControlsOpciones["chIncluirasientodeap"]).Checked = true; //por definicion marcado
            }

            // Si el booleano usarSecundariasFlag es false, ocultamos el check de incluirSecundarias
            if(toControlsOpciones != null && toControlsOpciones.ContainsKey("chIncluirdetalleanal"))
            {
                ewcheckbox checkSecundarias = ((ewcheckbox)toControlsOpciones["chIncluirdetalleanal"]);
                // The analytic checkbox is shown and enabled only when usarSecundariasFlag allows
                // it; each call adds another CheckedChanged handler.
                checkSecundarias.Enabled = checkSecundarias.Visible = usarSecundariasFlag;
                checkSecundarias.CheckedChanged += new EventHandler(LoCheckSecundarias_CheckedChanged);
            }
            
            if (toControlsOpciones.ContainsKey("ewlabelOrdenadopor"))
            {
                this.loLabelOrdenado = ((ewlabel)toControlsOpciones["ewlabelOrdenadopor"]);
                this.loLabelOrdenado.Visible = usarSecundariasFlag;
            }
            if (toControlsOpciones.ContainsKey("cmbCuentacontablePla"))
            {
                this.loComboOrdenado = ((ewcombobox)toControlsOpciones["cmbCuentacontablePla"]);
                this.loComboOrdenado.Enabled = loComboOrdenado.Visible = usarSecundariasFlag;
            }

            if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
            {
                this.loLabelAgrupado = ((ewlabel)toControlsOpciones["ewlabelAgrupadopor"]);
                this.loLabelAgrupado.Visible = usarSecundariasFlag;
            }
            if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                this.loComboAgrupado = ((brinoria.txtbox.UserControls.txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"]);
                this.loComboAgrupado.Visible = usarSecundariasFlag;
                // The order and grouping controls and their labels follow the same visibility flag
                // as the analytic checkbox.
                this.loComboAgrupado._Reload_propiedades();
            }
        }

        /// <summary>
        /// When the analytic-detail box is cleared, the order goes back to Cuenta_contable and the
        /// grouping code to "01" (Sin_agrupar, 1, padded to two digits), so the _Valid checks that
        /// need analytic detail do not trip.
        /// </summary>
        private void LoCheckSecundarias_CheckedChanged(object sender, EventArgs e)
        {
            if (this.diccionarioControlesOpciones.ContainsKey("chIncluirdetalleanal"))
            {
                if (!((ewcheckbox)this.diccionarioControlesOpciones["chIncluirdetalleanal"]).Checked)
                {
                    if (this.diccionarioControlesOpciones.ContainsKey("cmbCuentacontablePla"))
                    {
                        this.loComboOrdenado = ((ewcombobox)this.diccionarioControlesOpciones["cmbCuentacontablePla"]);
                        this.loComboOrdenado.SelectedIndex = (int)TipoOrden.Cuenta_contable;
                    }
                    if (this.diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
                    {
                        this.loComboAgrupado = ((brinoria.txtbox.UserControls.txtFiltroAgrupacionAnalitica)this.diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"]);
                        this.loComboAgrupado._Codigo = Convert.ToString((int)TipoAgrupacion.Sin_agrupar).PadLeft(2, '0');
                    }
                }
            }            
        }

        /// <summary>
        /// Sets margins on the controls captured in _SetDefaultValues; it expects them to exist
        /// under the same option keys.
        /// </summary>
        public override void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._RefreshScreen(toControlsFiltros, toControlsOpciones);
            if (toControlsOpciones.ContainsKey("ewlabelOrdenadopor"))
            { this.loLabelOrdenado.Margin = new System.Windows.Forms.Padding(20, 5, 0, 1); }
            if (toControlsOpciones.ContainsKey("cmbCuentacontablePla"))
            { this.loComboOrdenado.Margin = new System.Windows.Forms.Padding(50, 5, 0, 1); }

            if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
            { this.loLabelAgrupado.Margin = new System.Windows.Forms.Padding(20, 5, 0, 1); }
            if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            { 
                this.loComboAgrupado.Margin = new System.Windows.Forms.Padding(50, 5, 0, 1);
            }
        }

        /// <summary>
        /// Checks option combinations before the listing runs, storing the options in the fields
        /// the report members read. It rejects: no level selected; no-zero-balance together with
        /// analytic filters; vertical printing with accumulated, analytic detail or several
        /// exercises; plan order or a grouping without analytic detail; and analytic filters
        /// without a single plan. When no plan filter exists but ObtencionPlanAnaliticoUnico
        /// returns a code, it adds that code as PlanAnaliticoUnico to the filters.
        /// </summary>
        public override bool _Valid()
        {

            incluirSecundarias = this._Opcion_Logico("lIncluirdetalleanal", false);
            incluiracumulado = this._Opcion_Logico("lIncluiracumulado", false);
            imprimirVertical = this._Opcion_Logico("lImprimirenvertical", false);
            ordenadoPlanAnalitico = (TipoOrden)this._Opcion_Entero("nCuentacontablePla", 0);
            agrupacionAnalitica = (TipoAgrupacion)(String.IsNullOrEmpty(this._Opcion_String("ctxtFiltroAgrupacion", "")) ? (int)TipoAgrupacion.Sin_agrupar : System.Convert.ToInt32(this._Opcion_String("ctxtFiltroAgrupacion", "")));

            if (this.diccionarioControlesFiltros.ContainsKey("txtNivelVariableDesdeHasta"))
            {
                var txtNivelVariable = (brinoria.txtbox.UserControls.txtNivelVariableDesdeHasta)this.diccionarioControlesFiltros["txtNivelVariableDesdeHasta"];
                // Replaces the constructor's estimate with the length of the variable-level filter
                // control.
                numDigitosNivelVariable = txtNivelVariable._oFiltroDesde._Len;
            }
         
            //recoger niveles seleccionados
            if (this.diccionarioControlesOpciones.ContainsKey("ewchklistListaselecc"))
            {
                lisNivelesSeleccionados = this._Opcion_List<int>("ewchklistListaselecc_list");
                if (lisNivelesSeleccionados.Count == 0)
                {
                    _Error_Message = "Debe seleccionar al menos un nivel.";
                    return false;
                }
            }

            if (this._Opcion_Logico("lNopresentarsaldosa", false)
                && !string.IsNullOrWhiteSpace(this._Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", _Operador_Condicional.And, false)
                + this._Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", _Operador_Condicional.And, false)
                + this._Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", _Operador_Condicional.And, false)))
            {
                _Error_Message = "La opción No presentar saldos a 0 y los filtros de analítica, no son compatibles.";
                return false;
            }

            if (imprimirVertical)
            {
                if (incluiracumulado) { _Error_Message = "La opción 'Incluir acumulado' no se puede mostrar en la impresión en vertical. " + System.Environment.NewLine + System.Environment.NewLine + "Si desea marcar esta opción tendrá que desmarcar la opción 'Imprimir en vertical'." ; return false; }
                if (incluirSecundarias) { _Error_Message = "La opción 'Incluir detalle analítico' no se puede mostrar en la impresión en vertical. " + System.Environment.NewLine + System.Environment.NewLine + "Si desea marcar esta opción tendrá que desmarcar la opción 'Imprimir en vertical'." ; return false; }

                // _SetEjercicios fills _Ejercicios here, so the exercise count can be checked
                // before _DataTable runs.
                this._SetEjercicios(); 
                if(this._Ejercicios.Length>1) { _Error_Message = "La selección de multiples ejercicios no se puede mostrar en la impresión en vertical. " + System.Environment.NewLine + System.Environment.NewLine + "Si desea marcar la selección de multiples ejercicios tendrá que desmarcar la opción 'Imprimir en vertical'."; return false; }
            }

            ordenadoPlanAnalitico = (TipoOrden)this._Opcion_Entero("nCuentacontablePla", 0);
            if (!this._Opcion_Logico("lIncluirdetalleanal", false) && ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
            {
                _Error_Message = "La opción ordenado por 'Plan analítico' no puede mostrarse si no selecciona previamente la opción 'Incluir detalle analítico'.";
                return false;
            }
            agrupacionAnalitica = (TipoAgrupacion)(String.IsNullOrEmpty(this._Opcion_String("ctxtFiltroAgrupacion", "")) ? (int)TipoAgrupacion.Sin_agrupar : System.Convert.ToInt32(this._Opcion_String("ctxtFiltroAgrupacion", "")));
            if (!this._Opcion_Logico("lIncluirdetalleanal", false) && agrupacionAnalitica != TipoAgrupacion.Sin_agrupar && this.diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                string agrupacicion = string.Empty;
                ((brinoria.txtbox.UserControls.txtFiltroAgrupacionAnalitica)this.diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"])._Refrescar_Descripcion_Datatable_Personalizado(out agrupacicion);

                _Error_Message = "La opción agrupado por '" + agrupacicion + "' no puede mostrarse si no selecciona previamente la opción 'Incluir detalle analítico'.";
                return false;
            }

            incluirSecundarias = this._Opcion_Logico("lIncluirdetalleanal", false);

            if(!string.IsNullOrWhiteSpace(this._Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", _Operador_Condicional.And, false)
                + this._Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", _Operador_Condicional.And, false)
                + this._Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", _Operador_Condicional.And, false)
                + this._Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", _Operador_Condicional.And, false)))
            {
                // A plan list with exactly one entry passes; more than one fails.
                if(_Filtros.ContainsKey("PlanAnaliticoLista")){
                    List<string> lista= new List<string>();
                    lista=(List<string>)_Filtros["PlanAnaliticoLista"];
                    if(lista.Count > 1)
                    {
                        _Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
                        return false;
                    }
                }
                else if (!_Filtros.ContainsKey("PlanAnaliticoUnico"))
                {
                    string codigo;
                    if (ObtencionPlanAnaliticoUnico(out codigo, true))
                    {
                        _Filtros.Add("PlanAnaliticoUnico", codigo);
                    }
                    else
                    {
                        _Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
                        return false;
                    }
                }
            }            
            return true;
        }

        /// <summary>
        /// True when the filter control exists and is not set to all values; the second parameter
        /// is not read.
        /// </summary>
        private bool FiltroDesdeHastaActivo(string nombreFiltro, bool requeridoValorUnico = false)
        {
            if (this.diccionarioControlesFiltros.ContainsKey(nombreFiltro))
            {
                return !((txtFiltroBase)this.diccionarioControlesFiltros[nombreFiltro])._Todos;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True when the filter control exists and holds a single value, either in _Unico or as a
        /// list of exactly one element.
        /// </summary>
        private bool FiltroDesdeHastaConValorUnico(string nombreFiltro)
        {
            if (this.diccionarioControlesFiltros.ContainsKey(nombreFiltro))
            {
                var cfg = ((txtFiltroBase)this.diccionarioControlesFiltros[nombreFiltro])._ToConfiguradorFiltroVisual();

                if (string.IsNullOrWhiteSpace(cfg._Unico)) 
                { 
                    if(cfg._Lista != null) 
                    { 
                        return cfg._Lista.Count.Equals(1);
                    }
                    return false; 
                }
                else { return true; }
            }
            else
            {
                return false;
            }
        }
    }
}
