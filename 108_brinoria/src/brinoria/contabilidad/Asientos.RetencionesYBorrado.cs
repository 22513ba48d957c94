/*
 * Part of the journal entry class that reviews retention lines and purchase VAT counters and adds
 * warnings to _lstIncidNoBloq, works out the supplier account for an entry, decides whether an
 * entry may be deleted, validates or auto-assigns invoice numbers, maps numeric movement codes to
 * eTipoMovimientoAsiento, and loads cadastral reference rows for the entry's invoice. The Revisar
 * methods only append messages; nothing in them stops the entry from being saved. The deletion and
 * invoice checks report failure by returning false, and most of them also put a reason in
 * _Mensaje_Error. ValidarFactura calls Numero_Factura when no invoice number is given, and calls
 * the two EsMiNumero lookups when the given number already exists in the database.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;

using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;
using brinoria.formul.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons
    {
        /*
         * 
         * Revisions Defecte
         * 
         */

        /// <summary>
        /// Function to check retention accounts are also linked to retentions register
        /// </summary>
        private void RevisarAsientoRetenciones()
        {
            // Entries whose _Tipo_mov is 7, 8, 9, 10 or 32 are skipped, so they never receive
            // these warnings.
            if (_Tipo_mov == 7 || _Tipo_mov == 8 || _Tipo_mov == 9 || _Tipo_mov == 10 || _Tipo_mov == 32)
                return;

            // Selects supported-retention lines whose _EsRetencion flag is false, and each one
            // gets its own warning. The query is lazy, so Count and the foreach each evaluate it
            // again over _Lineas.
            var RetencionSoportada = _Lineas.Where(retencion => retencion._TipoLinea == eTipoCuenta.RetencionSoportada && retencion._EsRetencion == false);
            if (RetencionSoportada != null && RetencionSoportada.Count() > 0)
            {
                foreach (var item in RetencionSoportada)
                {
                    _lstIncidNoBloq.Add("Cuenta de retención " + item._Cuenta + ", no anotada en el libro registro de retenciones soportadas");
                }
            }

            // Same rule as above, applied to passed-on retention lines.
            var RetencionRepercutida = _Lineas.Where(retencion => retencion._TipoLinea == eTipoCuenta.RetencionRepercutida && retencion._EsRetencion == false);
            if (RetencionRepercutida != null && RetencionRepercutida.Count() > 0)
            {
                foreach (var item in RetencionRepercutida)
                {
                    _lstIncidNoBloq.Add("Cuenta de retención " + item._Cuenta + ", no anotada en el libro registro de retenciones repercutidas");
                }
            }
        }
        /// <summary>
        /// Function to check retention accounts linked to retentions register amounts
        /// </summary>
        private void RevisarAsientoRetencionesDescuadres()
        {
            // Amount mismatches are checked only for sale and purchase invoice entries.
            if (_eTipoAsiento != eTipoAsiento.AsientoFacturaVenta && _eTipoAsiento != eTipoAsiento.AsientoFacturaCompra) return;

            // Skips lines that have no _DatosRetencion or a blank retention code. For supported
            // retention, the register amount must equal debit minus credit. Example: _Debe 150 and
            // _Haber 0 match a register amount of 150, while a register amount of 120 raises a
            // warning naming "debe".
            var RetencionSoportada = _Lineas.Where(retencion => retencion._TipoLinea == eTipoCuenta.RetencionSoportada && retencion._DatosRetencion != null && !string.IsNullOrWhiteSpace(retencion._DatosRetencion._CodigoRetencion) && retencion._DatosRetencion._Retencion != retencion._Debe - retencion._Haber);
            ewMascara oMascaraPesetas = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
            if (RetencionSoportada != null && RetencionSoportada.Count() > 0)
            {
                foreach (var item in RetencionSoportada)
                {
                    // The message names "haber" whenever the line has a nonzero credit, and "debe"
                    // otherwise.
                    _lstIncidNoBloq.Add(
                        "El importe del " +
                        (item._Haber != 0 ? "haber" : "debe") +
                        " de la cuenta " +
                        item._Cuenta +
                        " es diferente al del registro de retención soportada"
                        );
                }
            }
            // For passed-on retention the sign is reversed, so the register amount must equal
            // credit minus debit. Example: _Haber 200 and _Debe 0 match a register amount of 200.
            var RetencionRepercutida = _Lineas.Where(retencion => retencion._TipoLinea == eTipoCuenta.RetencionRepercutida && retencion._DatosRetencion != null && !string.IsNullOrWhiteSpace(retencion._DatosRetencion._CodigoRetencion) && retencion._DatosRetencion._Retencion != (retencion._Haber - retencion._Debe));
            if (RetencionRepercutida != null && RetencionRepercutida.Count() > 0)
            {
                foreach (var item in RetencionRepercutida)
                {
                    // In multi-currency entries the message shows the symbol from
                    // EW_GLOBAL._Moneda. This marks that the comparison used the base amounts,
                    // which tells it apart from the second pass below.
                    _lstIncidNoBloq.Add(
                        "El importe del " +
                        (item._Haber != 0 ? "haber" : "debe") +
                        (_Multidivisa ? " (" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")" : "") +
                        " de la cuenta " +
                        item._Cuenta +
                        " es diferente al del registro de retención repercutida"
                        );
                }
            }

            // Multi-currency entries get a second pass on passed-on retention that compares the
            // currency-side fields. One line can therefore produce two warnings, one for each
            // currency.
            if (_Multidivisa)
            {
                RetencionRepercutida = _Lineas.Where(retencion => retencion._TipoLinea == eTipoCuenta.RetencionRepercutida && retencion._DatosRetencion != null && !string.IsNullOrWhiteSpace(retencion._DatosRetencion._CodigoRetencion) && retencion._DatosRetencion._RetencionDiv != (retencion._HaberDiv - retencion._DebeDiv));
                if (RetencionRepercutida != null && RetencionRepercutida.Count() > 0)
                {
                    foreach (var item in RetencionRepercutida)
                    {
                        // The label comes from _oDivisa, but the choice between "haber" and "debe"
                        // still depends on the base _Haber, not on _HaberDiv.
                        _lstIncidNoBloq.Add(
                            "El importe del " +
                            (item._Haber != 0 ? "haber" : "debe") +
                            " (" + _oDivisa._ObtenerSimboloDivisa() + ") de la cuenta " +
                            item._Cuenta +
                            " es diferente al del registro de retención repercutida"
                            );
                    }
                }
            }
        }
        /// <summary>
        /// Function to check if purchase invoice have IVA soportado counters in it
        /// </summary>
        private void RevisarAsientoContadorIvaSoportado()
        {
            // Runs only for purchase invoice entries that have at least one invoice.
            if (_eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && _Facturas.Count > 0)
            {
                // The trimmed value of the wc_iva variable is the tax name used throughout the
                // message text.
                string CTIPOIMPUESTO = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
                foreach (var factura in _Facturas)
                {
                    // Groups the supported-VAT lines of one invoice by
                    // _SerieContadorOrdenSoportado. More than one group means the invoice mixes
                    // counters. Example: two lines with counters A and B form 2 groups and raise
                    // the warning; two lines both on A form 1 group and do not.
                    if (_LineasIVA.Where(iva => iva._eTipoIVA == eTipoCuenta.IVASoportado && iva._Factura == factura._Factura)
                        .GroupBy(iva => iva._SerieContadorOrdenSoportado).Count() > 1)
                    {
                        _lstIncidNoBloq.Add("En la factura " + factura._Factura.Trim()
                             + " se han introducido cuentas de " + CTIPOIMPUESTO + " cuyos códigos de " + CTIPOIMPUESTO + " están asociados a contadores de " + CTIPOIMPUESTO + " soportado diferentes. "
                        + System.Environment.NewLine +
                        "Se ha asignado el número de orden del primer registro de " + CTIPOIMPUESTO + " entrado.");
                    }
                }
            }
        }
        /// <summary>
        /// Function to get at what client or supplier the entry account should be linked
        /// </summary>
        /// <returns></returns>
        private string Proveedor_Lineas_Asiento()
        {
            // Stays empty when the entry type matches neither branch.
            string _Cuenta = string.Empty;
            if (_eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                if (_LineasIVA.Count > 0)
                {
                    // Equivalent to saying there is no _Factura, or there are fewer than two
                    // invoices. In that case the first VAT line's account is taken.
                    if (_Factura == null || (_Factura != null && _Facturas.Count < 2))
                    {
                        //First of all, check form to take account from if there is no factura
                        _Cuenta = _LineasIVA[0]._Cuenta;
                    }
                }

                // When _Factura is set and invoices exist, this overrides the VAT-line account.
                // Example: _Factura set with one invoice runs both branches, and the invoice's
                // account wins.
                if (_Factura != null && _Facturas.Count > 0)
                {
                    //Second, check form to take account from if there is factura
                    _Cuenta = _Facturas[0]._Cuenta;
                }

                // Falls back to the first line's _Proveedor only if no account was found above.
                if (string.IsNullOrWhiteSpace(_Cuenta) && _Lineas.Count > 0)
                {
                    //Third, check assient to take account from
                    _Cuenta = _Lineas[0]._Proveedor;
                }
            }
            else if (_eTipoAsiento == eTipoAsiento.AsientoDefecto && _TipoMovimientoAsiento == eTipoMovimientoAsiento.Liquidacion)
            {
                // Settlement entries of the default type take their account from the first line's
                // _Proveedor.
                if (_Lineas.Count > 0)
                {
                    _Cuenta = _Lineas[0]._Proveedor;
                }
            }

            return _Cuenta;
        }

        /*
         * 
         * Queries Defecte
         * 
         */
        public bool _SePuedeBorrarAsiento()
        {
            // Returns true when deletion is allowed: the helper returns true only when none of its
            // blocking conditions apply.
            return ComprovacionesNoSePuedeBorrarAsiento();
        }
        /*
         * 
         * Private Functions Defecte
         * 
         */
        private bool ComprovacionesNoSePuedeBorrarAsiento()
        {
            // The checks run in order and stop at the first one that blocks. Only the first three
            // set _Mensaje_Error here; the later branches return false without setting a message
            // in this method.
            if (_Numero <= 0)
            {
                _Mensaje_Error = "El asiento no existe.";
                return false;
            }

            // A true result from _Comprovar_Mes_Cerrado for the entry date blocks deletion.
            if (brinoria.functions.FUNCTIONS._Comprovar_Mes_Cerrado(_Fecha))
            {
                _Mensaje_Error = "No se puede borrar el asiento. " + Environment.NewLine + "El mes está cerrado.";
                return false;
            }

            if (SoloLecturaSinOpcionDeBorrado(false))
            {
                _Mensaje_Error = "El asiento es de solo lectura.";
                return false;
            }

            if (ExisteFacturaCompraVenta(false, true))
            {
                return false;
            }

            if (ExisteRemesa(false, true))
            {
                return false;
            }

            if (_ExistePagare(false, true))
            {
                return false;
            }

            if (_ExisteEntregaCuenta())
            {
                return false;
            }

            if (ExistePrevisionCobradaPagada())
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Deletion is refused when _IvaLiquidado or _IvaCJLiquidados reports true, each called
        /// with an empty string. No message is set here, and resultado is never changed, so
        /// reaching the end always returns true.
        /// </summary>
        private bool ValidacionesAntesBorrarAsiento()
        {
            bool resultado = true;

            if (_IvaLiquidado("", true))
            {
                return false;
            }

            if (_IvaCJLiquidados(""))
            {
                return false;
            }

            return resultado;
        }
        /// <summary>
        /// Assigns the next invoice number to _Factura. The sales branch covers only sale entries;
        /// every other type goes through the purchase counter.
        /// </summary>
        private bool Numero_Factura()
        {
            if (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                string cLetra = string.Empty;
                // The letter prefix from wc_letra is used only when both llFactSer and llSerFact
                // are true; otherwise it stays empty. The same letter is passed to the sales
                // counter and put in front of what it returns. Example: letter "A" gives "A"
                // followed by the counter's result.
                if (llFactSer && llSerFact)
                {
                    cLetra = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
                }
                _Factura = cLetra + CONTABILIDAD._Suma_Numero_Factura_Venta(_Empresa, cLetra);
            }
            else
            {
                //Comprobar wl_factucom
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom")))
                {
                    // Automatic purchase numbering requires the wl_factucom setting to be on.
                    _Mensaje_Error = "Para dar número automático en facturas de compra debe tener activado contadores de facturas de compra.";
                    return false;
                }

                _Factura = CONTABILIDAD._Suma_Numero_Factura_Compra(_Empresa);
            }

            // An empty or blank result from either counter counts as failure.
            if (string.IsNullOrWhiteSpace(_Factura))
            {
                _Mensaje_Error = "No se ha podido dar número automático de factura.";
                return false;
            }

            return true;
        }
        /// <summary>
        /// Non-invoice entries always pass. For invoice entries, a given number is checked for
        /// duplicates, and an empty number is auto-assigned.
        /// </summary>
        private bool ValidarFactura()
        {
            bool resultado = true;
            if (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta || _eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                if (!string.IsNullOrWhiteSpace(_Factura))
                {
                    bool fRepetido = false;
                    if (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                    {
                        fRepetido = CONTABILIDAD._Existe_Factura_Venta(_Empresa, _Factura);
                    }
                    else
                    {
                        // Purchase duplicates are scoped to the supplier in _Proveedor, while
                        // sales duplicates are scoped only to the company.
                        fRepetido = CONTABILIDAD._Existe_Factura_Compra(_Empresa, _Factura, _Proveedor);
                    }

                    if (fRepetido)
                    {
                        bool esMiNumeroFactura;
                        if (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                        {
                            esMiNumeroFactura = EsMiNumeroDeFacturaDeVentaPorAsi(_Empresa, _Factura);
                        }
                        else
                        {
                            esMiNumeroFactura = EsMiNumeroDeFacturaDeCompraPorAsi(_Empresa, _Factura, _Proveedor);
                        }

                        // An existing number is still accepted when the stored record belongs to
                        // one of this entry's own lines, such as when an entry is saved again.
                        if (!esMiNumeroFactura)
                        {
                            _Mensaje_Error = "La factura entrada existe.";
                            return false;
                        }
                    }
                }
                else
                {
                    if (!Numero_Factura())
                    {
                        return false;
                    }
                }
            }

            return resultado;
        }
        /// <summary>
        /// Comprueba si dinamicamente encuentra en el asiento alguna linea que indique que es su numero de factura
        /// </summary>
        /// <param name="empresa"></param>
        /// <param name="factura"></param>
        /// <param name="ejercicio"></param>
        /// <returns></returns>
        private bool EsMiNumeroDeFacturaDeVentaPorAsi(string empresa, string factura, string ejercicio = "")
        {
            // With no year given, the sales lookup reads the "GESTION" database for both tables.
            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                ejercicio = "GESTION";
            }

            DataTable dtFactura = new DataTable();
            // Combines output-VAT rows with comunitari = 0 and exempt rows with tipo = 2 for the
            // same company and number. Only the first returned row's asi is compared, and it must
            // exactly equal the _Asi of some line in this entry.
            if (DB.SQLExec(
                    "Select numfra as factura, asi, 'ivareper' as tipo From " + DB.SQLDatabase(ejercicio, "ivareper") +
                    " Where empresa = " + DB.SQLString(empresa) + " and numfra = " + DB.SQLString(factura) + " and comunitari = 0 " +
                    "Union all " +
                    "Select factura, asi, 'iva_exen' as tipo From " + DB.SQLDatabase(ejercicio, "iva_exen") +
                    " Where empresa = " + DB.SQLString(empresa) + " and factura = " + DB.SQLString(factura) + " and tipo = 2 ", ref dtFactura) && dtFactura.Rows.Count > 0)
            {
                string asifactura = Convert.ToString(dtFactura.Rows[0]["asi"]);
                return _Lineas.Any(l => l._Asi.Equals(asifactura));
            }

            return false;
        }
        private bool EsMiNumeroDeFacturaDeCompraPorAsi(string empresa, string factura, string proveedor, string ejercicio = "")
        {
            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                // With no year given, the purchase lookup uses the wc_any variable. This year
                // applies only to iva_exen; ivasopor is always read from "GESTION".
                ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            // The supplier filter is added only when a supplier is given, so a blank supplier
            // matches any account.
            string cuentaProveedor = !string.IsNullOrWhiteSpace(proveedor) ? "and cuenta = " + DB.SQLString(proveedor) + " " : "";
            // Pads the trimmed number on the left with spaces to the configured wn_factcompra
            // length, so it compares equal to stored numbers. Example: length 10 turns "123" into
            // seven spaces followed by "123".
            factura = factura.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)));

            DataTable dtFactura = new DataTable();
            if (DB.SQLExec(
                    "SELECT numfra as factura, asi FROM " + DB.SQLDatabase("GESTION", "ivasopor") +
                    " WHERE empresa = " + DB.SQLString(empresa) + " " + cuentaProveedor + " and numfra = " + DB.SQLString(factura) +
                    " UNION ALL SELECT factura, asi FROM " + DB.SQLDatabase(ejercicio, "iva_exen") +
                    " WHERE empresa =" + DB.SQLString(empresa) + " " + cuentaProveedor + " and factura = " + DB.SQLString(factura) + " and tipo = 1", ref dtFactura) && dtFactura.Rows.Count > 0)
            {
                string asifactura = Convert.ToString(dtFactura.Rows[0]["asi"]);
                return _Lineas.Any(l => l._Asi.Equals(asifactura));
            }

            return false;
        }

        /// <summary>
        /// Maps _nTipo_mov to a movement type. Explicit codes are checked first; anything else
        /// falls back to parsing _cTipo.
        /// </summary>
        private eTipoMovimientoAsiento GetTipoMovimientoAsiento()
        {
            eTipoMovimientoAsiento eTipo = eTipoMovimientoAsiento.Normal;
            if (_Lineas.Count > 0)
            {
                // Code 7 counts as a settlement only when the first line's _Proveedor is
                // "LIQUIDAR". Code 10 always gives LiquidacionRet, but only when there are lines;
                // with no lines, both codes fall through to the _cTipo parse.
                if ((_Lineas[0]._Proveedor == "LIQUIDAR" && _nTipo_mov == 7) || _nTipo_mov == 10)
                {
                    if (_nTipo_mov != 7)
                    {
                        return eTipoMovimientoAsiento.LiquidacionRet;
                    }
                    else
                    {
                        return eTipoMovimientoAsiento.Liquidacion;
                    }
                }
            }
            // 23 gives the customer-collection exchange difference and 24 gives the
            // supplier-payment one.
            if (_nTipo_mov == 23 || _nTipo_mov == 24)
            {
                if (_nTipo_mov != 23)
                    return eTipoMovimientoAsiento.DiferenciasCambioProveedoresPagos;
                else
                    return eTipoMovimientoAsiento.DiferenciasCambioClientesCobros;
            }
            else if (_nTipo_mov == 25 || _nTipo_mov == 26 || _nTipo_mov == 34)
            {
                // Codes 25, 26 and 34 all map to the closing exchange difference.
                return eTipoMovimientoAsiento.DiferenciasCambioCierre;
            }
            else if (_nTipo_mov == 27 || _nTipo_mov == 28)
            {
                // 27 gives the sales on-account invoice and 28 gives the purchase one.
                if (_nTipo_mov != 27)
                    return eTipoMovimientoAsiento.FacturaCompraEntregaCuenta;
                else
                    return eTipoMovimientoAsiento.FacturaVentaEntregaCuenta;
            }
            else if (_nTipo_mov == 18 || _nTipo_mov == 19)
            {
                // 18 gives the IVA prorata adjustment and 19 gives the IGIC one.
                if (_nTipo_mov != 18)
                    return eTipoMovimientoAsiento.RegularizacionProrrataIGIC;
                else
                    return eTipoMovimientoAsiento.RegularizacionProrrataIVA;
            }
            else if (_nTipo_mov == 33)
            {
                return eTipoMovimientoAsiento.DiferenciasCambioBancoCaja;
            }

            // Enum.TryParse accepts an enum member name or a numeric string, with case-sensitive
            // name matching. Anything else, including a null _cTipo, yields Normal.
            if (!Enum.TryParse<eTipoMovimientoAsiento>(_cTipo, out eTipo))
            {
                return eTipoMovimientoAsiento.Normal;
            }

            return eTipo;
        }

        #region Referencia Catastral

        /// <summary>
        /// Function to Load data to Datatable Referencia Catastral.
        /// </summary>
        private void Load_Referencia_Catastral()
        {
            // The progress bar advances even when the entry has no lines.
            if (_ofrmProgreso != null)
            {
                //Progress bar 
                _ofrmProgreso._PerformStep();
            }

            // With no lines, _oDatosReferenciaCatastral keeps whatever value it already had.
            if (_Lineas.Count > 0)
            {
                DataTable dtReferenciaCatastral = new DataTable();
                string _lcFact = "";
                // Tries the client account first and the supplier account second. The first VAT
                // line's account then overrides both whenever VAT lines exist.
                string _Cta = _Cuenta_Cliente();

                if (string.IsNullOrWhiteSpace(_Cta))
                {
                    _Cta = _Cuenta_Proveedor();
                }

                _Cta = _LineasIVA != null && _LineasIVA.Count > 0 ? _LineasIVA[0]._Cuenta : _Cta;
                // The invoice number comes from the first VAT line when there is one, otherwise
                // from _Factura.
                _lcFact = _LineasIVA != null && _LineasIVA.Count > 0 ? _LineasIVA[0]._Factura : _Factura;

                //Search on MOD347I joined with MODREFEC to get the cadastral references of the invoice
                if (
                        DB.SQLExec(""
                        + "SELECT m.NUMFRA, m.ASI, m.CODIGO, m.LINEA, m.IMPORTE, m.CUENTA, m.TIPO, m.RETENCION, m.ASIRET, m.BIMPO, m.IVA, " + DB.SQLNvl("r.referencia", DB.SQLString("")) + " as REFERENCIA"
                        + " FROM " + DB.SQLDatabase("GESTION", "MOD347I") + " m"
                        + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "MODREFEC") + " r"
                        + " ON m.codigo = r.codigo"
                        + " WHERE m.EMPRESA = " + DB.SQLString(_lcEmpresa) + ""
                        + " AND RTRIM(LTRIM(m.NUMFRA)) = " + DB.SQLString(_lcFact.Trim()) + ""
                        + " AND m.CUENTA = " + DB.SQLString(_Cta) + ""
                        + " ORDER BY m.LINEA", ref dtReferenciaCatastral)
                        && dtReferenciaCatastral.Rows.Count > 0)
                {
                    // A new list replaces any earlier one. Each row is wrapped in an object that
                    // keeps a reference back to this entry. Rows with no match in MODREFEC carry
                    // an empty REFERENCIA because of the SQLNvl default.
                    _oDatosReferenciaCatastral = new BindingList<IAsientosDatosReferenciaCatastral>();
                    foreach (DataRow row in dtReferenciaCatastral.Rows)
                    {
                        IAsientosDatosReferenciaCatastral oReferenciaCatastral = new AsientosDatosReferenciaCatastral(this, row);
                        _oDatosReferenciaCatastral.Add(oReferenciaCatastral);
                    }
                }
                else
                {
                    // Set to null when the query fails or finds no rows, so callers must allow for
                    // a null list.
                    _oDatosReferenciaCatastral = null;
                }

                // The table is disposed in every branch once its rows have been copied into the
                // list.
                FUNCTIONS._DisposeDatatable(ref dtReferenciaCatastral);
            }
        }


        #endregion Referencia Catastral
    }
}
