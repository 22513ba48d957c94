/*
 * Base for the offline maintenance extensions in this document. The constructor stores the
 * data-access object, retrieves OfflineConfig from the dependency injector, and reads whether the
 * installation is central and which exercise is current. _Load resets the read-only and
 * deletion-control flags. Subclasses then set those flags through SoloLecturaOffline and
 * ControlBorradosOffline, and _Validar_Solo_Lectura reports the read-only one. Dispose releases
 * the config object.
 */
using System;
using System.Collections.Generic;
using gardenix.offline.DataAccess;
using OfflineConfig = gardenix.offline.Negocio.Clases.OfflineConfig;
using ew = brinoria;

namespace gardenix.offline.Negocio.Mantes
{

    /// <summary>
    /// Gestión generíca de los mantes extendidos
    /// </summary>
    public class ManteExtGenerico : ew.ewbase._ExtensionMante, IDisposable
    {
        private bool IsDisposed;

        public ManteExtGenerico(IManteExtGenericoDA manteExtGenericoDA)
        {
            this._manteExtGenericoDA = manteExtGenericoDA;
            this._offlineConfig = ew.global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
            // bEsCentral is true only when the TIPOOFFLINE variable, after trimming, equals
            // CENTRAL exactly. It is passed to both control queries.
            this.bEsCentral = _offlineConfig.GetValorVariable(DataAccess.Repository.EnumVariables.TIPOOFFLINE, 0).Trim() == "CENTRAL";
            // The exercise is read once at construction, so later changes to the global variable
            // are not seen by this instance.
            this.cEjercicio = ew.global.EW_GLOBAL._GetVariable("wc_any").ToString();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ManteExtGenerico() => Dispose(false);

        #region PROPIEDADES

        /// <summary>
        /// Identifica la empresa que está trabajando
        /// </summary>
        protected string cEmpresa = Convert.ToString(ew.global.EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// Es central o no
        /// </summary>
        protected bool bEsCentral = true;

        /// <summary>
        /// Set only through ControlBorradosOffline and reset to false on every load; subclasses use
        /// it to decide whether to snapshot and queue deletes.
        /// </summary>
        protected bool bControlBorrados = false;
        protected bool bSoloLectura = false;

        protected string cEjercicio;

        private object _oDocumento;
        public object _Documento
        {
            get { return this._oDocumento; }
            set { this._oDocumento = value; }
        }

        #endregion PROPIEDADES

        #region HELPERS

        /// <summary>
        /// Obtener parámetros
        /// </summary>
        protected OfflineConfig _offlineConfig;

        protected IManteExtGenericoDA _manteExtGenericoDA;

        #endregion HELPERS

        /// <summary>
        /// Override al _Validar_Solo_Lectura
        /// </summary>
        public override bool _Validar_Solo_Lectura()
        {
            // Returns whatever the most recent SoloLecturaOffline call left, or false if no call
            // has happened since the last load.
            return bSoloLectura;
        }
        /// <summary>
        /// Override del Load
        /// </summary>
        public override bool _Load()
        {
            // Both flags are cleared before base _Load, so the state of a previous record never
            // carries over to the next one.
            bSoloLectura = false;
            bControlBorrados = false;
            return base._Load();
        }

        protected void SoloLecturaOffline(List<string> toIdTabrel, string tcTablaCtrl, Dictionary<string, string> toDiccionarioClaves)
        {
            // With no main maintenance attached, the flag keeps the false value that _Load set.
            if (this._Mante != null)
            {
                bSoloLectura = _manteExtGenericoDA.IsSoloLectura(toIdTabrel, tcTablaCtrl, toDiccionarioClaves, this.bEsCentral);
            }
        }

        protected void ControlBorradosOffline(List<string> toIdTabrel, string tcTablaCtrl, Dictionary<string, string> toDiccionarioClaves)
        {
            if (this._Mante != null)
            {
                // The answer depends on the relation ids, the control table, the key values and
                // whether this installation is central.
                bControlBorrados = _manteExtGenericoDA.IsControlBorrado(toIdTabrel, tcTablaCtrl, toDiccionarioClaves, this.bEsCentral);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already run, so finalization is suppressed.
            GC.SuppressFinalize(this);

        }

        private void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            // Disposes the config when it is present; both Dispose() and the finalizer reach this
            // line.
            _offlineConfig?.Dispose();
        }
    }
}
