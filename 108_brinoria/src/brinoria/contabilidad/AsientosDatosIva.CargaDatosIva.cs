/*
 * Fills the VAT details of one journal-entry line from the line itself. It reads the rate and
 * surcharge configured for the line's VAT account, derives the VAT total and taxable base from the
 * debit and credit amounts (in local currency, or in the entry's currency when the entry is
 * multi-currency) and decides whether the pro-rata rule makes input VAT non-deductible.
 * CargarDatosIva runs the whole sequence. RevisarBaseImponible may swap the computed base for the
 * line's initial base, and ConsultarFacturaProveedor writes the matching invoice data back onto
 * the line. All three share state through instance fields such as _oAsientoLinea, _Cuenta,
 * _nPorcenIVA and _nBimpo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public partial class AsientosDatosIva : IAsientosDatosIva
    {
        //Métodos-----------------------------------------------------------------
        private void CargarDatosIva()
        {

            // Nothing is loaded unless the line has a parent entry and was entered through a
            // business entry type.
            if (_oAsientoLinea == null ||
                _oAsientoLinea._oAsiento == null ||
                _oAsientoLinea._lEsTipoEntradaAsientosNegocio == false)
                return;

            bool lRecargo = false;
            decimal ldTotalIva = 0, ldTotalIvaDiv = 0;
            // _CuentaIva receives this local by ref and may change it. Every later branch tests
            // the local value, not the field.
            eTipoCuenta leTipoIVA = _eTipoIVA;
            //Buscamos si la cuenta del IVA está entre las admitidas.
            DataTable ldtCuentas = new DataTable();
            // Only the first returned row is read. It supplies the VAT code, the VAT rate and the
            // surcharge rate.
            ldtCuentas = _CuentaIva(_oAsientoLinea._Cuenta, ref leTipoIVA);

            bool lProrrataNoDeducible = false;
            bool lProrrataAplicar = false;
            string lcCodIva = string.Empty;
            decimal ldConIva = 0;
            decimal ldConRec = 0;
            if (ldtCuentas != null && ldtCuentas.Rows.Count > 0)
            {
                if (leTipoIVA == eTipoCuenta.IVASoportado)
                {
                    lProrrataAplicar = CONTABILIDAD._ProrrataAplicar(_oAsientoLinea._Fecha);
                    // Input VAT is non-deductible only when pro-rata applies on the line date and
                    // the line's account equals one of the two configured non-deductible accounts.
                    // A blank configured column never matches.
                    lProrrataNoDeducible = (lProrrataAplicar == true &&
                                           ((ldtCuentas.Rows[0]["prtivsopnd"].ToString().Trim() != string.Empty && ldtCuentas.Rows[0]["prtivsopnd"].ToString() == _oAsientoLinea._Cuenta) ||
                                            (ldtCuentas.Rows[0]["prtivsndpd"].ToString().Trim() != string.Empty && ldtCuentas.Rows[0]["prtivsndpd"].ToString() == _oAsientoLinea._Cuenta)));
                }
                lcCodIva = Convert.ToString(ldtCuentas.Rows[0]["codigo"]);
                ldConIva = Convert.ToDecimal(ldtCuentas.Rows[0]["iva"]);
                ldConRec = Convert.ToDecimal(ldtCuentas.Rows[0]["recarg"]);
            }
            else if (leTipoIVA == eTipoCuenta.IVASoportado)
            {
                // With no configuration row, the two non-deductible accounts are read from global
                // variables instead.
                lProrrataAplicar = CONTABILIDAD._ProrrataAplicar(_oAsientoLinea._Fecha);
                lProrrataNoDeducible = (lProrrataAplicar == true &&
                                        (_oAsientoLinea._Cuenta == Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsopnd")) || _oAsientoLinea._Cuenta == Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsndpd"))));
            }

            // The table is disposed here because its values have already been copied into locals.
            FUNCTIONS._DisposeDatatable(ref ldtCuentas);

            string lcCuenta = "";
            decimal ldBImpo = 0;
            decimal ldBImpoDiv = 0;
            //Si es una factura de venta la que maneja las cuentas.
            if (leTipoIVA == eTipoCuenta.IVARepercutido)
            {
                // Output VAT sits on the credit side, so the total is credit minus debit. For
                // example, credit 21 and debit 0 gives 21. The purchase branch below uses debit
                // minus credit.
                lcCuenta = _oAsientoLinea._CuentaClienteProveedor(true, true);
                if (!_oAsientoLinea._oAsiento._Multidivisa)
                    ldTotalIva = ldTotalIvaDiv = (_oAsientoLinea._Haber - _oAsientoLinea._Debe);
                else
                {
                    ldTotalIvaDiv = _oAsientoLinea._HaberDiv - _oAsientoLinea._DebeDiv;
                    // In multi-currency entries the total is taken in the entry's currency and
                    // converted to the company currency with _Cambio.
                    ldTotalIva = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(ldTotalIvaDiv, _Divisa, EW_GLOBAL._Moneda._Codigo, _Cambio);
                }
            }
            else  //Factura de compra
            {
                lcCuenta = _oAsientoLinea._CuentaClienteProveedor(false, true);
                if (!_oAsientoLinea._oAsiento._Multidivisa)
                    ldTotalIva = ldTotalIvaDiv = (_oAsientoLinea._Debe - _oAsientoLinea._Haber);
                else
                {
                    ldTotalIvaDiv = _oAsientoLinea._DebeDiv - _oAsientoLinea._HaberDiv;
                    ldTotalIva = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(ldTotalIvaDiv, _Divisa, EW_GLOBAL._Moneda._Codigo, _Cambio);
                }
                // The pro-rata flags are set only on the purchase side, and _ProrrataAplicar is
                // only ever forced to true here, never cleared.
                _ProrrataNoDeducible = lProrrataNoDeducible;
                if (lProrrataNoDeducible == true)
                    _ProrrataAplicar = true;
            }
            _Cuenta = lcCuenta;

            // Old and new values are set to the same code so the field starts out unchanged.
            _ewCampoTipoIva._OldVal = _ewCampoTipoIva._NewVal = lcCodIva;

            SerieContadorOrdenSoportado();

            _nPorcenIVA = ldConIva;
            // When the VAT total is zero, the base and VAT fields keep whatever values they
            // already had.
            if (ldTotalIva != 0)
            {
                if (_nPorcenIVA != 0)
                {
                    if (!_oAsientoLinea._oAsiento._Multidivisa)
                    {
                        // The base is recovered from the VAT: 21 at 21% gives 21 * 100 / 21 = 100,
                        // rounded to the global decimals. A zero rate skips this step, so the base
                        // stays 0 unless RevisarBaseImponible replaces it.
                        ldBImpo = ldBImpoDiv = FUNCTIONS._Round(ldTotalIva * 100 / _PorcenIVA, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
                        _nIVA = _nIVADiv = FUNCTIONS._Round(ldTotalIva, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
                    }
                    else
                    {
                        // Rounding uses the entry currency's decimals. Base and VAT are then
                        // converted separately to the company currency.
                        ldBImpoDiv = FUNCTIONS._Round(ldTotalIvaDiv * 100 / _PorcenIVA, _oAsientoLinea._oAsiento._oDivisa._Decimales);
                        _nIVADiv = FUNCTIONS._Round(ldTotalIvaDiv, _oAsientoLinea._oAsiento._oDivisa._Decimales);
                        ldBImpo = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(ldBImpoDiv, _Divisa, EW_GLOBAL._Moneda._Codigo, _Cambio);
                        _nIVA = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(_nIVADiv, _Divisa, EW_GLOBAL._Moneda._Codigo, _Cambio);
                    }
                }
                // The total passed must be in the same currency as the initial base it is compared
                // against.
                RevisarBaseImponible(!_oAsientoLinea._oAsiento._Multidivisa ? ldTotalIva : ldTotalIvaDiv, ref ldBImpo, ref ldBImpoDiv);
                _nBimpo = ldBImpo;
                _nBimpoDiv = ldBImpoDiv;
            }
            //Ahora buscamos los recargos de equivalencia

            if (leTipoIVA == eTipoCuenta.IVARepercutido)
                lRecargo = _oCliente._Recargo;
            else
                lRecargo = _oProveedor._Recargo;

            // The surcharge flag comes from the customer for output VAT and from the supplier
            // otherwise. lProrrataAplicar is only ever set to true on the input-VAT paths, so the
            // conflict can only be raised there.
            if (lRecargo == true)
            {
                if (lProrrataAplicar == true)
                {
                    // The message is left on the entry and the surcharge rate is zeroed, so
                    // pro-rata takes precedence.
                    _oAsientoLinea._oAsiento._Mensaje_Error = "La aplicación de la regla de prorrata y la presencia de importes de recargo de equivalencia en la factura son incompatibles. " + Environment.NewLine + Environment.NewLine + "Se aplicará la regla de prorrata pero se eliminará el recargo de equivalencia de la factura.";
                    ldConRec = 0;
                }
                _nPorcenRec = ldConRec;

            }
            else
                if (_nPorcenRec > 0)
                _nPorcenRec = 0;

            // The surcharge is recalculated only after _nPorcenRec has been settled above.
            this.CalcularRecargo();
            ConsultarFacturaProveedor(leTipoIVA);
            _OrdenSoportado(false, false, true, false);

            // The invoice date, operation date and registration date are all looked up on the
            // entry by invoice and line number.
            _dFecha = _oAsientoLinea._oAsiento._FechaFactura(_Factura, false, _oAsientoLinea._Linea);
            _dFechaOper = _oAsientoLinea._oAsiento._FechaFactura(_Factura, true, _oAsientoLinea._Linea);
            _dFechaRegistro = _oAsientoLinea._oAsiento._FechaRegistroContable(_Factura, _oAsientoLinea._Linea);
            _cSIIFraMod = FacturaExpedicion(_eTipoIVA, _oAsientoLinea._Linea, _TipoIva, _Factura);
        }

        /// <summary>
        /// Compara el IVA calculado a partir de la base imponible inicial de la línea con el total de IVA; si coinciden, toma esa base imponible inicial.
        /// </summary>
        private void RevisarBaseImponible(decimal tnTotalIva, ref decimal tnBimpo, ref decimal tnBimpoDiv)
        {
            // The pattern object provides the base that was originally entered on the line.
            PatronEntradaLineaAsientoBase loPatron = new PatronEntradaLineaAsientoBase();
            decimal ldBIImpoInicial;
            loPatron._ImporteLineaAsientoIVA(_oAsientoLinea._oAsiento, _oAsientoLinea, false, out ldBIImpoInicial);

            // The VAT is recomputed from that base. A base of 100 at 21% gives 21.00, and if this
            // equals the total, 100 replaces a base that was divided back and may carry rounding
            // drift.
            decimal lnIvaCalculado = FUNCTIONS._Round(ldBIImpoInicial * _PorcenIVA / 100, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
            if (lnIvaCalculado == tnTotalIva)
            {
                // This tests the line's own multi-currency flag, not the entry's. In the else
                // branch the initial base is treated as the foreign amount and converted with
                // _Cambio.
                if (_oAsientoLinea != null && !_oAsientoLinea._Multidivisa)
                    tnBimpo = tnBimpoDiv = ldBIImpoInicial;
                else
                {
                    tnBimpo = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(ldBIImpoInicial, _Divisa, EW_GLOBAL._Moneda._Codigo, _Cambio);
                    tnBimpoDiv = ldBIImpoInicial;
                }
            }
        }

        /// <summary>
        /// Nothing is done when the entry has no invoice list. Otherwise the line's invoice,
        /// supplier, name and tax id are rewritten.
        /// </summary>
        private void ConsultarFacturaProveedor(eTipoCuenta toeTipoIVA)
        {
            if (_oAsientoLinea._oAsiento._Facturas != null)
            {
                var vcFactura = string.Empty;
                // The supplier defaults to _Cuenta for purchase entries or input VAT, even if no
                // invoice is found below.
                string vcProveedor = _oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra || toeTipoIVA == eTipoCuenta.IVASoportado ? _Cuenta : string.Empty;
                var vcNombre = string.Empty;
                var vcCif = string.Empty;

                var vo_Facturas = _oAsientoLinea._oAsiento._Facturas.Where(lin => lin._Cuenta == _Cuenta);

                if (vo_Facturas.Count() > 0)
                {
                    var vo_Lineas = _oAsientoLinea._oAsiento._Lineas.Where(lin => lin._Cuenta == _Cuenta);

                    // An invoice can only be paired when the entry has as many lines with this
                    // account as invoices. For example, two lines and one invoice leave the
                    // invoice number empty. Otherwise the last matching invoice is taken.
                    if (vo_Lineas != null && vo_Lineas.Count() > 0 && vo_Lineas.Count() != vo_Facturas.Count())
                        vcFactura = string.Empty;
                    else
                        vcFactura = vo_Facturas.Last()._Factura;

                    if (!string.IsNullOrWhiteSpace(vcFactura))
                    {
                        if (_oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra || toeTipoIVA == eTipoCuenta.IVASoportado)
                            vcProveedor = vo_Facturas.Last()._Cuenta;
                        else
                            vcProveedor = string.Empty;

                        // Name and tax id are copied only when an invoice number was chosen.
                        // Otherwise they stay empty.
                        vcNombre = vo_Facturas.Last()._Nombre;
                        vcCif = vo_Facturas.Last()._Cif;
                    }
                }
                // All four fields are always overwritten, so earlier values are replaced even by
                // empty strings.
                _oAsientoLinea._cFactura = vcFactura;
                _oAsientoLinea._Proveedor = vcProveedor;
                _oAsientoLinea._Cif = vcCif;
                _oAsientoLinea._Nombre = vcNombre;
            }
        }


    }
}
