/*
 * Checks a sales or purchase invoice entry for mismatches between its ledger amounts and its VAT
 * records, adding one warning text to _lstIncidNoBloq per mismatch. It returns early, and nothing
 * stops processing. Checks run in order: output VAT lines against their VAT amount (again in
 * foreign currency when _Multidivisa is set), sales-type accounts against output VAT bases, then
 * the same pair for input VAT and purchase-type accounts. Data comes from _Lines and _LineasIVA.
 */
#pragma warning disable 168, 109

using System;
using System.Linq;
using brinoria.ewbase;
using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        private void RevisarAsientoIvaDescuadres()
        {
            // Any entry type other than a sales or purchase invoice returns without adding
            // anything.
            if (_eTipoAsiento != eTipoAsiento.AsientoFacturaVenta && _eTipoAsiento != eTipoAsiento.AsientoFacturaCompra)
            {
                return;
            }

            // The label read from the global variable "wc_iva" is inserted as the tax name in
            // every per-line message.
            var cIvaRep = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

            ewMascara oMascaraTotal =
                new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);

            // The query is deferred, so Count() and the foreach each re-run it. It selects output
            // VAT lines that carry a VAT code and whose recorded _IVA differs from credit minus
            // debit: Haber 21, Debe 0, _IVA 21 is skipped, but _IVA 20 is reported.
            var casos = _Lineas
                    .Where(iva => iva._TipoLinea == eTipoCuenta.IVARepercutido
                        && !string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva)
                        && iva._DatosIva._IVA != (iva._Haber - iva._Debe));


            if (casos != null && casos.Count() > 0)
            {
                foreach (var caso in casos)
                {
                    // The side is called "haber" whenever the credit is nonzero, otherwise "debe".
                    // The company currency symbol is appended only for multi-currency entries.
                    this._lstIncidNoBloq.Add("El importe del "
                        + ((caso._Haber != 0) ? "haber" : "debe")
                        + "" + (_Multidivisa ? " (" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")" : "")
                        + " de la cuenta "
                        + caso._Cuenta
                        + " es diferente al del registro de código "
                        + caso._DatosIva._TipoIva.Trim()
                        + " del "
                        + cIvaRep
                        + " repercutido "
                    );
                }
            }

            // This repeats the output VAT check on the currency amounts (_IVADiv against _HaberDiv
            // minus _DebeDiv). The side word still comes from _Haber, and the symbol comes from
            // _oDivisa.
            if (_Multidivisa)
            {
                casos = _Lineas
                    .Where(iva => iva._TipoLinea == eTipoCuenta.IVARepercutido
                        && !string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva)
                        && iva._DatosIva._IVADiv != (iva._HaberDiv - iva._DebeDiv));

                if (casos != null && casos.Count() > 0)
                {
                    foreach (var caso in casos)
                    {
                        this._lstIncidNoBloq.Add("El importe del "
                            + ((caso._Haber != 0) ? "haber" : "debe")
                            + " (" + _oDivisa._ObtenerSimboloDivisa() + ")"
                            + " de la cuenta "
                            + caso._Cuenta
                            + " es diferente al del registro de código "
                            + caso._DatosIva._TipoIva.Trim()
                            + " del "
                            + cIvaRep
                            + " repercutido "
                        );
                    }
                }
            }

            // These are lines whose account CONTABILIDAD classifies as sales, DtoPP sales,
            // freight, returns or rappel on sales. Their net credit is the ledger side of the
            // sales base.
            var ventas = _Lineas
                .Where(lin => CONTABILIDAD._EsVenta(lin._Cuenta)
                    || CONTABILIDAD._EsDtoPPVentas(lin._Cuenta)
                    || CONTABILIDAD._EsPortesVentas(lin._Cuenta)
                    || CONTABILIDAD._EsDevolucionVentas(lin._Cuenta)
                    || CONTABILIDAD._EsRappelVentas(lin._Cuenta));
            if (ventas.Count() > 0)
            {
                // The base comparison runs only when the entry has both sales-type lines and at
                // least one output VAT register line.
                if (_LineasIVA.Where(iva => iva._eTipoIVA == eTipoCuenta.IVARepercutido).Count() > 0)
                {
                    // This is the absolute gap between the net credit of those accounts and the
                    // sum of _Bimpo over output VAT register lines. For example, sales credit of
                    // 100.00 against bases of 99.90 gives 0.10.
                    decimal desvios
                        = Math.Abs(
                            ventas.Sum(lin => (lin._Haber - lin._Debe))
                            - _LineasIVA.Where(iva => iva._eTipoIVA == eTipoCuenta.IVARepercutido).Sum(lin => lin._Bimpo));
                    // Only a gap strictly between 0 and 0.2 is reported. A gap of 0.10 adds the
                    // message, while 0 or 0.25 adds nothing here.
                    if (desvios > 0
                        && desvios < (decimal)0.2)
                    {
                        this._lstIncidNoBloq.Add("El importe de la base en el registro de IVA repercutido"
                            + " es diferente al informado en la cuenta de ventas del asiento");
                    }
                }
            }

            // Input VAT uses the opposite direction, debit minus credit. For example, Debe 21,
            // Haber 0 with _IVA 21 matches and is not reported.
            casos = _Lineas
                .Where(iva => iva._TipoLinea == eTipoCuenta.IVASoportado
                    && !string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva)
                    && iva._DatosIva._IVA != (iva._Debe - iva._Haber));

            if (casos != null && casos.Count() > 0)
            {
                foreach (var caso in casos)
                {
                    // This message matches the output VAT one except for the closing word
                    // "soportado".
                    this._lstIncidNoBloq.Add("El importe del "
                        + ((caso._Haber != 0) ? "haber" : "debe")
                        + "" + (_Multidivisa ? " (" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")" : "")
                        + " de la cuenta "
                        + caso._Cuenta
                        + " es diferente al del registro de código "
                        + caso._DatosIva._TipoIva.Trim()
                        + " del "
                        + cIvaRep
                        + " soportado "
                    );
                }
            }


            // This is the currency pass for input VAT, comparing _IVADiv with _DebeDiv minus
            // _HaberDiv.
            if (_Multidivisa)
            {
                casos = _Lineas
                    .Where(iva => iva._TipoLinea == eTipoCuenta.IVASoportado
                        && !string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva)
                        && iva._DatosIva._IVADiv != (iva._DebeDiv - iva._HaberDiv));

                if (casos != null && casos.Count() > 0)
                {
                    foreach (var caso in casos)
                    {
                        this._lstIncidNoBloq.Add("El importe del "
                            + ((caso._Haber != 0) ? "haber" : "debe")
                            + " (" + _oDivisa._ObtenerSimboloDivisa() + ")"
                            + " de la cuenta "
                            + caso._Cuenta
                            + " es diferente al del registro de código "
                            + caso._DatosIva._TipoIva.Trim()
                            + " del "
                            + cIvaRep
                            + " soportado "
                        );
                    }
                }
            }

            // The purchase side also counts external-services expense accounts in addition to the
            // purchase counterparts of the sales categories.
            var compras = _Lineas
                .Where(lin => CONTABILIDAD._EsCompra(lin._Cuenta)
                    || CONTABILIDAD._EsDtoPPCompras(lin._Cuenta)
                    || CONTABILIDAD._EsPortesCompras(lin._Cuenta)
                    || CONTABILIDAD._EsDevolucionCompras(lin._Cuenta)
                    || CONTABILIDAD._EsRappelCompras(lin._Cuenta)
                    || CONTABILIDAD._EsGastoServiciosExteriores(lin._Cuenta));

            if (compras.Count() > 0)
            {
                if (_LineasIVA.Where(iva => iva._eTipoIVA == eTipoCuenta.IVASoportado).Count() > 0)
                {
                    // This takes the net debit of purchase-type accounts minus the input VAT
                    // bases. For example, 50.00 against 49.85 gives 0.15, which is reported.
                    decimal desvios
                        = Math.Abs(
                            compras.Sum(lin => (lin._Debe - lin._Haber))
                            - _LineasIVA.Where(iva => iva._eTipoIVA == eTipoCuenta.IVASoportado).Sum(lin => lin._Bimpo));
                    // The same open window applies as on the sales side, so exact matches and gaps
                    // of 0.2 or more add no message.
                    if (desvios > 0
                        && desvios < (decimal)0.2)
                    {
                        this._lstIncidNoBloq.Add("El importe de la base en el registro de IVA soportado"
                            + " es diferente al informado en la cuenta de compras del asiento");
                    }
                }
            }
        }

    }
}
