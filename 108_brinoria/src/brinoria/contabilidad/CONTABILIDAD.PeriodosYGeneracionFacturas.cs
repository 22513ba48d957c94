/*
 * Builds the table of VAT or withholding periods for the current year and gives each period a
 * start date, a fiscal-period code and a link to an overlapping previous exercise. It also
 * supplies shared helpers for analytic account levels, date and bank prompts, and quick invoice
 * generation. ConsultarPeriodos picks its period source by two things: whether the year is split
 * (wl_Parti) and whether withholding periods were asked for. It then walks the rows in order,
 * starting each period the day after the previous one ended, and labels each row with
 * _PeriodoFiscal. The date prompts reopen their modal form until the user accepts a date or gives
 * up. The generation methods run a fresh generator, copy its error into _Error_Message on failure
 * and call _DescargarDatos(true) before returning.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.cliente;
using brinoria.interficies;
using brinoria.contabilidad.Form;

namespace brinoria.contabilidad {
    public partial class CONTABILIDAD {

        /// <summary>
        /// Returns the period rows with fechaini, fechafin, mensual, periodofiscal and, for split
        /// years, ejercicioanterior filled in. tlRetenciones selects withholding periods instead of
        /// VAT periods.
        /// </summary>
        private static DataTable ConsultarPeriodos(Boolean tlRetenciones = false) {
            bool lMensual = true;
            DataTable resultado = new DataTable();

            // wc_any is the working year. wl_Parti says whether that exercise is split across
            // calendar years, and this flag chooses both the source table and which fill loop runs
            // below.
            string lEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            bool lEjercicioPartido = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
            int nEjercicio = System.Convert.ToInt16(lEjercicio);
            // Default first start date (1 January of the working year). In a split year it is
            // replaced by the first row's own year when the table has rows.
            DateTime ldFechaIni = new DateTime(nEjercicio, 1, 1);

            // The split-year tables are used with their own fechaini and fechafin columns, which
            // the loop below writes and reads. Only the calendar-year tables get those columns
            // added here.
            if (lEjercicioPartido)
            {
                if (tlRetenciones)
                {
                    resultado = _PeriodosEjercicioPartidoRetencion();
                }
                else
                {
                    resultado = _PeriodosEjercicioPartido();
                }
            }
            else
            {
                if (tlRetenciones)
                {
                    resultado = _PeriodosRetencion(true);
                }
                else
                {
                    resultado = _PeriodosIVA(true);
                }
                // In calendar-year tables the end date comes from the reper column. These two
                // columns are filled from it in the second loop.
                resultado.Columns.Add("fechaini", typeof(System.DateTime));
                resultado.Columns.Add("fechafin", typeof(System.DateTime));
            }

            // These three columns are added empty for both sources and are filled row by row in
            // the loops below.
            resultado.Columns.Add("ejercicioanterior", typeof(string));
            resultado.Columns.Add("periodofiscal", typeof(string));
            resultado.Columns.Add("mensual", typeof(bool));


            if (lEjercicioPartido)
            {
                DateTime ldFechaFin;
                DataTable ldtEjercicios = _Ejercicios();
                string lEmpresaEjer, lEmpresaEjerAnt = string.Empty;
                int nContadorMeses = 0;
                int nEjercicioAnt = 0;
                int nEjercPeriodo;

                // The chain of start dates begins on 1 January of the first row's ejercicio. With
                // no rows the loop does nothing and the working-year default is left unused.
                if (resultado.Rows.Count > 0)
                {
                    ldFechaIni = new DateTime(System.Convert.ToInt16(resultado.Rows[0]["ejercicio"]),1,1);
                }

                foreach (DataRow drPeriodos in resultado.Rows)
                {
                    nEjercPeriodo = System.Convert.ToInt16(drPeriodos["ejercicio"]);
                    lEmpresaEjer = System.Convert.ToString(drPeriodos["empresa"]);

                    // The period count is recomputed only when the year or company changes from
                    // the previous row. The count filters on ejercicio alone, so rows of every
                    // company with that year are counted.
                    if (nEjercicioAnt != nEjercPeriodo || lEmpresaEjerAnt != lEmpresaEjer)
                    {
                        var filtroEjercicios = from row in resultado.AsEnumerable()
                                               where row.Field<int>("ejercicio") == nEjercPeriodo
                                               select row;

                        if (filtroEjercicios != null)
                        {
                            nContadorMeses = filtroEjercicios.Count();
                        }
                    }

                    // The start date is the running date carried from the previous row, not a
                    // value stored in the source table.
                    drPeriodos["fechaini"] = ldFechaIni;
                    ldFechaFin = System.Convert.ToDateTime(drPeriodos["fechafin"]);

                    // A period is monthly when its year has 12 rows, or when it starts and ends in
                    // the same calendar month. Example: 4 rows with the first ending on 31 March
                    // and starting on 1 January gives 3 - 1 = 2 and a count of 4, so it is not
                    // monthly and is labelled "1T".
                    lMensual = (nContadorMeses == 12 || ldFechaFin.Month - ldFechaIni.Month == 0);

                    drPeriodos["mensual"] = lMensual;
                    drPeriodos["periodofiscal"] = _PeriodoFiscal(ldFechaFin, lMensual);

                    //Buscar el ejercicio Iva anterior
                    IEnumerable<DataRow> listaEjerciciosFiltrados = from row in ldtEjercicios.AsEnumerable()
                                                                      where (System.Convert.ToInt16(row.Field<string>("any")) != nEjercPeriodo)
                                                                            && ((row.Field<DateTime>("periodoini") >= ldFechaIni && row.Field<DateTime>("periodoini") <= ldFechaFin)
                                                                                 || (row.Field<DateTime>("periodofin") >= ldFechaIni && row.Field<DateTime>("periodofin") <= ldFechaFin)
                                                                                 || (ldFechaIni >= row.Field<DateTime>("periodoini") && ldFechaFin <= row.Field<DateTime>("periodofin")))
                                                                      select row;
                    // The query above keeps exercise rows from a different year whose
                    // periodoini–periodofin range overlaps this period: either bound falls inside
                    // the period, or the exercise covers it entirely. The first such row's year
                    // becomes ejercicioanterior, and the column stays empty when none overlaps.
                    if (listaEjerciciosFiltrados != null && listaEjerciciosFiltrados.Count() > 0)
                    {
                        DataRow drEjerc = listaEjerciciosFiltrados.First();
                        drPeriodos["ejercicioanterior"] = System.Convert.ToString(drEjerc["any"]);
                    }

                    // The next period starts the day after this one ends. Example: an end of 30
                    // June makes the next start 1 July.
                    ldFechaIni = ldFechaFin.AddDays(1);
                    nEjercicioAnt = nEjercPeriodo;
                    lEmpresaEjerAnt = lEmpresaEjer;
                }

                // The exercises table is only needed for the overlap search, so it is released
                // once every row is processed.
                FUNCTIONS._DisposeDatatable(ref ldtEjercicios);
            }
            else
            {
                // Calendar-year periods always chain from 1 January of wc_any.
                ldFechaIni = new DateTime(System.Convert.ToInt16(lEjercicio), 1, 1);
                
                foreach (DataRow drPeriodos in resultado.Rows) 
			    {
                    // reper holds the period's last day and is copied into fechafin.
                    DateTime ldFechaFin = System.Convert.ToDateTime(drPeriodos["reper"]);

                    drPeriodos["fechaini"] = ldFechaIni;
                    drPeriodos["fechafin"] = ldFechaFin;
                    // Here the whole table's row count decides the monthly case. Example: 12 rows
                    // make every period monthly, so the labels run "01" to "12". With 4 quarterly
                    // rows, only a period that starts and ends in the same month counts as
                    // monthly.
                    lMensual = (resultado.Rows.Count == 12 || ldFechaFin.Month - ldFechaIni.Month == 0);

                    drPeriodos["mensual"] = lMensual;
                    drPeriodos["periodofiscal"] = _PeriodoFiscal(ldFechaFin, lMensual);
                    // The next start is the day after this reper, which keeps the periods
                    // contiguous.
                    ldFechaIni = System.Convert.ToDateTime(drPeriodos["reper"]).AddDays(1);
			    }
            }

            return resultado;
        }

        /// <summary>
        /// Public entry for withholding periods. It runs the same fill as VAT periods over the
        /// withholding sources.
        /// </summary>
        public static DataTable _ConsultarPeriodosRetenciones() {
            return ConsultarPeriodos(true);
        }

        /// <summary>
        /// Returns the two-digit month (for example "03") for monthly periods, or the quarter code
        /// "1T" to "4T" taken from the date's month otherwise.
        /// </summary>
        public static string _PeriodoFiscal(DateTime tdFecha, bool tlMensual) {
            string lsPeriodo = string.Empty;
            if (tlMensual)
            {
                lsPeriodo = System.Convert.ToString(tdFecha.Month).PadLeft(2, '0');
            }
            else 
            {
                int mes = tdFecha.Month;

                // Quarter by month of the end date. Example: November (11) falls through every
                // earlier test and yields "4T".
                if (mes <= 3)
                {
                    lsPeriodo = "1T";
                }
                else if (mes >= 4 && mes <= 6)
                {
                    lsPeriodo = "2T";
                }
                else if (mes >= 7 && mes <= 9)
                {
                    lsPeriodo = "3T";
                }
                else
                {
                    lsPeriodo = "4T";
                }
            }
            return lsPeriodo;
        }

        /// <summary>
        /// True when at least one detail row of plan tcPlan has tcCodigoNivel in the analytic
        /// column for the requested level.
        /// </summary>
        public static bool _ExisteNivelAnaliticoPlan(string tcPlan, CuentaSecundaria.NivelCuenta toNivel, string tcCodigoNivel)
        {
            DataTable ldtPlanCueAna = new DataTable();

            // Nivel1 maps to secnivel1. Every other level value maps to secnivel2.
            string lcNivel = toNivel == CuentaSecundaria.NivelCuenta.Nivel1 ? "secnivel1" : "secnivel2";

            DB.SQLExec("SELECT plancont " +
                       " FROM " + DB.SQLDatabase("GESTION", "PLAN_D") +
                       " WHERE plancont = " + DB.SQLString(tcPlan) +
                       " AND " + lcNivel + " = " + DB.SQLString(tcCodigoNivel), ref ldtPlanCueAna, 0, false);

            // A null or empty result both count as not found.
            return ldtPlanCueAna != null && ldtPlanCueAna.Rows.Count > 0;
        }

        /// <summary>
        /// Lists the distinct analytic codes and names used at one level by the chosen plans,
        /// joined against SECUNDAR for the name and level.
        /// </summary>
        public static DataTable _NivelesAnaliticoPlan(List<string> tlsPlan, CuentaSecundaria.NivelCuenta toNivel, bool tlHasta=false)
        {
            DataTable ldtNivelesAna = new DataTable();
            string lcNivel;
            string lcCondiciones = string.Empty;

            lcNivel = toNivel == CuentaSecundaria.NivelCuenta.Nivel1 ? "secnivel1" : "secnivel2";

            // Only the first two plan codes are used. Example: ["A","B"] with tlHasta gives "(
            // p.codigo <= 'A' OR p.codigo = 'B')", so the "up to" form applies to the first code
            // only. An empty list adds no plan filter, so every plan is searched.
            if (tlsPlan.Count > 0)
            {
                lcCondiciones = " p.codigo " + (tlHasta ? "<" : "") + "= " + DB.SQLString(tlsPlan[0]);
            }
            if (tlsPlan.Count > 1)
            {
                lcCondiciones = " (" + lcCondiciones + " OR p.codigo = " + DB.SQLString(tlsPlan[1]) + ")";
            }
            // The trailing AND joins the plan filter to the level filter, which is always added to
            // the WHERE clause.
            if (!string.IsNullOrWhiteSpace(lcCondiciones))
            {
                lcCondiciones += " AND ";
            }

            // DISTINCT applies to the whole selected row, code plus name. The level's numeric enum
            // value is compared with s.nivel.
            DB.SQLExec("SELECT DISTINCT(d." + lcNivel + ") AS codigo, s.nombre " +
                       " FROM " + DB.SQLDatabase("GESTION", "PLANS") + " p " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "PLAN_D") + " d ON p.codigo = d.plancont " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "SECUNDAR") + " s ON s.codigo = d." + lcNivel + 
                       " WHERE " + lcCondiciones + " s.nivel = " + DB.SQLString((int) toNivel), ref ldtNivelesAna, 0, false);

            return ldtNivelesAna;
        }

        /// <summary>
        /// Opens the collection/payment dialog prefilled from the generator and returns its
        /// DialogResult. The chosen bank and date are read back through the out parameters whatever
        /// the user pressed, so callers must check the result before using them.
        /// </summary>
        public static DialogResult _Preguntar_Fecha_Banco(out String tcBanco, out DateTime? tdFecha, IAsientosFacturasGenerador toAsientoFacturaGenerador)
        {
            decimal lnImporte = 0;

            // Only a sales generator working in FacturacionAlbaranes mode takes its amount from
            // the collection forecasts. For every other generator lnImporte stays 0 and is not
            // used.
            if ((toAsientoFacturaGenerador is AsientosFacturasVentaGenerador) && 
                      ((AsientosFacturasVentaGenerador)toAsientoFacturaGenerador)._ModoGenerador == AsientosFacturasGenerador.ModoGenerador.FacturacionAlbaranes)
            {
                using (PrevisionCobro cliPrev = new PrevisionCobro())
                {
                    cliPrev._Empresa = EW_GLOBAL._Empresa._Codigo;
                    cliPrev._Factura = toAsientoFacturaGenerador._Factura;
                    cliPrev._Ejercicio = toAsientoFacturaGenerador._Fecha_Factura.Year;
                    cliPrev._Cliente = toAsientoFacturaGenerador._CliPro;
                    // Loads every forecast, in any state, for this company, invoice, invoice year
                    // and client.
                    List<PrevisionCobro> lsPrevisiones = cliPrev._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Todas);

                    bool llMonedaVentasActiva = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
                    // The foreign-currency amounts are used only when sales currency is enabled
                    // and the invoice has a currency that differs from the company's.
                    bool lMonedaPrevDifMonedaEmp = llMonedaVentasActiva &&
                                                    !string.IsNullOrWhiteSpace(toAsientoFacturaGenerador._Divisa) &&
                                                    toAsientoFacturaGenerador._Divisa != EW_GLOBAL._Empresa._Moneda;
                    
                    // Sums only the forecasts marked for accounting the collection (_ContabCob).
                    lnImporte = lsPrevisiones.Where(prev => prev._ContabCob)
                                                .Sum(prev => lMonedaPrevDifMonedaEmp ? prev._ImporteDiv : prev._Importe);

                }
            }

            // In the other cases the amount is the invoice total minus the delivery-note payments.
            // When those are zero, the settled client/supplier payments are subtracted instead.
            // Example: total 1000, delivery-note payments 0 and settled payments 200 gives 800.
            // _ContabilizarCobroPago_Fecha must have a value, because .Value throws on an empty
            // nullable.
            frmAsientosFacturaFechaBanco frmFechaBanco = new frmAsientosFacturaFechaBanco
                                                             {
                                                                _Importe = (toAsientoFacturaGenerador is AsientosFacturasVentaGenerador && 
                                                                        ((AsientosFacturasVentaGenerador)toAsientoFacturaGenerador)._ModoGenerador == AsientosFacturasGenerador.ModoGenerador.FacturacionAlbaranes)
                                                                        ? lnImporte
                                                                        : (toAsientoFacturaGenerador._TotalFacturaAsiento -
                                                                          (toAsientoFacturaGenerador._EntregasAlbaranes != 0
                                                                                ? toAsientoFacturaGenerador._EntregasAlbaranes
                                                                                : toAsientoFacturaGenerador._EntregasCliProLiquidadas)),
                                                                _Factura = toAsientoFacturaGenerador._Factura,
                                                                _Nombre = toAsientoFacturaGenerador._Nombre,
                                                                _Fecha = toAsientoFacturaGenerador._ContabilizarCobroPago_Fecha.Value,
                                                                _Banco = toAsientoFacturaGenerador._ContabilizarCobroPago_Banco,
                                                                _Titulo = toAsientoFacturaGenerador._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasVenta
                                                                            ? "Contabilizar cobro"
                                                                            : (toAsientoFacturaGenerador._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasCompra
                                                                                ? "Contabilizar pago"
                                                                                : "Petición de datos" ),
                                                                _Divisa = toAsientoFacturaGenerador._Divisa
                                                             };

            // The dialog is modal, so the values below are read only after the user closes it.
            frmFechaBanco._ShowDialog();

            tcBanco = frmFechaBanco._Banco;
            tdFecha = frmFechaBanco._Fecha;

            // The result is captured before Dispose, so the return value still reflects the user's
            // choice.
            DialogResult lDialogResult = frmFechaBanco.DialogResult;

            frmFechaBanco.Dispose();

            return lDialogResult;
        }

        public static Boolean _Preguntar_Fecha_Banco(string tcTitulo, string tcTextoPanelTitulo, string tcNombreCuenta, Decimal tnImporte, bool tlVerificarMesCerrado, bool tlVerificarIniFinEjer,
                                                        ref String tcBanco, ref DateTime tdFechaAsiento) {
            // This overload locks the date by default: a closed or out-of-range date must be
            // re-entered or abandoned.
            return preguntarFechaBanco(tcTitulo, tcTextoPanelTitulo, tcNombreCuenta, tnImporte, tlVerificarMesCerrado, tlVerificarIniFinEjer, ref tcBanco, ref tdFechaAsiento, true);
        }

        public static Boolean _Preguntar_Fecha_Banco(string tcTitulo, string tcTextoPanelTitulo, string tcNombreCuenta, Decimal tnImporte, bool tlVerificarMesCerrado, bool tlVerificarIniFinEjer,
                                                        ref String tcBanco, ref DateTime tdFechaAsiento, bool tlBloquearFecha) {
            // Same as above, with the caller choosing whether the date is locked.
            return preguntarFechaBanco(tcTitulo, tcTextoPanelTitulo, tcNombreCuenta, tnImporte, tlVerificarMesCerrado, tlVerificarIniFinEjer, ref tcBanco, ref tdFechaAsiento, tlBloquearFecha);
        }

        /// <summary>
        /// Shows the bank/date form repeatedly until it is cancelled (false), a valid date is
        /// accepted (true) or the user declines to re-enter a rejected date (false). tcBanco and
        /// tdFechaAsiento are updated on every OK, even when the method then returns false.
        /// </summary>
        private static Boolean preguntarFechaBanco(string tcTitulo, string tcTextoPanelTitulo, string tcNombreCuenta, Decimal tnImporte, bool tlVerificarMesCerrado, bool tlVerificarIniFinEjer,
                                                        ref String tcBanco, ref DateTime tdFechaAsiento, Boolean tlBloquearFecha) {
            brinoria.formul.Forms.frmCuenBan lrCuenBan;
            DialogResult liResult;
            // Each pass builds a new form prefilled from the ref values, so a retry shows the last
            // date and bank entered.
            do {
                lrCuenBan = new brinoria.formul.Forms.frmCuenBan();
                lrCuenBan._NombreCuenta = tcNombreCuenta;
                lrCuenBan._Importe = tnImporte;
                lrCuenBan._Banco = tcBanco;
                lrCuenBan._Fecha = tdFechaAsiento;
                lrCuenBan._TextoPanelTitulo = tcTextoPanelTitulo;
                lrCuenBan.Text = tcTitulo;
                lrCuenBan._ShowDialog();
                if (lrCuenBan.DialogResult == DialogResult.OK) {
                    tdFechaAsiento = lrCuenBan._Fecha.Value;
                    tcBanco = lrCuenBan._Banco;
                    // Closed-month check. With locking, any answer other than No reopens the form
                    // and No returns false. Without locking, the user only sees a warning and the
                    // date is still checked against the exercise range.
                    if (tlVerificarMesCerrado && FUNCTIONS._Comprovar_Mes_Cerrado(tdFechaAsiento)) {
                        if (tlBloquearFecha) {
                            if (FUNCTIONS._MessageBox("La fecha " + tdFechaAsiento.ToShortDateString() + " pertenece a un periodo cerrado."
                                                            + Environment.NewLine + Environment.NewLine
                                                            + "¿Desea introducir una nueva fecha?",
                                                        "Introducción de fecha y cuenta tesorería",
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button2) != DialogResult.No) {
                                continue;
                            }
                            else {
                                return false;
                            }
                        }
                        FUNCTIONS._MessageBox("La fecha " + tdFechaAsiento.ToShortDateString() + " pertenece a un periodo cerrado.",
                                                    "Introducción de fecha",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning,
                                                    MessageBoxDefaultButton.Button2);
                    }
                    // The exercise bounds come from the globals wd_periodoini and wd_periodofin.
                    if (tlVerificarIniFinEjer) {
                        DateTime _periodoini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                        DateTime _periodofin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                        if (tdFechaAsiento < _periodoini || tdFechaAsiento > _periodofin) {
                            // Without locking, a date after the exercise end is only warned about
                            // and then accepted. A date before the start, or any out-of-range date
                            // when locking, asks for a new date.
                            if (!tlBloquearFecha && tdFechaAsiento >= _periodoini) {
                                FUNCTIONS._MessageBox("La fecha " + tdFechaAsiento.ToShortDateString() + " está fuera del periodo del ejercicio (" + _periodoini.ToShortDateString() + "-" + _periodofin.ToShortDateString() + ").",
                                                       "Introducción de fecha",
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Warning,
                                                       MessageBoxDefaultButton.Button2);
                            }
                            else {
                                liResult = FUNCTIONS._MessageBox("La fecha " + tdFechaAsiento.ToShortDateString() + " está está fuera del periodo del ejercicio (" + _periodoini.ToShortDateString() + "-" + _periodofin.ToShortDateString() + ")."
                                                        + Environment.NewLine + Environment.NewLine
                                                        + "¿Desea introducir una nueva fecha?",                                     
                                                         "Introducción de fecha y cuenta tesorería",
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question,
                                                         MessageBoxDefaultButton.Button2);
                                if (liResult == DialogResult.No) {
                                    // Declining to re-enter leaves the loop and reaches the final
                                    // return false. Any other answer reopens the form.
                                    break;
                                }
                                else {
                                    continue;
                                }
                            }
                        }
                    }
                    // The date passed every enabled check, or was only warned about.
                    return true;
                }
                else {
                    return false;
                }
            } while (true);

            // Reached only through the break above when the user declines a new date.
            return false;
        }

        public static Boolean _Preguntar_Fecha(string tcTexto, ref DateTime tdtFecha, bool tlVerificarMesCerrado, bool tlVerificarIniFinEjer)
        {
            // This overload defaults to locking the date, like the bank prompt.
            return preguntarFecha(tcTexto, ref tdtFecha, tlVerificarMesCerrado, tlVerificarIniFinEjer, true);
        }

        public static Boolean _Preguntar_Fecha(string tcTexto, ref DateTime tdtFecha, bool tlVerificarMesCerrado, bool tlVerificarIniFinEjer, bool tlBloquearFecha)
        {
            return preguntarFecha(tcTexto, ref tdtFecha, tlVerificarMesCerrado, tlVerificarIniFinEjer, tlBloquearFecha);
        }

        /// <summary>
        /// Same loop and checks as preguntarFechaBanco, but with a date-only form. tdtFecha is
        /// overwritten on every OK, even when the method ends up returning false.
        /// </summary>
        private static Boolean preguntarFecha(string tcTexto, ref DateTime tdtFecha, bool tlVerificarMesCerrado, bool tlVerificarIniFinEjer, bool tlBloquearFecha)
        {
            brinoria.formul.Forms.frmFecha lrFecha;
            DialogResult liResult;
            do {
                lrFecha = new brinoria.formul.Forms.frmFecha(tcTexto);
                lrFecha._ShowDialog();
                if (lrFecha.DialogResult == DialogResult.OK)
                {
                    // The form's date is converted with Convert.ToDateTime and copied before the
                    // checks, so a rejected date still reaches the caller's variable.
                    tdtFecha = Convert.ToDateTime(lrFecha._Fecha);
                    // As in the bank prompt: with locking, any answer but No retries and No
                    // returns false. Without locking, a closed month only produces a warning.
                    if (tlVerificarMesCerrado && FUNCTIONS._Comprovar_Mes_Cerrado(tdtFecha))
                    {
                        if (tlBloquearFecha) {
                            if (FUNCTIONS._MessageBox("La fecha " + tdtFecha.ToShortDateString() + " pertenece a un periodo cerrado."
                                                            + Environment.NewLine + Environment.NewLine
                                                            + "¿Desea introducir una nueva fecha?",
                                                        "Introducción de fecha",
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning,
                                                        MessageBoxDefaultButton.Button2) != DialogResult.No) {
                                continue;
                            }
                            else {
                                return false;
                            }
                        }
                        FUNCTIONS._MessageBox("La fecha " + tdtFecha.ToShortDateString() + " pertenece a un periodo cerrado.",
                                    "Introducción de fecha",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button2);
                    }
                    if (tlVerificarIniFinEjer)
                    {
                        DateTime _periodoini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                        DateTime _periodofin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                        if (tdtFecha < _periodoini || tdtFecha > _periodofin)
                        {
                            // A date after the exercise end is accepted with a warning when not
                            // locking. Otherwise the user chooses between re-entry and giving up.
                            if (!tlBloquearFecha && tdtFecha >= _periodoini) {
                                FUNCTIONS._MessageBox("La fecha " + tdtFecha.ToShortDateString() + " está fuera del periodo del ejercicio (" + _periodoini.ToShortDateString() + "-" + _periodofin.ToShortDateString() + ").",
                                                           "Introducción de fecha",
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Warning,
                                                           MessageBoxDefaultButton.Button2);
                            }
                            else {
                                liResult = FUNCTIONS._MessageBox("La fecha " + tdtFecha.ToShortDateString() + " está fuera del periodo del ejercicio (" + _periodoini.ToShortDateString() + "-" + _periodofin.ToShortDateString() + ")."
                                                            + Environment.NewLine + Environment.NewLine
                                                            + "¿Desea introducir una nueva fecha?",
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question,
                                                         MessageBoxDefaultButton.Button2);
                                if (liResult == DialogResult.No)
                                {
                                    // Gives up and falls through to the return false after the
                                    // loop.
                                    break;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                    }
                    return true;
                }
                else {
                    return false;
                }
            } while (true);

            // Reached only through the break above.
            return false;
        }

        /// <summary>
        /// Generates a quick sales invoice and reports success. On failure the generator's message
        /// is exposed in _Error_Message, which is cleared first so an earlier message does not
        /// survive a success.
        /// </summary>
        public static Boolean _GenerarFacturaVenta(ParamGenFactVenta toCfgGenFactVenta)
        {
            _Error_Message = "";

            AsientosFacturasVentaGenerador lrGenAsientos = new AsientosFacturasVentaGenerador();
            Boolean lbRes = lrGenAsientos._GenerarFacturaRapida(toCfgGenFactVenta);
            
            if (!lbRes)
            {
                _Error_Message = lrGenAsientos._Error_Message;
            }

            // The generator's data is released on both success and failure, after its error
            // message has been copied.
            lrGenAsientos._DescargarDatos(true);

            lrGenAsientos = null;

            return lbRes;
            
        }

        /// <summary>
        /// Same flow as _GenerarFacturaVenta, but the sales invoice is built from delivery notes.
        /// </summary>
        public static Boolean _GenerarFacturaVentaAlbaranes(ParamGenFactAlbaranesVenta toCfgGenFactVentaAlbaranes)
        {
            _Error_Message = "";

            AsientosFacturasVentaGenerador lrGenAsientos = new AsientosFacturasVentaGenerador();
            Boolean lbRes = lrGenAsientos._GenerarFacturaRapidaAlbaranes(toCfgGenFactVentaAlbaranes);

            if (!lbRes)
            {
                _Error_Message = lrGenAsientos._Error_Message;
            }

            lrGenAsientos._DescargarDatos(true);

            lrGenAsientos = null;

            return lbRes;

        }

        /// <summary>
        /// Same flow, using the purchase generator for a quick purchase invoice.
        /// </summary>
        public static Boolean _GenerarFacturaCompra(ParamGenFactCompra toCfgGenFactCompra)
        {
            _Error_Message = "";

            AsientosFacturasCompraGenerador lrGenAsientos = new AsientosFacturasCompraGenerador();
            Boolean lbRes = lrGenAsientos._GenerarFacturaRapida(toCfgGenFactCompra);

            if (!lbRes)
            {
                _Error_Message = lrGenAsientos._Error_Message;
            }

            lrGenAsientos._DescargarDatos(true);

            lrGenAsientos = null;

            return lbRes;
        }

        /// <summary>
        /// Same flow, building a purchase invoice from delivery notes. _Error_Message is reset
        /// first and filled only when generation fails.
        /// </summary>
        public static Boolean _GenerarFacturaCompraAlbaranes(ParamGenFactAlbaranesCompra toCfgGenFactCompraAlbaranes)
        {
            _Error_Message = "";

            AsientosFacturasCompraGenerador lrGenAsientos = new AsientosFacturasCompraGenerador();
            Boolean lbRes = lrGenAsientos._GenerarFacturaRapidaAlbaranes(toCfgGenFactCompraAlbaranes);

            if (!lbRes)
            {
                _Error_Message = lrGenAsientos._Error_Message;
            }

            lrGenAsientos._DescargarDatos(true);

            lrGenAsientos = null;

            return lbRes;
        }
    }
}
