/*
 * Hosts the controls that link or unlink the application to an account via the Overdrive class,
 * and shows that account's name. The constructors build the layout and then choose between two
 * info texts depending on whether the company group has contacts enabled. `_Login` checks an
 * existing session and fills in the controls. The associate button logs in and saves "wl_o365" as
 * true. The release button releases the group's account, logs out, saves "wl_o365" as false,
 * raises `_CuentaLiberada` and closes the application.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.functions;
using System.Diagnostics;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.o365.UserControls
{
    public partial class CuentaOffice365 : UserControl, ICuentaOffice365UC
    {
        /// <summary>
        /// Raised only after a successful logout in `btLiberarCuenta_Click`, just before the
        /// application is closed, so subscribers run while the process is still alive.
        /// </summary>
        public event _CuentaLiberadaDelegado _CuentaLiberada;

        private ewpanel ewPanelO365;
        private ewlabel lblCuentaO365;
        private ewtextbox txtCuentaO365;
        private ewlabel lblBusiness;
        private ewbutton btBusinessCenter;
        private ewbutton btLiberarCuenta;
        private ewbutton btAsociarCuenta;
        private ewlabel lblInfo;
        public GrupoEmpresa _GrupoEmpresa { get; set; }
        /// <summary>
        /// Read once during construction. Assigning `_GrupoEmpresa` later does not recompute it, so
        /// the login handlers keep using the value captured then.
        /// </summary>
        private bool _bUsingContactsCapture;

        public CuentaOffice365()
        {
            // When `DesignMode` is true, neither `InitializeComponent` nor the setup runs, and the
            // child controls stay null.
            if (!DesignMode)
            {
                InitializeComponent();
                ConstructorPrivado();
            }
        }

        public CuentaOffice365(GrupoEmpresa toGrupo)
        {
            if (!DesignMode)
            {
                InitializeComponent();
                // Assigned before `ConstructorPrivado` so that `CambiosContactCapture` queries
                // this group instead of creating its own.
                _GrupoEmpresa = toGrupo;
                ConstructorPrivado();
            }
        }

        private void ConstructorPrivado()
        {
            // Hides the Business Center controls by default. `CambiosContactCapture` shows them
            // again only when contacts are enabled.
            lblBusiness.Visible = false;
            btBusinessCenter.Visible = false;
            btAsociarCuenta._GoogleAnalytics = true;
            btLiberarCuenta._GoogleAnalytics = true;

            CambiosContactCapture();
        }

        private void CambiosContactCapture()
        {
            if (_GrupoEmpresa != null)
            {
                _bUsingContactsCapture = _GrupoEmpresa.IsConctactsEnabled();
            }
            else
            {
                // In the parameterless constructor `_GrupoEmpresa` is still null here, so the flag
                // always comes from a freshly created group.
                GrupoEmpresa oGrupo = new GrupoEmpresa();
                _bUsingContactsCapture = oGrupo.IsConctactsEnabled();
            }

            if (_bUsingContactsCapture)
            {
                lblInfo.Text = "Configura desde esta opción una cuenta de Microsoft 365 Business Standard" +
                               " " + " para activar la funcionalidad de copia de seguridad en la nube Cloud Backup" +
                               " y la sincronización con Outlook de los" +
                               " datos mas relevantes de Clientes,proveedores y sus contactos mediante Sage Apps";
                lblBusiness.Visible = true;
                btBusinessCenter.Visible = true;
            }
            else
            {
                lblInfo.Text = "Configura desde esta opción una cuenta de Microsoft 365 Business Standard" +
                               " " + " para activar la funcionalidad de copia de seguridad en la nube Cloud Backup";
                lblBusiness.Visible = false;
                btBusinessCenter.Visible = false;
            }
        }

        private void btAsociarCuenta_Click(object sender, EventArgs e)
        {
            Overdrive oOverdrive = new Overdrive("",false);
            // The button text doubles as state: it reads "Actualizar credenciales" only after a
            // successful login, and in that case the current session is logged out before logging
            // in again.
            if(btAsociarCuenta.Text == "Actualizar credenciales")
            {
                oOverdrive.LogoutOverDrive();
            }

            if(oOverdrive.LoginOverdrive())
            {
                btAsociarCuenta.Text = "Actualizar credenciales";
                if(_bUsingContactsCapture == true)
                {
                    btBusinessCenter.Visible = true;
                    lblBusiness.Visible = true;
                }
                else
                {
                    btBusinessCenter.Visible = false;
                    lblBusiness.Visible = false;
                }

                btLiberarCuenta.Enabled = true;
                txtCuentaO365.Text = oOverdrive.ObtenerUsuarioLogueado();
                // Persists that an account is associated. `btLiberarCuenta_Click` writes false to
                // the same variable.
                EW_GLOBAL._SaveDbVariable("wl_o365", true, "C", "");

                FUNCTIONS._MessageBox("Se ha logado con éxito a Microsoft365/Overdrive", "Login correcto",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            } else
                FUNCTIONS._MessageBox("Login incorrecto a Microsoft365/Overdrive", "Login incorrecto",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btLiberarCuenta_Click(object sender, EventArgs e)
        {
            DialogResult result = FUNCTIONS._MessageBox("Se eliminará la configuración que " +
                                                                "permite realizar las copias de " +
                                                                "seguridad Cloud Backup y la sincronización de datos con Outlook con Sage Contact" +
                                                                ". ¿Desea continuar?", "Liberar cuenta", 
                                                                MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if(result == System.Windows.Forms.DialogResult.Yes)
            {
                // The group's release runs as soon as the user confirms, before the logout is
                // attempted and whatever its result.
                if (!DesignMode)
                    _GrupoEmpresa?._LiberarCuenta();

                Overdrive oOverdrive = new Overdrive("",false);
                // Only a successful logout resets the controls, clears the stored flag, raises the
                // event and closes the application. If the logout fails, the controls are left
                // unchanged.
                if (oOverdrive.LogoutOverDrive())
                {
                    btAsociarCuenta.Text = "Asociar Cuenta";

                    lblBusiness.Visible = false;
                    btBusinessCenter.Visible = false;
                    btLiberarCuenta.Enabled = false;
                    txtCuentaO365.Text = "";
                    EW_GLOBAL._SaveDbVariable("wl_o365", false, "C", "");

                    FUNCTIONS._MessageBox("Cuenta Office365/Overdrive liberada con éxito." + Environment.NewLine + Environment.NewLine +
                                            "Para el correcto funcionamiento es necesario reiniciar la aplicación.", "Logout Overdrive",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                    _CuentaLiberada?.Invoke();
                    // Closing follows the message telling the user to restart, so the next start
                    // begins with no associated account.
                    FUNCTIONS._CerrarAplicacion();
                }
            }
            
        }

        private void btBusinessCenter_Click(object sender, EventArgs e)
        {
            Process.Start("https://businesscenter-portal.example/Home/Landing");
        }

        public bool _Login()
        {
            string Err = "";
            // A failed operating-system check only shows a message that closes by itself after the
            // given timeout. The login check still runs afterwards.
            if (!FUNCTIONS._RequisitosVersionSO(out Err, System.PlatformID.Win32NT, 6, 0))
            {
                AutoClosingMessageBox._Show(Err, "Requisitos de sistema operativo", 120000);
            }

            Overdrive oOverdrive = new Overdrive("",false);
            // Checks for an existing session without showing a login. Nothing is written to the
            // database variable here.
            bool ret = oOverdrive.CheckLoginOverDrive();
            if(ret)
            { 
                btAsociarCuenta.Text = "Actualizar credenciales";
                if(_bUsingContactsCapture == true)
                {
                    btBusinessCenter.Visible = true;
                    lblBusiness.Visible = true;
                }
                else
                {
                    btBusinessCenter.Visible = false;
                    lblBusiness.Visible = false;
                }

                btLiberarCuenta.Enabled = true;
                txtCuentaO365.Text = oOverdrive.ObtenerUsuarioLogueado();
            } else
            {
                // Only the account text is cleared on failure. The button text and enabled state
                // keep whatever values they had before.
                txtCuentaO365.Text = "";
            }

            return ret;
        }
    }
}
