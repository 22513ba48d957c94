using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.interficies;
using brinoria.articulo;



namespace brinoria.contabilidad
{
    public partial class CONTABILIDAD
    {
        public static IBaseDA _oBaseDA = new brinoria.ewbase.DataAccess.BaseDA();
        public static string _Error_Message = "";

        private const int DIGITOS_VALIDACION = 3;



        //ContabilidadBD
        //##################################################################################################################
        private static IContabilidadDA contabilidadDA = null;

        public static IContabilidadDA ContabilidadDA
        {
            get
            {
                // Created lazily on first use unless an instance was injected first through
                // Contabilidad_Inyection.
                if (contabilidadDA == null)
                {
                    contabilidadDA = new brinoria.ewbase.DataAccess.Clases.ContabilidadDA();
                }

                return contabilidadDA;
            }
        }

        /// <summary>
        /// tabla de las cuentas de clientes con nivel 3, basada en global variable
        /// cuidado con los métodos que lo utilizan, no se actualizan, en un particular solo se leen una vez.
        /// </summary>
        private static Dictionary<string, bool> Nivel3Cliente
        {
            get
            {
                //assumes that we call this means to call gen and grupos
                Nivel3Cuentas();

                object lo = EW_GLOBAL._GetVariable("wo_Nivel3Clientes");
                if (lo != null)
                    return (Dictionary<string, bool>)lo;
                return null;
            }
        }

        /// <summary>
        /// tabla de las cuentas de proveedores con nivel 3, basada en global variable
        /// cuidado con los métodos que lo utilizan, no se actualizan, en un particular solo se leen una vez.
        /// </summary>
        private static Dictionary<string, bool> Nivel3Proveedor
        {
            get
            {
                //assumes that we call this means to call gen and grupos
                Nivel3Cuentas();

                object lo = EW_GLOBAL._GetVariable("wo_Nivel3Proveedores");
                if (lo != null)
                    return (Dictionary<string, bool>)lo;
                return null;
            }
        }

        /// <summary>
        /// Comprueba que la fecha de la operación no sea anterior al ejercicio de inicio del criterio de caja.
        /// </summary>
        /// <param name="tdFechaOper">Fecha de la operación</param>
        /// <returns>False si la fecha es anterior al ejercicio de inicio del criterio de caja</returns>
        public static bool _CriterioCaja_Comprobar_Ejercicio_Inicial(DateTime tdFechaOper)
        {
            // The year check applies only when the company uses cash-basis VAT; otherwise every
            // date is accepted.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc")))
            {
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                int lnEjercicioInicial = Convert.ToInt32(DB.SQLValor("empresa", "codigo", lcEmpresa, "critejrmin", "GESTION"));

                // A start year of zero means no start year is set, so no date is rejected; e.g.
                // with 2014 stored, any date in 2013 fails.
                if (lnEjercicioInicial > 0 && tdFechaOper.Year < lnEjercicioInicial)
                {
                    CONTABILIDAD._Error_Message = "La empresa está acogida al regimen especial de criterio de caja, pero la fecha de la operación es inferior a la fecha de inicio de aplicación de criterio de caja.";
                    return false;
                }
            }

            return true;
        }

        public static void _CriterioCaja_ObtenerCuentas_IvaRecEquiv(eTipoCuenta teTipoCuenta, string tcCodigoTipoIva, out string tcCuentaIva, out string tcCuentaRecEquiv, out string tcCuentaIvaNodeduc)
        {
            tcCuentaIva = "";
            tcCuentaRecEquiv = "";
            tcCuentaIvaNodeduc = "";

            // An empty VAT type code leaves all three accounts as empty strings.
            if (string.IsNullOrWhiteSpace(tcCodigoTipoIva))
                return;

            TipoIVA loTipoIVA = new TipoIVA() { _Codigo = tcCodigoTipoIva };

            switch (teTipoCuenta)
            {
                // Accounts on the VAT type take priority; each empty one falls back independently
                // to the company-wide global account.
                case eTipoCuenta.IVARepercutido:
                    tcCuentaIva = loTipoIVA._Pendevrep;
                    tcCuentaRecEquiv = loTipoIVA._Recrepcdev;

                    if (string.IsNullOrWhiteSpace(tcCuentaIva))
                        tcCuentaIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_pendevrep"));

                    if (string.IsNullOrWhiteSpace(tcCuentaRecEquiv))
                        tcCuentaRecEquiv = Convert.ToString(EW_GLOBAL._GetVariable("wc_recrepcdev"));
                    break;

                case eTipoCuenta.IVASoportado:
                    tcCuentaIva = loTipoIVA._Pendedsop;
                    tcCuentaRecEquiv = loTipoIVA._Recsopcdev;
                    // The non-deductible account is only filled for input VAT; for output VAT it
                    // stays empty.
                    tcCuentaIvaNodeduc = loTipoIVA._Pendedsop_Nodeduc;

                    if (string.IsNullOrWhiteSpace(tcCuentaIva))
                        tcCuentaIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_pendedsop"));

                    if (string.IsNullOrWhiteSpace(tcCuentaRecEquiv))
                        tcCuentaRecEquiv = Convert.ToString(EW_GLOBAL._GetVariable("wc_recsopcdev"));

                    if (string.IsNullOrWhiteSpace(tcCuentaIvaNodeduc))
                        tcCuentaIvaNodeduc = Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsndpd"));


                    break;
            }
        }

        /// <summary>
        /// Overload for callers that do not need the non-deductible account; that value is
        /// discarded.
        /// </summary>
        public static void _CriterioCaja_ObtenerCuentas_IvaRecEquiv(eTipoCuenta teTipoCuenta, string tcCodigoTipoIva, out string tcCuentaIva, out string tcCuentaRecEquiv)
        {
            tcCuentaIva = "";
            tcCuentaRecEquiv = "";

            _CriterioCaja_ObtenerCuentas_IvaRecEquiv(teTipoCuenta, tcCodigoTipoIva, out tcCuentaIva, out tcCuentaRecEquiv, out _);
        }

        /// <summary>
        /// Replaces the shared data access instance for all later callers, for example to supply a
        /// test double.
        /// </summary>
        public static void Contabilidad_Inyection(IContabilidadDA _contabilidadDA)
        {
            contabilidadDA = _contabilidadDA;
        }

        /// <summary>
        /// Método que comprueba que la numeración de la factura sea correcta.
        /// </summary>
        public static bool _ComprobarFormatoFacturaVenta(string tcEmpresa, string tcSerieFra, string tcNumeroFra,
            bool tlSoloComprobarSerie = false, bool? tlWlSerFact = null)
        {
            bool lcRetorno = true;
            bool lc_wl_serfact = false;

            // Cleared on entry so a message from an earlier call is not reported for a successful
            // check.
            CONTABILIDAD._Error_Message = "";

            // An explicit tlWlSerFact overrides the global wl_serfact setting, so callers can
            // validate as if series were on or off regardless of company configuration.
            if (tlWlSerFact == null)
                lc_wl_serfact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
            else
                lc_wl_serfact = Convert.ToBoolean(tlWlSerFact);

            // With invoice series disabled the series is dropped, so the existence lookup uses
            // only the number and the series format check is skipped.
            if (!lc_wl_serfact)
                tcSerieFra = "";

            if (!tlSoloComprobarSerie && !string.IsNullOrWhiteSpace(tcEmpresa))
            {
                // An invoice that already exists skips the format checks below, so existing
                // numbers made under older rules can still be edited; new invoices get the full
                // check.
                bool lb_posible_modificación = _Existe_Factura_Venta(tcEmpresa, tcSerieFra + tcNumeroFra);

                if (lb_posible_modificación)
                {
                    // No se comprueban las mayúsculas y los caracteres especiales.
                    // Esto permite que se puedan modificar facturas con números ya existentes que sean incorrectos pero por las antiguas reglas de numeración.
                    return true;
                }
            }

            string solo_números_y_mayúsculas = @"[^A-Z0-9]";

            // The pattern matches any character outside A-Z and 0-9, so a lowercase letter, space
            // or symbol inside the trimmed series fails; e.g. "A1" passes and "a1" fails.
            if (lc_wl_serfact && System.Text.RegularExpressions.Regex.IsMatch(tcSerieFra.Trim(), solo_números_y_mayúsculas))
            {
                CONTABILIDAD._Error_Message = $"Solo se permite serie en mayúsculas para nuevas facturas.";
                return false;
            }
            else if (tlSoloComprobarSerie)
            {
                return true;
            }

            string solo_números_mayúsculas_y_caracteres_especiales = @"[^/\\\-_.0-9A-Z]";

            //Si el número de factura es incorrecto ponemos este mensaje.
            //La comprobación de la longitud total se hace en otro sitio.
            if (System.Text.RegularExpressions.Regex.IsMatch(tcNumeroFra.Trim(), solo_números_mayúsculas_y_caracteres_especiales))
            {
                CONTABILIDAD._Error_Message = $"El número de factura introducido no es correcto, se puede informar " +
                                              $"el número de factura con los siguientes valores:" + Environment.NewLine +
                                              Environment.NewLine +
                                              "  - Letras mayúsculas" + Environment.NewLine +
                                              "  - Números" + Environment.NewLine +
                                              "  - Y los siguientes caracteres especiales:" + Environment.NewLine +
                                              "     / (Barra)" + Environment.NewLine +
                                              "     \\ (Barra invertida)" + Environment.NewLine +
                                              "     - (Guión)" + Environment.NewLine +
                                              "     _ (Guión bajo)" + Environment.NewLine +
                                              "     . (Punto)";
                return false;
            }

            return lcRetorno;
        }

        /// <summary>
        /// Este método será utilizado para obtener la suma de los importes detallados de una remesa
        /// de cobro.
        /// </summary>
        /// <param name="tnNumero">Número de la remesa de cobro</param>
        /// <returns>Suma de los importes de la remesa de cobro</returns>
        public static decimal _ImporteRemesaCobro(Int32 tnNumero)
        {
            Decimal lc_importe = 0.0m;

            DataTable dt_previ_cl = new DataTable();

            DB.SQLExec(
                    "select sum(importe) as total from " + DB.SQLDatabase("comunes", "previ_cl") + " p where empresa=" +
                    DB.SQLString(brinoria.@global.EW_GLOBAL._Empresa._Codigo) + " and remesa=" + DB.SQLString(tnNumero),
                    ref dt_previ_cl);

            if (dt_previ_cl.Rows.Count > 0 && dt_previ_cl.Rows[0]["total"] != DBNull.Value)
            {
                lc_importe = Convert.ToDecimal(dt_previ_cl.Rows[0]["total"]);
            }

            return lc_importe;
        }

        /// <summary>
        /// Este método será utilizado para obtener la suma de los importes detallados de una remesa
        /// de pago.
        /// </summary>
        /// <param name="tnNumero">Número de la remesa de pago</param>
        /// <returns>Suma de los importes de la remesa de pago</returns>
        public static decimal _ImporteRemesaPago(Int32 tnNumero)
        {
            Decimal lc_importe = 0.0m;

            DataTable dt_previ_cl = new DataTable();

            DB.SQLExec(
                    "select sum(importe) as total from " + DB.SQLDatabase("comunes", "previs") + " p where empresa=" +
                    DB.SQLString(brinoria.@global.EW_GLOBAL._Empresa._Codigo) + " and remesa=" + DB.SQLString(tnNumero),
                    ref dt_previ_cl);

            if (dt_previ_cl.Rows.Count > 0 && dt_previ_cl.Rows[0]["total"] != DBNull.Value)
            {
                lc_importe = Convert.ToDecimal(dt_previ_cl.Rows[0]["total"]);
            }

            return lc_importe;
        }

        public static bool _ExisteRemesaCobro(int numero)
        {
            // Zero is treated as no remittance without querying the database.
            if (numero == 0) return false;
            string[] keys = { "empresa", "numero" };
            object[] values = { EW_GLOBAL._Empresa._Codigo, numero };
            // Existence is inferred from the stored number being non-zero for the current company.
            return Convert.ToInt32(DB.SQLValor("remesa", keys, values, "numero", "gestion")) != 0;
        }
    }
}
