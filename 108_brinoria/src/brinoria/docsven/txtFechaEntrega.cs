/*
 * A date control shows and edits the delivery date (_Entrega) of a sales document header. It
 * refreshes its binding when an order or quote header reports a change to EntregaPedido, and it
 * follows the read-only state of its form. _Documento must be set before _Suscripcion_Eventos, and
 * Dispose removes the handlers again.
 */
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.docsven
{
    public class txtFechaEntrega : ewdate, brinoria.interficies.IObjetoSuscripcionEventos, IObjetoDocumento, IObjetoRefresh
    {
        private bool _bReadOnly = false;
        /// <summary>
        /// Enabled is touched only when the value actually changes.
        /// </summary>
        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                if (_bReadOnly != value)
                {
                    _bReadOnly = value;
                    Enabled = !_bReadOnly;
                }
            }
        }
        private object _oDocVenta;
        public object _Documento
        {
            get { return _oDocVenta; }
            set { _oDocVenta = value; }
        }
        public void _Refresh()
        {
            _Refrescar_bindings();
            // FindForm is held as dynamic, so the read-only method is resolved at run time, and a
            // form without it throws a binder exception.
            dynamic foForm = FindForm();
            if (foForm != null)
            {
                dynamic bReadOnly = foForm._Controles_En_Formulario_De_Solo_Lectura();
                _ReadOnly = bReadOnly;
            }
        }
        private void _Refrescar_bindings()
        {
            // Clearing first is needed because WinForms rejects a second binding to the same
            // "Value" property.
            this.DataBindings.Clear();
            this.DataBindings.Add("Value", ((dynamic)_oDocVenta)._Cabecera, "_Entrega", true);
        }

        public void _Suscripcion_Eventos()
        {
            // Without a document, nothing is subscribed and no refresh happens. Other document
            // types get no handler but are still refreshed.
            if (_Documento == null) { return; }
            if (_Documento is obveVanPED) { ((obveVanPED)_Documento)._Event_Camps_Cab_Ped_Change += _Events_DocVenPed__Event_Camps_Cab_Ped_Change; }
            if (_Documento is obveVanPRESUP) { ((obveVanPRESUP)_Documento)._Event_Camps_Cab_Presup_Change += _Events_DocVenPresup__Event_Camps_Cab_Presup_Change; }
            _Refresh();
        }
        private void _Events_DocVenPed__Event_Camps_Cab_Ped_Change(CampsDocVentaCab teCampo, ewCampo toewCampo)
        {
            // Both handlers react only to EntregaPedido; other header fields leave the binding
            // alone.
            if (teCampo == CampsDocVentaCab.EntregaPedido) { _Refrescar_bindings(); }
        }
        private void _Events_DocVenPresup__Event_Camps_Cab_Presup_Change(CampsDocVentaCab teCampo, ewCampo toewCampo)
        {
            if (teCampo == CampsDocVentaCab.EntregaPedido) { _Refrescar_bindings(); }
        }

        public void _Cancelar_Suscripcion_Eventos()
        {
            // It unsubscribes from the current _Documento, so this must run before _Documento is
            // replaced.
            if (_Documento == null) { return; }
            if (_Documento is obveVanPED) { ((obveVanPED)_Documento)._Event_Camps_Cab_Ped_Change -= _Events_DocVenPed__Event_Camps_Cab_Ped_Change; }
            if (_Documento is obveVanPRESUP) { ((obveVanPRESUP)_Documento)._Event_Camps_Cab_Presup_Change -= _Events_DocVenPresup__Event_Camps_Cab_Presup_Change; }
        }
        private bool disposed;
        /// <summary>
        /// The disposed flag keeps a second Dispose call from unsubscribing or disposing the base
        /// again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Si ya se ha ejecutado, no hacemos nada
            if (disposed)
                return;
            // Se liberan los recursos administrados y no administrados, We release the administrated and non-administrated resources
            if (disposing)
            {
                // Liberar recursos administrados
                _Cancelar_Suscripcion_Eventos();
            }
            base.Dispose(disposing);
            //  nos aseguramos de que el Dispose no se ejecute dos veces
            disposed = true;
        }
    }
}
