/*
 * Re-publishes the events of an ICertificationManager to its own subscribers. The internal
 * constructor stores the manager and subscribes one private handler to each of its seven events.
 * Each handler passes the same arguments on to the matching public event, and nothing is raised
 * while no listener is attached.
 */
using gardenix.factucert.Negocio.Interficies;

namespace gardenix.factucert.Negocio.Clases
{
    public class CertificationEventManager
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so one instance only ever relays
        /// events from the manager it was built with.
        /// </summary>
        protected readonly ICertificationManager CertificadorBU;

        public delegate void CertifiedFileNotFound(CerticationFileEventArgs e);
        public delegate void FileRejected(CerticationFileEventArgs e);
        /// <summary>
        /// tlOk is passed by reference, so a listener can change the flag and the change goes back
        /// through the forwarding handler to whoever raised the source event.
        /// </summary>
        public delegate void MassiveSendAbort(ref bool tlOk);
        public delegate void MassiveSendEnded(MassiveSendEndedEventArgs e, bool lMensaje = true);
        public delegate void MassiveSendProgress(double tanPorCiento);
        public delegate void MassiveSendRunWorkerCompleted();
        public delegate void ServiceUnavailable(ServiceUnavailableEventArgs e);

        public event MassiveSendAbort _MassiveSendAbort;
        public event MassiveSendEnded _MassiveSendEnded;
        public event MassiveSendRunWorkerCompleted _MassiveSendRunWorkerCompleted;
        public event MassiveSendProgress _MassiveSendProgress;
        public event CertifiedFileNotFound _CertifiedFileNotFound;
        public event FileRejected _FileRejected;

        public event ServiceUnavailable _ServiceUnavailable;
        
        /// <summary>
        /// The private constructor is only reached through the internal one, so a new instance
        /// cannot be created without a manager.
        /// </summary>
        private CertificationEventManager()
        {

        }

        internal CertificationEventManager(ICertificationManager certificador) : this()
        {
            this.CertificadorBU = certificador;
            // Subscribing here means every new instance adds its own handlers to the manager. This
            // class never removes them, so the manager keeps each instance reachable and raises
            // one forwarded event per instance.
            this.EventSuscription();
        }

        private void EventSuscription()
        {
            // The handlers are wrapped in the Interficies delegate types, which match the
            // manager's events, not in this class's nested delegates that share the same names.
            this.CertificadorBU._CertifiedFileNotFound += new Interficies.CertifiedFileNotFound(CertificadorBU__CertifiedFileNotFound);
            this.CertificadorBU._FileRejected += new Interficies.FileRejected(CertificadorBU__FileRejected);
            this.CertificadorBU._MassiveSendAbort += new Interficies.MassiveSendAbort(CertificadorBU__MassiveSendAbort);
            this.CertificadorBU._MassiveSendEnded += new Interficies.MassiveSendEnded(CertificadorBU__MassiveSendEnded);
            this.CertificadorBU._MassiveSendProgress += new Interficies.MassiveSendProgress(CertificadorBU__MassiveSendProgress);
            this.CertificadorBU._MassiveSendRunWorkerCompleted += new Interficies.MassiveSendRunWorkerCompleted(CertificadorBU__MassiveSendRunWorkerCompleted);
            this.CertificadorBU._ServiceUnavailable += new Interficies.ServiceUnavailable(CertificadorBU__ServiceUnavailable);

        }

        private void CertificadorBU__ServiceUnavailable(ServiceUnavailableEventArgs e)
        {
            this._ServiceUnavailable?.Invoke(e);
        }

        private void CertificadorBU__MassiveSendRunWorkerCompleted()
        {
            this._MassiveSendRunWorkerCompleted?.Invoke();
        }

        private void CertificadorBU__MassiveSendProgress(double tanPorCiento)
        {
            this._MassiveSendProgress?.Invoke(tanPorCiento);
        }

        /// <summary>
        /// lMensaje is forwarded exactly as received, so the default of true only applies when this
        /// handler is called without that argument.
        /// </summary>
        private void CertificadorBU__MassiveSendEnded(MassiveSendEndedEventArgs e, bool lMensaje = true)
        {
            this._MassiveSendEnded?.Invoke(e, lMensaje);

        }

        private void CertificadorBU__MassiveSendAbort(ref bool tlOk)
        {
            // After Invoke returns, the raiser sees whatever value the listeners left in tlOk.
            // With no listener the value is unchanged, and with several listeners each one
            // receives the value left by the one before it.
            this._MassiveSendAbort?.Invoke(ref tlOk);
        }

        private void CertificadorBU__FileRejected(CerticationFileEventArgs e)
        {
            this._FileRejected?.Invoke(e);
        }

        private void CertificadorBU__CertifiedFileNotFound(CerticationFileEventArgs e)
        {
            this._CertifiedFileNotFound?.Invoke(e);
        }

    }
}
