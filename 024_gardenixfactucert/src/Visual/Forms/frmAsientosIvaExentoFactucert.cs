/*
 * Adds certified-invoicing checks to the VAT-exempt journal entry form. `_Init` casts the wrapped
 * form and always hooks the Accept button's validation, so `_SerieValida` runs on every Accept.
 * Sales entries (not purchases) get extra setup, but only when the add-on is active and
 * non-certified invoices are allowed. In that case the invoice letter is preset and the entry's
 * starting invoice is recorded. The closing handler compares that recorded invoice with the final
 * one and, if they differ, reloads the entry's add-on data.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;
using brinoria.functions;
using System.Linq;
using static gardenix.factucert.FACTUCERT;

namespace gardenix.factucert.Visual.Forms
{
    public class frmAsientosIvaExentoFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// Invoice of the entry as it was at `_Init`; the closing handler compares it with the
        /// entry's invoice at close time.
        /// </summary>
        private string _cFactura;
        private frmAsientosIvaExento _oFormMiClase;

        #region Constructor
        public frmAsientosIvaExentoFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {
        }
        #endregion

        #region Métodos públicos

        public override void _Init()
        {
            // Every other member reads the form through this typed reference, so `_Init` must run
            // before them.
            _oFormMiClase = (frmAsientosIvaExento)_oForm;

            SubscripcionEventosInvalidate();

            if (!_oFormMiClase._EsCompras() && _FactuCertConfig._Activar && _FactuCertConfig._No_cert)
            {
                dynamic oEditLetraFac = _oFormMiClase._FindControl("txtNumfactVentaAsiento");
                // The letter is only replaced when the invoice number control does not yet hold a
                // number.
                if (oEditLetraFac != null && string.IsNullOrWhiteSpace(oEditLetraFac._Numero))
                {
                    oEditLetraFac._Letra = _FactuCertConfig._Letra_Nc;
                    _oFormMiClase._Set_oAsientoLineaBind_Letra_Factura(_FactuCertConfig._Letra_Nc);
                }
                // Recorded only on the same path that hooks `FormClosing`, so the closing
                // comparison always has a starting value.
                _cFactura = _oFormMiClase._Asiento?._Factura;

                _oFormMiClase.FormClosing += _oFormMiClase_FormClosing;
            }
        }
        private void _oFormMiClase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing is done when the invoice was empty both at `_Init` and at closing.
            if (!string.IsNullOrEmpty(_cFactura) || !string.IsNullOrEmpty(_oFormMiClase._Asiento?._Factura))
            {
                // A changed invoice makes the add-on discard its data and load it again, in that
                // order. For example, "" becoming "AB12" triggers it, and null becoming "" does
                // not reach this check.
                if (_cFactura != _oFormMiClase._Asiento?._Factura)
                {
                    // Both the cast to `Asientos` and the interface cast can yield null; the
                    // null-conditional calls then skip the reload.
                    IExtensionAsientos addOnFactuCert = (_oFormMiClase._Asiento as Asientos)?._Addons[_NombreAddOn] as IExtensionAsientos;
                    addOnFactuCert?._DescargarDatos();
                    addOnFactuCert?._Load();
                }
            }
        }

        #endregion

        #region Métodos privados

        private void SubscripcionEventosInvalidate()
        {
            _oFormMiClase._Aceptar.OnClickInvalidate += ButtonAceptar_OnClickInvalidate;
        }
        private void ButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // The button reads true as "cancel", so an invalid series stops the Accept.
            tlCancel = !_SerieValida();
        }

        private bool _SerieValida()
        {
            bool lbOk = true;
            // Only entries whose exempt-VAT type is 2 are checked; every other type passes.
            if (_oFormMiClase._AsientoLineaBind?._DatosIvaExento?._Tipo == 2)
            {
                // With non-certified invoices disallowed, a type-2 entry is always rejected with a
                // warning.
                if (!_FactuCertConfig._No_cert)
                {
                    FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. " +
                                           "Para poder crear facturas en contabilidad deberá activar la opción " +
                                           "'Permitir crear facturas/tickets no certificados' de configuración del Add-on Facturación certificada"
                                              , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    lbOk = false;
                }
                else
                {
                    // The series is the first two characters of the invoice, so "AB0001" gives
                    // "AB". An invoice of fewer than two characters, or no bound line, gives an
                    // empty series, which passes the check below.
                    string lcSerie = _oFormMiClase._AsientoLineaBind != null
                        ? (_oFormMiClase._AsientoLineaBind._Factura.Length > 1
                        ? _oFormMiClase._AsientoLineaBind._Factura.Substring(0, 2) : "") : "";
                    // A series is rejected only when it is certifiable by this add-on. Series that
                    // are non-certified, or listed as certified by third parties and not sent, are
                    // accepted; that list is matched against the trimmed series.
                    if (!string.IsNullOrWhiteSpace(lcSerie) && !FACTUCERT.SerieNoCertificada(lcSerie) &&
                        !_SeriesCertificadasTercerosNoEnviada.Contains(lcSerie.Trim()))
                    {
                        FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. " +
                                           "Las facturas introducidas directamente desde Contabilidad no se Certifican y envían, " +
                                           "la serie debe ser No certificable/certificable por otro software. " +
                                           "Utilice el módulo de ventas si necesita que sean certificadas."
                                              , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        lbOk = false;
                    }
                }
            }
            return lbOk;
        }


        #endregion
    }
    
}
