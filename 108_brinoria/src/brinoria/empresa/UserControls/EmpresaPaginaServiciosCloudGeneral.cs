/*
 * Hosts the company's cloud-services page and switches between a "not connected" panel and a
 * "connected" panel according to what NegocioSXPEmpresaBU reports. Building the page, rebinding it
 * and finishing the connection wizard all run comprobarEstadoConexionSXP. That call either shows
 * the connect controls or refreshes the data-owner label. The buttons open the admin portal, the
 * communications log or the owner change, and each checks its own conditions before acting. The
 * business object must exist before any state check or click handler runs, because all of them
 * read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.usuario;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.botones.Clases;

using CallaBex.S50.TalteTix.Negocio;
using CallaBex.S50.TalteTix.Visual;
using CallaBex.S50.SageNetwork.Negocio;
using CallaBex.S50.TalteTix.Negocio.Clases;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaServiciosCloudGeneral : PaginaManteBase, ITabMante
    {
        #region Properties
        /// <summary>
        /// Casts the generic maintenance object, so it only works when the page was built with an
        /// Empresa.
        /// </summary>
        public Empresa _oEmpresa { get { return (Empresa)_ewMante; } }
        public string _Empresa { get { return _ewMante._Codigo; } }

        /// <summary>
        /// Created only in the parameterized constructor; every state check and portal or owner
        /// action goes through it.
        /// </summary>
        private SXPEmpresaBU NegocioSXPEmpresaBU;
        #endregion Properties

        #region Contructor
        /// <summary>
        /// DESIGNER ONLY
        /// </summary>
        public EmpresaPaginaServiciosCloudGeneral()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                constructorVarios();
            }
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        /// <param name="toEmpresa"></param>
        /// <param name="loForm"></param>
        public EmpresaPaginaServiciosCloudGeneral(ewMante toEmpresa, FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // _ewMante must be assigned before the business object is created, because
                // _oEmpresa reads it through the cast above.
                _ewMante = toEmpresa;
                _oForm = loForm;

                constructorVarios();

                NegocioSXPEmpresaBU = new SXPEmpresaBU(_oEmpresa);

                // Runs after the business object exists so the correct panel is visible from the
                // first paint.
                comprobarEstadoConexionSXP();
            }
        }
        #endregion Contructor

        #region Función Base
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            base._BloquearControles(llReadOnlyPaginas);

            // Applied after the base lock so an expired licence disables the connect button even
            // when the base logic left it enabled.
            if (LICENCIAS._LicenciaCaducada)
            {
                btConectar.Enabled = false;
            }
        }

        public override void _Binding()
        {
            base._Binding();
            // Rebinding re-evaluates the connection, so a company connected elsewhere shows the
            // right panel after reload.
            comprobarEstadoConexionSXP();
        }

        public override object _ObtenerDato(string tcNombreDato)
        {
            object loValue = null;
            switch (tcNombreDato)
            {
                //Pestañas Maestros
                case "ObjEmpresaPaginaServiciosCloudGeneral":
                    // Returns this page only for a company with a non-blank code; otherwise, or
                    // for any other key, the result is null.
                    if (!String.IsNullOrWhiteSpace(_oEmpresa._Codigo))
                        loValue = this;
                    break;
            }

            return loValue;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            string localTitulo = "Administra servicios cloud";
            List<string> localParrafos = new List<string>()
            {
                "Usa este botón para acceder al portal de administración de los servicios cloud de Contalia, donde podrás: ",
                "- Gestionar los datos de tu empresa y de tu cuenta",
                "- Administrar usuarios: invitaciones, accesos y permisos a los servicios cloud",
                "- Revisar tus suscripciones a los Servicios cloud",
                "- Consultar notificaciones y actividad de los usuarios"
            };

            // Both info buttons get the same title and the same paragraph list instance, so the
            // help text is identical in the connected and unconnected panels.
            btInfoNoConectado._TextoInformacion = new TextoInformacion()
            {
                _Titulo = localTitulo,
                _TextoParrafos = localParrafos
            };

            btInfo._TextoInformacion = new TextoInformacion()
            {
                _Titulo = localTitulo,
                _TextoParrafos = localParrafos
            };
        }
        #endregion Función Base

        #region Cargar paginas
        /// <summary>
        /// Función que será lanzada al guardar la configuración de uno de los controles SXS asociados a la empresa
        /// </summary>
        public void sageSXS_Config_Save()
        {
        }
        #endregion Cargar paginas

        #region Contructor y Funciones Varias
        /// <summary>
        /// Función Constructor Varios
        /// </summary>
        private void constructorVarios()
        {
            // Only these four buttons are wired here; the communications-log button is wired in
            // InitializeComponent.
            btConectar.Click += btConectar_Click;
            btSageHome.Click += btSageHome_Click;
            btSageHomeNoConectado.Click += btSageHomeNoConectado_Click;
            btCambiarGestorDatos.Click += btCambiarGestorDatos_Click;

            //El botón Configurar Empresa tiene el estilo configurado directamente en el Designer, por lo tanto no le aplicamos ninguno
            btConectar._PropiedadesDeEstilos._AplicarEstilos = false;
        }

        private void btConectar_Click(object sender, EventArgs e)
        {
            // The wizard runs only if the preliminary validations pass; afterwards the panels are
            // re-evaluated because the wizard may have connected the company.
            if (!NegocioSXPEmpresaBU.ValidacionesPreviasOnboardingSXP()) return;
            NegocioSXPEmpresaBU.AsistenteOnboardingSXP();
            comprobarEstadoConexionSXP();
        }

        /// <summary>
        /// Comprueba el estado de la conexión con SXP (estado de la conexión del control SXS) y actualiza el mensajes 
        /// para actualizar las páginas con esta nueva información
        /// </summary>
        private void comprobarEstadoConexionSXP()
        {
            //Si la empresa no está conectada a la plataforma SXP, mostramos los controles para que el usuario pueda conectarla
            if (!NegocioSXPEmpresaBU.EmpresaConectadaPlataformaSXP())
            {
                PanelNoConectadoSXS.Visible = true;
                PanelConectadoSXS.Visible = false;
                // The portal sub-panel appears while the company is still unconnected only when
                // the installation itself is connected.
                ewpanelNoConectadoSageHome.Visible = FUNCTIONS.InstalacionConectadaSXP();
            }
            else
            {
                PanelNoConectadoSXS.Visible = false;
                PanelConectadoSXS.Visible = true;
                // The owner label is refreshed only in the connected branch, since its controls
                // live in the connected panel.
                ActualizarGestorDatos();
            }
        }

        private void btRegistroComunicaciones_Click(object sender, EventArgs e)
        {
            // Builds a report button in code, sets it to the REG_COMUNICACIONES listing shown as a
            // dialog, and presets the company range filter to the current company before
            // triggering its click.
            btListados btRegComu = new btListados()
            {
                _NombreListado = "REG_COMUNICACIONES",
                _ShowDialog = true
            };
            btRegComu._SetDefaultValues("txtEmpresaDesdeHasta", _Empresa);
            btRegComu.PerformClick();
        }

        private void btSageHomeNoConectado_Click(object sender, EventArgs e)
        {
            ejecutarSageHome();
        }

        private void btSageHome_Click(object sender, EventArgs e)
        {
            ejecutarSageHome();
        }

        private void btCambiarGestorDatos_Click(object sender, EventArgs e)
        {
            //Actualizar Usuarios antes de aplicar los cambios
            SXPHelperFunctions.SincronizarInformacionUsuariosCloud(true, _Empresa);

            //Obtener datos del gestor de la empresa
            (string gestorId, string gestorNombre, string gestorApellidos) = NegocioSXPEmpresaBU.ObtenerGestorDatosEmpresa(_Empresa);

            //Comprobamos que el usuario actual es el gestor de datos de la empresa, si lo es, continuamos
            //Solo permitimos realizar esta acción al usuario propietario de los datos del servicio en Cloud
            if (string.IsNullOrWhiteSpace(gestorId) || !string.Equals(Usuario._This._Codigo.Trim(), gestorId.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                FUNCTIONS._MessageBox("Imposible realizar el cambio de propietario. Solo el usuario propietario de datos de servicios cloud puede realizar el cambio.",
                                        "Mantenimiento de empresa",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                return;
            }

            //Cambiar gestor usuario
            FUNCTIONS.CambiarGestorServiciosCloud(_Empresa);

            //Actualizar etiqueta gestor
            ActualizarGestorDatos();
        }

        /// <summary>
        /// Actualiza la etiqueta con los datos del usuario gestor de la empresa de servicios cloud
        /// </summary>
        private void ActualizarGestorDatos()
        {
            (string gestorId, string gestorNombre, string gestorApellidos) = NegocioSXPEmpresaBU.ObtenerGestorDatosEmpresa(_Empresa);

            string textoGestor;
            if (!string.IsNullOrWhiteSpace(gestorNombre))
            {
                textoGestor = gestorNombre.Trim();
                if (!string.IsNullOrWhiteSpace(gestorApellidos))
                    textoGestor += " - " + gestorApellidos.Trim();

                // With an empty array, TrimEnd removes trailing whitespace.
                textoGestor = textoGestor.TrimEnd(Array.Empty<char>());
            }
            else
            {
                textoGestor = string.Empty;
            }

            // Adds at most one line break. For a 130-character text whose last space at or before
            // index 117 is at index 100, the first line is characters 0–99 and the rest starts at
            // the space, which TrimStart then removes. When no such space exists past index 0, the
            // cut falls at 118.
            if (textoGestor.Length > _maxCaracteresVisibles)
            {
                int lastSpace = textoGestor.LastIndexOf(' ', _maxCaracteresVisibles - 1);
                if (lastSpace <= 0) lastSpace = _maxCaracteresVisibles; // por si no hay espacios hasta el límite
                textoGestor = textoGestor.Substring(0, lastSpace).TrimEnd(Array.Empty<char>()) + Environment.NewLine + textoGestor.Substring(lastSpace).TrimStart(Array.Empty<char>());
            }

            ewLblGestorDatosUsuario.Text = textoGestor;

            //Ajustamos el botón de cambio dinámicamente
            if (!string.IsNullOrEmpty(textoGestor)) //Si hay texto
                btCambiarGestorDatos.Left = ewLblGestorDatosUsuario.Right + 10;
        }

        /// <summary>
        /// Character width at which the owner text is wrapped onto a second line.
        /// </summary>
        private readonly int _maxCaracteresVisibles = 118;

        private void ejecutarSageHome()
        {
            // The checks run in order: internet, then account administrator, then company
            // connection, and the first that fails shows its message and stops.
            if (!FUNCTIONS.InternetOk())
            {
                FUNCTIONS._MessageBox("Imposible acceder a la administración de accesos." + Environment.NewLine +
                                        "No hay conexión a internet.",
                                       "Mantenimiento de empresa",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Asterisk);
                return;
            }

            // Users with the admin flag skip the identity check; others must match the account
            // administrator id, compared with trimmed spaces but case-sensitive.
            if (!Usuario._This._SxpAdmin)
            {
                string usuarioAdminId = string.Empty;
                string usuarioAdminPwd = string.Empty;
                string usuarioAdminIdCta = string.Empty;
                string usuarioAdminPwdCta = string.Empty;
                Usuario._This._GetUsuarioAdminCtaServiciosCloud(out usuarioAdminId, out usuarioAdminPwd, out usuarioAdminIdCta, out usuarioAdminPwdCta);
                if (Usuario._This._Codigo.Trim() != usuarioAdminId.Trim())
                {
                    FUNCTIONS._MessageBox("Imposible acceder a la administración de accesos." + Environment.NewLine +
                                           "Solo el usuario administrador de la cuenta puede gestionar los accesos.",
                                           "Mantenimiento de empresa",
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Asterisk);

                    return;
                }
            }

            if (!NegocioSXPEmpresaBU.EmpresaConectadaPlataformaSXP())
            {
                FUNCTIONS._MessageBox("Imposible acceder a la administración de accesos." + Environment.NewLine +
                                        "La empresa no está configurada.",
                                       "Mantenimiento de empresa",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Asterisk);
                return;
            }

            string url;

            //Portal de administración
            switch (SageNetworkEnvironment.Instance.CurrentEnv)
            {
                case SageNetworkEnvironment.SageNetworkEnv.Sandbox_internal:
                    url = $@"https://app.sandbox.cloudportal.example/settings/account-management/subscriptions?bid={NegocioSXPEmpresaBU.BusinessId()}";
                    break;

                case SageNetworkEnvironment.SageNetworkEnv.Production:
                default:
                    url = $@"https://app.cloudportal.example/settings/account-management/subscriptions?bid={NegocioSXPEmpresaBU.BusinessId()}";
                    break;
            }
            // Hands the URL to Process.Start, so the portal opens outside the application.
            System.Diagnostics.Process.Start(url);
        }
        #endregion Contructor y Funciones Varias
    }
}
