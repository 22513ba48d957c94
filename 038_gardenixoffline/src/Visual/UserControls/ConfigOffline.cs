using gardenix.offline.Negocio.Mantes;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.formul.UserControls;
using System;
using System.Windows.Forms;
using gardenix.offline.Negocio.Clases;
using brinoria.@global.DependencyInjection;
using gardenix.offline.DataAccess.Repository;

namespace gardenix.offline.Visual.UserControls
{
    public partial class ConfigOffline : PaginaManteBase, ITabMante
    {
        private bool lbCentral;
        private bool lbSucursal;
        private bool lbGrupoConfig;

        #region Atributos generales

        /// <summary>
        /// Guarda el mante que tiene asignado el UDC.
        /// </summary>
        public _ExtensionMante extensionMante;

        /// <summary>
        /// Se utiliza para controlar si el control de datos debe mostrarse o no.
        /// </summary>
        private bool lbVisibleControlDatos = true;

        /// <summary>
        /// Guarda el estado de bloqueo de los controles.
        /// </summary>
        private bool _lReadOnly = true;

        #endregion

        public ConfigOffline()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Initialize runs again here after this(), once the mante is assigned to the
        /// operation-mode panel.
        /// </summary>
        public ConfigOffline(ManteExtGruposEmpoffline _extensionMante) : this()
        {
            extensionMante = _extensionMante;
            configOfflineModoOperacion.extensionMante = extensionMante;
            Initialize();
        }

        private void Initialize()
        {
            OfflineConfig offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

            // Only exact, case-sensitive matches set a flag. Any other value leaves both lbCentral
            // and lbSucursal false.
            lbCentral = offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE, 0) == "CENTRAL";
            lbSucursal = offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE, 0) == "SUCURSAL";

            ewtabOffline.SelectedIndexChanged += EwtabOffline_SelectedIndexChanged;
        }

        private void EwtabOffline_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 is tpConfigEmail, from the order pages are added to ewtabOffline: Modo,
            // Configuración, notificaciones, Estado. Reordering the designer pages changes which
            // tab triggers this.
            if (ewtabOffline.SelectedIndex == 2)
            {
                // Refrescar estado conexión al cambiar a la pestaña de Configuración notificaciones
                configOfflineComunicaciones._EmailConfig.Comprobar_Autentificacion(true);
            }        
        }

        #region Áreas públicas de la clase.

        #region Métodos de interfaces.

        /// <summary>
        /// Guarda los datos en la BD.
        /// </summary>
        /// <returns>True si todo ha ido bien.</returns>
        public bool _Save()
        {
            bool lbResult = true;
            var lewMante = (ewMante)extensionMante._Mante;
            // Saving happens only when the record is neither shown nor waiting for a code. In
            // those two states nothing is written and the method returns true.
            if ((lewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro) &&
                (lewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo))
            {
                // When TIPOOFFLINE is neither CENTRAL nor SUCURSAL, both flags are false and this
                // goes to the branch panel.
                if (lbCentral)
                {
                    lbResult = configOfflineGeneralCentral._Save();
                }
                else
                {
                    lbResult = configOfflineGeneralSucursal._Save();
                }
                // Each step uses &&, so after the first panel returns false, no later _Save is
                // called. The first save in the central/branch branch always runs.
                lbResult = lbResult &&
                    offlineGECnfESucursales._Save();

                lbResult = lbResult && _configOfflineConfiguracionRecepcion._Save();
                lbResult = lbResult && configOfflineConfiguracionPrioridades._Save();
                // The Control de datos panel is saved only while its tab is shown. _Load decides
                // this from PrioridadesBizRule.HayDatos().
                if (lbVisibleControlDatos)
                {
                    lbResult = lbResult && configOfflineConfiguracionControlDatos._Save();
                }

                lbResult = lbResult && configOfflineComunicaciones._Save();
            }

            return lbResult;
        }

        /// <summary>
        /// Elimina los registros del grupo.
        /// </summary>
        /// <returns>True si todo ha ido bien.</returns>
        public bool _Delete()
        {
            bool lbResult = true;
            if (lbCentral)
            {
                lbResult = configOfflineGeneralCentral._Delete();
            }
            else
            {
                lbResult = configOfflineGeneralSucursal._Delete();
            }
            // As in _Save, && stops the remaining deletes after the first failure.
            lbResult = lbResult && offlineGECnfESucursales._Delete();

            lbResult = lbResult && _configOfflineConfiguracionRecepcion._Delete();
            lbResult = lbResult && _configOfflineConfiguracionRecepcion._Delete();

            return lbResult;
        }
        #endregion

        #region Métodos de formulario MDI
        /// <summary>
        /// Bloquea los controles del mante.
        /// </summary>
        /// <param name="tlReadOnly">Indica si se va a bloquear o desbloquear.</param>
        public override void _BloquearControles(bool tlReadOnly)
        {
            // The state is kept so that later code in this class can use the last lock value.
            _lReadOnly = tlReadOnly;
            offlineGECnfESucursales._BloquearControles(_lReadOnly);
            configOfflineModoOperacion._BloquearControles(_lReadOnly);
            _configOfflineConfiguracionRecepcion._BloquearControles(_lReadOnly);
            configOfflineConfiguracionPrioridades._BloquearControles(_lReadOnly);
            if (lbCentral)
            {
                configOfflineGeneralCentral._BloquearControles(_lReadOnly);
            }
            else
            {
                configOfflineGeneralSucursal._BloquearControles(_lReadOnly);
            }
            if (lbVisibleControlDatos)
            {
                configOfflineConfiguracionControlDatos._BloquearControles(_lReadOnly);
            }
            configOfflineComunicaciones._BloquearControles(_lReadOnly);

        }

        /// <summary>
        /// Inicializa los valores de los controles del formulario.
        /// </summary>
        public void _Load()
        {
            var prioridadesBizRule = DependencyInjector.Instance.Retrieve<PrioridadesBizRule>();
            // This must run before the lock and remove steps below, and before _Save and
            // _BloquearControles, which all read this flag.
            lbVisibleControlDatos = prioridadesBizRule.HayDatos();
            
            // Si es sucursal, no tiene la pestaña de estado.
            if (lbSucursal)
            {
                // The Estado page is never shown for a branch, so it does not shift index 2 above.
                ewtabOffline.TabPages.Remove(tabPageEstado);
            }

            offlineGECnfESucursales._Load();

            _configOfflineConfiguracionRecepcion._Load();

            configOfflineConfiguracionPrioridades._Load();

            if (lbCentral)
            {
                configOfflineGeneralCentral._Load();
            }
            else
            {
                configOfflineGeneralSucursal._Load();
            }

            configOfflineComunicaciones._Load();

            // Control para saber si el grupo es nuevo (no se ha cargado ninguna propiedad) y no ha cambiado de empresa para no permitir entrar a la ficha de configuración
            // hasta que no haya guardado como grupo empre.
            if (!lbCentral && !lbSucursal)
            {
                lbGrupoConfig = true;
            }


            //Estoy añadiendo el ctrl para controlar el funcionamiento del botón de siguiente
            //en el mante en función del estado en el que estemos actualmente 

            var lewMante = (ewMante)extensionMante._Mante;

            // Fields are editable only in Alta or Modificacion. Every other state locks them.
            if (lewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo ||
                lewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                _lReadOnly = false;
            }
            else
            {
                _lReadOnly = true;
            }

            offlineGECnfESucursales._BloquearControles(_lReadOnly);
            configOfflineModoOperacion._BloquearControles(_lReadOnly);
            _configOfflineConfiguracionRecepcion._BloquearControles(_lReadOnly);
            configOfflineConfiguracionPrioridades._BloquearControles(_lReadOnly);
            if (lbCentral)
            {
                configOfflineGeneralCentral._BloquearControles(_lReadOnly);
            }
            else
            {
                configOfflineGeneralSucursal._BloquearControles(_lReadOnly);
            }
            if (lbVisibleControlDatos)
            {
                configOfflineConfiguracionControlDatos._BloquearControles(_lReadOnly);
            }
            else
            {
                // Without priority data, the Control de datos page is taken off the inner tab
                // control, so only the locking above reaches that panel.
                ewtabcontrol1.TabPages.Remove(tpControlDatos);
            }
            configOfflineComunicaciones._BloquearControles(_lReadOnly);
        }

        /// <summary>
        /// Asigna los valores de los campos con binding.
        /// </summary>
        public override void _Binding()
        {
            if (extensionMante._Mante == null)
                return;

            // Panels bind only when the record's code equals the current company group's code
            // after trimming. An empty code binds nothing.
            if (!string.IsNullOrEmpty(extensionMante._Mante._Codigo) && GrupoEmpresa._CodigoGrupoActual().ToString().Trim() == extensionMante._Mante._Codigo)
            {

                    offlineGECnfESucursales._Binding();
                    configOfflineModoOperacion._Binding();
                    _configOfflineConfiguracionRecepcion._Binding();
                    // Only one General panel is visible at a time. Both share tpGeneral, so the
                    // other one is hidden.
                    if (lbCentral)
                    {
                        configOfflineGeneralCentral.Visible = true;
                        configOfflineGeneralCentral._Binding();
                        configOfflineGeneralSucursal.Visible = false;
                    }
                    else
                    {
                        configOfflineGeneralCentral.Visible = false;
                        configOfflineGeneralSucursal.Visible = true;
                        configOfflineGeneralSucursal._Binding();
                    }

                    configOfflineComunicaciones._Binding();
            }

        }
        /// <summary>
        /// Obtiene si la empresa actual es Central o sucursal
        /// A partir de ese funcionamiento lo aplicamos a una pestaña o a la otra
        /// </summary>
        public void _ConfigCentralSucursal()
        {
            // This reads the first control of the Modo page. The cast throws if another control is
            // placed first.
            var configOfflineModoOperacion = (ConfigOfflineModoOperacion)tabPageModo.Controls[0];
            configOfflineModoOperacion._ConfigCentralSucursal();
        }



        #endregion

        #region Método de eventos


        private void ewtabOffline_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Returning true cancels the selection, which blocks every tab switch until the group
            // has a mode.
            e.Cancel = lbGrupoConfig;               
        }
        /// <summary>
        /// Rechaza los cambios.
        /// </summary>
        public void _Cancel()
        {
            // _Load runs first to reread values and reapply locks, then the listed panels discard
            // their own pending changes.
            _Load();
            offlineGECnfESucursales._Cancel();
            configOfflineConfiguracionPrioridades._Cancel();
            configOfflineConfiguracionControlDatos._Cancel();
        }

        #endregion

        #endregion

    }
}
