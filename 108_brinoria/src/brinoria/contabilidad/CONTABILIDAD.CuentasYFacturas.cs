using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.enumerations;
using brinoria.functions;
using System;
using System.Data;
using System.Collections.Generic;
using brinoria.ewbase.DataAccess.Interfaz;

namespace brinoria.contabilidad
{
    public partial class CONTABILIDAD
    {
        /// <summary>
        /// Devuelve un valor que indica si una remesa existe.
        /// </summary>
        /// <param name="numero">El numero de la remesa.</param>
        public static bool _ExisteRemesaPago(int numero)
        {
            // Zero is never a valid remittance number, so no query is made.
            if (numero == 0)
            {
                return false;
            }
            var where = new string[] { "empresa", "numero" };
            object[] values = new object[]
            {
                EW_GLOBAL._Empresa._Codigo,
                numero
            };
            // The lookup filters by the current company and number in the gestion database. Any
            // nonzero numero returned means the remittance exists.
            return Convert.ToInt32(DB.SQLValor("remesapa", where, values, "numero", "gestion")) != 0;
        }

        /// <summary>
        /// Decides whether the VAT pro-rata applies to an invoice entry dated
        /// tdFechaAsientoFactura. It reads the on/off flag, the removal flag, the date window and
        /// the percentage from global variables.
        /// </summary>
        public static Boolean _ProrrataAplicar(DateTime tdFechaAsientoFactura)
        {

            Boolean rbResultado = false;

            Boolean lbAplicable = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            Boolean lbBaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_baja"));
            DateTime? ldtDesde = (DateTime?)EW_GLOBAL._GetVariable("wd_prorrata_fini");
            DateTime? ldtHasta = (DateTime?)EW_GLOBAL._GetVariable("wd_prorrata_ffin");
            decimal lnPorcen = Convert.ToDecimal(EW_GLOBAL._GetVariable("wn_prorrata_porcen"));

            if (lbAplicable)
            {

                // When the pro-rata has been removed, it applies only inside the window: from the
                // start date inclusive up to the end date exclusive. A missing bound is treated as
                // open on that side, and with neither bound it never applies.
                if (lbBaja)
                {

                    if (ldtDesde.HasValue && ldtHasta.HasValue)
                        rbResultado = (tdFechaAsientoFactura >= ldtDesde) && (tdFechaAsientoFactura < ldtHasta);
                    else if (!ldtDesde.HasValue && ldtHasta.HasValue)
                        rbResultado = (tdFechaAsientoFactura < ldtHasta);
                    else if (ldtDesde.HasValue && !ldtHasta.HasValue)
                        rbResultado = (tdFechaAsientoFactura >= ldtDesde);
                    else
                        rbResultado = false;


                }
                else
                {

                    //--- alta


                    if (ldtDesde.HasValue)
                        rbResultado = (tdFechaAsientoFactura >= ldtDesde);
                    else
                        rbResultado = true;


                }
            }
            else
                rbResultado = false;

            //es del 0% al 99,99 %
            if (rbResultado)
                if (lnPorcen >= 100m)
                    rbResultado = false;


            return (rbResultado);

        }

        /// <summary>
        /// Indica si la cuenta del suplido es válida en función de su código de cuenta.
        /// </summary>
        /// <param name="tcCuenta">Código de cuenta contable.</param>
        public static bool _EsCuentaSuplidosPermitida(string tcCuenta)
        {
            bool lbResultado = true;
            // Accounts that are empty or shorter than the configured digit count are not rejected.
            if (string.IsNullOrWhiteSpace(tcCuenta) || tcCuenta.Length < Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)))
            {
                return true;
            }
            #region Se consideran cuentas no permitidas las siguientes
            // A full-length account is refused when its first three characters match any of these
            // configured accounts. Configured accounts that are blank or not exactly full length
            // are ignored.
            foreach (string lcCuenta in new List<string>() { "wc_cliente",
                                                             "wc_deudor",
                                                             "wc_proveed",
                                                             "wc_acreed",
                                                             "wc_ivasop",
                                                             "wc_ivarep",
                                                             "wc_retsopor",
                                                             "wc_retreper",
                                                             "wc_remupenpag"
            })
            {
                string lccuenta = Convert.ToString(EW_GLOBAL._GetVariable(lcCuenta));
                if (!string.IsNullOrWhiteSpace(lccuenta) && lccuenta.Trim().Length == Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)) && tcCuenta.Substring(0, 3) == lccuenta.Substring(0, 3))
                {
                    lbResultado = false;
                    break;
                }
            }
            #endregion
            return lbResultado;
        }

        /// <summary>
        /// Lists the bank codes and names tied to a ledger account, optionally leaving one bank
        /// code out. A blank account returns an empty table with no columns.
        /// </summary>
        public static DataTable _CuentasBancariasConCuentaContable(string tcCuentaContable, string tcCuentaBancariaExcept = "")
        {
            DataTable ltResultado = new DataTable();
            if (string.IsNullOrWhiteSpace(tcCuentaContable))
            {
                return ltResultado;
            }
            DB.SQLExec($"select codigo, nombre from {DB.SQLDatabase("gestion", "bancos")} where cuenta = {DB.SQLString(tcCuentaContable)} {(!string.IsNullOrWhiteSpace(tcCuentaBancariaExcept) ? $" and codigo != {DB.SQLString(tcCuentaBancariaExcept)}" : "")}", ref ltResultado);
            return ltResultado;
        }

        /// <summary>
        /// Genera un Asiento con todas las Diferencias de Cambio de la Lista del IGeneradorLineaAsientos.
        /// </summary>
        /// <param name="toList">Lista de IGeneradorLineaAsientos</param>
        public static Asientos _AsientoDiferenciasCambio(List<IAsientosPrevisionesGeneradorLinea> toList)
        {
            return _AsientoDiferenciasCambio(toList, OrigenEjecucionProcesoDiferenciasCambio.Normal);
        }
        /// <summary>
        /// Genera un Asiento con todas las Diferencias de Cambio de la Lista del IGeneradorLineaAsientos.
        /// </summary>
        /// <param name="toList">Lista de IGeneradorLineaAsientos</param>
        /// <param name="toOrigen">Origen del Proceso de Ejecución de Diferencias de Cambio</param>
        public static Asientos _AsientoDiferenciasCambio(List<IAsientosPrevisionesGeneradorLinea> toList, OrigenEjecucionProcesoDiferenciasCambio toOrigen)
        {
            string lcDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            int lnLinea = 1;
            decimal lnDiferencia, lnDiferenciaCambioPrevision;
            string lcCuentaAsiento, lcCuentaDifPosCam, lcCuentaDifNegCam, lcCuentaDH = string.Empty, lcCuentaDiferencias = string.Empty;
            AsientoTipoMov lnTipoMov = AsientoTipoMov.Todos;
            Asientos lo_Asiento = new Asientos()
            {
                _Divisa = lcDivisa
            };
            lcDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            lcCuentaDifPosCam = Convert.ToString(EW_GLOBAL._GetVariable("wc_difposcam"));
            lcCuentaDifNegCam = Convert.ToString(EW_GLOBAL._GetVariable("wc_difnegcam"));
            lcCuentaAsiento = "";

            foreach (IAsientosPrevisionesGeneradorLinea lo_Linea in toList)
            {
                if (lo_Linea._CambioPrevision != lo_Linea._Cambio)
                {
                    IAsientosLinea lo_AsientoLineaDebe = new AsientosLinea(lo_Asiento, null);
                    IAsientosLinea lo_AsientoLineaHaber = new AsientosLinea(lo_Asiento, null);
                    string lcDefinicion = "";
                    if (!string.IsNullOrWhiteSpace(lo_Linea._DefinicionAsiento))
                    {
                        lcDefinicion = lo_Linea._DefinicionAsiento;
                    }
                    else
                    {
                        // Without an explicit definition, the text is built from the invoice and
                        // order number, for example "DIFERENCIAS DE CAMBIO FRA. A123/4".
                        lcDefinicion = "DIFERENCIAS DE CAMBIO";
                        lcDefinicion += string.Format(" FRA. {0}/{1}",
                            lo_Linea._Factura.Trim(), lo_Linea._Orden_Numereb);
                    }
                    // Both amounts convert the same delivery into the company currency, once at
                    // the actual rate and once at the forecast rate. If they give 950 and 900, the
                    // difference is 50. A positive value means the actual rate yields more company
                    // currency.
                    decimal lnImporteDivisaEmpresa = Divisa._Convertir_Importe_Moneda(lo_Linea._Entrega, lo_Linea._Divisa, lcDivisa, lo_Linea._Cambio, 0);
                    lnDiferenciaCambioPrevision = Divisa._Convertir_Importe_Moneda(lo_Linea._Entrega, lo_Linea._Divisa, lcDivisa, lo_Linea._CambioPrevision, 0);
                    lnDiferencia = lnImporteDivisaEmpresa - lnDiferenciaCambioPrevision;
                    // Amounts are already in the company currency, so both lines use rate 1.
                    lo_AsientoLineaDebe._Cambio = lo_AsientoLineaHaber._Cambio = 1;
                    ObtenerCuentasCambio(lo_Linea._Divisa, lcCuentaDifPosCam, lcCuentaDifNegCam, ref lcCuentaDiferencias,ref lcCuentaDH);
                    // For collections, a positive difference debits the line's own account and
                    // credits the account returned in lcCuentaDiferencias. A negative difference
                    // is made positive and posted the other way round against lcCuentaDH. The
                    // variable names Debe and Haber do not match the side they end up on.
                    if (lo_Linea is AsientosCobrosGeneradorLinea)
                    {
                        if (lnDiferencia > 0)
                        {
                            lcCuentaAsiento = lcCuentaDiferencias;
                            lo_AsientoLineaHaber._DebeDiv = lnDiferencia;
                            lo_AsientoLineaDebe._HaberDiv = lnDiferencia;
                        }
                        else
                        {
                            lcCuentaAsiento = lcCuentaDH;
                            lnDiferencia *= -1;
                            lo_AsientoLineaHaber._HaberDiv = lnDiferencia;
                            lo_AsientoLineaDebe._DebeDiv = lnDiferencia;
                        }
                        // The origin decides the movement type. A Normal run maps to the
                        // collection or payment difference type, and any other origin maps to
                        // the matching closing type.
                        lnTipoMov = toOrigen == OrigenEjecucionProcesoDiferenciasCambio.Normal ? AsientoTipoMov.DiferenciasCambioCobro : AsientoTipoMov.DiferenciasCambioCierreCobro;
                    }
                    else if (lo_Linea is AsientosPagosGeneradorLinea)
                    {
                        // Payments use the opposite sign from collections. Here a negative
                        // difference goes against lcCuentaDiferencias, after being turned
                        // positive, and any other value goes against lcCuentaDH. A zero difference
                        // with a rate change still posts two zero lines against lcCuentaDH.
                        if (lnDiferencia < 0)
                        {
                            lcCuentaAsiento = lcCuentaDiferencias;
                            lnDiferencia *= -1;
                            lo_AsientoLineaHaber._DebeDiv = lnDiferencia;
                            lo_AsientoLineaDebe._HaberDiv = lnDiferencia;
                        }
                        else
                        {
                            lcCuentaAsiento = lcCuentaDH;
                            lo_AsientoLineaHaber._HaberDiv = lnDiferencia;
                            lo_AsientoLineaDebe._DebeDiv = lnDiferencia;
                        }
                        lnTipoMov = toOrigen == OrigenEjecucionProcesoDiferenciasCambio.Normal ? AsientoTipoMov.DiferenciasCambioPago : AsientoTipoMov.DiferenciasCambioCierrePago;
                    }
                    lo_AsientoLineaHaber._Cuenta = lo_Linea._Cuenta;
                    lo_AsientoLineaHaber._Definicion = lcDefinicion;
                    // The line-account entry takes the lower number and the difference-account
                    // entry the next one. Each source line consumes two consecutive numbers: 1 and
                    // 2, then 3 and 4, and so on.
                    lo_AsientoLineaHaber._Linea = lnLinea++;
                    lo_AsientoLineaDebe._Cuenta = lcCuentaAsiento;
                    lo_AsientoLineaDebe._Definicion = lcDefinicion;
                    lo_AsientoLineaDebe._Linea = lnLinea++;
                    // The returned instance replaces the local one, so the reference below is
                    // written to the line the entry actually holds. Moving the reference
                    // assignment above these calls would set it on the objects built here instead.
                    lo_AsientoLineaDebe = lo_Asiento._AddLinea(lo_AsientoLineaDebe);
                    lo_AsientoLineaHaber = lo_Asiento._AddLinea(lo_AsientoLineaHaber);
                    if (!string.IsNullOrWhiteSpace(lo_Linea._Referencia))
                    {
                        lo_AsientoLineaHaber._Referencia = lo_AsientoLineaDebe._Referencia = lo_Linea._Referencia;
                    }
                }
            }
            // The movement type is whatever the last processed line set. A list mixing collections
            // and payments is labelled by its final differing line.
            lo_Asiento._Tipo_mov = Convert.ToInt32(lnTipoMov);
            return lo_Asiento;
        }

        /// <summary>
        /// Validación de si existen Facturas Posteriores a la fecha proporcionada para el máximo control de que las
        /// facturas no regularizadas con la fecha entrada.
        /// </summary>
        /// <param name="ldtFecha">Fecha límite de facturación</param>
        /// <param name="tcLetra">Serie de factura</param>
        /// <returns>True si detecta que existen facturas posteriores a la fecha proporcionada o False en caso contrario</returns>
        public static bool _Facturas_Posteriores_Fecha(DateTime ldtFecha, string tcLetra = "")
        {
            bool lbResultado = false;
            string gc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DataTable lt_factposteriores = new DataTable();
            //Modificamos esta consulta para tener en cuenta también facturas rectificativas de venta y no sólo 
            //facturas vencidas
            DB.SQLExec($@"select count(*) as total 
                          from {DB.SQLDatabase("gestion", "ivareper")} i 
                          where i.empresa={DB.SQLString(gc_empresa)} {(!string.IsNullOrWhiteSpace(tcLetra) ? $" and i.numfra like {DB.SQLString(tcLetra.Trim() + "%")} " : " ")}" +
                               $@" and i.comunitari={DB.SQLFalse()} 
                                  and i.fecha {FormatearComparacionFechaFiltroSQL(">", ldtFecha)} 
                          union 
                          select count(*) as total 
                          from {DB.SQLDatabase("gestion", "iva_exen")} ie 
                          where ie.empresa={DB.SQLString(gc_empresa)} {(!string.IsNullOrWhiteSpace(tcLetra) ? $" and ie.factura like {DB.SQLString(tcLetra.Trim() + "%")} " : " ")}" +
                               $@" and ie.tipo=2 
                                  and ie.fecha {FormatearComparacionFechaFiltroSQL(">", ldtFecha)}", ref lt_factposteriores);
            // The result is true when the counts summed across the returned rows are above zero.
            if (lt_factposteriores.Rows.Count > 0 && Convert.ToInt32(lt_factposteriores.Compute("Sum(total)", string.Empty)) > 0)
            {
                lbResultado = true;
            }
            return lbResultado;
        }

        /// <summary>
        /// Devuelve el tipo de cuenta.
        /// </summary>
        /// <param name="tcCuenta">Código de la cuenta a analizar.</param>
        /// <param name="tnDigitos">Número de caracteres que debe tenerse en cuenta al comparar, si no se especifica se toman los 3 primeros.</param>
        /// <returns>Tipo de la cuenta. que puede ser: cliente, proveedor, iva soportado, iva repercutido, suplido, o defecto en caso de no encontrarse. </returns>
        public static eTipoCuenta _Tipo_Cuenta(string tcCuenta, int tnDigitos = 0)
        {
            int lnLongComparacion;
            // A value of 0 means the default comparison on the first three characters.
            if (tnDigitos == 0)
            {
                lnLongComparacion = 3;
            }
            else
            {
                lnLongComparacion = tnDigitos;
            }
            // Accounts that are empty or shorter than the comparison length are Defecto. This also
            // protects every Substring below.
            if (string.IsNullOrWhiteSpace(tcCuenta) || tcCuenta.Length < lnLongComparacion)
            {
                return eTipoCuenta.Defecto;
            }

            string wc_IvaRep = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaRep"));
            string wc_IvaSop = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaSop"));
            string wc_retreper = Convert.ToString(EW_GLOBAL._GetVariable("wc_retreper"));
            string wc_retsopor = Convert.ToString(EW_GLOBAL._GetVariable("wc_retsopor"));
            string wc_ctasuplidos = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctasuplidos"));
            string lcCtaIvaSopND = Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsopnd"));
            string lcCtaIvaPDSND = Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsndpd"));
            
            // Order matters, because the first matching prefix wins. VAT output, VAT input, the
            // two non-deductible input VAT accounts, supplied-cost accounts, EOS, withholdings and
            // surcharges are tried in that sequence. A withholding account sharing its first three
            // characters with a VAT account is reported as VAT.
            if (wc_IvaRep.Length >= lnLongComparacion && tcCuenta.Substring(0, lnLongComparacion) == wc_IvaRep.Substring(0, lnLongComparacion))
            {
                return eTipoCuenta.IVARepercutido;
            }
            if (wc_IvaSop.Length >= lnLongComparacion && tcCuenta.Substring(0, lnLongComparacion) == wc_IvaSop.Substring(0, lnLongComparacion))
            {
                return eTipoCuenta.IVASoportado;
            }
            if (lcCtaIvaSopND.Length >= lnLongComparacion && tcCuenta.Substring(0, lnLongComparacion) == lcCtaIvaSopND.Substring(0, lnLongComparacion))
            {
                return eTipoCuenta.IVASoportado;
            }
            if (lcCtaIvaPDSND.Length >= lnLongComparacion && tcCuenta.Substring(0, lnLongComparacion) == lcCtaIvaPDSND.Substring(0, lnLongComparacion))
            {
                return eTipoCuenta.IVASoportado;
            }

            if (EW_GLOBAL._Empresa._TrabajaSuplidos && wc_ctasuplidos.Length >= lnLongComparacion
                && tcCuenta.Substring(0, lnLongComparacion) == wc_ctasuplidos.Substring(0, lnLongComparacion))
            {
                return eTipoCuenta.Suplido;
            }
            // EOS expense and income classes are matched on the first character only, regardless
            // of tnDigitos.
            if (EW_GLOBAL._Empresa._TrabajaEOS)
            {
                if (EW_GLOBAL._CtasGastosEOS.Contains(Convert.ToString(tcCuenta[0])))
                {
                    return eTipoCuenta.GastosEOS;
                }
                else if (EW_GLOBAL._CtasIngresosEOS.Contains(Convert.ToString(tcCuenta[0])))
                {
                    return eTipoCuenta.IngresosEOS;
                }
            }
            // Withholdings always compare four characters, whatever tnDigitos says, and need an
            // account at least four characters long.
            int lnRetenciones = 4;
            if (tcCuenta.Length >= lnRetenciones)
            {
                if (wc_retreper.Length >= lnRetenciones && tcCuenta.Substring(0, lnRetenciones) == wc_retreper.Substring(0, lnRetenciones))
                {
                    return eTipoCuenta.RetencionRepercutida;
                }
                if (wc_retsopor.Length >= lnRetenciones && tcCuenta.Substring(0, lnRetenciones) == wc_retsopor.Substring(0, lnRetenciones))
                {
                    return eTipoCuenta.RetencionSoportada;
                }
            }
            if (tcCuenta.Length >= lnLongComparacion)
            {
                string wc_recrep = Convert.ToString(EW_GLOBAL._GetVariable("wc_recrep"));
                if (wc_recrep.Length >= lnLongComparacion && tcCuenta.Substring(0, lnLongComparacion) == wc_recrep.Substring(0, lnLongComparacion))
                {
                    return eTipoCuenta.RecargoRepercutido;
                }
                string wc_recsop = Convert.ToString(EW_GLOBAL._GetVariable("wc_recsop"));
                if (wc_recsop.Length >= lnLongComparacion && tcCuenta.Substring(0, lnLongComparacion) == wc_recsop.Substring(0, lnLongComparacion))
                {
                    return eTipoCuenta.RecargoSoportado;
                }
            }
            return eTipoCuenta.Defecto;
        }
        /// <summary>
        /// Devuelve un valor que indica si la cuenta contable indicada es una cuenta
        /// de recargo de importe rehabilitado para IVA
        /// </summary>
        /// <param name="tcCuenta">La cuenta contable a analizar</param>
        public static bool _EsCuentaRecargoIva(string tcCuenta)
        {
            if (tcCuenta.Length < Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)))
            {
                return false;
            }

            // Only accounts classified as VAT input or unclassified can be surcharge accounts.
            if (_Tipo_Cuenta(tcCuenta) != eTipoCuenta.IVASoportado && _Tipo_Cuenta(tcCuenta) != eTipoCuenta.Defecto)
            {
                return false;
            }

            string wc_recrepcdev = Convert.ToString(EW_GLOBAL._GetVariable("wc_recrepcdev"));
            string wc_recsopcdev = Convert.ToString(EW_GLOBAL._GetVariable("wc_recsopcdev"));

            // StartsWith treats the given account as a prefix of the configured surcharge
            // accounts, so a shorter code matching their start is accepted.
            if (wc_recrepcdev.StartsWith(tcCuenta) || wc_recsopcdev.StartsWith(tcCuenta))
            {
                return true;
            }

            DataTable lt = new DataTable();

            // Otherwise the account counts when any VAT type uses it as one of its four surcharge
            // accounts. A failed query returns false.
            return
                DB.SQLExec(
                    $"SELECT COUNT(codigo) as CONTA FROM {DB.SQLDatabase("GESTION", "TIPO_IVA")} " +
                    $"WHERE cta_re_sop = {DB.SQLString(tcCuenta)} OR cta_re_rep = {DB.SQLString(tcCuenta)} " +
                    $"OR recsopcdev = {DB.SQLString(tcCuenta)} OR recrepcdev = {DB.SQLString(tcCuenta)}", ref lt)
                && lt.Rows.Count > 0 && Convert.ToInt32(lt.Rows[0]["CONTA"]) > 0;
        }

        public static bool _EsCuentaRECC(string tcCuenta)
        {
            if (tcCuenta.Length < Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)))
            {
                return false;
            }

            // As above, only VAT input or unclassified accounts are passed on to the RECC check.
            if (_Tipo_Cuenta(tcCuenta) != eTipoCuenta.IVASoportado && _Tipo_Cuenta(tcCuenta) != eTipoCuenta.Defecto)
            {
                return false;
            }

            return TipoIVA._EsCuentaRecc(tcCuenta);
        }

        /// <summary>
        /// Informa sobre si la factura es rectificativa o no dependiendo de la serie que se le
        /// proponga.
        /// </summary>
        /// <param name="tcFactura">El número de factura a evaluar si es o no rectificativa</param>
        /// <returns></returns>
        public static bool _EsFacturaVentaRectificativa(string tcFactura)
        {
            bool lbResultado = false;
            string lcFactRect = "R";
            string gc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            //Indicador de si trabaja con Serie de Factura Letra de Serie 
            if (tcFactura.Trim().Length < 10)
                lbResultado = tcFactura.Trim().Substring(0, 1) == lcFactRect;

            // With invoice series enabled, numbers longer than eight characters take their first
            // two characters as the series. The data layer then decides whether that series is
            // corrective.
            if (!lbResultado && Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact")) && tcFactura.Trim().Length > 8)
            {
                string lcSerie = tcFactura.Trim().Substring(0, 2);
                lbResultado = ContabilidadDA._EsSerieFacturaVentaRectificativa(lcSerie);
            }
            return lbResultado;
        }

        /// <summary>
        /// Obtener las series de facturas y un booleano que indica si son de carácter rectificativo o no.
        /// </summary>
        public static Dictionary<string, bool> _SeriesRectificativas()
        {
            Dictionary<string, bool> lt_resultados = new Dictionary<string, bool>();
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact")) || !Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact")))
                return lt_resultados;
            DataTable ltResult1 = new DataTable();
            string gc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // A series with a corrective model registered for the current company is always
            // corrective. Otherwise the letter's own fact_rect flag decides. When series are
            // disabled, the result is empty.
            if (DB.SQLExec($@"SELECT l.codigo, {DB.SQLIif($"m.letra != ''", DB.SQLTrue(), "l.fact_rect")} as rectificativa 
                              FROM {DB.SQLDatabase("comunes", "letras")} l 
                              LEFT JOIN {DB.SQLDatabase("gestion", "modrecti")} m ON m.letra = l.codigo AND m.empresa = {DB.SQLString(gc_empresa)}", ref ltResult1)
                && ltResult1.Rows.Count > 0)
                foreach (DataRow ldr_row in ltResult1.Rows)
                    lt_resultados.Add(Convert.ToString(ldr_row["codigo"]), Convert.ToBoolean(ldr_row["rectificativa"]));
            return lt_resultados;
        }
        

        /// <summary>
        /// Devuelve el resultado de buscar la factura
        /// </summary>
        /// <param name="tcEmpresa">Empresa a verificar</param>
        /// <param name="tcFactura">Factura a verificar</param>
        /// <param name="tcProveedor">Proveedor al que pertenece la factura</param>
        public static bool _Existe_Factura_Compra(string tcEmpresa, string tcFactura, string tcProveedor, bool tlFiltrarCuenta = true)
        {
            // When tlFiltrarCuenta is false the supplier is blanked, so the search ignores it.
            string lcProveedor = tlFiltrarCuenta ? tcProveedor : "";
            return !string.IsNullOrWhiteSpace(ConsultarCampoFacturaCompra("factura", tcEmpresa, tcFactura, lcProveedor, false));
        }

        /// <summary>
        /// Devuelve el resultado de buscar la factura
        /// </summary>
        /// <param name="tcEmpresa">Empresa a verificar</param>
        /// <param name="tcFactura">Factura a verificar</param>
        /// <param name="tcProveedor">Proveedor al que pertenece la factura</param>
        public static bool _Existe_Factura_Compra(string tcEmpresa, string tcFactura, string tcProveedor, bool tlFiltrarCuenta, bool tlExigirAsiCAlbCom)
        {
            string lcProveedor = tlFiltrarCuenta ? tcProveedor : "";
            return !string.IsNullOrWhiteSpace(ConsultarCampoFacturaCompra("factura", tcEmpresa, tcFactura, lcProveedor, tlExigirAsiCAlbCom));
        }

        /// <summary>
        /// Devuelve el resultado de buscar la factura
        /// </summary>
        /// <param name="tcEmpresa">Empresa a verificar</param>
        /// <param name="tcFactura">Factura a verificar</param>
        /// <param name="tlExigirAsiCAlbVen">Exigir asiento en los albaranes de la factura</param>
        public static bool _Existe_Factura_Venta(string tcEmpresa, string tcFactura, bool tlExigirAsiCAlbVen)
        {
            // Searches with no fiscal year and can require the delivery notes of the invoice to
            // carry an entry.
            return !string.IsNullOrWhiteSpace(ConsultarCampoFacturaVenta(out _, "factura", tcEmpresa, tcFactura, "", tlExigirAsiCAlbVen));
        }

        /// <summary>
        /// Devuelve el resultado de buscar la factura
        /// </summary>
        /// <param name="tcEmpresa">Empresa a verificar</param>
        /// <param name="tcFactura">Factura a verificar</param>
        /// <param name="tcEjercicio">Ejercicio</param>
        public static bool _Existe_Factura_Venta(string tcEmpresa, string tcFactura, string tcEjercicio = "")
        {
            return _Existe_Factura_Venta(out _, tcEmpresa, tcFactura, tcEjercicio);
        }

        /// <summary>
        /// Devuelve el resultado de buscar la factura
        /// </summary>
        /// <param name="tcMensaje">Mensaje devuelto por la consulta</param>
        /// <param name="tcEmpresa">Empresa a verificar</param>
        /// <param name="tcFactura">Factura a verificar</param>
        /// <param name="tcEjercicio">Ejercicio</param>
        public static bool _Existe_Factura_Venta(out string tcMensaje, string tcEmpresa, string tcFactura, string tcEjercicio = "")
        {
            return !string.IsNullOrWhiteSpace(ConsultarCampoFacturaVenta(out tcMensaje, "factura", tcEmpresa, tcFactura, tcEjercicio, false));
        }

        /// <summary>
        /// Devuelve el resultado de buscar la factura confirmada exista en C_Albven
        /// </summary>
        /// <param name="tcEmpresa">Empresa a verificar</param>
        /// <param name="tcFactura">Factura a verificar</param>
        /// <param name="tcEjercicio">Ejercicio</param>
        public static bool _Existen_Albaranes_factura_Venta(string tcEmpresa, string tcFactura, string tcEjercicio = "")
        {
            bool lbResultado = false;
            DataTable lodt_Datos = new DataTable();
            // An empty fiscal year falls back to the GESTION database.
            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = "GESTION";
            }
            if (DB.SQLExec("Select asi " + Environment.NewLine
                            + " From " + DB.SQLDatabase(tcEjercicio, "c_albven") + Environment.NewLine
                            + " Where empresa = " + DB.SQLString(tcEmpresa) + Environment.NewLine
                            + " and factura = " + DB.SQLString(tcFactura)
                            , ref lodt_Datos))
            {
                // Only the first delivery note found is checked. The result is true when it holds
                // a non-empty entry value, and a failed query leaves it false.
                lbResultado = lodt_Datos != null && lodt_Datos.Rows.Count > 0 ? !string.IsNullOrWhiteSpace(Convert.ToString(lodt_Datos.Rows[0]["asi"])) : false;
            }
            FUNCTIONS._DisposeDatatable(ref lodt_Datos);
            return (lbResultado);

        }
        /// <summary>
        /// Written from its callers: the comparison operator followed by the date as an SQL
        /// literal, for a date condition such as "i.fecha > '2024-01-31'".
        /// </summary>
        private static string FormatearComparacionFechaFiltroSQL(string tcOperador, DateTime tdFecha)
        {
            return tcOperador + " " + DB.SQLString(tdFecha.Date);
        }
    }
}
