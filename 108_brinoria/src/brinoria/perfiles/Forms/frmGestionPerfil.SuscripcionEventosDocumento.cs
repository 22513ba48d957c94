/*
 * Connects this form to the change and refresh events raised by the sales document in _Documento,
 * and disconnects it again. Suscripcion_Eventos and CancelarSuscripcion_Eventos choose a branch
 * from the runtime class name of the form, cast _Documento to the document class that matches, and
 * then add or remove the same handlers. Order, quotation, deposit, TPV and delivery-note forms
 * take six handlers; the invoice form takes only the refresh handler. If the form's class name
 * matches no branch, both methods do nothing.
 */
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.formul;
using brinoria.docsven;
using brinoria.docventatpv;


namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region Propiedades

        /// <summary>
        /// Holds the sales document whose events this form listens to; typed dynamic, its members
        /// are reached late-bound and the subscription methods cast it by form name. It must be set before Suscripcion_Eventos
        /// runs, and must still be the same instance when CancelarSuscripcion_Eventos runs, or the
        /// removals target a different object and the original handlers stay attached.
        /// </summary>
        public dynamic _Documento { get; set; }
        #endregion

        #region //** Manejo de Suscripciones al evento del formulario de la ventana de DocVENTA TPV y otros

        /// <summary>
        /// Suscripcion a eventos de la clase Docsven.obveVan
        /// <para>_Event_Camps_Change</para>
        /// </summary>
        protected virtual void Suscripcion_Eventos()
        {

            // GetType().Name is the runtime class name with no namespace, and the comparison is
            // exact, so the derived form's class decides the branch; a subclass with any other
            // name falls through every test and subscribes nothing.
            if (this.GetType().Name == "frmDocVentaPed")
            {
                // If _Documento holds another type this cast throws InvalidCastException. If it is
                // null the cast gives null and the next line throws NullReferenceException.
                obveVanPED Doc = (obveVanPED)_Documento;
                // Each += adds one more delegate, so calling Suscripcion_Eventos twice without
                // cancelling in between makes every handler run twice for each event.
                Doc._Event_Camps_Change += _DocumentoVenta_Event_Camps_Change;
                Doc._Event_Camps_Cab_Change += _Events_DocVen__Event_Camps_Cab_Change;
                Doc._Event_Camps_Lin_Change += _Events_DocVen__Event_Camps_Lin_Change;
                Doc._Event_Camps_Pie_Change += _Events_DocVen__Event_Camps_Pie_Change;
                Doc._Event_Camps_Lin_Focus_Change += _Events_DocVen__Event_Camps_Lin_Focus_Change;
                // Refrescar_Form is attached in every branch, the invoice branch included, so all
                // five document kinds can ask the form to refresh.
                Doc._Event_Refrescar_Form += _Events_DocVen__Event_Refrescar_Form;
            }
            else if (this.GetType().Name == "frmDocVentaTpv" || this.GetType().Name == "frmDocVentaAlbaran")
            {
                // Both the TPV ticket form and the delivery note form share this branch, so each
                // must hold an obveVanTPV (or subclass) in _Documento.
                obveVanTPV Doc = (obveVanTPV)_Documento;
                Doc._Event_Camps_Change += _DocumentoVenta_Event_Camps_Change;
                Doc._Event_Camps_Cab_Change += _Events_DocVen__Event_Camps_Cab_Change;
                Doc._Event_Camps_Lin_Change += _Events_DocVen__Event_Camps_Lin_Change;
                Doc._Event_Camps_Pie_Change += _Events_DocVen__Event_Camps_Pie_Change;
                Doc._Event_Camps_Lin_Focus_Change += _Events_DocVen__Event_Camps_Lin_Focus_Change;
                Doc._Event_Refrescar_Form += _Events_DocVen__Event_Refrescar_Form;
            }

            else if (this.GetType().Name == "frmDocVentaFra")
            {
                ((obveVanFRA)_Documento)._Event_Refrescar_Form += _Events_DocVen__Event_Refrescar_Form;
            }
            else if (this.GetType().Name == "frmDocVentaPresupuesto")
            {
                // Same six handlers as the order branch, but the document must be an
                // obveVanPRESUP.
                obveVanPRESUP Doc = (obveVanPRESUP)_Documento;
                Doc._Event_Camps_Change += _DocumentoVenta_Event_Camps_Change;
                Doc._Event_Camps_Cab_Change += _Events_DocVen__Event_Camps_Cab_Change;
                Doc._Event_Camps_Lin_Change += _Events_DocVen__Event_Camps_Lin_Change;
                Doc._Event_Camps_Pie_Change += _Events_DocVen__Event_Camps_Pie_Change;
                Doc._Event_Camps_Lin_Focus_Change += _Events_DocVen__Event_Camps_Lin_Focus_Change;
                Doc._Event_Refrescar_Form += _Events_DocVen__Event_Refrescar_Form;
            }

            else if (this.GetType().Name == "frmDocVentaDeposito")
            {
                // Same six handlers again, here cast to obveVanDEPOSITO for the deposit form.
                obveVanDEPOSITO Doc = (obveVanDEPOSITO)_Documento;
                Doc._Event_Camps_Change += _DocumentoVenta_Event_Camps_Change;
                Doc._Event_Camps_Cab_Change += _Events_DocVen__Event_Camps_Cab_Change;
                Doc._Event_Camps_Lin_Change += _Events_DocVen__Event_Camps_Lin_Change;
                Doc._Event_Camps_Pie_Change += _Events_DocVen__Event_Camps_Pie_Change;
                Doc._Event_Camps_Lin_Focus_Change += _Events_DocVen__Event_Camps_Lin_Focus_Change;
                Doc._Event_Refrescar_Form += _Events_DocVen__Event_Refrescar_Form;
            }
        }

        /// <summary>
        /// Cancelar suscripcion a eventos de la clase Docsven.obveVan
        /// <para>_Event_Camps_Change</para>
        /// </summary>
        protected virtual void CancelarSuscripcion_Eventos()
        {
            // This runs the same name tests as the subscription method, so the form's class picks
            // the same branch and casts _Documento to the same document type whose events were
            // attached.
            if (this.GetType().Name == "frmDocVentaPed")
            {
                obveVanPED Doc = (obveVanPED)_Documento;
                // Each -= removes one copy of the delegate, so it undoes exactly one earlier +=;
                // extra copies from repeated subscriptions stay attached.
                Doc._Event_Camps_Change -= _DocumentoVenta_Event_Camps_Change;
                Doc._Event_Camps_Cab_Change -= _Events_DocVen__Event_Camps_Cab_Change;
                Doc._Event_Camps_Lin_Change -= _Events_DocVen__Event_Camps_Lin_Change;
                Doc._Event_Camps_Pie_Change -= _Events_DocVen__Event_Camps_Pie_Change;
                Doc._Event_Camps_Lin_Focus_Change -= _Events_DocVen__Event_Camps_Lin_Focus_Change;
                // Removing the refresh handler last mirrors the order of attachment, but the six
                // removals do not depend on one another.
                Doc._Event_Refrescar_Form -= _Events_DocVen__Event_Refrescar_Form;
            }
            else if (this.GetType().Name == "frmDocVentaTpv" || this.GetType().Name == "frmDocVentaAlbaran")
            {
                // A form whose class name is frmDocVentaAlbaran still casts to obveVanTPV here,
                // matching the type it was subscribed with.
                obveVanTPV Doc = (obveVanTPV)_Documento;
                Doc._Event_Camps_Change -= _DocumentoVenta_Event_Camps_Change;
                Doc._Event_Camps_Cab_Change -= _Events_DocVen__Event_Camps_Cab_Change;
                Doc._Event_Camps_Lin_Change -= _Events_DocVen__Event_Camps_Lin_Change;
                Doc._Event_Camps_Pie_Change -= _Events_DocVen__Event_Camps_Pie_Change;
                Doc._Event_Camps_Lin_Focus_Change -= _Events_DocVen__Event_Camps_Lin_Focus_Change;
                Doc._Event_Refrescar_Form -= _Events_DocVen__Event_Refrescar_Form;
            }

            else if (this.GetType().Name == "frmDocVentaFra")
            {
                ((obveVanFRA)_Documento)._Event_Refrescar_Form -= _Events_DocVen__Event_Refrescar_Form;
            }
            else if (this.GetType().Name == "frmDocVentaPresupuesto")
            {
                // Must remain the obveVanPRESUP cast used when subscribing, or the cast fails
                // before any handler is removed.
                obveVanPRESUP Doc = (obveVanPRESUP)_Documento;
                Doc._Event_Camps_Change -= _DocumentoVenta_Event_Camps_Change;
                Doc._Event_Camps_Cab_Change -= _Events_DocVen__Event_Camps_Cab_Change;
                Doc._Event_Camps_Lin_Change -= _Events_DocVen__Event_Camps_Lin_Change;
                Doc._Event_Camps_Pie_Change -= _Events_DocVen__Event_Camps_Pie_Change;
                Doc._Event_Camps_Lin_Focus_Change -= _Events_DocVen__Event_Camps_Lin_Focus_Change;
                Doc._Event_Refrescar_Form -= _Events_DocVen__Event_Refrescar_Form;
            }

            else if (this.GetType().Name == "frmDocVentaDeposito")
            {
                // The deposit branch removes the same six handlers it added; leaving any out would
                // keep that handler attached to the document after cancelling.
                obveVanDEPOSITO Doc = (obveVanDEPOSITO)_Documento;
                Doc._Event_Camps_Change -= _DocumentoVenta_Event_Camps_Change;
                Doc._Event_Camps_Cab_Change -= _Events_DocVen__Event_Camps_Cab_Change;
                Doc._Event_Camps_Lin_Change -= _Events_DocVen__Event_Camps_Lin_Change;
                Doc._Event_Camps_Pie_Change -= _Events_DocVen__Event_Camps_Pie_Change;
                Doc._Event_Camps_Lin_Focus_Change -= _Events_DocVen__Event_Camps_Lin_Focus_Change;
                Doc._Event_Refrescar_Form -= _Events_DocVen__Event_Refrescar_Form;
            }
        }

        /// <summary>
        /// The body is empty, so a general field change raised by the document has no effect in
        /// this class. The method is private and not virtual, so subclasses cannot override it to
        /// change that.
        /// </summary>
        private void _DocumentoVenta_Event_Camps_Change(CampsDocVenta teCampo, ewCampo toewCampo)
        {
        }
        #endregion
    }
}
