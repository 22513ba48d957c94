/*
 * Validation rules and addon dispatch for the invoice journal-entry generator. Each cobro/pago
 * check runs the registered addons in the Before phase, then applies its own rules, then runs the
 * addons in the After phase, so a failing own rule means the After addons never run. Every
 * _Addons_* hook walks _Addons, casts each value to the purchase or sale extension type according
 * to _TipoGenerador, stamps _eBeforeAfter on it and calls the matching extension method; any
 * exception is shown through _Addons_Messagebox. The remaining helpers check rounding to currency
 * decimals, compare IVA totals against contrapartida totals, gate currency changes, choose a
 * default bank and preselect pending advances, reporting problems through _Error_Message,
 * _Warning_Message and a false result.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public partial class AsientosFacturasGenerador : brinoria.interficies.IAsientosFacturasGenerador, brinoria.interficies.IDivisaOperable, INotifyPropertyChanged, brinoria.interficies.IDualShowMode, brinoria.interficies.IAddons
    {
        /// <summary>
        /// Returns false with _Warning_Message set when the payment/collection entry date falls
        /// outside the current fiscal year. A false result with _Warning_Num of -1 signals a
        /// question for the user, not a hard error. A false result from an addon returns false
        /// without setting a message here.
        /// </summary>
        public bool _Contabilizar_CobroPago_Before_Warnings()
        {            
            // The message is cleared first so that a stale warning from an earlier call cannot be
            // shown after an addon-only failure.
            _Warning_Message = "";

            // Before-phase addons can stop the check before the built-in date rule runs.
            if (!_Addons_Contabilizar_CobroPago_Before_Warnings(interficies.TipoExecute.Before)) { return false; }

            string tcMensaje = "";

            // The text only affects the wording of the warning; any generator type other than
            // these two leaves it empty.
            if (_TipoGenerador == TipoGenerador.FacturasCompra)
            {
                tcMensaje = "de contabilización del pago";                
            }
            else if (_TipoGenerador == TipoGenerador.FacturasVenta)
            {
                tcMensaje = "de contabilización del cobro";                
            }

            DateTime original = _ContabilizarCobroPago_Fecha.Value;

            // The range is inclusive at both ends: a date equal to ldfechaini or ldfechafin
            // passes. For a year from 01/01 to 31/12, a date of 01/01 of the next year produces
            // the warning.
            if (!(ldfechaini <= _ContabilizarCobroPago_Fecha && _ContabilizarCobroPago_Fecha <= ldfechafin))
            {
                _Warning_Message = "La fecha del asiento " + tcMensaje
                    + " (" + original.Date.ToString("dd/MM/yyyy")
                    + ") no pertenece al ejercicio actual ("
                    + ldfechaini.Date.ToString("dd/MM/yyyy") + " - "
                    + ldfechafin.Date.ToString("dd/MM/yyyy") + ")" + Environment.NewLine + Environment.NewLine
                    + "¿Está seguro de continuar la generación del asiento con esta fecha?";
                // Returning here skips the After-phase addons, so they only see dates that already
                // passed the fiscal-year check.
                _Warning_Num = -1;
                return false;
            }

            if (!_Addons_Contabilizar_CobroPago_Before_Warnings(interficies.TipoExecute.After)) { return false; }

            return true;
        }

        /// <summary>
        /// Hard validation before posting a payment/collection entry. It stops at the first failed
        /// rule, in this order: addons Before, consolidated company, missing date, closed month,
        /// missing treasury account, addons After.
        /// </summary>
        public bool _Contabilizar_CobroPago_Before_Errors()
        {
            if (!_Addons_Contabilizar_CobroPago_Before_Errors(interficies.TipoExecute.Before)) { return false; }

            // The global wl_normal flag is false for a consolidated company, where no entries may
            // be posted at all.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                _Error_Message = "En una empresa consolidada no se puede entrar asientos contables.";
                return false;
            }

            string tcMensaje = "";
            string tcAsiento = "";

            // Here the wording is chosen by the runtime subclass, whereas the warnings method
            // above uses _TipoGenerador.
            if (this is AsientosFacturasCompraGenerador)
            {
                tcMensaje = "de contabilización del pago";
                tcAsiento = "pago";
            }
            else if (this is AsientosFacturasVentaGenerador)
            {
                tcMensaje = "de contabilización del cobro";                
                tcAsiento = "cobro";
            }

            // The null check must come before the closed-month test, which reads .Value and would
            // throw on a null date.
            if (!(_ContabilizarCobroPago_Fecha != null))
            {
                _Error_Message = "No ha declarado la fecha del asiento " + tcMensaje + ", fecha no es válida.";
                return false;
            }

            if (FUNCTIONS._Comprovar_Mes_Cerrado(_ContabilizarCobroPago_Fecha.Value))
            {
                _Error_Message = "La fecha del asiento " + tcMensaje + " seleccionada pertenece a un mes cerrado, fecha no es válida.";
                return false;
            }

            // The treasury account is held as text, so whitespace-only counts as not declared.
            if (string.IsNullOrWhiteSpace(_ContabilizarCobroPago_Banco))
            {
                _Error_Message = "No ha declarado la cuenta de tesoreria para la contabilización del " + tcAsiento + ".";
                return false;
            }

            // After-phase addons only run once every built-in rule has passed.
            if (!_Addons_Contabilizar_CobroPago_Before_Errors(interficies.TipoExecute.After)) { return false; }

            return true;
        }

        /// <summary>
        /// Combines the addons' entry-generation error checks with logical AND. Because &amp;&amp;
        /// short-circuits, once one addon returns false, later addons still get _eBeforeAfter set
        /// but their check method is not called. An exception also forces the result to false.
        /// </summary>
        protected virtual bool _Addons_GenerarAsientoFactura_Before_Errors(interficies.TipoExecute teBeforeAfter)
        {
            if (_Addons.Count <= 0) { return true; }

            bool llContinuar = true;
            _ExtensionAsientosFacturas loAddons = null;

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    // Every generator type other than FacturasCompra is treated as sales. An addon
                    // object of the other extension type fails the cast, and the exception is
                    // reported by the catch below.
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }
                    
                    // The phase is written onto the addon before each call, so the single
                    // extension method can tell whether it is running before or after the built-in
                    // checks.
                    loAddons._eBeforeAfter = teBeforeAfter;
                    // Example with three addons returning true, false, true: the result becomes
                    // false after the second, and the third addon's check is never evaluated.
                    llContinuar = llContinuar && loAddons._Generar_AsientoFactura_Before_Errors();
                }
                catch (Exception e)
                {
                    // A throwing addon counts as a refusal, so the validation fails as well as
                    // showing the message.
                    llContinuar = false;
                    _Addons_Messagebox(item.Key, "_Generar_AsientoFactura_Before_Errors", e.Message);
                }
            }

            return llContinuar;
        }

        /// <summary>
        /// Runs the same AND-combination as the error hook, but calls each addon's warning check; a
        /// false result or an exception stops later addons from being evaluated.
        /// </summary>
        protected virtual bool _Addons_GenerarAsientoFactura_Before_Warnings(interficies.TipoExecute teBeforeAfter)
        {            
            if (_Addons.Count <= 0) { return true; }

            bool llContinuar = true;
            _ExtensionAsientosFacturas loAddons = null;

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }

                    loAddons._eBeforeAfter = teBeforeAfter;
                    llContinuar = llContinuar && loAddons._Generar_AsientoFactura_Before_Warnings();
                }
                catch (Exception e)
                {
                    llContinuar = false;
                    _Addons_Messagebox(item.Key, "_Generar_AsientoFactura_Before_Warnings", e.Message);
                }
            }

            return llContinuar;
        }

        /// <summary>
        /// Notifies addons around loading delivery notes into the generator. Any result is ignored,
        /// and an exception from one addon is reported without stopping the others.
        /// </summary>
        protected virtual void _Addons_Factualb_CargarDatosAlbaranes_A_Generador(interficies.TipoExecute teBeforeAfter)
        {
            if (_Addons.Count <= 0) { return; }

            _ExtensionAsientosFacturas loAddons = null;

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }

                    loAddons._eBeforeAfter = teBeforeAfter;
                    loAddons._Factualb_CargarAlbaranes_ObjGenerador();
                }
                catch (Exception e)
                {
                    _Addons_Messagebox(item.Key, "_Factualb_CargarAlbaranes_ObjGenerador", e.Message);
                }
            }
        }

        /// <summary>
        /// In the Before phase, each addon can veto generation through _ContinuarGeneracionAsiento,
        /// and the first veto stops the loop. In the After phase, each addon receives the
        /// generation result and the return value stays true.
        /// </summary>
        protected virtual bool _Addons_GenerarAsientoFactura(interficies.TipoExecute teBeforeAfter, bool tlResultGeneracionAsiento = false)
        {
            bool llContinuar = true;

            if (_Addons.Count <= 0) { return llContinuar; }

            _ExtensionAsientosFacturas loAddons = null;

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }

                    loAddons._eBeforeAfter = teBeforeAfter;

                    // The result flag is only passed in the After phase; in the Before phase the
                    // addon sees whatever value the property already held.
                    if (teBeforeAfter == interficies.TipoExecute.After)
                    {
                        loAddons._ResultGenerarAsiento = tlResultGeneracionAsiento;
                    }

                    loAddons._Generar_AsientoFactura();

                    // Only the Before phase reads the veto flag, so the return value in the After
                    // phase does not depend on the addons.
                    if (teBeforeAfter == interficies.TipoExecute.Before)
                    {
                        llContinuar = loAddons._ContinuarGeneracionAsiento;
                        if (!llContinuar) { break; }
                    }
                }
                catch (Exception e)
                {
                    // Unlike the validation hooks, an exception here leaves llContinuar unchanged,
                    // so a throwing addon does not by itself stop generation.
                    _Addons_Messagebox(item.Key, "_Generar_AsientoFactura", e.Message);
                }
            }

            return llContinuar;
        }

        /// <summary>
        /// Notifies each addon around the update of invoice and delivery-note data; failures are
        /// reported per addon and do not interrupt the loop.
        /// </summary>
        protected virtual void _Addons_Actualizar_Factura_Albaranes(interficies.TipoExecute teBeforeAfter)
        {
            if (_Addons.Count <= 0) { return; }

            _ExtensionAsientosFacturas loAddons = null;

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }

                    loAddons._eBeforeAfter = teBeforeAfter;
                    loAddons._Actualizar_Factura_Albaranes();
                }
                catch (Exception e)
                {
                    _Addons_Messagebox(item.Key, "_Actualizar_Factura_Albaranes", e.Message);
                }
            }
        }

        /// <summary>
        /// Notifies each addon around the generation of payment forecasts, using the same
        /// cast-stamp-call pattern with per-addon error reporting.
        /// </summary>
        protected virtual void _Addons_GenerarPrevisiones(interficies.TipoExecute teBeforeAfter)
        {
            if (_Addons.Count <= 0) { return; }

            _ExtensionAsientosFacturas loAddons = null;

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }

                    loAddons._eBeforeAfter = teBeforeAfter;
                    loAddons._Generar_Previsiones();
                }
                catch (Exception e)
                {
                    _Addons_Messagebox(item.Key, "_Generar_Previsiones", e.Message);
                }
            }
        }

        /// <summary>
        /// Notifies each addon around the update of cash-basis (RECC) info in the IVA register;
        /// exceptions are shown and the loop continues.
        /// </summary>
        protected virtual void _Addons_Actualizar_InfoRecc_RegIva(interficies.TipoExecute teBeforeAfter)
        {
            if (_Addons.Count <= 0) { return; }

            _ExtensionAsientosFacturas loAddons = null;

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }

                    loAddons._eBeforeAfter = teBeforeAfter;
                    loAddons._Actualizar_InfoRecc_RegIva();
                }
                catch (Exception e)
                {
                    _Addons_Messagebox(item.Key, "_Actualizar_InfoRecc_RegIva", e.Message);
                }
            }
        }

        /// <summary>
        /// AND-combines the addons' payment/collection error checks. It is called by
        /// _Contabilizar_CobroPago_Before_Errors with Before and then After. Exceptions force
        /// false.
        /// </summary>
        protected virtual bool _Addons_Contabilizar_CobroPago_Before_Errors(interficies.TipoExecute teBeforeAfter)
        {
            if (_Addons.Count <= 0) { return true; }

            bool llContinuar = true;
            _ExtensionAsientosFacturas loAddons = null;

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }

                    loAddons._eBeforeAfter = teBeforeAfter;
                    // Short-circuit: after the first false, the remaining addons are not asked.
                    llContinuar = llContinuar && loAddons._Contabilizar_CobroPago_Before_Errors();
                }
                catch (Exception e)
                {
                    llContinuar = false;
                    _Addons_Messagebox(item.Key, "_Contabilizar_CobroPago_Before_Errors", e.Message);
                }
            }

            return llContinuar;
        }

        /// <summary>
        /// AND-combines the addons' payment/collection warning checks in the same way. It is called
        /// from _Contabilizar_CobroPago_Before_Warnings with Before and then After.
        /// </summary>
        protected virtual bool _Addons_Contabilizar_CobroPago_Before_Warnings(interficies.TipoExecute teBeforeAfter)
        {
            if (_Addons.Count <= 0) { return true; }

            bool llContinuar = true;
            _ExtensionAsientosFacturas loAddons = null;

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }

                    loAddons._eBeforeAfter = teBeforeAfter;
                    llContinuar = llContinuar && loAddons._Contabilizar_CobroPago_Before_Warnings();
                }
                catch (Exception e)
                {
                    llContinuar = false;
                    _Addons_Messagebox(item.Key, "_Contabilizar_CobroPago_Before_Warnings", e.Message);
                }
            }

            return llContinuar;
        }

        /// <summary>
        /// Notifies addons around the posting of the payment/collection entry. In the After phase,
        /// each addon receives whether the posting succeeded. Nothing is returned, so addons cannot
        /// cancel the posting here.
        /// </summary>
        protected virtual void _Addons_Contabilizar_CobroPago(interficies.TipoExecute teBeforeAfter, bool tlResultContabilizarCobroPago = false)
        {
            if (_Addons.Count <= 0) { return; }

            _ExtensionAsientosFacturas loAddons = null;

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }

                    loAddons._eBeforeAfter = teBeforeAfter;

                    // The posting result is only meaningful once posting has run, so it is only
                    // assigned in the After phase.
                    if (teBeforeAfter == interficies.TipoExecute.After)
                    {
                        loAddons._ResultContabilizarCobroPago = tlResultContabilizarCobroPago;
                    }

                    loAddons._Contabilizar_CobroPago();
                }
                catch (Exception e)
                {
                    _Addons_Messagebox(item.Key, "_Contabilizar_CobroPago", e.Message);
                }
            }
        }

        /// <summary>
        /// Rejects amounts with more decimals than the currency allows, checking in order: invoice
        /// total, contrapartida lines, IVA and surcharge of non-exempt IVA lines, and early-payment
        /// discount. Only the first failure is put in _Error_Message.
        /// </summary>
        protected virtual bool validarDecimales()
        {
            int liDecimales = 0;

            // If no invoice currency is set, the company currency (_cMonedaEmpresa) supplies the
            // decimal count.
            if (_oDivisa == null || string.IsNullOrWhiteSpace(_oDivisa._Codigo))
            {
                Divisa x = new Divisa(_cMonedaEmpresa);
                liDecimales = Convert.ToInt32(x._Decimales);
            }
            else
            {
                liDecimales = Convert.ToInt32(_oDivisa._Decimales);
            }

            // An amount passes when rounding to liDecimales leaves it unchanged. With 2 decimals,
            // 10.12 passes, but 10.125 differs from its rounded value and fails. Zero amounts skip
            // the test.
            if (_TotalFacturaAsiento != 0 && _TotalFacturaAsiento - FUNCTIONS._Round(_TotalFacturaAsiento, liDecimales) != 0.0m)
            {
                _Error_Message = string.Format("El importe del total factura ({0}) no está redondeado a {1} decimales tal como indica la moneda de la empresa.", _TotalFacturaAsiento, liDecimales);
                return false;
            }

            // Contrapartida lines without an account are ignored, even if they carry an amount.
            foreach (var lcr in _ContrapartidasLineas.Where(x => !string.IsNullOrWhiteSpace(x._Cuenta)))
            {
                if (lcr._Importe != 0 && lcr._Importe - FUNCTIONS._Round(lcr._Importe, liDecimales) != 0.0m)
                {
                    _Error_Message = string.Format("El importe de la contrapartida correspondiente a la cuenta {0} ({1}) no está redondeado a {2} decimales tal como indica la moneda de la empresa.", lcr._Cuenta, lcr._Importe, liDecimales);
                    return false;
                }
            }

            // Lines with no IVA code are skipped.
            foreach (var tli in _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo)))
            {
                // Exempt lines are not checked for IVA or surcharge rounding.
                if (!tli._IvaExento)
                {
                    if (tli._TotalIva != 0 && tli._TotalIva - FUNCTIONS._Round(tli._TotalIva, liDecimales) != 0.0m)
                    {
                        _Error_Message = string.Format("El importe de {0} correspondiente al código de {1} {2} y %{3} {4} no está redondeado a los {5} decimales de la moneda de la empresa ({6}).", _lcIva, _lcIva, tli._Codigo, _lcIva, tli._PrcIva, liDecimales, tli._TotalIva);
                        return false;
                    }

                    if (tli._TotalRecEquiv != 0 && tli._TotalRecEquiv - FUNCTIONS._Round(tli._TotalRecEquiv, liDecimales) != 0.0m)
                    {
                        _Error_Message = string.Format("El importe de recargo equivalencia correspondiente al código de {0} {1} y %recargo {2} no está redondeado a los {3} decimales de la moneda de la empresa ({4}).", _lcIva, tli._Codigo, tli._PrcRecEquiv, liDecimales, tli._TotalRecEquiv);
                        return false;
                    }
                }
            }

            // The early-payment discount total is checked last, after every line has passed.
            if (_TotalDtoPP != 0 && _TotalDtoPP - brinoria.functions.FUNCTIONS._Round(_TotalDtoPP, liDecimales) != 0.0m)
            {
                _Error_Message = string.Format("El importe total del descuento pronto pago no está redondeado a los {0} decimales de la moneda de la empresa ({1}).", liDecimales, _TotalDtoPP);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when the IVA table total and the contrapartida total differ in absolute
        /// value by at least 0.01. When prices include IVA, each row's amount is first brought back
        /// to its base.
        /// </summary>
        protected bool hayDescuadreImpotesTablasConfiguracion(ParamGenFact toParametros)
        {
            decimal tnTotalIvaIncRecargo = 0;

            // Without IVA included, the importe column is summed directly; Compute yields DBNull
            // for an empty table, which counts as zero.
            if (!toParametros._IvaIncluido)
            {
                object loSumaIva = toParametros._DtTiposIva.Compute("Sum(importe)", "");
                tnTotalIvaIncRecargo = (loSumaIva == DBNull.Value) ? 0 : Convert.ToDecimal(loSumaIva);
            }
            else
            {
                // The global wl_recivainc flag decides whether included prices also contain the
                // equivalence surcharge.
                bool llRecargoIncu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recivainc"));

                brinoria.articulo.TipoIVA loTipoIVA = new brinoria.articulo.TipoIVA();

                string tcDivisaItem = toParametros._Divisa;
                // Rows are rounded with the decimals of the invoice currency, or of the global
                // company currency when none is given.
                if (string.IsNullOrWhiteSpace(tcDivisaItem))
                {
                    tcDivisaItem = ((dynamic)EW_GLOBAL._Moneda)._Codigo;
                }
                Divisa loDivisa = new Divisa(tcDivisaItem);
                decimal tnBaseSinRecargo = 0;

                foreach (DataRow dr in toParametros._DtTiposIva.Rows)
                {
                    // The same TipoIVA object is reused for every row. Its IVA percentage,
                    // surcharge and exempt flag are read after its code is set to the row's code.
                    loTipoIVA._Codigo = Convert.ToString(dr["codigo"]);

                    // An exempt type that still has a positive percentage keeps its amount
                    // unchanged instead of being divided.
                    if (loTipoIVA._IVA_Exento && loTipoIVA._IVA > 0)
                    {
                        tnBaseSinRecargo = Convert.ToDecimal(dr["importe"]);
                    }
                    else
                    {
                        decimal tnRecargo = (llRecargoIncu) ? (loTipoIVA._Recargo / 100) : 0;
                        // Example: with 121 at 21% and no surcharge, 121 / 1.21 = 100. With a 5.2%
                        // surcharge included, 126.2 / (1 + 0.21 + 0.052) = 100.
                        tnBaseSinRecargo = Convert.ToDecimal(dr["importe"]) / (1 + (loTipoIVA._IVA / 100) + tnRecargo);
                    }

                    // Each row is rounded before being added, so the total is a sum of rounded
                    // bases.
                    tnBaseSinRecargo = FUNCTIONS._Round(tnBaseSinRecargo, loDivisa._Decimales);
                    tnTotalIvaIncRecargo += tnBaseSinRecargo;
                }
            }

            if (toParametros._PrcDtoPP != null)
            {
                // This scales the total back up to the amount before the early-payment discount.
                // With a 2% discount, 98 × (100 / 98) = 100.
                tnTotalIvaIncRecargo = tnTotalIvaIncRecargo * (100 / (100 - toParametros._PrcDtoPP.Value));
            }

            string tcFilter = "";

            // When the table has a suplido column, those rows are excluded from the contrapartida
            // sum; otherwise every row counts.
            if (toParametros._DtContraPartidas.Columns.Contains("suplido"))
            {
                tcFilter = "suplido=false";
            }

            // DataTable.Compute returns DBNull when no row matches, which is taken as zero.
            object loSumaCtas = toParametros._DtContraPartidas.Compute("Sum(importe)", tcFilter);
            decimal tnTotalCtasTeorico = (loSumaCtas == DBNull.Value) ? 0 : Convert.ToDecimal(loSumaCtas);

            // Signs are ignored on both totals. A total of 100 against 100.004 gives 0.004, below
            // the 0.01 threshold, so there is no mismatch; a total of 100 against 100.01 counts as
            // a mismatch.
            return Math.Abs(Math.Abs(tnTotalIvaIncRecargo) - Math.Abs(tnTotalCtasTeorico)).CompareTo(0.01m) >= 0;
        }

        /// <summary>
        /// Decides whether the invoice currency may change to tcNewDivisa, giving the reason in
        /// lcMensaje when not. Both rules apply only with currency handling enabled (_llDivisa) and
        /// a client/supplier selected.
        /// </summary>
        protected virtual bool CambioDivisaPermitir(string tcNewDivisa, out string lcMensaje)
        {
            lcMensaje = "";

            // The first rule applies only when there is a current currency and the new one is
            // different; choosing the same code again is always allowed by this rule.
            if (_llDivisa && !string.IsNullOrWhiteSpace(_CliPro) &&
                    !string.IsNullOrWhiteSpace(_Divisa) && _Divisa.ToString() != tcNewDivisa
                )
            {
                bool llIvaLinea;

                // When all four discount/retention totals are non-zero, or any contrapartida line
                // has an amount, the change is blocked outright. Otherwise it is blocked only if
                // some IVA line has a non-zero base, IVA or surcharge.
                if (!(_TotalDtoPP != 0 && _TotalBaseAntesPP != 0 && _TotalBaseCalcRetencion != 0 && _TotalRetencion != 0) && _ContrapartidasLineas.Where(x => x._Importe != 0).Count() <= 0)
                {
                    llIvaLinea = _TipoIvaLineas.Where(x => x._Base != 0 || x._TotalIva != 0 || x._TotalRecEquiv != 0).Count() > 0;
                }
                else
                {
                    llIvaLinea = true;
                }

                if (llIvaLinea)
                {
                    lcMensaje = "Hay importes cargados en el generador de asientos de factura." + Environment.NewLine + Environment.NewLine + "No es posible cambiar la divisa.";
                    return false;
                }
            }

            // Cash-basis (RECC) invoices must stay in the company currency. A blank new currency
            // passes, and this check runs even when the currency is unchanged.
            if (_llDivisa && !string.IsNullOrWhiteSpace(_CliPro) &&
                _Recc && !string.IsNullOrWhiteSpace(tcNewDivisa) && tcNewDivisa != _cMonedaEmpresa)
            {
                lcMensaje = "Una factura acogida al régimen de criterio de caja no puede estar realizada en divisa diferente a la divisa de la empresa." + Environment.NewLine + Environment.NewLine + "No es posible cambiar la divisa.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// The base generator provides an empty table. Because the method is virtual, a derived
        /// generator can return the delivery-note IVA rows.
        /// </summary>
        protected virtual DataTable Factualb_Obtener_TiposIva_Albaranes()
        {
            return new DataTable();
        }

        /// <summary>
        /// The base value is 0; a derived generator can override it to report its client/supplier
        /// kind.
        /// </summary>
        protected virtual int obtenerTipoCliPro()
        {
            return 0;
        }

        /// <summary>
        /// Marks which pending advances are applied to the invoice. Nothing happens when there are
        /// none.
        /// </summary>
        protected void EntregasCliPro_CaptarEntregas()
        {
            if (_EntregasCliProPendientes._Items.Count == 0) { return; }

            // Only a generator linked to a form with advance presentation enabled asks the user;
            // otherwise every pending advance is selected automatically.
            if (_LinkForm && _PresentarEntregasACuenta)
            {
                EntregasCliPro_Seleccionar_Entregas();
            }
            else
            {
                foreach (EntregasFactura.Entrega item in _EntregasCliProPendientes)
                {
                    item._Sel = true;
                }
            }
        }

        /// <summary>
        /// Picks the default bank code for a payment form. Cash payment forms always give 99.
        /// Otherwise the code comes from the supplied default-bank record, or 1 when that record is
        /// null or its code is 0.
        /// </summary>
        protected int BancoPredet(string tcFormaPago, Dictionary<string, object> toBancPredet)
        {
            int tnBanco = 0;
            bool llEfectivo = false;

            if (!string.IsNullOrWhiteSpace(tcFormaPago))
            {
                // The cash flag is looked up in the fpag table of the GESTION database by
                // payment-form code. A blank form code skips the lookup and counts as non-cash.
                llEfectivo = Convert.ToBoolean(DB.SQLValor("fpag", "codigo", tcFormaPago, "efectivo", "GESTION"));
            }

            // Cash wins over any default bank passed in.
            if (llEfectivo) { return 99; }

            // When the record is non-null, it must contain a codigo entry.
            if (toBancPredet != null && Convert.ToInt32(toBancPredet["codigo"]) != 0)
            {
                tnBanco = Convert.ToInt32(toBancPredet["codigo"]);
            }
            else
            {
                tnBanco = 1;
            }

            return tnBanco;
        }

        /// <summary>
        /// Notifies each addon when invoice processing starts. The phase is always Before, and each
        /// addon's exceptions are reported without stopping the others.
        /// </summary>
        protected void _Addons_Acciones_InicioFactura()
        {
            _ExtensionAsientosFacturas loAddons = null;

            if (_Addons.Count <= 0) { return; }

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }

                    // Both start and end notifications use the Before phase, so addons cannot tell
                    // them apart by phase alone.
                    loAddons._eBeforeAfter = interficies.TipoExecute.Before;
                    loAddons._Inicio_Factura();
                }
                catch (Exception e)
                {
                    _Addons_Messagebox(item.Key, "Acciones_InicioFactura", e.Message);
                }
            }
        }

        /// <summary>
        /// Notifies each addon when invoice processing ends, with the same fixed Before phase and
        /// per-addon error reporting as the start notification.
        /// </summary>
        protected void _Addons_Acciones_FinalFactura()
        {
            _ExtensionAsientosFacturas loAddons = null;

            if (_Addons.Count <= 0) { return; }

            foreach (KeyValuePair<string, object> item in this._Addons)
            {
                try
                {
                    if (this._TipoGenerador == TipoGenerador.FacturasCompra)
                    {
                        loAddons = (_ExtensionAsientosFacturasCompra)item.Value;
                    }
                    else
                    {
                        loAddons = (_ExtensionAsientosFacturasVenta)item.Value;
                    }

                    loAddons._eBeforeAfter = interficies.TipoExecute.Before;
                    loAddons._Final_Factura();
                }
                catch (Exception e)
                {
                    _Addons_Messagebox(item.Key, "AccionesFinalFactura", e.Message);
                }
            }
        }

        /// <summary>
        /// Shows one addon failure to the user, naming the addon key, the hook method and the
        /// exception text, in an OK-only exclamation box.
        /// </summary>
        protected void _Addons_Messagebox(string tcAddon, string tcMetodo, string tcMessage)
        {
            FUNCTIONS._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método "
                + tcMetodo + " del addon " + tcAddon + ": " + Environment.NewLine + Environment.NewLine + tcMessage,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
        }
    }
}
