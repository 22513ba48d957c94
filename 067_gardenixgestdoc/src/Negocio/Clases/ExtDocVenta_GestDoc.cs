/*
 * Adds document-management behaviour to a sales document by forwarding its load, refresh, abandon
 * and delete steps to a ButtonDocumentoGestDoc control on the document's form. The control is
 * found by name once and then cached, so abandon and delete can only update it after a load or
 * refresh has found it. Each override does its work only outside the Before phase.
 */
using gardenix.gestdoc.Visual.UserControls;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;

namespace gardenix.gestdoc.Negocio.Clases
{
    public class ExtDocVenta_GestDoc : brinoria.ewbase._ExtensionDocVentaDocumento
    {
        /// <summary>
        /// Null until a lookup finds the control, then kept for the life of this object.
        /// </summary>
        private ButtonDocumentoGestDoc _oButtonDocumentoGestDoc;
        /// <summary>
        /// Cleared after the first button refresh, so later calls from _Refresh are skipped while
        /// calls from _Load still go through.
        /// </summary>
        private Boolean _lRefresh = true;
        public override void _Refresh()
        {
            base._Refresh();
            RefreshButtonDocumentoGestDoc(true);
        }

        private void RefreshButtonDocumentoGestDoc(Boolean tlRefresh = false)
        {
            if (this._eBeforeAfter == brinoria.interficies.TipoExecute.Before) { return; }
            // On the _Refresh path, a second _Refresh after a load finds _lRefresh already false
            // and returns.
            if (tlRefresh && !this._lRefresh) { return; }
            if ((this._Documento._FormDocumento != null))
            {
                if (_oButtonDocumentoGestDoc == null)
                {// Si no esta cargado el button GestDoc lo busca en el formulario del documento
                    // Passing true makes Find search nested child controls too, and only the first
                    // match is kept.
                    Control[] toControls = (Control[])this._Documento._FormDocumento.Controls.Find("ButtonDocumentoGestDoc", true);
                    if ((toControls != null) && (toControls.Count() > 0)) { this._oButtonDocumentoGestDoc = (ButtonDocumentoGestDoc)toControls[0]; }
                }
                if ((_oButtonDocumentoGestDoc != null))
                {
                    this._lRefresh = false;
                    this._oButtonDocumentoGestDoc._DocumentosGestionDocumental(false); // load from _AfterLoad event
                }
            }
        }

        public override Boolean _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            Boolean lrBoolLoad = base._Load(tcEmpresa, tcNumero, tcLetra);
            RefreshButtonDocumentoGestDoc();
            return lrBoolLoad;
        }

        public override Boolean _Abandonar_Documento(Boolean tbNoValidarDocumento = false, Boolean tlSalirDocumento = false)
        {
            Boolean lrBoolAbandonar = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);
            // Si ha acabado de abandonar el documento y el buton GestDoc existe actualiza las comprovacions de documentos en el content (comprobaciones en el after)
            if ((this._eBeforeAfter == brinoria.interficies.TipoExecute.After) & (lrBoolAbandonar) & (this._oButtonDocumentoGestDoc != null))
            {
                this._oButtonDocumentoGestDoc._DocumentosGestionDocumental(true);
            }
            return lrBoolAbandonar;
        }

        public override Boolean _Delete()
        {
            if (this._eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                // A blank number is taken as no stored document, so the cleanup is skipped.
                if (!string.IsNullOrWhiteSpace((string)this._Documento._Numero))
                {
                    FunctionsGestDoc._DeleteDocumentos(this._Documento);
                    if (this._oButtonDocumentoGestDoc != null)
                    {
                        this._oButtonDocumentoGestDoc._DocumentosGestionDocumental(true); // Delete document _AfterDelete event
                    }
                }
            }
            // The base deletion runs in every phase, after any cleanup above.
            return base._Delete();
        }

    }
}
