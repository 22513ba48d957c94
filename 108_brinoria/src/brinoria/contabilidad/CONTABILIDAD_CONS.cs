/*
 * Keeps sales and purchase invoice counters in step with the numbers actually issued, works out
 * due dates from payment days, and classifies ledger account codes. Each counter method reads the
 * stored counter from a company, series or ticket configuration row and compares it with the
 * invoice being undone. It issues the decrement only when the two match, so only the latest number
 * can be given back. The purchase increment loops until it reaches a number not already used. Most
 * account predicates share one helper that compares a code's leading digits with a prefix held in
 * a global variable; a few consult the nivel3 table or fixed prefixes instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.interficies;
using brinoria.enumerations;
using CallaBex.S50.Addons;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class CONTABILIDAD
    {
        /// <summary>
        /// Resta 1 al numero de la factura para ese tipo de contador (fra, tck, fra rect) y ese tipo de doc (fra/tck).
        /// Pasa también por los addons 'Contador': before and after.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcFactura"></param>
        public static bool _Resta_Numero_Factura_Venta(string tcEmpresa, string tcFactura)
        {
            // An empty or blank number returns false at once, before either addon hook is called.
            if (string.IsNullOrWhiteSpace(tcFactura))
            {
                return false;
            }
            string Factura = string.Empty;
            string contador = string.Empty;
            string ListadoFacturas = "";
            bool bProcesoOk = false;
            string Query = "";
            DataTable tableFactura = new DataTable();

            // When both global flags are on, the number carries a two-character series code
            // followed by an eight-character number. tcFactura must then be at least 10 characters
            // long, or Substring throws ArgumentOutOfRangeException. For example, "A100000123"
            // splits into contador "A1" and Factura "00000123".
            bool bFactser = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
            bool bSerfact = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
            if (bFactser && bSerfact)
            {
                contador = tcFactura.Substring(0, 2);
                Factura = tcFactura.Substring(2, 8);
            }
            else
            {
                Factura = tcFactura;
            }

            // ListadoFacturas is the value later compared with the stored counter. Some branches
            // below replace it with a trimmed or stripped form of Factura.
            ListadoFacturas = Factura;

            // The counter type is passed to both addon hooks. With series, a trailing "T" marks a
            // ticket. Without series, a leading "R" marks a rectifying invoice and a leading "T" a
            // ticket. Anything else stays as a plain invoice.
            eTipoContadorDocumentos tipo = eTipoContadorDocumentos.Facturas;
            if (bFactser && bSerfact)
            {
                if (Factura.Substring(Factura.Length - 1, 1).ToString() == "T")
                {
                    tipo = eTipoContadorDocumentos.FacturasTickets;
                }
            }
            else
            {
                if (Factura.Trim().Substring(0, 1) == "R")
                {
                    tipo = eTipoContadorDocumentos.FacturasRectificativas;
                }
                else if (Factura.Trim().Substring(0, 1) == "T")
                {
                    tipo = eTipoContadorDocumentos.FacturasTickets;
                }
            }

            // If the Before hook returns false, nothing is read or updated and the method returns
            // false. The After hook still runs in that case. Factura is passed by ref, so the hook
            // can rewrite the number that all the later checks use.
            if (AddonsController.Instance.Methods.Contador(TipoExecute.Before, tipo, eTipoOperacion.Resta
                , tcEmpresa, contador, ref Factura))
            {
                // The series path is taken only when both flags are on and a series code was split
                // off. With the flags off, contador stays empty and the per-company counters below
                // are used instead.
                if (bFactser && bSerfact && !string.IsNullOrWhiteSpace(contador))
                {
                    if (Factura.Substring(Factura.Length - 1, 1).ToString() == "T")
                    {
                        // For a ticket with a series, only the first seven characters are
                        // compared, which drops the trailing marker. For example, "0000123T"
                        // becomes "0000123", and this is checked against the tipodoc 8 row of
                        // SERIES.
                        ListadoFacturas = Factura.Substring(0, 7);
                        bProcesoOk = DB.SQLExec("SELECT contador as factura FROM " + DB.SQLDatabase("GESTION", "SERIES") + " WHERE empresa=" + DB.SQLString(tcEmpresa) + " AND serie = " + DB.SQLString(contador) + " and tipodoc = 8", ref tableFactura);
                        Query = "UPDATE " + DB.SQLDatabase("GESTION", "SERIES") + " SET  contador = contador - 1, modified = " + DB.SQLString(System.DateTime.Now) + " WHERE empresa=" + DB.SQLString(tcEmpresa) + " AND serie = " + DB.SQLString(contador) + " and tipodoc = 8";
                    }
                    else
                    {
                        ListadoFacturas = Factura;
                        bProcesoOk = DB.SQLExec("SELECT contador as factura FROM " + DB.SQLDatabase("GESTION", "SERIES") + " WHERE empresa=" + DB.SQLString(tcEmpresa) + " AND serie = " + DB.SQLString(contador) + " and tipodoc = 7 ", ref tableFactura);
                        Query = "UPDATE " + DB.SQLDatabase("GESTION", "SERIES") + " SET  contador = contador - 1, modified = " + DB.SQLString(System.DateTime.Now) + " WHERE empresa=" + DB.SQLString(tcEmpresa) + " AND serie = " + DB.SQLString(contador) + " and tipodoc = 7";

                        if (bProcesoOk == true)
                        {
                            if (tableFactura.Rows.Count > 0)
                            {
                                // If the series counter for tipodoc 7 does not equal the number,
                                // the method switches to the cuotas column of CONTADOR. Both
                                // tableFactura and Query are replaced, so the shared check further
                                // down compares against cuotas and decrements cuotas instead of
                                // the series counter.
                                if (Convert.ToString(tableFactura.Rows[0]["factura"]).Trim() != ListadoFacturas.Trim())
                                {
                                    bProcesoOk = DB.SQLExec("SELECT cuotas as factura FROM " + DB.SQLDatabase("GESTION", "CONTADOR") + " WHERE empresa=" + DB.SQLString(tcEmpresa), ref tableFactura);
                                    Query = "UPDATE " + DB.SQLDatabase("GESTION", "CONTADOR") + " SET  cuotas = cuotas - 1, modified = " + DB.SQLString(System.DateTime.Now) + " WHERE empresa=" + DB.SQLString(tcEmpresa);
                                }
                            }
                            else
                            {
                                // No series row, or a failed SELECT, returns false straight away.
                                // This return skips the After hook.
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // iTipoQuery picks the counter from the first character: 0 uses factuven in
                    // EMPRESA, 1 uses ivasopor in EMPRESA, and 2 uses FACTICK in TPV CONFTICK.
                    int iTipoQuery = 0;

                    if (Factura.Trim().Substring(0, 1) == "R")
                    {
                        iTipoQuery = 1;
                    }
                    else if (Factura.Trim().Substring(0, 1) == "T")
                    {
                        iTipoQuery = 2;
                    }

                    switch (iTipoQuery)
                    {
                        case 0:
                            bProcesoOk = DB.SQLExec("SELECT factuven as factura FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo=" + DB.SQLString(tcEmpresa) + " ", ref tableFactura);
                            Query = "UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET  factuven = factuven - 1, modified = " + DB.SQLString(System.DateTime.Now) + " WHERE codigo= " + DB.SQLString(tcEmpresa) + " ";
                            break;
                        case 1:
                            // Every 'R' becomes a space, and the comparison below trims both
                            // sides. For example, "R00045" becomes " 00045", which compares equal
                            // to a stored "00045".
                            ListadoFacturas = Factura.Replace('R', ' ');
                            bProcesoOk = DB.SQLExec("SELECT ivasopor as factura FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo=" + DB.SQLString(tcEmpresa) + " ", ref tableFactura);
                            Query = "UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET  ivasopor = ivasopor - 1, modified = " + DB.SQLString(System.DateTime.Now) + " WHERE codigo= " + DB.SQLString(tcEmpresa) + " ";
                            break;
                        case 2:
                            ListadoFacturas = Factura.Replace("T", " ");
                            bProcesoOk = DB.SQLExec("SELECT FACTICK as factura FROM " + DB.SQLDatabase("TPV", "CONFTICK") + " WHERE empresa =" + DB.SQLString(tcEmpresa) + " ", ref tableFactura);
                            Query = "UPDATE " + DB.SQLDatabase("TPV", "CONFTICK") + " SET  FACTICK = FACTICK - 1, modified = " + DB.SQLString(System.DateTime.Now) + " WHERE empresa = " + DB.SQLString(tcEmpresa) + " ";

                            break;
                        default:
                            bProcesoOk = false;
                            break;
                    }
                }
                // The decrement runs only when the first row's counter, trimmed, equals
                // ListadoFacturas, trimmed. On a mismatch the counter is left untouched, and the
                // method still returns the SELECT's success value.
                if (bProcesoOk == true)
                {
                    if (tableFactura.Rows.Count > 0)
                    {
                        if (Convert.ToString(tableFactura.Rows[0]["factura"]).Trim() == ListadoFacturas.Trim())
                        {
                            bProcesoOk = DB.SQLExec(Query);
                        }
                    }
                }
            }

            // The After hook always receives the same type, company and series as the Before hook,
            // with Factura as the Before hook left it. Its return value is ignored.
            AddonsController.Instance.Methods.Contador(TipoExecute.After, tipo, eTipoOperacion.Resta
                , tcEmpresa, contador, ref Factura);

            return bProcesoOk;
        }

        /// <summary>
        /// Añade 1 al numero de la factura de compra; si este ya existe como factura de compra, vuelve a añadir 1.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <returns></returns>
        public static string _Suma_Numero_Factura_Compra(string tcEmpresa)
        {
            // When purchase numbering is switched off, the method returns an empty string and the
            // counter is not touched.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom")))
            {
                return "";
            }
            bool bEncontrado = false;
            bool bProcesoOk = false;
            bool datosok = false;
            int iposicion = 0;
            string Factura = string.Empty;
            DataTable tableFactura = new DataTable();
            // Each pass increments factucom and reads it back inside one transaction. The loop
            // stops on a failure or as soon as the new number is not found as an existing purchase
            // invoice. Because iposicion runs from 0 to 50, there are at most 51 passes.
            do
            {
                try
                {
                    // The update and the read-back share one transaction, so the SELECT returns
                    // the value this pass has just written.
                    DB.SQLBegin();
                    bProcesoOk = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET  factucom = factucom + 1, modified = " + DB.SQLString(System.DateTime.Now) + " WHERE codigo= " + DB.SQLString(tcEmpresa) + " ");
                    datosok = DB.SQLExec("SELECT factucom FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo=" + DB.SQLString(tcEmpresa) + " ", ref tableFactura);
                    DB.SQLCommit();
                }
                catch (Exception Ex)
                {
                    // On an exception the error is handed to DB.Registrar_Error and DB.SQLRollback
                    // is called. The check below then decides from the flags and rows left at that
                    // point.
                    DB.Registrar_Error(Ex);
                    DB.SQLRollback();
                }

                // A failed update, a failed read or a missing company row yields an empty string.
                // bEncontrado is set to true here only so that the loop ends.
                if (!bProcesoOk || !datosok || tableFactura.Rows.Count == 0)
                {
                    Factura = string.Empty;
                    bEncontrado = true;
                }
                else
                {
                    Factura = Convert.ToString(tableFactura.Rows[0]["factucom"]);
                    // An existing purchase invoice with this number sets bEncontrado to false, so
                    // the loop runs again and increments once more.
                    bEncontrado = !_Existe_Factura_Compra(tcEmpresa, Factura, "", false);
                }

                // A new table for each pass keeps rows from the previous read out of the next
                // check.
                tableFactura = new DataTable();
                iposicion++;
            }
            while (!bEncontrado && iposicion <= 50);

            // After 51 numbers that all already exist, the caller gets an empty string. The stored
            // counter keeps every increment made by the loop.
            if (!bEncontrado && iposicion > 50)
            {
                Factura = string.Empty;
            }
            return Factura;
        }

        /// <summary>
        /// Resta 1 al número de facturacompra si el actual en la tabla es el 
        /// numero pasado como argumento.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcNumero"></param>
        public static bool _Resta_Numero_Factura_Compra(string tcEmpresa, string tcNumero)
        {
            // With purchase numbering off, there is nothing to give back, so the method reports
            // success. This differs from _Suma_Numero_Factura_Compra, which returns an empty
            // string in the same case.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom")))
            {
                return true;
            }
            bool bProcesoOk = false;
            DataTable tableFactura = new DataTable();
            string Query = string.Empty;

            bProcesoOk = DB.SQLExec("SELECT factucom FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo=" + DB.SQLString(tcEmpresa) + " ", ref tableFactura);
            Query = "UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET  factucom = factucom - 1, modified = " + DB.SQLString(System.DateTime.Now) + " WHERE codigo= " + DB.SQLString(tcEmpresa) + " ";

            // The counter goes down only when the stored value, trimmed, equals tcNumero, trimmed.
            // For example, stored "124" and tcNumero " 124" decrement the counter to 123. A stored
            // "125" leaves it unchanged, and the method returns true from the SELECT.
            if (bProcesoOk && tableFactura.Rows.Count > 0)
            {
                if (Convert.ToString(tableFactura.Rows[0]["factucom"]).Trim() == tcNumero.Trim())
                {
                    bProcesoOk = DB.SQLExec(Query);
                }
            }
            return bProcesoOk;
        }

        public static bool _TipoIvaExento(string tcTipoIva)
        {
            if (String.IsNullOrWhiteSpace(tcTipoIva))
                { return false; }
            // A blank code returns false. Otherwise the EXENTO column of the TIPO_IVA row whose
            // CODIGO matches is converted to bool.
            return Convert.ToBoolean(DB.SQLValor("TIPO_IVA", "CODIGO", Convert.ToString(tcTipoIva), "EXENTO", "GESTION"));
        }

        public static DataTable _TiposIVA()
        {
            DataTable dtTabla = new DataTable();
            // The columns are aliased to servicio, nosujeto and igic so callers read those names.
            // The table is returned whether or not the SELECT succeeded.
            DB.SQLExec("SELECT codigo, inmovil AS servicio, exento AS nosujeto, tipo AS igic, iva " + Environment.NewLine + " FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + "", ref dtTabla);
            return dtTabla;
        }

        /// <summary>
        /// Calcula la fecha de vencimiento del cliente o proveedor de acuerdo con el cauculo informado.
        /// </summary>
        /// <param name="tdDiaVencim"></param>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static DateTime _Donar_Vencim(DateTime tdDiaVencim, string tcCodigo)
        {
            // The due date is moved to the entity's payment days within its month. With days 5 and
            // 20, a due day of 10 gives day 20, a due day of 25 gives day 5 of the next month, and
            // a due day of 3 gives day 5.
            DateTime vDevuelve;
            DateTime vComparacion1;
            DateTime vComparacion2;
            DateTime vHoy = DateTime.Today;
            // A blank code returns today's date without loading any client or supplier.
            if (string.IsNullOrWhiteSpace(tcCodigo))
            {
                return ValidSqlDateTime(vHoy);
            }

            // Any code that _Es_Cliente rejects has its payment days loaded as a supplier.
            bool bEsCliente = FUNCTIONS._Es_Cliente(tcCodigo);
            int vDiaPago1 = 0, vDiaPago2 = 0;
            int vMes = tdDiaVencim.Month;
            int vAnyo = tdDiaVencim.Year;

            if (bEsCliente)
            {
                Cliente vClien = new Cliente(tcCodigo);
                vDiaPago1 = vClien._DiaPago1;
                vDiaPago2 = vClien._DiaPago2;
            }
            else
            {
                Proveedor vCliPro = new Proveedor(tcCodigo);
                vDiaPago1 = vCliPro._DiaPago1;
                vDiaPago2 = vCliPro._DiaPago2;
            }

            // A payment day of 0 means that day is not set. FechaValida clamps a set day to the
            // length of the due month.
            if (vDiaPago1 != 0)
            {
                vComparacion1 = FechaValida(vAnyo, vMes, vDiaPago1);
            }
            else
            {
                vComparacion1 = tdDiaVencim;
            }
            if (vDiaPago2 != 0)
            {
                vComparacion2 = FechaValida(vAnyo, vMes, vDiaPago2);
            }
            else
            {
                vComparacion2 = tdDiaVencim;
            }

            if (vDiaPago1 != 0 && vDiaPago2 != 0)
            {
                // These comparisons assume the first payment day falls before the second in the
                // month.
                if (tdDiaVencim > vComparacion1 && tdDiaVencim <= vComparacion2)
                {
                    return ValidSqlDateTime(vComparacion2);
                }
                else if (tdDiaVencim > vComparacion1 && tdDiaVencim > vComparacion2)
                {
                    return ValidSqlDateTime(vComparacion1.AddMonths(1));
                }
                else if (tdDiaVencim <= vComparacion1)
                {
                    return ValidSqlDateTime(vComparacion1);
                }
            }
            else if (vDiaPago1 != 0 && vDiaPago2 == 0)
            {
                // With a single payment day of 15, a due day of 20 moves to day 15 of the next
                // month. A due day of 10 stays in the same month on day 15.
                if (tdDiaVencim > vComparacion1)
                {
                    return vComparacion1.AddMonths(1);
                }
                else if (tdDiaVencim <= vComparacion1)
                {
                    return ValidSqlDateTime(vComparacion1);
                }
            }
            else if (vDiaPago1 == 0 && vDiaPago2 == 0)
            {
                return ValidSqlDateTime(tdDiaVencim);
            }

            // Reached when only the second payment day is set, because none of the branches above
            // match that combination.
            return ValidSqlDateTime(vHoy);
        }

        /// <summary>
        /// Dates inside the range shown are returned unchanged. Any other date keeps its month and
        /// day, moves to the current year, and gains one day. For example, month 6, day 15 of an
        /// out-of-range year becomes month 6, day 16 of this year.
        /// </summary>
        private static DateTime ValidSqlDateTime(DateTime date)
        {
            if (date >= new DateTime(1900, 1, 1)
                && date <= new DateTime(2079, 6, 6))
                return date;

            var dateTo = DateTime.Today;
            dateTo = new DateTime(dateTo.Year, date.Month, date.Day);
            return dateTo.AddDays(1);
        }

        /// <summary>
        /// Days 29 to 31 in February become 29 when the year divides by 4, and 28 otherwise. In
        /// other months the day is capped at the month's length, so day 31 in a 30-day month gives
        /// day 30.
        /// </summary>
        private static DateTime FechaValida(int tnAnyo, int tnMes, int tnDia)
        {
            DateTime vFecha = DateTime.Today;

            if ((tnDia == 29 ||
                tnDia == 30 ||
                tnDia == 31) &&
                tnMes == 2)
            {
                bool bEsBisiesto = tnAnyo % 4 == 0;

                vFecha = new DateTime(tnAnyo, tnMes, bEsBisiesto ? 29 : 28);
            }
            else
            {
                vFecha = new DateTime(tnAnyo, tnMes, Math.Min(tnDia, DateTime.DaysInMonth(tnAnyo, tnMes)));
            }

            return vFecha;
        }

        /// <summary>
        /// Obtener numero de orden de factura de compra
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcCuenta"></param>
        /// <param name="tcFactura"></param>
        public static int _Obtener_NumOrden_FraCompra(string tcEmpresa, string tcCuenta, string tcFactura)
        {
            int vOrden = 0;
            DataTable dtOrden = new DataTable();

            // The number is left-padded with spaces to the configured purchase-invoice length so
            // that it matches numfra as stored. For example, with a length of 10, "123" becomes
            // seven spaces followed by "123".
            int nLongNumFra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            string szNumeroFra = tcFactura.Trim().PadLeft(nLongNumFra);

            DB.SQLExec("select orden from " + DB.SQLDatabase("gestion", "ivasopor") + " where empresa="
                + DB.SQLString(tcEmpresa) + " and cuenta=" + DB.SQLString(tcCuenta) + " and numfra=" + DB.SQLString(szNumeroFra), ref dtOrden);

            // The orden of the first matching row is returned. When no row matches, the result is
            // 0.
            if (dtOrden.Rows.Count > 0)
            {
                vOrden = Convert.ToInt32(dtOrden.Rows[0]["orden"]);
            }

            return vOrden;
        }

        /// <summary>
        /// Obtiene el total de cada factura de compra del proveedor en la fecha indicada
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcProveedor">Proveedor</param>
        public static DataTable _FacturasCompra_Prov_FechaFra(string tcEmpresa, string tcProveedor, DateTime tdFechaFac)
        {
            DataTable dtFacturasTotales = new DataTable();
            // Gives one row per invoice number, totalling bimpo, iva and recargo across all of
            // that invoice's rows for the proveedor on that date.
            _oBaseDA.SQLExec("select empresa,cuenta,numfra, sum(bimpo+iva+recargo) as totalfac from "
                + DB.SQLDatabase("gestion", "ivasopor")
                + " where empresa="
                + DB.SQLString(tcEmpresa) + " and cuenta=" + DB.SQLString(tcProveedor) + " and fecha=" + DB.SQLString(tdFechaFac) + " group by empresa,cuenta,numfra", ref dtFacturasTotales);

            return dtFacturasTotales;
        }

        /// <summary>
        /// This and most of the predicates below check whether the code starts with the first three
        /// characters of the named global value.
        /// </summary>
        public static bool _EsBanco(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_banco");
        }

        public static bool _EsTesoreria(string tcCodigo)
        {
            // Uses only two characters of the same global value as _EsBanco, so it matches a wider
            // set of codes.
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_banco", 2);
        }

        public static bool _EsAnticipoCliente(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctaent");
        }

        public static bool _EsAnticipoProveedor(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctaentp");
        }

        public static bool _EsUnaDeuda(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_efec_dto", 2);
        }

        /// <summary>
        /// No consulto la global pues en cada AEAT se pueden designar distintas cuentas 
        /// (servicios exteriores) para un impuesto concreto. Por ello, consulto directamente.
        /// </summary>
        public static bool _EsGastoServiciosExteriores(string tcCodigo)
        {
            return tcCodigo.StartsWith("62");
        }

        public static bool _EsInmovilizado(string tcCodigo)
        {
            System.Data.DataTable dtDatos = new System.Data.DataTable();

            // Codes shorter than three characters skip the lookup, leave the table empty, and
            // return false. Otherwise the three-character prefix must be a nivel3 row with
            // amortiza true.
            if (tcCodigo.Length >= 3)
            {
                DB.SQLExec("select codigo from " + DB.SQLDatabase("nivel3") + " where amortiza = " + DB.SQLTrue() + " and codigo = " + DB.SQLString(tcCodigo.Substring(0, 3)), ref dtDatos);
            }

            return (dtDatos != null && dtDatos.Rows.Count > 0);
        }

        public static bool _EsCuentaFinancieraNoBancaria(string tcCodigo)
        {
            return tcCodigo.StartsWith("55");
        }

        public static bool _EsAcreedor(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_acreed");
        }

        public static bool _EsTrabajador(string tcCodigo)
        {
            // Workers are matched on two digits by default, while anticipos to workers use three.
            return _EsTrabajador(tcCodigo, 2);
        }

        public static bool _EsTrabajador(string tcCodigo, int tnDigitos)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_remupenpag", tnDigitos);
        }

        public static bool _EsDeudaCortoLargoPlazo(string tcCodigo)
        {
            return EW_GLOBAL._GetCuentasPrevisiones(tcCodigo);
        }

        public static bool _EsAnticipoTrabajador(string tcCodigo)
        {
            return _EsAnticipoTrabajador(tcCodigo, 3);
        }

        public static bool _EsAnticipoTrabajador(string tcCodigo, int tnDigitos)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_anticiprem", tnDigitos);
        }

        public static bool _EsSueldoSalario(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctasueldo");
        }

        public static bool _EsSueldoSalario(string tcCodigo, int tnDigitos)
        {
            // With 0 digits the prefix would be an empty string, which every code starts with, so
            // every code would match. A negative count would make Substring throw. The guard
            // rejects both.
            if (tnDigitos < 1)
                return false;

            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctasueldo", tnDigitos);
        }

        public static bool _EsDevolucionCompras(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctadevoluc");
        }

        public static bool _EsDevolucionCompras(string tcCodigo, int tnDigitos)
        {
            if (tnDigitos < 1)
                return false;

            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctadevoluc", tnDigitos);
        }

        public static bool _EsRappelCompras(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctarappelc");
        }

        public static bool _EsRappelCompras(string tcCodigo, int tnDigitos)
        {
            if (tnDigitos < 1)
                return false;

            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctarappelc", tnDigitos);
        }

        public static bool _EsDevolucionVentas(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctadevoluv");
        }

        public static bool _EsDevolucionVentas(string tcCodigo, int tnDigitos)
        {
            if (tnDigitos < 1)
                return false;

            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctadevoluv", tnDigitos);
        }

        public static bool _EsRappelVentas(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctarappelv");
        }

        public static bool _EsRappelVentas(string tcCodigo, int tnDigitos)
        {
            if (tnDigitos < 1)
                return false;

            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctarappelv", tnDigitos);
        }

        public static bool _EsPortesVentas(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_portesven");
        }

        public static bool _EsPortesVentas(string tcCodigo, int tnDigitos)
        {
            if (tnDigitos < 1)
                return false;

            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_portesven", tnDigitos);
        }

        public static bool _EsPortesCompras(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_portescom");
        }

        public static bool _EsPortesCompras(string tcCodigo, int tnDigitos)
        {
            if (tnDigitos < 1)
                return false;

            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_portescom", tnDigitos);
        }

        public static bool _EsDtoPPCompras(string tcCodigo)
        {
            return _EsDtoPPCompras(tcCodigo, 3);
        }

        public static bool _EsDtoPPCompras(string tcCodigo, int tnDigitos)
        {
            if (tnDigitos < 1)
                return false;

            // If the wc_cdtos global value is itself a purchase account under wc_compra, the
            // comparison length becomes the configured wn_digitos field length. Otherwise the
            // given tnDigitos is used.
            if (_EsCompra(Convert.ToString(EW_GLOBAL._GetVariable("wc_cdtos"))))
            {
                tnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            }

            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_cdtos", tnDigitos);
        }

        public static bool _EsDtoPPVentas(string tcCodigo)
        {
            return _EsDtoPPVentas(tcCodigo, 3);
        }

        public static bool _EsDtoPPVentas(string tcCodigo, int tnDigitos)
        {
            if (tnDigitos < 1)
                return false;

            if (_EsVenta(Convert.ToString(EW_GLOBAL._GetVariable("wc_vdtos"))))
            {
                tnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            }

            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_vdtos", tnDigitos);
        }

        public static bool _EsCompra(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_compra");
        }

        public static bool _EsCompra(string tcCodigo, int tnDigitos)
        {
            if (tnDigitos < 1)
                return false;

            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_compra", tnDigitos);
        }

        public static bool _EsVenta(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_venta");
        }

        public static bool _EsRecargoFinanciero(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_recfinan");
        }

        public static bool _EsVenta(string tcCodigo, int tnDigitos)
        {
            if (tnDigitos < 1)
                return false;

            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_venta", tnDigitos);
        }

        public static bool _EsDescuentoVenta(string tcCodigo)
        {
            // Always compares on the wn_digitos length, whereas _EsDtoPPVentas switches to that
            // length only when wc_vdtos is a sales account.
            int tnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_vdtos", tnDigitos);
        }

        public static bool _EsDescuentoCompra(string tcCodigo)
        {
            int tnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_cdtos", tnDigitos);
        }

        public static bool _EsDescuentoCpraVta(string tcCodigo)
        {
            return _EsDescuentoCompra(tcCodigo) || _EsDescuentoVenta(tcCodigo);
        }

        public static bool _EsRetencion(string tcCodigo)
        {
            return _EsRetencionSoportada(tcCodigo) || _EsRetencionRepercutida(tcCodigo);
        }

        /// <summary>
        /// Es una retención en linea 
        /// de facturación (repercutida)
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        public static bool _EsRetencionSoportada(string tcCodigo)
        {
            // Both retention predicates compare four characters instead of the default three.
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_retsopor", 4);
        }

        /// <summary>
        /// Es una retención que repercute el cliente.
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        public static bool _EsRetencionRepercutida(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_retreper", 4);
        }

        public static bool _EsEnvasesDeCompra(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_envcompras");
        }

        public static bool _EsEnvasesDeVenta(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_envventas");
        }

        public static bool _EsCuentaDeEnvases(string tcCodigo)
        {
            return _EsEnvasesDeCompra(tcCodigo) || _EsEnvasesDeVenta(tcCodigo);
        }

        public static bool _EsSuplido(string tcCodigo)
        {
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_ctasuplidos");
        }

        public static bool _EsCliProConRecargoEquivalencia(string tcCliPro)
        {
            bool bRecargoEquivalenciaActivado = false;
            // The client test runs first, so a code that passes both tests is read as a client.
            // Each entity is disposed right after its _Recargo value is read.
            if (_EsCliente(tcCliPro))
            {
                Cliente client = new Cliente
                {
                    _Codigo = tcCliPro
                };

                bRecargoEquivalenciaActivado = client._Recargo;
                client.Dispose();
            }
            else if (_EsProveedor(tcCliPro))
            {
                Proveedor prov = new Proveedor
                {
                    _Codigo = tcCliPro
                };

                bRecargoEquivalenciaActivado = prov._Recargo;
                prov.Dispose();
            }
            return bRecargoEquivalenciaActivado;
        }

        public static bool _EsCliente(string tcCodigo)
        {
            if (!string.IsNullOrWhiteSpace(tcCodigo))
            {
                // Global prefixes, compared on three characters, are tried first. A match on
                // either the client or the deudor prefix is enough.
                if (CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_cliente")
                    || CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_deudor"))
                {
                    return true;
                }

                // ver el nivel3
                if (tcCodigo.TrimEnd().Length >= 3)
                {
                    bool vbEsCliente = false;
                    if (Nivel3Cliente != null)
                    {
                        vbEsCliente = Nivel3Cliente.ContainsKey(tcCodigo.Substring(0, 3));
                    }
                    else
                    {
                        vbEsCliente = Convert.ToBoolean(DB.SQLValor("NIVEL3", "CODIGO", tcCodigo.Substring(0, 3), "CLIENTE"));
                    }
                    return vbEsCliente;
                }
                else if (tcCodigo.Trim().Length == 2)
                {
                    // VS19-11331 ... wc_cliente y comprar-vender en los documentos de cobro son de 2 caracteres...
                    if (CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_cliente", 2)
                        || CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_deudor", 2))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Compara el codigo pasado como argumento con la clave de la global que se pasa como clave, a ver si coinciden.
        /// </summary>
        /// <param name="tcCandidato">Número de cuenta por el que se desea iniciar la consulta.</param>
        /// <param name="tcNombreVariable">Clave de la global a utilizar.</param>
        /// <param name="tnDigitos">Número de dígitos sobre los que se quiere hacer la comparación.</param>
        /// <returns></returns>
        private static bool CompararPrefijoConClaveDeLaGlobal(string tcCandidato, string tcNombreVariable, int tnDigitos = 3)
        {
            bool vbCoincide = false;
            // Convert.ToString turns a null value into an empty string, which then fails the
            // length test. tcCandidato must not be null once the length test passes. For example,
            // a global "4300000" with 3 digits gives the prefix "430", which matches the code
            // "430001".
            string vcValor = Convert.ToString(EW_GLOBAL._GetVariable(tcNombreVariable.TrimEnd(), ""));
            if (vcValor.Length >= tnDigitos &&
                tcCandidato.StartsWith(vcValor.Substring(0, tnDigitos)))
            {
                vbCoincide = true;
            }
            return vbCoincide;
        }

        public static bool _EsProveedor(string tcCodigo)
        {
            if (!String.IsNullOrWhiteSpace(tcCodigo))
            {
                // Mirrors _EsCliente, using the proveed and acreed prefixes, the Nivel3Proveedor
                // cache and the PROVEEDOR column.
                if (CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_proveed")
                    || CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_acreed"))
                {
                    return true;
                }

                //ver el nivel3
                if (tcCodigo.TrimEnd().Length >= 3)
                {
                    bool vbEsProveedor = false;
                    if (Nivel3Proveedor != null)
                    {
                        vbEsProveedor = Nivel3Proveedor.ContainsKey(tcCodigo.Substring(0, 3));
                    }
                    else
                    {
                        vbEsProveedor = Convert.ToBoolean(DB.SQLValor("NIVEL3", "CODIGO", tcCodigo.Substring(0, 3), "PROVEEDOR"));
                    }
                    return vbEsProveedor;
                }
                else if (tcCodigo.Trim().Length == 2)
                {
                    // VS19-11331 ... wc_proveed y comprar-vender en los documentos de pago son de 2 caracteres...
                    if (CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_proveed", 2)
                        || CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_acreed", 2))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool _EsBancoCajaDivisa(string tcCodigoNivel3)
        {
            if (String.IsNullOrWhiteSpace(tcCodigoNivel3))
                return false;

            // This is an exact match against three fixed three-character codes, so only a nivel3
            // code can match, never a longer account code.
            List<string> lstTesoreria = new List<string> { "571", "573", "575" };
            return lstTesoreria.Contains(tcCodigoNivel3);
        }

        public static System.Data.DataTable _ObtenerDataTableEntidadesBancarias()
        {
            System.Data.DataTable dtTabla = new System.Data.DataTable();
            // Returns every entidad row with the five listed columns, and an empty table if the
            // SELECT fails.
            DB.SQLExec("select codigo, nombre, informe, cartapag, tipo_imp_pagare from " + DB.SQLDatabase("gestion", "entidad"), ref dtTabla);
            return dtTabla;
        }

        /// <summary>
        /// Buca la entidad bancaria asociada a la cuenta contable de un banco.
        /// </summary>
        /// <param name="tcCuentaContableBanco"></param>
        /// <returns></returns>
        public static string _ObtenerEntidadCtaContableBanco(string tcCuentaContableBanco)
        {
            // Reads the ctabanco column of the first row, or returns an empty string when no bank
            // matches the account.
            DataTable dtcEntidad = _ObtenerDatosEntidadCtaContableBanco(tcCuentaContableBanco);

            if (dtcEntidad.Rows.Count > 0)
            {
                return Convert.ToString(dtcEntidad.Rows[0]["ctabanco"]);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Buca la entidad bancaria asociada a la cuenta contable de un banco.
        /// </summary>
        /// <param name="tcCuentaContableBanco"></param>
        /// <returns></returns>
        public static DataTable _ObtenerDatosEntidadCtaContableBanco(string tcCuentaContableBanco)
        {
            DataTable dtcEntidad = new DataTable();
            // Joins each bank to the entity whose CODIGO equals the bank's ctabanco, filters by
            // the bank's ledger account, and adds the bank's own code as codbanco.
            DB.SQLExec(@"SELECT en.*, b.codigo as codbanco FROM " + DB.SQLDatabase("GESTION", "ENTIDAD") +
                " en INNER JOIN " + DB.SQLDatabase("GESTION", "BANCOS") + " b ON b.ctabanco = en.CODIGO " +
                "WHERE b.CUENTA = " + DB.SQLString(tcCuentaContableBanco) + " ", ref dtcEntidad);
            return dtcEntidad;
        }
    }
}
