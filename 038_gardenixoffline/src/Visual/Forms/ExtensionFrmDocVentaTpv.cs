/*
 * Blocks charging from a point-of-sale ticket form once its offline add-on marks the document
 * read-only. At construction it keeps the form's document, finds the charge button by name and
 * adds a cancelling click handler. A form close triggers Dispose, which removes that handler.
 */
using System;
using System.Windows.Forms;
using brinoria.docsven.Forms;
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.objetos;
using brinoria.perfiles.Forms;
using brinoria.interficies;
using static brinoria.docsven.Docsven;
using Ew = brinoria.interficies;
using brinoria.docventatpv;
using gardenix.offline.Negocio.Documentos;

namespace gardenix.offline.Visual.Forms
{
    public class ExtensionFrmDocVentaTpv : IDisposable
    {
        readonly frmDocVentaTpv _oFormDocVentaTpv;
        /// <summary>
        /// This is the document as it was at construction; the charge check reads the add-on from
        /// this reference, not from the form's current document.
        /// </summary>
        obveVanTPV loDoc;

        ewbutton ewbtCobrar = new ewbutton();

        public ExtensionFrmDocVentaTpv(IFormBase _toFormBase)
        {
            if (_toFormBase is frmDocVentaTpv)
            {
                _oFormDocVentaTpv = (frmDocVentaTpv)_toFormBase;
                loDoc = _oFormDocVentaTpv._Documento;
                SubscripcionEventosInvalidate();

            }
        }


        public void Dispose()
        {
            if (_oFormDocVentaTpv == null) return;
            if (ewbtCobrar != null)
            {
                ewbtCobrar.OnClickInvalidate -= EwbtCobrar_OnClickInvalidate;
                ewbtCobrar = null;
            }
            _oFormDocVentaTpv.FormClosed -= _oFormDocVentaTpv_FormClosed;
        }
        void SubscripcionEventosInvalidate()
        {
            // When the lookup returns null, no click handler is added and only FormClosed is
            // hooked.
            ewbtCobrar = (ewbutton)_oFormDocVentaTpv._FindControl("btCobrosCaja");

            if (ewbtCobrar != null)
            {
                ewbtCobrar.OnClickInvalidate += EwbtCobrar_OnClickInvalidate;
            }

            _oFormDocVentaTpv.FormClosed += _oFormDocVentaTpv_FormClosed;
        }


        void EwbtCobrar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // For example, with an ExtensionDocAlbVenta add-on whose flag is true, the message is
            // shown and tlCancel stops the charge. With the flag false, or no add-on, the click
            // proceeds.
            if (_oFormDocVentaTpv._Documento is obveVanTPV && loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDoc._Addons[OFFLINE._NombreAddOn] is ExtensionDocAlbVenta
                && ((ExtensionDocAlbVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
            {
                FUNCTIONS._MessageBox("No se puede cobrar o imprimir documento, el ticket se ha enviado o recibido."
                    , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                tlCancel = true;
            }



        }


        /// <summary>
        /// Dispose runs on close so the button and form no longer reference this object.
        /// </summary>
        void _oFormDocVentaTpv_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose();
        }
    }
}
