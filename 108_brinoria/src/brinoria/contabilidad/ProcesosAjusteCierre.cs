/*
 * Adjusts the current company's journal entries for the period of the year held in the global
 * wc_any. The first step fills the currency amount columns where they are still zero. It either
 * copies the base-currency amounts or divides them by the exchange rate. The second step tags
 * exchange-difference entries as collection or payment by setting TIPO_MOV. The company, currency,
 * period and difference account prefixes are read from globals once, when the object is created,
 * and both steps share them.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.db;

namespace brinoria.contabilidad
{
    public class ProcesosAjusteCierre
    {
        string _Moneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        string _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Only the first four characters are kept, so the value acts as a prefix for LEFT(CUENTA,
        /// 4) and StartsWith, and the default 7680 gives 7680. The configured value needs at least
        /// four characters, or Substring throws while the object is built.
        /// </summary>
        string _DifPos = Convert.ToString(EW_GLOBAL._GetVariable("wc_difposcam", "7680")).Substring(0,4);
        string _DifNeg = Convert.ToString(EW_GLOBAL._GetVariable("wc_difnegcam", "6680")).Substring(0,4);
        PeriodoItem _oPeriodo = Periodos.Instancia.GetPeriodo(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));

        internal void _Ejecutar()
        {
            _ActualizaImportesBabel();
            _ActualizaTipoMovDifCambios();
        }

        /// <summary>
        /// Works only on rows of the period whose tipo is not '2' or '3'. A row qualifies when DEBE
        /// is set but DEBEDIV is zero, when HABER is set but HABERDIV is zero, or when IMPORTEDIV
        /// is zero.
        /// </summary>
        private void _ActualizaImportesBabel()
        {
            string sTablaAsi = DB.SQLDatabase("GESTION", "ASIENTOS");
            string sFiltroFecha = _oPeriodo.ToFilterString("", "fecha");

            // Rows in the company currency get the same amounts. IMPORTEDIV takes DEBE when HABER
            // is zero and HABER otherwise, so DEBE 100 with HABER 0 gives DEBEDIV 100 and
            // IMPORTEDIV 100.
            DB.SQLExec(string.Format("UPDATE {0} SET DEBEDIV = DEBE, HABERDIV = HABER, IMPORTEDIV = {1} WHERE EMPRESA = {2} AND DIVISA = {3} ",
                sTablaAsi, DB.SQLIif ("HABER = 0", "DEBE", "HABER"), DB.SQLString (_Empresa), DB.SQLString (_Moneda)) +
                string.Format(" AND {0} AND tipo != '2' AND tipo != '3' AND ((DEBE <> 0 AND DEBEDIV = 0 ) OR ( HABER <> 0 AND HABERDIV = 0 ) OR IMPORTEDIV = 0 ) ", sFiltroFecha));

            // Foreign-currency rows are divided by CAMBIO, so HABER 110 at CAMBIO 1.1 gives
            // HABERDIV 100 and IMPORTEDIV 100. The CAMBIO > 0 condition skips rows without a rate
            // and avoids dividing by zero.
            DB.SQLExec(string.Format("UPDATE {0} SET DEBEDIV = DEBE/CAMBIO, HABERDIV = HABER/CAMBIO, IMPORTEDIV = {1} WHERE EMPRESA = {2} AND DIVISA != {3} AND CAMBIO > 0 ",
                sTablaAsi, DB.SQLIif ("HABER = 0", "DEBE/CAMBIO", "HABER/CAMBIO"), DB.SQLString (_Empresa), DB.SQLString (_Moneda)) +
                string.Format(" AND {0} AND tipo != '2' AND tipo != '3' AND ((DEBE <> 0 AND DEBEDIV = 0 ) OR ( HABER <> 0 AND HABERDIV = 0 ) OR IMPORTEDIV = 0 ) ", sFiltroFecha));
        }

        /// <summary>
        /// Picks entries of tipo '0' with TIPO_MOV still 0 that touch an exchange-difference
        /// account. It builds one UPDATE per entry that passes the checks and runs them all
        /// together at the end.
        /// </summary>
        private void _ActualizaTipoMovDifCambios()
        {
            DataTable dt = new DataTable();
            DataTable dtDivisas = new DataTable();
            StringBuilder sUpdate = new StringBuilder();
            string sTablaAsi = DB.SQLDatabase("GESTION", "ASIENTOS");
            string sFiltroFecha = _oPeriodo.ToFilterString("asi.", "fecha");
            bool lbCierreSinTraspasoDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_asicierrediv"));

            DB.SQLExec(string.Format(" SELECT DISTINCT asi.divisa FROM {0} asi WHERE asi.empresa = {1} AND {2} AND asi.tipo != '2' AND asi.tipo != '3' AND " +
                " asi.divisa <> {3} ", sTablaAsi, DB.SQLString(_Empresa), sFiltroFecha, DB.SQLString(_Moneda)), ref dtDivisas);
            //Solo se puede ejecutar el proceso si hay algun registro en divisa (y no hay activado traspaso diferencias de cambio sin traspaso a divisa).
            if (dtDivisas.Rows.Count > 0 && !lbCierreSinTraspasoDivisa)
            {
                //Obtenemos los asientos de diferencias de cambio.
                DB.SQLExec(string.Format("SELECT * FROM {0} asi WHERE asi.EMPRESA = {1} AND {4} AND asi.NUMERO IN " +
                    "(SELECT DISTINCT(NUMERO) FROM {0} WHERE EMPRESA = {1} AND {5} AND TIPO = '0' AND TIPO_MOV = 0 AND (LEFT(CUENTA, 4) = {2} OR LEFT(CUENTA, 4) = {3}))",
                    sTablaAsi, DB.SQLString (_Empresa), DB.SQLString (_DifPos), DB.SQLString (_DifNeg), sFiltroFecha, _oPeriodo.ToFilterString("", "fecha")), ref dt);
                // dt holds every row of each selected entry number within the period, not only the
                // difference lines, so the classification sees all accounts of the entry.
                if (dt.Rows.Count > 0)
                {
                    //Agrupamos por asientos, que son la cabecera del asiento de difencias de cambio.
                    var asientos = from loRow in dt.AsEnumerable()
                    group loRow by new { Numero = Convert.ToString(loRow["NUMERO"]) } into g
                    select new { Numero = g.Key.Numero, Rows = g };

                    foreach (var asiento in asientos)
                    {
                        // An exception here skips only the current entry, and the other entries
                        // still get their UPDATE.
                        try
                        {
                            //De cada fila vamos a calcular las cuentas afectadas y saldo generados por el asiento.
                            var filas = from loRow in asiento.Rows.AsEnumerable()
                            select new
                            {
                                // The projection is lazy, so Convert and _GetTipoCuenta run each
                                // time filas is enumerated, and their errors surface inside the
                                // try.
                                Codigo = Convert.ToString(loRow["CUENTA"]),
                                Tipo = _GetTipoCuenta(Convert.ToString(loRow["CUENTA"])),
                                Debe = Convert.ToDecimal(loRow["DEBE"]),
                                Haber = Convert.ToDecimal(loRow["HABER"]),
                            };

                            //Si el asiento no incluye ninguna cuenta 'Otra', se ha de calcular el tipo del asiento en base 
                            //  a las cuentas involucradas: si se ha abonado a un cliente sera un asiento de cobro.
                            //  en caso de haber cargado una cta. cliente, el asiento sería de liquidación (pago).
                            if (filas.Count(f => f.Tipo == TipoCuenta.Otra) == 0)
                            {
                                // Per account type, the saldo is the gap between summed debits and
                                // credits. For example, a difference line with HABER 5 and a
                                // customer line with DEBE 5 give DiferenciaCambio 5 and Cliente 5.
                                // The totals match, so the entry is updated.
                                var importesPorTipo = from loLinea in filas
                                                        group loLinea by new { Tipo = loLinea.Tipo } into g
                                                        select new { Tipo = g.Key.Tipo, Saldo = _GetSaldo(g.Sum(f => f.Debe), g.Sum(f => f.Haber)) };

                                //Si los importe diferencia de cambio coinciden, nos aseguramos que el proceso va correctamente.
                                if (importesPorTipo.Where(f => f.Tipo == TipoCuenta.DiferenciaCambio).Sum(f => f.Saldo) ==
                                    importesPorTipo.Where(f => f.Tipo != TipoCuenta.DiferenciaCambio).Sum(f => f.Saldo))
                                {
                                    // An entry with any customer line becomes
                                    // DiferenciasCambioCobro, and an entry with only suppliers
                                    // becomes DiferenciasCambioPago. The WHERE matches by company,
                                    // number and TIPO '0' only.
                                    sUpdate.AppendFormat("UPDATE {0} SET TIPO_MOV = {1} WHERE TIPO = '0' AND NUMERO = {2} AND EMPRESA = {3} ;",
                                        sTablaAsi, (importesPorTipo.Where(f => f.Tipo == TipoCuenta.Cliente).Count() > 0 ? Convert.ToInt32(AsientoTipoMov.DiferenciasCambioCobro) :
                                            Convert.ToInt32(AsientoTipoMov.DiferenciasCambioPago)), asiento.Numero, DB.SQLString(_Empresa));
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //Si falla, el asiento queda como antes (Diferencias de cambio de ventas/cobros).
                        }
                    }

                    // All collected statements go to the database in one call, separated by
                    // semicolons.
                    DB.SQLExec(sUpdate.ToString());
                }
            }
        }

        /// <summary>
        /// Returns the absolute difference, so the side is lost. Debit 30 with credit 10, and debit
        /// 10 with credit 30, both give 20, and equal sums give 0.
        /// </summary>
        private decimal _GetSaldo(decimal sumaDebe, decimal sumaHaber)
        {
            if (sumaDebe > sumaHaber)
            {
                return sumaDebe - sumaHaber;
            }
            else if (sumaHaber > sumaDebe)
            {
                return sumaHaber - sumaDebe;
            }

            return 0;
        }

        /// <summary>
        /// Used only inside this class to group the lines of an entry.
        /// </summary>
        enum TipoCuenta
        {
            Cliente,
            Proveedor,
            DiferenciaCambio,
            Otra,
        }

        /// <summary>
        /// The difference prefixes are checked before customer and supplier, so an account matching
        /// both counts as a difference account. Anything unmatched is Otra, which keeps the entry
        /// from being reclassified.
        /// </summary>
        private TipoCuenta _GetTipoCuenta(string tcCodigoCuenta)
        {
            if (tcCodigoCuenta.StartsWith(_DifPos))
            {
                return TipoCuenta.DiferenciaCambio;
            }
            else if (tcCodigoCuenta.StartsWith(_DifNeg))
            {
                return TipoCuenta.DiferenciaCambio;
            }
            else if (CONTABILIDAD._EsCliente(tcCodigoCuenta))
            {
                return TipoCuenta.Cliente;
            }
            else if (CONTABILIDAD._EsProveedor(tcCodigoCuenta))
            {
                return TipoCuenta.Proveedor;
            }

            return TipoCuenta.Otra;
        }

        /// <summary>
        /// Runs the same divisa query as the guard in _ActualizaTipoMovDifCambios, but reads the
        /// company, currency and period from globals at call time. Returns true when the period has
        /// any row in another currency.
        /// </summary>
        private bool _TrabajaMultidivisa()
        {
            string sEmpresa;
            string sFiltroFecha;
            DataTable dtDivisas = new DataTable();
            PeriodoItem oPeriodo = Periodos.Instancia.GetPeriodo(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
            sEmpresa = DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
            sFiltroFecha = oPeriodo.ToFilterString("asi.", "fecha");
            DB.SQLExec(string.Format("SELECT DISTINCT asi.divisa FROM {0} asi ", DB.SQLDatabase("GESTION", "ASIENTOS")) +
                string.Format(" WHERE asi.empresa = {0} AND {1} AND asi.tipo != '2' AND asi.tipo != '3' AND " +
                " asi.divisa <> {2} ", sEmpresa, sFiltroFecha, DB.SQLString(EW_GLOBAL._GetVariable("wc_moneda"))), ref dtDivisas);
            return dtDivisas.Rows.Count > 0;
        }
    }
}
