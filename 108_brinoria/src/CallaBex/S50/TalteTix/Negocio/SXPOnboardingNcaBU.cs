/*
 * Decides whether to run one of two cloud-connection flows for the current user and company, then
 * runs it. EvaluarEscenario stops early for consolidated companies, demo groups or an inactive SXP
 * login. Without an SXP administrator it may run case 1, which shows the administrator-selection
 * form. With one, it runs case 2 only for the user flagged as that administrator, which starts
 * SXPConnectorWizard. The administrator, a login variable and its day criteria are all read and
 * written through ISXPOnboardingNcaDA.
 */
using System;
using System.Windows.Forms;
using brinoria;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.@global;
using CallaBex.S50.TalteTix.DataAccess;
using CallaBex.S50.TalteTix.Visual;
using brinoria.functions;
using brinoria.usuario;
using brinoria.formul;

namespace CallaBex.S50.TalteTix.Negocio
{
    internal class SXPOnboardingNcaBU
    {
        //Singleton
        private static readonly Lazy<SXPOnboardingNcaBU> lazy = new Lazy<SXPOnboardingNcaBU>(() => new SXPOnboardingNcaBU());
        /// <summary>
        /// Instance is created lazily with the default data access; the public constructors still
        /// allow separate instances with an injected ISXPOnboardingNcaDA.
        /// </summary>
        public static SXPOnboardingNcaBU Instance => lazy.Value;
        private readonly ISXPOnboardingNcaDA DataAcces;

        public SXPOnboardingNcaBU() : this(new SXPOnboardingNcaDA())
        {

        }
        public SXPOnboardingNcaBU(ISXPOnboardingNcaDA da)
        {
            this.DataAcces = da;
        }

        /// <summary>
        /// A company counts as consolidated when the global variable wl_normal converts to false.
        /// </summary>
        private bool EsUnaEmpresaConsolidada() => !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// Comprueba si el usuario tiene Cuenta Sage. En caso de no pasar ninguno, se comprueba el usuario activo
        /// </summary>
        private bool TieneCuentaSage(string codigoUsuario = "")
        {
            // The id comes either from the named user, loaded and disposed here, or from the
            // current user. It is then looked up through the current user's ObtenerCuentaSage, and
            // a blank result means no account.
            string usuarioSage = string.Empty;
            if (!string.IsNullOrWhiteSpace(codigoUsuario))
            {
                using (Usuario u = new Usuario(codigoUsuario))
                {
                    usuarioSage = u._IdUsuario;
                }
            }
            else
            {
                usuarioSage = Usuario._This._IdUsuario;
            }
            return !string.IsNullOrWhiteSpace(Usuario._This.ObtenerCuentaSage(usuarioSage));
        }
        private bool EsUnAsesorContable()
        {
            int asesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // True for solution value 1 or any positive wn_AsesorContable, e.g. solution 2 with
            // wn_AsesorContable 3 still counts.
            return EW_GLOBAL._Solucion == 1 || asesorContable > 0;
        }

        /// <summary>
        /// Comprueba si el usuario indicado es superuser o tiene permiso de mantenimiento de usuarios. Si no se pasa ningún código de usuario se comprueba con el usuario activo
        /// </summary>
        private bool PuedeGestionarUsuarios(string codigoUsuario = "")
        {
            bool resultado;
            if (!string.IsNullOrWhiteSpace(codigoUsuario))
            {
                using (Usuario u = new Usuario(codigoUsuario))
                {
                    // Superuser status alone is enough; otherwise option "0049" decides.
                    resultado = u._IsSuperUser || u._Opcesp("0049");
                }
            }
            else
            {
                return Usuario._This._IsSuperUser || Usuario._This._Opcesp("0049");
            }
            return resultado;
        }

        private bool TieneAccesoMantenimientoEmpresa(string codigoUsuario = "")
        {
            _TiposAccesosPantalla acceso = _TiposAccesosPantalla.Denegado;
            if (!string.IsNullOrWhiteSpace(codigoUsuario))
            {
                using (Usuario u = new Usuario(codigoUsuario))
                {
                    acceso = u._Acceso("EMPRESA");
                }
            }
            else
            {
                acceso=Usuario._This._Acceso("EMPRESA");
            }
            // Access starts as Denegado and only Completo passes, so any partial access level
            // returns false.
            return acceso == _TiposAccesosPantalla.Completo;
        }

        /// <summary>
        /// Mensaje al elegir como administrador de los Servicios Cloud a un usuario
        /// </summary>
        private bool MostrarFormularioEleccionAdministradorServiciosCloud(string usuarioPredet)
        {
            frmSelectAdminCloudServices frm = new frmSelectAdminCloudServices();
            frm.AvisoUsuarioSeleccionado = false;
            frm.SetDefaultUser(usuarioPredet);
            if(frm.ShowDialog() == DialogResult.OK)
            {
                // The form may change who the administrator is, so the current user is reloaded
                // before _SxpAdmin is read, and the login variable is cleared.
                Usuario._This._Reload();
                DataAcces.DeleteLoginSxpVariable();
                if (Usuario._This._SxpAdmin)
                {
                    EjecutarCaso2();
                }
                else if(DataAcces.GetAdmin(out string idUsuarioSeleccionado, out string codigoUsuarioSeleccionado, out string nombreUsuarioSeleccionado))
                {
                    // When someone else was chosen, the user may switch right away to that
                    // administrator through its login window.
                    if (FUNCTIONS._MessageBox($"Has seleccionado el usuario {codigoUsuarioSeleccionado} - {nombreUsuarioSeleccionado} " +
                        $"como administrador de los Servicios cloud de Sage. ¿Deseas realizar la conexión de la empresa ahora?", "Administrador de servicios cloud", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
                    {
                        Usuario usuarioAdmin = new Usuario(idUsuarioSeleccionado);
                        usuarioAdmin._Show_Login(null);
                    }
                }
                return true;
            }
            // Closing the form without OK updates the login variable and reports false.
            DataAcces.UpdateLoginSxpVariable();

            return false;
        }

        /// <summary>
        /// Método que evalúa el escenario para determinar qué caso se ejecutará
        /// </summary>
        public void EvaluarEscenario()
        {
            if (EsUnaEmpresaConsolidada())
                return;

            if (DataAcces.EsGrupoDemo())
            {
                return;
            }

            if (!DataAcces.ObtenerSXPLoginActivo())
            {
                return;
            }

            bool existeAdministradorSXP = DataAcces.ExisteAdministradorSXP();
            bool usuarioEsSuperadmin = Usuario._This._SxpAdmin;
            bool gestionaUsuarios = PuedeGestionarUsuarios();
            bool tieneAccesoMantenimientoEmpresa = TieneAccesoMantenimientoEmpresa();
            bool tieneCuentaSage = TieneCuentaSage();

            // Without an administrator, the user needs user-management rights or full company
            // access, plus a linked account, to reach case 1; e.g. a superuser with no account
            // gets nothing.
            if (!existeAdministradorSXP)
            {
                if (!gestionaUsuarios && !tieneAccesoMantenimientoEmpresa)
                    return;
                if (tieneCuentaSage)
                {
                    EjecutarCaso1();
                }
                return;
            }

            // With an administrator in place, only a user whose _SxpAdmin flag is set goes on to
            // case 2; everyone else returns.
            if (!usuarioEsSuperadmin)          
                return;

            EjecutarCaso2();
        }

        /// <summary>
        /// Método que ejecuta el caso 1 del documento
        /// </summary>
        private void EjecutarCaso1()
        {
            // The form appears only when the data layer's admin-days criterion is met, and it
            // preselects the user stored in the login variable.
            if (DataAcces.CumpleCriterioVariableDiasAdminSXP())
            {
                string usuarioPredet = DataAcces.ObtenerUsuarioLoginSXP();
                MostrarFormularioEleccionAdministradorServiciosCloud(usuarioPredet);
            }
        }

        /// <summary>
        /// Método que ejecuta el caso 2 del documento
        /// </summary>
        private void EjecutarCaso2()
        {
            bool conectarEmpresa = false;
            // Advisor editions need an explicit yes, since a connected company must not hold
            // client data; other editions connect directly.
            if (EsUnAsesorContable())
            {
                if (FUNCTIONS._MessageBox($"A continuación te vamos a proponer conectar la empresa a la cual estás accediendo con los servicios cloud de Sage, pero la versión de Sage 50 es Asesor contable. NO deben conectarse a Servicios cloud las empresas que contengan datos de clientes." +
                    $" ¿Deseas conectar esta empresa?", "Conexión a servicios cloud", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    conectarEmpresa = true;
                }
            }
            else
            {
                conectarEmpresa = true;
            }

            if (conectarEmpresa)
            {
                // IsNCAactivation marks this as the activation flow, and an empty string is passed
                // in place of an application GUID.
                var wizard = new SXPConnectorWizard { IsNCAactivation = true };
                string codigoEmpresa = EW_GLOBAL._Empresa._Codigo;
                Exception errorTecnico;
                // Nothing more happens after a successful connection; the steps below run only
                // when Connect returns false.
                if(!wizard.Connect(codigoEmpresa, false, "", out errorTecnico))
                {
                    if (wizard.SeHaCancelado)
                    {
                        FUNCTIONS._MessageBox("Has decidido no conectar la empresa ahora a los servicios cloud de Sage." +
                            $"{Environment.NewLine}{Environment.NewLine}Actualmente eres el usuario configurado como administrador para realizar la conexión de empresas a los servicios cloud de Sage, recuerda que puedes cambiar esta configuración en el mantenimiento de usuarios utilizando el botón \"Cambiar usuario administrador\".", "Administrador de servicios cloud", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Whether cancelled or failed: with a stored login user, the administrator is
                    // reset once the login-days criterion is met; without one, the login variable
                    // is created.
                    if (!string.IsNullOrWhiteSpace(DataAcces.ObtenerUsuarioLoginSXP()))
                    {
                        if (DataAcces.CumpleCriterioVariableDiasLoginSXP())
                        {
                            DataAcces.ResetearSxpAdmin();
                        }
                    }
                    else
                    {
                        DataAcces.CreateLoginSxpVariable();
                    }


                }
            }
        }
    }
}
