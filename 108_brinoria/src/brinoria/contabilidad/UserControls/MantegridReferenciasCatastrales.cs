/*
 * Works out, and caches, the total amount of the document that a Windows Forms control for
 * cadastral reference data works against. The total comes from whichever source is set, tried in
 * this order: a sales or point-of-sale document, an invoice, or an accounting entry. When it finds
 * a non-zero total, it reloads the control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.db;
using brinoria.objetos;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.interficies;
using CallaBex.ERP.SEPA;

namespace brinoria.contabilidad.UserControls
{
    public partial class MantegridReferenciasCatastrales : UserControl
    {
        private brinoria.ewbase.ewMascara _oMascaraImporte;
        private bool _lEditandoCelda;
        private decimal _nCellOldValue;
        /// <summary>
        /// Cached document total; zero means "not yet known", so the getter recomputes it on every
        /// read while it stays zero.
        /// </summary>
        private decimal _nImporteDocumento;
        private decimal _nBaseImponible;
        private decimal _nCuotaIva;
        private decimal _nImporteDocumentoRepar;
        private decimal _nBaseImponibleRepar;
        private decimal _nCuotaIvaRepar;
        /// <summary>
        /// Held as dynamic, so its _Cabecera and _Pie members are resolved at run time; the getter
        /// reads them only after confirming the object is obveVanTPV or obveVanFRA.
        /// </summary>
        private dynamic _oDocumento;
        private obveVanFRA _oFactura;
        private IAsientos _oAsientoBind;
        private BindingList<IAsientosDatosReferenciaCatastral> _oDatosReferenciaCatastral;
        decimal _nPorcenIva;
        private int _nModoRetencion;
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.Mantegrid mtgReferencias;
        public brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewtextbox txtCuotaIvaRepar;
        private brinoria.objetos.ewlabel ewlblCuotaRepar;
        private brinoria.objetos.ewtextbox txtBaseImponibleRepar;
        private brinoria.objetos.ewlabel ewlblBaseImponibleRepar;
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelImporteRepartido;
        private System.Windows.Forms.Button btRepartirImpFactura;
        private brinoria.objetos.ewtextbox txtBaseImponible;
        private brinoria.objetos.ewlabel ewlblBaseImponible;
        private brinoria.objetos.ewtextbox txtCuotaIva;
        private brinoria.objetos.ewlabel ewlblCuotaIva;
        public brinoria.objetos.ewpanel panelCabecera;
        public brinoria.objetos.ewpanel panelGrid;
        public brinoria.objetos.ewpanel panelPie;

        #region Propieades
        /// <summary>
        /// Lazy getter: it tries the sources only while the cache is zero, and returns the cached
        /// value without recomputing once it is non-zero.
        /// </summary>
        public decimal _ImporteDocumento
        {
            get
            {
                if (_nImporteDocumento == decimal.Zero)
                {
                    if ((_oDocumento != null) && (_oDocumento is obveVanTPV || _oDocumento is obveVanFRA))
                    {
                        string strreferencia = _oDocumento._Cabecera._Factura;
                        // ImporteFactura is expected to fill _nImporteDocumento from the
                        // document's invoice reference; if it leaves zero, the document footer
                        // total is used instead.
                        ImporteFactura(strreferencia);
                        if (_nImporteDocumento == decimal.Zero)
                        {
                            _nImporteDocumento = _oDocumento._Pie._TotalDocumento;
                        }
                    }
                    else
                    {
                        if (_oFactura != null)
                        {
                            // With no document, a set invoice takes precedence over an accounting
                            // entry.
                            _nImporteDocumento = _oFactura._Pie._TotalImporte;
                        }
                        else
                        {
                            if (_oAsientoBind != null)
                            {
                                String strReferencia = "";
                                // The reference is the first IVA line's account when any IVA lines
                                // exist; otherwise it is the first client account for
                                // sales-invoice entries, or the first supplier account for any
                                // other entry type.
                                if (((Asientos)_oAsientoBind)._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                                {
                                    strReferencia = (_oAsientoBind._LineasIVA != null && _oAsientoBind._LineasIVA.Count > 0) ? _oAsientoBind._LineasIVA[0]._Cuenta :
                                                        _oAsientoBind._Cuenta_Cliente(0);
                                }
                                else
                                {
                                    strReferencia = (_oAsientoBind._LineasIVA != null && _oAsientoBind._LineasIVA.Count > 0) ? _oAsientoBind._LineasIVA[0]._Cuenta :
                                                        _oAsientoBind._Cuenta_Proveedor(0);
                                }

                                // The total is the sum of forecasts for the entry's invoice and
                                // the chosen reference account.
                                _nImporteDocumento = _oAsientoBind._ImporteTotalPrevisiones(_oAsientoBind._Factura, strReferencia, false);
                            }
                        }
                    }
                    // A zero total skips the reload and leaves the cache at zero, so the next read
                    // repeats the whole lookup; for example, a total of 121.00 is cached and
                    // triggers one _Reload.
                    if (_nImporteDocumento != decimal.Zero)
                    {
                        _Reload();
                    }
                }
                return _nImporteDocumento;
            }
        }
        #endregion
    }
}
