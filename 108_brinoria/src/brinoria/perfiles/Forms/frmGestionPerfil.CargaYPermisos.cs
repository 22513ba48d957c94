using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.db;
using brinoria.formul;
using Microsoft.VisualBasic.PowerPacks;
using Microsoft.VisualBasic;
using Sage.O365Management;
using Sage.OneDriveManagement;
using System.Linq.Expressions;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        //
        // PERFIL E INICIO DE CARGA DE PERFIL
        // Código relacionado con el la carga de perfil
        #region PERFIL E INICIO DE CARGA DE PERFIL
  

        /// <summary>
        /// Carga el perfil de usuario
        /// </summary>
        /// <param name="tnCodigo">Código del perfil a cargar</param>
        /// <returns>True si todo es Ok o False en caso contrario</returns>
        protected bool frm_Perfil_Load(int tnCodigo = 0)
        {
            bool lReturn = true;

            if (_lSage50)
            {
                if (_NivelAcceso == _TiposAccesosPantalla.Denegado)
                {
                    // 26/10/2011 -> Si el usuario no tiene acceso a la opción de menú desde
                    // la que se ha lanzado el formulario, no se sigue cargando el perfil
                    return false;
                }

                if (_lGestion)
                {
                    // Se lanza desde Configuración de Sage50 -> No necesario simular refresco 
                    _lBackGroundWorker = false;
                }
                else
                {
                    // Se lanza desde cualquier documento de Sage50
                    Posicionar_Pantalla("");
                }
            }
            else
            {
                // 08/07/2011: Desde Fox retornamos el switch donde está el método
                Integracion_Fox_NET("integrar");
            }

            if (!EW_GLOBAL._EdicionPerfiles) Suscripcion_Eventos();
        
            Buscar_Tipodoc_Pantalla();

            // A designed profile is never treated as a Sage50 profile, so _ClsPerfiles is only
            // queried when _lProfileDesigned is false.
            _lPerfilS50 = _lProfileDesigned ? false : _ClsPerfiles._PerfilS50(_Modulo, _Tipodoc); // 15/09/11

            // Sage50 profiles require at least 1024x720; any other profile allows the window to
            // shrink to 800x600.
            if (_lPerfilS50)
            {
                this.MinimumSize = new Size(1024, 720);
            }
            else
            {
                this.MinimumSize = new Size(800, 600);
            }

            // This runs after MinimumSize is set, so the size rule applies even when validation
            // stops the load.
            if (!Validar_Carga_Perfil())
            {
                return false;
            }

            // Para que no de el resultado que salia en el VFP, que el control MDI venia con el RGB a 0,0,0
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Color General del fondo de mis Solapas
            _cBackColor = Color_To_Html(rsRejilla.BackColor);

            // Carga los datos del usuario
            // 03/08/2011 añadido el control de cerrar si _Codigo es 0. Antes solo cerraba al hacer otra consulta
            // Buscar Perfil Usuario
            Buscar_Perfil_Usuario("frm_Perfil_Load", tnCodigo);

            // A code of 0 means no stored profile was found for the user. From Configuración the
            // form stays open at the adjusted resolution; from any other caller the form is
            // flagged to close.
            if (_Codigo == 0)
            {
                if (_lGestion)
                {
                    Cambiar_Resolucion_Formulario("frm_Perfil_Load");
                }
                else
                {
                    _lSalir = true;
                    return false;
                }
            }

            Preparar_Pantalla();

            Consultar_Nodos_Y_Objetos(false);

            Crear_Datatables_Perfil();

            // Refrescamos las ComboBox con las puestas de datasource de Material (edición de perfiles)
            RefrescarPerfilesObjetosEdicion();

            // Checked before loading the profile because the preceding steps can dispose the form;
            // if it is already disposed, loading is skipped and the exit path below runs.
            lReturn = !Disposing && !IsDisposed;

            // From Configuración, an existing profile is not loaded here, so Cargar_Perfil runs
            // only when the code is 0 or the form was opened outside Configuración.
            if ((_Codigo == 0 || !_lGestion) && lReturn)
            {
                lReturn = Cargar_Perfil("frm_perfil_Load", 0, 0);
            }

            if (lReturn)
            {
                Asignar_Letra_Defecto("frm_perfil_Load");
            }

            // Any failure in the steps above reaches this point, and the host is told to close
            // rather than being left with a half-loaded form.
            if (!lReturn)
            {   // 08/07/2011: Salimos de la app sin opción a otra posibilidad
                _lSalir = true;
                Integracion_Fox_NET("cerrar");
            }

            // The timer only starts when a host window handle exists. It is kept here and released
            // when the form closes or loads again, and it fires every 600000 ms, which is every ten minutes.
            if (EW_GLOBAL._nHandleVfp > 0)
            {
                DetenerTimerReceptor(this, null);
                Timer TimerReceptor = new Timer();
                _TimerComprobarReceptor = TimerReceptor;
                this.FormClosed -= DetenerTimerReceptor;
                this.FormClosed += DetenerTimerReceptor;
                TimerReceptor.Interval = 600000;
                TimerReceptor.Tick += new EventHandler(_ComprobarReceptor);
                TimerReceptor.Start();

            }

            return lReturn;

        }

        private Timer _TimerComprobarReceptor;

        private void DetenerTimerReceptor(object sender, FormClosedEventArgs e)
        {
            if (_TimerComprobarReceptor == null) return;
            _TimerComprobarReceptor.Stop();
            _TimerComprobarReceptor.Tick -= _ComprobarReceptor;
            _TimerComprobarReceptor.Dispose();
            _TimerComprobarReceptor = null;
        }

        void _ComprobarReceptor(object sender, EventArgs e)
        {
            brinoria.netvfp.NETVFP._ComprobarReceptor(brinoria.@global.EW_GLOBAL._nHandleVfp);            
        }

        #endregion
        
        //
        // CONTROL DE PERMISOS

        #region CONTROL DE PERMISOS

        public override _TiposAccesosPantalla _NivelAcceso
        {
            get
            {
                // While profiles are being edited, or when no document is attached, the access
                // level set on the base class is used unchanged.
                if (!EW_GLOBAL._EdicionPerfiles && _Documento != null)
                {

                    return EvaluarNivelAccesoDocumentosPorCantidadDeRegistros(_Documento);

                }


                return base._NivelAcceso;
            }
            set
            {
                base._NivelAcceso = value;
            }
        }

        #endregion

        #region ADDONS 

        /// <summary>
        /// Sobrescripcion del show de addons para poder informar de que tiene que refrescar el addon
        /// </summary>
        public override void _Show()
        {
            // Add-ons are refreshed only after the base show has completed.
            base._Show();
            AddonsRefresh();
        }

        private void AddonsRefresh()
        {
            // Si no tengo seteado el documento return 
            if (_Documento == null) return;

            // Compruebo que hay addons y si hay elementos 
            if (_Documento._Addons == null || _Documento._Addons.Count <= 0)return;

            // Each add-on is called late-bound, so a missing _Refresh or an exception it throws is
            // caught per add-on. The remaining add-ons still get refreshed.
            foreach (KeyValuePair<string, object> H in _Documento._Addons)
            {
                dynamic addon = H.Value;
                try
                {
                    addon._Refresh();
                }
                catch (Exception ex)
                {
                    // The message is shown only when MensajesError allows it; otherwise the
                    // failure is ignored silently.
                    if (MensajesError()) _Documento._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método Refresh del addon " + H.Key + ": " + Environment.NewLine + Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }
        #endregion
    }
}
