/*
 * Holds the customer form's observer plumbing and the state read when the form object is built.
 * The form keeps a list of search-mode subscribers and publishes to them. It also reacts to
 * notifications from its pages. Social-media values recolour the two icon buttons, country changes
 * switch tax-ID validation, leave-status changes show or hide the stamp, and mandate-document
 * changes are snapshotted into a dictionary keyed by string. The save and cancel paths of
 * frmClientes later dispose that dictionary or replay its contents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.cliente.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente.Forms
{
    public partial class frmClientes  : FormMante, IObservable<CambioModoBusquedaCliente>, IObserver<CambioDatosSocialMediaCliente>, IObserver<CambioPaisCliente>, IObserver<CambioEstadoBajaCliente>, IObserver<CambioMandatosDocumentos>
    {
        /// <summary>
        /// Set once the add-on pages under tpModulos have been built, so the deferred add-on load
        /// runs only on the first visit to that page.
        /// </summary>
        bool _lExtVisualAddonsCreadas = false;

        /// <summary>
        /// Registers an observer of search-mode changes once; registering again keeps a single
        /// entry. Disposing the returned value unsubscribes the observer.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioModoBusquedaCliente> toObservador)
        {
            // Check whether observer is already registered. If not, add it.
            if (!_lisObservadoresCambioModoBusquedaCliente.Contains(toObservador))
                _lisObservadoresCambioModoBusquedaCliente.Add(toObservador);
            else
                _lisObservadoresCambioModoBusquedaCliente[_lisObservadoresCambioModoBusquedaCliente.IndexOf(toObservador)] = toObservador;

            // The handle keeps the form and the observer so that its Dispose can call UnSubscribe
            // later; it does not hold the list itself.
            return new DesuscriptorCambioModoBusqueda(this, toObservador);
        }

        /// <summary>
        /// Disposable handle returned by Subscribe; disposing it removes its observer from the
        /// form's search-mode list.
        /// </summary>
        private sealed class DesuscriptorCambioModoBusqueda : IDisposable
        {
            private readonly frmClientes _oForm;
            private readonly IObserver<CambioModoBusquedaCliente> _oObservador;

            public DesuscriptorCambioModoBusqueda(frmClientes toForm, IObserver<CambioModoBusquedaCliente> toObservador)
            {
                _oForm = toForm;
                _oObservador = toObservador;
            }

            public void Dispose()
            {
                _oForm.UnSubscribe(_oObservador);
            }
        }

        /// <summary>
        /// Removing an observer that is not registered does nothing.
        /// </summary>
        public void UnSubscribe(IObserver<CambioModoBusquedaCliente> toObservador)
        {
            if (_lisObservadoresCambioModoBusquedaCliente.Contains(toObservador))
                _lisObservadoresCambioModoBusquedaCliente.Remove(toObservador);
        }

        public void OnCompleted() { }

        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// A blank value greys out and disables the matching button; any other value shows the
        /// coloured icon.
        /// </summary>
        public void OnNext(CambioDatosSocialMediaCliente toCambioDatosSocialMediaCliente)
        {
            switch (toCambioDatosSocialMediaCliente._CampoActualizar)
            {
                case CambioDatosSocialMediaCliente.CampoActualizar.FaceBook:
                    changeIconColor_ewtxtbox_TextChanged(toCambioDatosSocialMediaCliente._ValorCampo, ewbtFacebook, Resources.facebook_gray_32, Resources.facebook_32);
                    break;
                case CambioDatosSocialMediaCliente.CampoActualizar.Twitter:
                    changeIconColor_ewtxtbox_TextChanged(toCambioDatosSocialMediaCliente._ValorCampo, ewbtTwitter, Resources.twitter_gray_32, Resources.twitter_32);
                    break;
            }
        }

        public void OnNext(CambioPaisCliente toCambioPaisCliente)
        {
            // A blank country or "034" keeps tax-ID validation on, and any other code turns it
            // off. bindingPestanyaCodigoNombre applies the same rule when a record is bound.
            if (!String.IsNullOrWhiteSpace(toCambioPaisCliente._Pais) && toCambioPaisCliente._Pais != "034")
                ewtxtCif._Validacion = false;
            else
                ewtxtCif._Validacion = true;
        }

        public void OnNext(CambioEstadoBajaCliente toCambioEstadoBajaCliente)
        {
            if (toCambioEstadoBajaCliente._Baja)
            {
                ewSelloBaja1.Visible = true;
                // Centres the stamp with integer division: on a form 983 pixels wide with a
                // 200-pixel stamp, Left = 491 - 100 = 391.
                ewSelloBaja1.Left = this.Size.Width / 2 - Convert.ToInt32(ewSelloBaja1.Size.Width / 2);
                ewSelloBaja1.Top = this.Size.Height / 2 - Convert.ToInt32(ewSelloBaja1.Size.Height / 2);
                ewSelloBaja1.BringToFront();
            }
            else
            {
                ewSelloBaja1.Visible = false;
            }
        }

        #region OnNext(CambioMandatosDocumentos toCambioMandatosDocumentos)
        public void OnNext(CambioMandatosDocumentos toCambioMandatosDocumentos)
        {
            // Documentos
            foreach (KeyValuePair<string, DataTable> kvpEntry in toCambioMandatosDocumentos._DicCambioMandatosDocumentos)
            {
                DataTable ldtAux;
                // Only the first table seen for a key is copied. Later notifications for the same
                // key leave that snapshot alone until the dictionary is emptied after a save or a
                // cancel.
                if (!_oDictCambiosMandatosTablas.TryGetValue(kvpEntry.Key, out ldtAux))
                {
                    DataTable ldcmdDocumentosCopia = kvpEntry.Value.Copy();
                    _oDictCambiosMandatosTablas.Add(kvpEntry.Key, ldcmdDocumentosCopia);
                }
            }
        }
        #endregion
        /// <summary>
        /// Search-mode observers, notified in list order by prepararPantallaBuscarRegistro.
        /// </summary>
        protected List<IObserver<CambioModoBusquedaCliente>> _lisObservadoresCambioModoBusquedaCliente = new List<IObserver<CambioModoBusquedaCliente>>();
        /// <summary>
        /// Snapshots of mandate document tables, keyed by a '|'-separated string.
        /// revertirCambiosMandatosDocumentos replays them on cancel, and
        /// vaciarDictCambiosMandatoTablas disposes them.
        /// </summary>
        Dictionary<string, DataTable> _oDictCambiosMandatosTablas = new Dictionary<string, DataTable>();


        private string _cEmpresa = "";
        private string _cAlmacen = "";
        private bool _lOperario = true;
        private int _lnDigitos = 8;
        private string _cCajaTpv = "";
        private string _cMonedaEmpresa = "";
        /// <summary>
        /// Typed view of _ewMante; the cast throws if _ewMante holds anything other than a Cliente.
        /// </summary>
        private Cliente _Cliente { get { return (Cliente)_ewMante; } }
        /// <summary>
        /// These flags are read from EW_GLOBAL by field initializers, so they are set before the
        /// constructor body and asignarVarConfig run.
        /// </summary>
        private bool _lStandAlone = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone"));
        private bool _lSoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));
        private bool _lObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
        private bool _lServeis = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serveis"));
        private bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        private bool _lTalCol = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private bool _lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
        private bool _lDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
        private bool _lPVerde;
        private string _lcCliVarios = Convert.ToString(EW_GLOBAL._GetVariable("wc_clivarios"));
        private DateTime _ldPeriodoIni = DateTime.Today;
        private DateTime _ldPeriodoFin = DateTime.Today;
        private bool _lEntFac = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfac"));
        /// <summary>
        /// Created disabled in OnLoad and started in OnShown; its tick restores the opacity that
        /// was hidden during loading.
        /// </summary>
        private Timer _oTimerCargaPantalla;

        private brinoria.ewbase.ewMascara _oMascaraImport = new brinoria.ewbase.ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);

        brinoria.usuario.Usuario _oUsuario;
        brinoria.empresa.Empresa _oEmpresa;

        /// <summary>
        /// Este bool se pone a true cuando sabemos que se tiene que ejecutar un _Nuevo aunque todavia no se ha ejecutado show, puesto que en estados como el _EstadosMantenimiento.EntrandoNuevo
        /// Nesecita que el contexto visual este cargado.
        /// </summary>
        private bool _origenLlamadaBotonNuevo = false;

        #region Propiedades publicas
        /// <summary>
        /// Define el acceso del usuario dentro del formulario
        /// </summary>
        public override _TiposAccesosPantalla _NivelAcceso
        {
            get
            {
                // The getter ignores the stored base value and evaluates access from the CLIENTES
                // table on each read.
                return EvaluarNivelAccesoFormularioPorCantidadDeRegistrosEn("CLIENTES");
            }
            set
            {
                base._NivelAcceso = value;
            }
        }

        /// <summary>
        /// Define si se está cargando el formulario
        /// </summary>
        public bool _lCargandoPantalla = true;

        /// <summary>
        /// Empresa activa.
        /// </summary>
        private brinoria.empresa.Empresa _Empresa
        {
            // Read from EW_GLOBAL on first use and cached in _oEmpresa afterwards.
            get
            {
                if (_oEmpresa == null)
                    _oEmpresa = (dynamic)EW_GLOBAL._Empresa;
                return _oEmpresa;
            }
        }
        #endregion
    }
}
