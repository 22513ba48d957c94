/*
 * Computes read-only totals for this control: the VAT amount of the underlying document, and the
 * sums of amount, taxable base and VAT over the property-reference allocation lines that are not
 * marked deleted. The VAT getter is lazy: while its cached field is zero, it looks in turn at a
 * bound sale document, then a loaded invoice, then a bound journal entry, and stores what it
 * finds. The three allocation totals are recomputed on every read. They use the control's own line
 * list first, then the entry's list. If neither list exists, they return the last cached value.
 */
#region

using System.Linq;
using System.Windows.Forms;

using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.interficies;
#endregion

namespace brinoria.contabilidad.UserControls
{
    public partial class MantegridReferenciasCatastrales : UserControl
    {
        #region Campos Privados

        public decimal _CuotaIvaDocumento
        {
            get
            {
                // Zero means "not yet computed", so a document whose VAT really is zero is
                // searched again on every read.
                if (_nCuotaIva == 0)
                {
                    if (_oDocumento != null && (_oDocumento is obveVanTPV || _oDocumento is obveVanFRA))
                    {
                        string sFactura = _oDocumento._Cabecera._Factura;
                        // ImporteFactura runs with the header's invoice before the footer's VAT
                        // table is read.
                        ImporteFactura(sFactura);

                        if (_oDocumento._Pie._Iva.Rows.Count > 0)
                        {
                            // Only the first VAT row is used, and its "impiva" column is cast
                            // directly to decimal.
                            _nCuotaIva = (decimal)_oDocumento._Pie._Iva.Rows[0]["impiva"];
                        }
                    }
                    else if (_oFactura != null)
                    {
                        if (_oFactura._Pie._Iva.Rows.Count > 0)
                        {
                            _nCuotaIva = (decimal)_oFactura._Pie._Iva.Rows[0]["impiva"];
                        }
                    }
                    else if (_oAsientoBind != null)
                    {
                        string sCuenta = "";

                        // When the entry has no VAT lines, sale entries fall back to the first
                        // customer account and all other entries to the first supplier account.
                        if (((Asientos)_oAsientoBind)._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                        {
                            sCuenta = _oAsientoBind._LineasIVA != null && _oAsientoBind._LineasIVA.Count > 0 ? _oAsientoBind._LineasIVA[0]._Cuenta : _oAsientoBind._Cuenta_Cliente(0);
                        }
                        else
                        {
                            sCuenta = _oAsientoBind._LineasIVA != null && _oAsientoBind._LineasIVA.Count > 0 ? _oAsientoBind._LineasIVA[0]._Cuenta : _oAsientoBind._Cuenta_Proveedor(0);
                        }

                        // Both fields are passed by ref, so this single call can set
                        // _nBaseImponible and _nCuotaIva together.
                        _oAsientoBind._ImporteBaseCuotaIvaPrevisiones(ref _nBaseImponible, ref _nCuotaIva, _oAsientoBind._Factura, sCuenta, false);
                    }
                }

                return _nCuotaIva;
            }
        }

        public decimal _ImporteDocumentoRepar
        {
            get
            {
                if (this._oDatosReferenciaCatastral != null)//si se ha abierto la pestaña de detalle de la referencia catastral
                {
                    // Each line is rounded to _nDecimales before summing, so the total is a sum of
                    // already-rounded line values rather than a rounded raw sum.
                    _nImporteDocumentoRepar = this._oDatosReferenciaCatastral.Where(lin => !lin._DeleteRef).Sum(lin => FUNCTIONS._Round(lin._Importe, _nDecimales));
                }
                else if (this._oAsientoBind != null && this._oAsientoBind._DatosReferenciaCatastral != null)
                {
                    //desde cambios pies.
                    _nImporteDocumentoRepar = this._oAsientoBind._DatosReferenciaCatastral.Where(lin => !lin._DeleteRef).Sum(lin => FUNCTIONS._Round(lin._Importe, _nDecimales));
                }

                // With neither list available, this returns whatever the field held from an
                // earlier read.
                return _nImporteDocumentoRepar;
            }
        }

        public decimal _BaseImponibleRepar
        {
            get
            {
                if (this._oDatosReferenciaCatastral != null)//si se ha abierto la pestaña de detalle de la referencia catastral
                {
                    // Same source order and per-line rounding as the amount total, applied to each
                    // line's taxable base.
                    _nBaseImponibleRepar = this._oDatosReferenciaCatastral.Where(lin => !lin._DeleteRef).Sum(lin => FUNCTIONS._Round(lin._BImpo, _nDecimales));
                }
                else if (this._oAsientoBind != null && this._oAsientoBind._DatosReferenciaCatastral != null)
                {
                    //desde cambios pies.
                    _nBaseImponibleRepar = this._oAsientoBind._DatosReferenciaCatastral.Where(lin => !lin._DeleteRef).Sum(lin => FUNCTIONS._Round(lin._BImpo, _nDecimales));
                }

                return _nBaseImponibleRepar;
            }
        }

        public decimal _CuotaIvaRepar
        {
            get
            {
                if (this._oDatosReferenciaCatastral != null)//si se ha abierto la pestaña de detalle de la referencia catastral
                {
                    // Same source order and per-line rounding, applied to each line's VAT.
                    _nCuotaIvaRepar = this._oDatosReferenciaCatastral.Where(lin => !lin._DeleteRef).Sum(lin => FUNCTIONS._Round(lin._Iva, _nDecimales));
                }
                else if (this._oAsientoBind != null && this._oAsientoBind._DatosReferenciaCatastral != null)
                {
                    //desde cambios pies.
                    _nCuotaIvaRepar = this._oAsientoBind._DatosReferenciaCatastral.Where(lin => !lin._DeleteRef).Sum(lin => FUNCTIONS._Round(lin._Iva, _nDecimales));
                }

                return _nCuotaIvaRepar;
            }
        }
        #endregion
    }
}
