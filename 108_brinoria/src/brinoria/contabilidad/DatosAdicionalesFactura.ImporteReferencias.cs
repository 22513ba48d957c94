/*
 * Fills a cadastral reference's amount, taxable base and VAT from the invoice in _oFactura or,
 * when there is none, from the entry in _oAsiento. Invoices of type obveVanFRA or obveVanTPV are
 * read from the first row of their footer VAT table, while an entry computes base and VAT for one
 * account.
 */
using brinoria.interficies;
using brinoria.db;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.docventatpv;

namespace brinoria.contabilidad
{
    using Newtonsoft.Json;

    public partial class DatosAdicionalesFactura : IDatosAdicionalesFactura
    {
        #region Métodos privados
        /// <summary>
        /// Implementa la lógica usada en Sage Murano con los datos relativos al 
        /// importe del elemento catastral.
        /// </summary>
        private void ImporteReferencias(ref IAsientosDatosReferenciaCatastral loRefCat, decimal tnImporte)
        {
            // Base and VAT start at zero, so the reference gets zero for both when no invoice or
            // entry supplies data.
            decimal lnBaseIva = 0;
            decimal lnIVa = 0;
            decimal lnTotal = 0;

            if (_oFactura != null)
            {
                if (_oFactura is obveVanFRA)
                {
                    if (_oFactura._Pie != null)
                    {
                        if (_oFactura._Pie._Iva != null && _oFactura._Pie._Iva.Rows != null && _oFactura._Pie._Iva.Rows.Count > 0)
                        {
                            // Only the first VAT row is read, so with several VAT rates only the
                            // first rate's base and VAT count.
                            lnBaseIva = (decimal)_oFactura._Pie._Iva.Rows[0]["baseiva"];
                            lnIVa = (decimal)_oFactura._Pie._Iva.Rows[0]["impiva"];
                            lnTotal = lnBaseIva + lnIVa;
                            // The invoice total replaces the amount passed in; for example, base
                            // 100 plus VAT 21 gives 121.
                            tnImporte = lnTotal;
                        }
                    }
                }
                else if (_oFactura is obveVanTPV)
                {
                    var lofactura = (obveVanTPV)_oFactura;
                    if (lofactura._Pie != null && lofactura._Pie._Iva != null && lofactura._Pie._Iva.Rows != null && lofactura._Pie._Iva.Rows.Count > 0)
                    {
                        lnBaseIva = (decimal)_oFactura._Pie._Iva.Rows[0]["baseiva"];
                        lnIVa = (decimal)lofactura._Pie._Iva.Rows[0]["impiva"];
                        lnTotal = lnBaseIva + lnIVa;
                        tnImporte = lnTotal;
                    }
                }
            }
            else if (_oAsiento != null)
            {
                // The first VAT line's account is used when lines exist; otherwise the reference's
                // own account is used.
                string lcCuenta = _oAsiento._LineasIVA != null && _oAsiento._LineasIVA.Count > 0 ? _oAsiento._LineasIVA[0]._Cuenta : loRefCat._Cuenta;
                // Base and VAT come back through the ref arguments, and tnImporte keeps the
                // caller's value.
                _oAsiento._ImporteBaseCuotaIvaPrevisiones(ref lnBaseIva, ref lnIVa, _oAsiento._Factura, lcCuenta, false);
                lnTotal = lnBaseIva + lnIVa;
            }

            // For example, with an entry giving 100 and 21: a caller amount of 0 stores 121, while
            // 50 stores 50 but keeps base 100 and VAT 21.
            if (tnImporte == 0)
            {
                loRefCat._Importe = lnTotal;
            }
            else
            {
                loRefCat._Importe = tnImporte;
            }
            loRefCat._BImpo = lnBaseIva;
            loRefCat._Iva = lnIVa;
        }
        #endregion
    }
}
