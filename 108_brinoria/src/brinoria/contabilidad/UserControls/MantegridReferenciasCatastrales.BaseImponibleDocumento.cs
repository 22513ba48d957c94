/*
 * Computes the document's taxable base on first read and caches it in _nBaseImponible. The source
 * depends on what is bound: a TPV or FRA sales document, then an invoice, then an accounting
 * entry, checked in that order. A zero cached value is treated as not yet computed.
 */
using System.Windows.Forms;
using brinoria.tpv;
using brinoria.contabilidad;
using brinoria.docventatpv;
using brinoria.docsven;
using brinoria.interficies;

namespace brinoria.contabilidad.UserControls
{
    /// <summary>
    /// Clase utilizada para el mantenimiento de campos de referencias catastrales. 
    /// </summary>
    public partial class MantegridReferenciasCatastrales : UserControl
    {

        #region Variables

        #endregion



        #region Gets/Sets

        /// <summary>
        /// Retorna la base imponible del documento.
        /// </summary>
        public decimal _BaseImponibleDocumento
        {
            get
            {

                // A real base of zero is indistinguishable from an uncomputed one, so it is
                // recomputed on every read.
                if (this._nBaseImponible == 0)
                {
                    if (this._oDocumento != null && (this._oDocumento is obveVanTPV || this._oDocumento is obveVanFRA))
                    {
                        string sPanel = this._oDocumento._Cabecera._Factura;
                        ImporteFactura(sPanel);

                        // The check after ImporteFactura treats a base that is still zero as the
                        // cue to fall back to the VAT table.
                        if (this._nBaseImponible == 0)
                        {
                            if (this._oDocumento._Pie._Iva.Rows.Count > 0)
                            {
                                // Only the first VAT row's base is taken; with rows of 100 and 50
                                // the result is 100, not 150.
                                this._nBaseImponible = (decimal)this._oDocumento._Pie._Iva.Rows[0]["baseiva"];

                            }
                        }
                    }
                    else if (this._oFactura != null)
                    {
                        if (this._oFactura._Pie._Iva.Rows.Count > 0)
                        {
                            this._nBaseImponible = (decimal)this._oFactura._Pie._Iva.Rows[0]["baseiva"];

                        }


                    }
                    else if (this._oAsientoBind != null)
                    {
                        // The account is the first VAT line's account when VAT lines exist.
                        // Otherwise it is the customer account for sales-invoice entries or the
                        // supplier account for any other entry type.
                        string sCuenta = "";
                        if (((Asientos)this._oAsientoBind)._eTipoAsiento == brinoria.contabilidad.eTipoAsiento.AsientoFacturaVenta)
                        {
                            if (this._oAsientoBind._LineasIVA != null && this._oAsientoBind._LineasIVA.Count > 0)
                                sCuenta = this._oAsientoBind._LineasIVA[0]._Cuenta;
                            else
                                sCuenta = this._oAsientoBind._Cuenta_Cliente(0);
                        }
                        else
                        {
                            if (this._oAsientoBind._LineasIVA != null && this._oAsientoBind._LineasIVA.Count > 0)
                                sCuenta = this._oAsientoBind._LineasIVA[0]._Cuenta;
                            else
                                sCuenta = this._oAsientoBind._Cuenta_Proveedor(0);
                        }
                        // The cached fields go by ref, so this call writes both the base and the
                        // VAT quota directly into the cache.
                        this._oAsientoBind._ImporteBaseCuotaIvaPrevisiones(ref _nBaseImponible, ref _nCuotaIva, this._oAsientoBind._Factura, sCuenta, false);



                    }
                }

                // When no document, invoice or entry is bound, this returns 0.
                return this._nBaseImponible;
            }
        }
        #endregion
    }
}
