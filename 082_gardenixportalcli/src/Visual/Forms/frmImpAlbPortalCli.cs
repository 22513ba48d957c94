/*
 * Adds a check to the delivery-note print form (frmImpAlb) that this class wraps. It finds the
 * accept button and three checkboxes by name, then subscribes to the button's OnClickInvalidate
 * event. When the "post invoice" checkbox is enabled, visible and checked, the handler loads the
 * invoice linked to the document. It cancels the accept with a warning if the invoice's add-on
 * extension state is anything other than SinRegistro. _Init must run before any click for the
 * checks to apply, and Dispose removes the subscription.
 */
using Newtonsoft.Json;
using gardenix.portalcli.Negocio.Documentos;
using brinoria.botones;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using FUNCTIONS = brinoria.functions.FUNCTIONS;

namespace gardenix.portalcli.Visual.Forms
{
    [ExcludeFromCodeCoverage]
    public class frmImpAlbPortalCli : FormBasePortalcli
    {
        private brinoria.docsven.frmImpAlb _oFormImpAlb;
        private brinoria.botones.btDocAceptar _btAceptar;
        private brinoria.objetos.ewcheckbox _ewCkRepetir;
        private brinoria.objetos.ewcheckbox _chContabilizarCobro;
        private brinoria.objetos.ewcheckbox _chContabilizarFactura;

        //Metodos públicos

        public frmImpAlbPortalCli(IFormBase _toFormBase) : base(_toFormBase) { }

        public override void _Init()
        {
            FindControls();
            SubscripcionEventos();
        }

        public override void Dispose()
        {
            base.Dispose();
            
            if (_btAceptar != null)
            {
                // Removes the handler added in SubscripcionEventos so the released button no
                // longer refers to this object.
                _btAceptar.OnClickInvalidate -= (btAceptar_OnClickInvalidate);
                _btAceptar.Dispose();
                _btAceptar = null;
            }

        }

        //Metodos privados

        private void FindControls()
        {
            // The cast throws if the wrapped form is not a frmImpAlb.
            _oFormImpAlb = (brinoria.docsven.frmImpAlb)_oForm;
            // Any control that is not found leaves its field null, and the later null checks skip
            // the logic that needs it.
            var btAceptar = _FindControl("btDocAceptar1");
            if (btAceptar != null)
            {
                _btAceptar = (btDocAceptar)btAceptar;
            }

            var ewCkRepetir = _FindControl("ewCkRepetir");
            if (ewCkRepetir != null)
            {
                _ewCkRepetir = (ewcheckbox)ewCkRepetir;
            }

            var chContabilizarCobro = _FindControl("chContabilizarCobro");
            if (chContabilizarCobro != null)
            {
                _chContabilizarCobro = (ewcheckbox)chContabilizarCobro;
            }

            var chContabilizarFactura = _FindControl("chContabilizarFactura");
            if (chContabilizarFactura != null)
            {
                _chContabilizarFactura = (ewcheckbox)chContabilizarFactura;
            }
        }

        private void SubscripcionEventos()
        {
            if (_btAceptar != null)
            {
                _btAceptar.OnClickInvalidate += (btAceptar_OnClickInvalidate);
            }
        }

        private void btAceptar_OnClickInvalidate(ewbutton toButton, ref System.Boolean tlCancel)
        {
            // If any of these three controls is missing, the accept goes ahead without the invoice
            // check.
            if (_btAceptar != null && _ewCkRepetir != null && _chContabilizarFactura != null)
            {
                // The document is dynamic, so _Cabecera and _Factura are resolved at run time.
                dynamic documento = ((brinoria.docsven.frmImpAlb)_oForm)._GetDocumento;

                // There is nothing to check when there is no document or when it is a TPV
                // document.
                if (documento == null || documento is obveVanTPV) 
                    return;

                if (_chContabilizarFactura.Enabled && _chContabilizarFactura.Visible && _chContabilizarFactura.Checked)
                {
                    // An empty or blank invoice number means no invoice is linked, so the accept
                    // goes ahead.
                    if (!String.IsNullOrWhiteSpace(documento._Cabecera._Factura))
                    {
                        obveVanFRA documentoFra = new obveVanFRA();
                        // If the invoice cannot be loaded for the current company, nothing is
                        // checked and the accept is not cancelled.
                        if (documentoFra._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString(), documento._Cabecera._Factura))
                        {
                            // The portal add-on entry is cast to ExtensionFacturaVenta, and any
                            // state other than SinRegistro blocks the accept.
                            if (((ExtensionFacturaVenta) documentoFra._Addons[PORTALCLI._NombreAddOn])._Estado != gardenix.portalcli.Negocio.Mantes.ExtensionAsientos.Estado.SinRegistro)
                            {
                                FUNCTIONS._MessageBox("No se puede contabilizar una factura exportada a Sage Despachos. Para modificar el asiento, desde la factura debes usar la opción de modificar factura exportada y realizar repetición de factura desde el botón Imprimir. ", "Facturar", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                                // Because tlCancel is passed by ref, setting it here tells the
                                // button to abandon the accept.
                                tlCancel = true;
                            }
                            // The invoice data is released whether or not the accept was blocked.
                            documentoFra._DescargarDatos();
                            documentoFra = null;
                        }
                    }
                }
            }
        }
    }
}
