/*
 * Handles login, post-login startup and shutdown for the main window. _Login checks the current
 * user in one of two ways: silently, against the credentials held in Program for an automatic form
 * run, or interactively, where a superuser still on the default password may be sent to a reset
 * form or a new-user wizard. After_Login then checks the licence and loads add-ons. It either runs
 * the requested form and terminates, or prepares the desktop. IntegrarZallavia starts an external
 * process, waits for its window and sets _lIntegracionOk, which the login, post-login and shutdown
 * paths poll for a limited time. _Terminar_Ejecucion and the FormClosing handler coordinate
 * through _lClosingForm and EW_GLOBAL._CerrandoAplicacion so the shutdown sequence is not
 * re-entered.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using brinoria.formul;
using brinoria.objetos;
using brinoria.functions;
using brinoria.interficies;
using brinoria.netvfp;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Media;
using brinoria.@global;
using System.IO;
using brinoria.db;
using brinoria.usuario.Forms;
using brinoria.usuario;
using brinoria.tpv;
using brinoria.tpv.Forms;
using CallaBex.S50.TalteTix.Negocio;

using brinoria.ewbase;
using CallaBex.Controls;
using brinoria.formul.Forms;
using CallaBex.S50.WebView;
using CallaBex.S50.Addons;
using System.Runtime.InteropServices.WindowsRuntime;
using System.IO.Compression;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding;


using System.Management;

using Microsoft.Win32;



using Sage.AppMirror.Pendo;
using brinoria.enumerations;
using System.Text.Json;
using System.Collections.Concurrent;
using brinoria.objetos.Widgets;

namespace sage._50.Forms
{
    public partial class frmPrincipal : FormBase
    {
        #region Eventos

        /// <summary>
        /// Returns true when startup may continue; every failure path calls _Terminar_Ejecucion
        /// before returning false, so callers only need to stop on false.
        /// </summary>
        private bool _Login()
        {
            // The user is built from the global wc_usuario code, so that global must already be
            // set when login starts.
            var loUsuario = new Usuario(EW_GLOBAL._GetVariable("wc_usuario").ToString(), true);

            // The splash is closed first so that any message box or login dialog below is not
            // hidden behind it.
            if (main_s50._frmSplash != null)
                main_s50._frmSplash.Close();

            bool lDemo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo"));
            // True only for a superuser whose stored password is still the default: empty or
            // whitespace, the literal default, or the MD5 of that literal compared
            // case-insensitively.
            bool lSuperUsuario = loUsuario._IsSuperUser && (string.IsNullOrWhiteSpace(loUsuario._Password) || loUsuario._Password == "DEFAULT_PASSWORD_PLACEHOLDER" || loUsuario._Password.ToUpper() == FUNCTIONS._Md5("DEFAULT_PASSWORD_PLACEHOLDER").ToUpper());

            // Automatic runs take their user, password and form from Program fields and never show
            // a login dialog.
            if (_lFormAutomatico)
            {
                if (EW_GLOBAL._lSageSystem64)
                {
                    // On this path the password argument carries 32 characters of password
                    // followed by a signature; everything after position 32 is the signature,
                    // which must equal the uppercase MD5 of user, form and licence concatenated,
                    // each uppercased and trimmed.
                    var passwordTratada = Program._cPasswordZallavia.Substring(32).ToUpper().Trim();
                    var passwordEcriptada = FUNCTIONS._Md5(Program._cUserZallavia.ToUpper().Trim() + Program._cFormZallavia.ToUpper().Trim() + LICENCIAS._Licencia.ToUpper().Trim()).ToUpper().Trim();
                    if (passwordTratada != passwordEcriptada)
                    {
                        _MessageBox("Es necesario generar el acceso directo/tarea programada desde las opciones de " + _cNameProd + ".", _cNameProd, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        _Terminar_Ejecucion();
                        return false;
                    }
                    // The signature is cut off so that _Valida_Password below receives only the
                    // first 32 characters.
                    Program._cPasswordZallavia = Program._cPasswordZallavia.Substring(0, 32);
                }

                // A demo run by a default-password superuser skips the credential check and goes
                // straight to _Entrar.
                if (!(lDemo && lSuperUsuario))
                {
                    if (!loUsuario._Valida_Password(Program._cPasswordZallavia, Program._cUserZallavia))
                    {
                        // If the message box cannot be shown, the InvalidOperationException is
                        // caught and the same text is written to the Windows Application event log
                        // as an error with event id 50.
                        try
                        {
                            _MessageBox("Usuario o password incorrectos.", _cNameProd, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        }
                        catch (InvalidOperationException)
                        {
                            string source = "Application";
                            string message = "Usuario o password incorrectos.";

                            using (EventLog log = new EventLog("Application"))
                            {
                                log.Source = source;
                                log.WriteEntry(message, EventLogEntryType.Error, 50);
                            }
                        }
                        _Terminar_Ejecucion();
                        return false;
                    }
                }
                // _Entrar records the connection; if it fails the automatic run stops here.
                if (!loUsuario._Entrar())
                {
                    _MessageBox("Error generando registro de conexión.", _cNameProd, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    _Terminar_Ejecucion();
                    return false;
                }
            }
            else
            {
                // lEntrado records whether the user is already logged in, so the normal login
                // dialog further down is skipped when it is true.
                bool lEntrado = false;

                // Only a default-password superuser goes through this block; other users fall
                // through to the standard login below.
                if (lSuperUsuario)
                {

                    bool lMostrarLogin = true;
                    if (!lDemo)
                    {
                        // Without the cloud ID rollout the superuser must reset the password;
                        // cancelling that form leaves lMostrarLogin false, lEntrado stays false
                        // and execution ends.
                        if (!this.EstaActivoRolloutCloudID())
                        {
                            var frmNuevousuario = new frmNuevoUsuario(loUsuario, ePasswordOperationsMode.Restablecer, "");
                            frmNuevousuario._ShowDialog();
                            if (frmNuevousuario.DialogResult != DialogResult.OK)
                            {
                                lMostrarLogin = false;
                            }
                        }
                        else
                        {
                            // With the rollout active the new-user wizard replaces the reset form,
                            // and lMostrarLogin is cleared so _Entrar is not also called below.
                            lMostrarLogin = false;
                            var frmUsuario = new frmAsistenteNuevoUsuario("SUPERVISOR");
                            frmUsuario._ShowDialog();

                            if (frmUsuario.ProcesoCompletadoCorrectamente.Equals(true))
                            {
                                // Clearing lSuperUsuario makes the later block (integration wait
                                // and post-login assistant) run for this user too.
                                lSuperUsuario = false;

                                // The user is loaded once with an empty code and then again with
                                // the original code, so the second _Load reads the record after
                                // the wizard has finished with it.
                                var lcCodigoInicial = loUsuario._Codigo;
                                loUsuario._Codigo = "";
                                loUsuario._Load();
                                loUsuario._Codigo = lcCodigoInicial;
                                loUsuario._Load();

                                loUsuario._ActualizarCreatedModifiedEnTodosGrupos(DateTime.Now, DateTime.Now);
                                // If this login dialog is cancelled, lEntrado is false and the
                                // check just below ends execution.
                                lEntrado = loUsuario._Show_Login(this);

                            }
                            else
                            {
                                lMostrarLogin = lEntrado = false;
                            }
                        }
                    }
                    if (lMostrarLogin)
                    {
                        // Reached in demo mode, or after a successful password reset; the
                        // connection is registered directly without a login dialog.
                        lEntrado = loUsuario._Entrar();
                    }

                    if (!lEntrado)
                    {
                        _Terminar_Ejecucion();
                        return false;
                    }

                }

                // Skipped only for a demo run by a default-password superuser. Otherwise the loop
                // waits for _lIntegracionOk for up to 30 seconds: each pass sleeps 500 ms and adds
                // 0.5, so it gives up after 60 passes, pumping messages each time.
                if (!(lDemo && lSuperUsuario))
                {
                    decimal nTimeLimit = 30;
                    decimal nTimeCount = 0;
                    while ((!_lIntegracionOk) && (nTimeCount < nTimeLimit))
                    {
                        Thread.Sleep(500);
                        nTimeCount += Convert.ToDecimal(0.5);
                        Application.DoEvents();
                    }

                    // Users already logged in by the wizard or by _Entrar do not see the login
                    // dialog again.
                    if (!lEntrado)
                    {
                        if (!loUsuario._Show_Login(this))
                        {
                            _Terminar_Ejecucion();
                            return false;
                        }
                    }


                    // wl_demo is read again from the globals here instead of reusing lDemo.
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")))
                    {
                        loUsuario.LanzarAsistentePostLogin();
                        SXPLoginBU loSXPLogin = new SXPLoginBU();
                        loSXPLogin.ConfigurarSXPLogin();
                    }

                }

                // Runs for every interactive login, including the demo superuser path, whenever
                // the TPV module is active and the company asks for the cash register on entry.
                if (EW_GLOBAL._ModuloActivo("TPV"))
                {
                    if (EW_GLOBAL._Empresa._ConfigTPV._PreguntarCajaEntrar)
                    {
                        frmActivarCaja loActivarCaja = new frmActivarCaja();
                        loActivarCaja._ShowDialog();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Runs after a successful _Login. Sets the global login-finished flag first, then either
        /// runs an automatic form and terminates, or builds the interactive desktop.
        /// </summary>
        private void After_Login()
        {
            EW_GLOBAL._lLoginFinalizado = true;

            // Licence checks run only when this is not a .NET project run.
            if (!_lEjecucionProyectoNET)
            {
                // Same bounded wait as in _Login: 60 passes of 500 ms for the integration flag.
                decimal nTimeLimit = 30;
                decimal nTimeCount = 0;
                while ((!_lIntegracionOk) && (nTimeCount < nTimeLimit))
                {
                    Thread.Sleep(500);
                    nTimeCount += Convert.ToDecimal(0.5);
                    Application.DoEvents();
                }

                // The licence module is told whether this is an automatic run before the licence
                // is checked.
                LICENCIAS._FormAutomatico = _lFormAutomatico;
                if (!LICENCIAS._ComprobarLicenciaActual())
                {
                    // A failed licence check only warns; startup continues, as the message text
                    // says, in evaluation mode.
                    MessageBoxPripal("No ha sido posible verificar la licencia actual, se prodecerá al arranque en modo evaluación." +
                                        Environment.NewLine +
                                        Environment.NewLine +
                                        "Puede cambiar la licencia desde la consola de administración." +
                                        Environment.NewLine +
                                        Environment.NewLine +
                                        LICENCIAS._MensajeError,
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else if (!string.IsNullOrWhiteSpace(LICENCIAS._MensajeError))
                {
                    // A licence that passes can still carry a message in _MensajeError, which is
                    // shown as a warning.
                    MessageBoxPripal(LICENCIAS._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                // Runs after the licence check because it returns early whenever _MensajeError is
                // set or no licence is present.
                ComprobarYReconectarSXPPorCambioLicencia();
            }

            // Blocks until all add-ons have loaded; false means at least one reported an error.
            bool lAddonsCargados = AddonsController.Instance.AddonsManager._CargarAddons_WaitAll();

            // The reference is cleared and the property is then read and discarded, so its getter
            // runs again straight after the reset.
            Notifica._This = null;
            _ = Notifica._This;

            // Load errors are shown only when no debugger is attached. The text comes from the
            // error_carga_addons key of DB._VarGlob, and FrmMessage__ButtonClick closes the
            // message when its button is pressed.
            if (!lAddonsCargados && !Debugger.IsAttached)
            {
                var frmMessage = new MessageBoxTactil();
                frmMessage._ButtonClick += FrmMessage__ButtonClick;
                frmMessage.Show("Se han producido las siguientes incidencias en la carga de los Add-ons:" +
                                    Environment.NewLine +
                                    Environment.NewLine +
                                     Convert.ToString(((Dictionary<string, object>)(DB._VarGlob))["error_carga_addons"]),
                                        "Incidencias al cargar Add-ons",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            // Automatic runs hide the main window by moving it off screen. It stays in the taskbar
            // only when launched from a shortcut.
            if (_lFormAutomatico)
            {
                DB.Registrar_Traza("frmPrincipal_Ejecutar_Formulario_Automatico");
                //Esconder el formulario principal
                Location = new Point(-10000, -10000);

                if (!_EsAccesoDirecto)
                    ShowInTaskbar = false;


                string[] lcParams = null;
                bool lAccesoDirectoAutomatico = false;
                bool lTareaProgramadaAutomatica = false;
                // No extra parameters means a scheduled task with the single parameter AUTOMATICO.
                // Otherwise AUTOMATICO is appended and the string is split on '*', so "A*B"
                // becomes ["A","B","AUTOMATICO"], and _EsAccesoDirecto decides between shortcut
                // and task.
                if (String.IsNullOrWhiteSpace(Program._cParamsFormZallavia))
                {
                    lcParams = new string[] { "AUTOMATICO" };
                    lTareaProgramadaAutomatica = true;
                }
                else
                {
                    lcParams = (Program._cParamsFormZallavia.Trim() + "*AUTOMATICO").Split(new char[] { '*' });
                    if (_EsAccesoDirecto)
                    {
                        lAccesoDirectoAutomatico = true;
                    }
                    else
                    {
                        lTareaProgramadaAutomatica = true;
                    }

                }

                // Shortcut and scheduled runs both disable the cache time and onboarding, and each
                // logs its own trace.
                if (lAccesoDirectoAutomatico)
                {
                    DB.Registrar_Traza("frmPrincipal_Ejecutar_Formulario_Automatico_Acceso_Directo");
                    DB._SetTimeCacheTo(0);

                    EW_GLOBAL.ValorEnClave_VarGlob("wl_DesactivarOnBoarding", true);
                }

                if (lTareaProgramadaAutomatica)
                {
                    DB.Registrar_Traza("frmPrincipal_Ejecutar_Formulario_Automatico_Tarea_Programada");
                    DB._SetTimeCacheTo(0);
                    
                    // Evitar que al ejecutar una tarea programada aparezca el Onboarding
                    EW_GLOBAL.ValorEnClave_VarGlob("wl_DesactivarOnBoarding", true);
                }

                Application.DoEvents();
                // In this branch one of the two flags is always set, so the form is skipped with
                // return code 1 whenever an update of that form is already running; otherwise the
                // return code comes from _Ejecutar_Formulario.
                int lnRetCode = 0;
                //Como el Backup es una tarea programada, si no cortamos la ejecucion de tals tareas, lanzariamos otras actualizaciones mientras estamos en una actualizacion y pueden aparecer errores.
                if ((lAccesoDirectoAutomatico | lTareaProgramadaAutomatica) && (FUNCTIONS._Ejecutando_Actualizacion(Program._cFormZallavia)))
                {
                    lnRetCode = 1;
                }
                else
                {
                    lnRetCode = FUNCTIONS._Ejecutar_Formulario(Program._cFormZallavia, lcParams, lAccesoDirectoAutomatico, lTareaProgramadaAutomatica);
                }
                // The return code is appended to the trace name, and the automatic run then always
                // terminates the application.
                DB.Registrar_Traza("frmPrincipal_Ejecutar_Formulario_Automatico_Fin" + lnRetCode);
                _Terminar_Ejecucion();
            }
            else
            {
                // Interactive start: desktop, wizard, add-on assistant, walkthroughs and
                // after-login tasks run in this order, each wrapped in traces.
                DB.Registrar_Traza("frmPrincipal_PrepareDesktop_Ini");
                PrepareDesktop();
                DB.Registrar_Traza("frmPrincipal_PrepareDesktop_Fin");
                DB.Registrar_Traza("frmPrincipal_ShowWizard_Ini");
                ShowWizard();
                DB.Registrar_Traza("frmPrincipal_ShowWizard_Fin");
                AddonsController.Instance.Methods.MostarAsistente();
                _WalkthroughsPantalla0();
                Tareas_After_Login();
            }

            ((ConfigINI)EW_GLOBAL._GetVariable("ConfigINI"))._Save("[S50STARTED]", "0", "", "");

            // The line above resets the startup marker to "0". IntegrarZallavia had set it to a
            // timestamp while startup was in progress.
            FUNCTIONS.PostProcesosCambioGrupoEmpresaEjercicio();

            CheckWarnings();
        }

        /// <summary>
        /// Closes the form that contains the clicked button, but only for an ewbutton whose text is
        /// "Aceptar"; any other sender is ignored.
        /// </summary>
        private static void FrmMessage__ButtonClick(object sender, EventArgs e)
        {
            if (sender is ewbutton && ((ewbutton)sender).Text == "Aceptar")
            {
                FormBase loFormBase = (FormBase)((ewbutton)sender).FindForm();
                if (loFormBase != null)
                    loFormBase.Close();
            }
        }

        /// <summary>
        /// Help key used for the main screen.
        /// </summary>
        protected override string _PantallaAyuda
        {
            get { return "PANTALLA0"; }
        }

        /// <summary>
        /// Rate updates run on a background task that is not awaited; notifications and the
        /// carousel run synchronously on the calling thread.
        /// </summary>
        private void Tareas_After_Login()
        {
            _ = Task.Factory.StartNew(() =>
            {
                var lcAfterLogin = new ProcesosAfterLogin();
                //Cambios
                lcAfterLogin._ActualizarTarifasVentaProgramadasFechaActual();
            });

            var lcAfterLogin1 = new ProcesosAfterLogin();
            //Avisos
            lcAfterLogin1._NotificarTarifasVentaProgramadasFechaActual();
            lcAfterLogin1._ShowCarrusel(this);

            // One lAutomation value is passed by ref to every IModulo add-on in the order
            // GetAddons returns them, so a change made by one add-on is what the next one
            // receives. Add-ons that are not IModulo are skipped.
            bool lAutomation = true;
            foreach (var loAddon in AddonsController.Instance.AddonsManager.GetAddons())
            {
                var lModulo = loAddon.Value as IModulo;
                if (lModulo == null) continue;
                lModulo._CambioAutomatico(ref lAutomation);
                lModulo._CambiarPropiedadesAddons(true);
                lModulo._OtrosProcesosAddons();
            }
        }


        /// <summary>
        /// Sets _lIntegracionOk, which the waits in _Login, After_Login and _Terminar_Ejecucion
        /// poll. The flag stays false only when the window search below times out.
        /// </summary>
        private void IntegrarZallavia()
        {
            IntPtr mnVFP = IntPtr.Zero;

            DB.Registrar_Traza("IntegrarZallavia - Inicio");

            string lcS50NET = FUNCTIONS.LeerConfigIni("[S50NET]", "", "").Trim().ToUpper();
            bool lBackup = Program._cFormZallavia != null && Program._cFormZallavia.Trim() == "BACKUP";

            // Integration is skipped (and reported as done at once) for .NET project runs, the
            // Torbetro flavour, [S50NET] set to SI, or a BACKUP form run.
            if (_lEjecucionProyectoNET || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.Torbetro || lcS50NET == "SI" || lBackup)
            {
                _lIntegracionOk = true;
                return;
            }

            // The startup marker is set to the current date and a time three minutes ahead;
            // After_Login writes "0" back once startup completes.
            DB.Registrar_Traza("IntegrarZallavia - S50STARTED");
            //Actualizar fecha y hora S50STARTED
            string lcS50Started = (DateTime.Now).ToString(EW_GLOBAL._CustomFormatDate) + " " + (DateTime.Now).AddMinutes(3).ToLongTimeString();
            ((ConfigINI)EW_GLOBAL._GetVariable("ConfigINI"))._Save("[S50STARTED]", lcS50Started, "", "");

            //Lanzamos config.exe
            DB.Registrar_Traza("IntegrarZallavia - Iniciar CONFIG");
            // config.exe is started from the program directory with that directory as its working
            // directory.
            string loDirectory = Path.Combine(Program._cdirectoryPath, "config.exe");
            Process loProcess = new Process();
            ProcessStartInfo loStartInfo = new ProcessStartInfo(loDirectory);
            loStartInfo.WorkingDirectory = Program._cdirectoryPath;
            loProcess.StartInfo = loStartInfo;
            loProcess.Start();

            //Esperamos a que se abra la pantalla para seguir.
            DB.Registrar_Traza("IntegrarZallavia - Inicio buscar ventana");
            // The timeout in seconds comes from [ENLACE_NET] and defaults to 60. Convert.ToInt16
            // requires it to be a whole number in the short range.
            string lcSegundosIntegracion = FUNCTIONS.LeerConfigIni("[ENLACE_NET]", "", "").Trim();
            int lnSegundosIntegracion = 60;

            if (!string.IsNullOrWhiteSpace(lcSegundosIntegracion))
                lnSegundosIntegracion = Convert.ToInt16(lcSegundosIntegracion);

            decimal nTimeLimit = lnSegundosIntegracion;
            decimal nTimeCount = 0;

            // Each pass sleeps 500 ms and adds 0.5 to the count, so a 60-second limit gives up to
            // 120 searches for a window titled "Callevan".
            while ((mnVFP == IntPtr.Zero) && (nTimeCount < nTimeLimit))
            {
                Thread.Sleep(500);
                mnVFP = NETVFP.FindWindow(null, "Callevan");
                nTimeCount += Convert.ToDecimal(0.5);
                Application.DoEvents();
            }
            DB.Registrar_Traza("IntegrarZallavia - Fin buscar ventana");

            // On timeout _lIntegracionOk stays false, so the wait inside _Terminar_Ejecucion runs
            // its full 30 seconds before shutdown continues.
            if (mnVFP == IntPtr.Zero)
            {
                FUNCTIONS._MessageBox("Se ha excedido el tiempo de conexión con el servidor, no se ha podido realizar el enlace. Por favor, contacte con el administrador.");
                _Terminar_Ejecucion();
                return;
            }

            // The other window's handle is stored globally, and this form's handle is sent back
            // through s50handle before the flag is set and focus is taken.
            EW_GLOBAL._nHandleVfp = (long)mnVFP;


            DB.Registrar_Traza("IntegrarZallavia - Enviar handle");
            NETVFP._Ejecutar_Funcion_VFP("s50handle", new object[] { (long)this.Handle });
            _lIntegracionOk = true;
            NETVFP.SetFocus(this.Handle);
            DB.Registrar_Traza("IntegrarZallavia - Fin");

        }

        #endregion

        #region Metodos

        /// <summary>
        /// Automatic runs can always close. Otherwise every blocking condition is checked and shows
        /// its own warning, so several warnings may appear. The NPS onboarding shows whatever the
        /// outcome, and the confirmation is asked only when nothing blocked and tlShowMessageClose
        /// is true.
        /// </summary>
        public bool _CanClose(bool tlShowMessageClose = false)
        {
            bool lbCanClose = true;

            if (_lFormAutomatico)
                return true;

            if (_lEdicion)
            {
                _MessageBox("Para cerrar la aplicación es necesario guardar primero el diseño actual.", "Cerrar aplicación", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                lbCanClose = false;
            }

            if (TaskUpdate != null && !TaskUpdate.IsCompleted)
            {
                _MessageBox("Se está revisando si existen actualizaciones." + Environment.NewLine + "Un momento por favor.", "Cerrar aplicación", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                lbCanClose = false;
            }

            if (TaskSageNetwork != null && !TaskSageNetwork.IsCompleted)
            {
                _MessageBox("Se está sincronizando Automatizar cobros." + Environment.NewLine + "Un momento por favor.", "Cerrar aplicación", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                lbCanClose = false;
            }

            if (_lShowNPSOnboarding)
            {
                FUNCTIONS._ShowNPSOnboarding();
            }

            if (lbCanClose & tlShowMessageClose)
                if (_MessageBox("¿Está seguro que desea cerrar la aplicación?", "Cerrar aplicación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    lbCanClose = false;

            return lbCanClose;
        }
        /// <summary>
        /// Returns true when closing may go on, warning first if other forms are open.
        /// </summary>
        private bool ValidFormulariosAbiertos(bool tlValidarPantallasFox = true)
        {
            bool lbRet = TenemosFormulariosAbiertos(tlValidarPantallasFox);
            if (lbRet)
                _MessageBox("Para cerrar la aplicación es necesario cerrar los formularios abiertos.", "Cerrar aplicación", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

            return !lbRet;
        }

        /// <summary>
        /// More than one visible registered form counts as open. Otherwise, if requested, the other
        /// side is asked for wn_formulariosabiertos; empty, "True" and "False" replies are ignored,
        /// and any other reply is parsed as a decimal where a value above 0 means open.
        /// </summary>
        private bool TenemosFormulariosAbiertos(bool tlValidarPantallasFox)
        {
            bool lbRet = false;
            if (OpenFormsVisibles() > 1)
            {
                lbRet = true;
            }
            else if (tlValidarPantallasFox)
            {
                string lcClavesFox = NETVFP._Ejecutar_Funcion_VFP("GETVALOR_NET", new object[] { "wn_formulariosabiertos" }, false).Trim();
                if (!string.IsNullOrWhiteSpace(lcClavesFox) && lcClavesFox != "True" && lcClavesFox != "False")
                {
                    if (Convert.ToDecimal(lcClavesFox) > 0)
                    {
                        lbRet = true;
                    }
                }
            }
            return lbRet;
        }

        /// <summary>
        /// A single registered form returns 1 at once. Otherwise visible forms are counted, and any
        /// exception during enumeration gives 1, the same as only the main form being open.
        /// </summary>
        private int OpenFormsVisibles()
        {
            int lnForms = 0;

            if (EW_GLOBAL._OpenForms.Count == 1)
            {
                lnForms = 1;
                return lnForms;
            }


            //Ordenar en mainthread, en este punto no lo está
            try
            {
                EW_GLOBAL._OpenForms.AsEnumerable().Where(f => f.Visible).ToList().ForEach(f => { FormsVisible(ref lnForms); });
            }
            catch (Exception)
            {
                lnForms = 1;
            }


            return lnForms;
        }

        /// <summary>
        /// Adds one to the counter passed by ref; used by OpenFormsVisibles for each visible form.
        /// </summary>
        private void FormsVisible(ref int tnFormsVisibles)
        {
            tnFormsVisibles++;
        }

        /// <summary>
        /// Sets the closing flag first so a Close triggered during shutdown does not re-enter this
        /// method from FormClosing. With tbPreguntar, the close checks, the open-forms check and
        /// one confirmation must all pass; otherwise nothing is shut down and the flag is reset.
        /// </summary>
        public void _Terminar_Ejecucion(bool tbPreguntar = false)
        {
            EW_GLOBAL._CerrandoAplicacion = true;

            bool lContinue = true;

            DB.Registrar_Traza("frmPrincipal_Terminar_Ejecucion_Ini");

            if (tbPreguntar)
            {
                if (!_CanClose())
                    lContinue = false;
                if (lContinue)
                    lContinue = ValidFormulariosAbiertos();
                if (lContinue && _MessageBox("¿Está seguro que desea cerrar la aplicación?", "Cerrar aplicación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    lContinue = false;
            }

            if (lContinue)
            {
                // Set before Close below, so frmPrincipal_FormClosing skips its checks for this
                // close.
                _lClosingForm = true;
                ICash _ICash;

                if (Cash._GetICash(out _ICash))
                {
                    _ICash._Desconectar();
                }

                DB.Registrar_Traza("frmPrincipal_Terminar_Ejecucion_Fin");
                var instanceGestorAppMirror = FUNCTIONS._ConnectedController();
                instanceGestorAppMirror?._Delete();

                AddonsController.Instance.Methods.UnLoad();

                RevisarEtiquetaPruevas();

                // Logs out the user held in wc_usuario.
                new Usuario(EW_GLOBAL._GetVariable("wc_usuario").ToString())._Salir();

                // The configuration is saved only when no group parameter was given at startup.
                if (String.IsNullOrWhiteSpace(Program._cGrupoParametro))
                {
                    ((ConfigINI)EW_GLOBAL._GetVariable("ConfigINI"))._Save();
                }

                // Waits up to 30 seconds (60 passes of 500 ms) for integration before the other
                // side is told to close.
                decimal nTimeLimit = 30;
                decimal nTimeCount = 0;
                while ((!_lIntegracionOk) && (nTimeCount < nTimeLimit))
                {
                    Thread.Sleep(500);
                    nTimeCount += Convert.ToDecimal(0.5);
                    Application.DoEvents();
                }

                FUNCTIONS._Reiniciar_Sage50Actualizado();
                FUNCTIONS._Vaciar_Tabla_En_Uso();
                HideProgressBar();
                NETVFP._Ejecutar_Funcion_VFP("frm_net", new object[] { "cerrar" });


                DB.Registrar_Traza("frmPrincipal_Terminar_Ejecucion_fox");
                Application.DoEvents();
                // The open-forms list is cleared after Close; if the form is then disposed, the
                // message loop and application are ended.
                Close();
                EW_GLOBAL._OpenForms.Clear();
                DB.Registrar_Traza("frmPrincipal_Terminar_Ejecucion_Close");
            }

            EW_GLOBAL._CerrandoAplicacion = false;
            if (this.IsDisposed)
            {
                Application.ExitThread();
                Application.Exit();
            }

        }

        public ewpanel GetEwpanelMenu()
        {
            return ewpanelMenu;
        }

        /// <summary>
        /// Searches all child controls recursively for Menu501 first, then Menu502, and returns
        /// null when neither exists.
        /// </summary>
        public Control GetMenu50()
        {
            Control loMenu = this.Controls.Find("Menu501", true).FirstOrDefault();
            Control loMenu2 = this.Controls.Find("Menu502", true).FirstOrDefault();

            if (loMenu != null)
            {
                return loMenu;
            }

            if (loMenu2 != null)
            {
                return loMenu2;
            }

            return null;
        }

        /// <summary>
        /// Runs only when a licence is present without an error message, the wl_sxpchglicense
        /// database flag is true, and companies in the group are connected to the SXP service.
        /// </summary>
        private void ComprobarYReconectarSXPPorCambioLicencia()
        {
            if (string.IsNullOrWhiteSpace(LICENCIAS._Licencia) || !string.IsNullOrWhiteSpace(LICENCIAS._MensajeError))
            {
                return;
            }

            object lvValue = false;
            if (!EW_GLOBAL._GetDbVariable("wl_sxpchglicense", ref lvValue) || lvValue == null || !Convert.ToBoolean(lvValue))
            {
                return;
            }

            // The group is the four characters from index 4 of the trimmed common database name,
            // so "COMU0001" gives "0001"; the same prefix is used to delete the flag below.
            string lcGrupo = DB.DbComunes.Trim().Substring(4, 4);

            var iSxpEmpresaBU = new SXPEmpresaBU();

            if (!iSxpEmpresaBU.ExistenEmpresasConectadasServicio(TipoServicioSage.ServicioSXP, lcGrupo))
            {
                return;
            }

            // Runs in the background without being awaited. The flag is deleted only after
            // reconnection succeeds, so a failed attempt leaves it set for the next start; any
            // exception is logged.
            Task.Run(async () =>
            {
                try
                {
                    await iSxpEmpresaBU.DesconectarInstanciasPorCambioLicenciaAsync(lcGrupo);
                    if (iSxpEmpresaBU.ReconectarServiciosEmpresas(lcGrupo))
                    {
                        EW_GLOBAL._DeleteDbVariable("wl_sxpchglicense", "COMU" + lcGrupo.Trim());
                    }
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                }
            });
        }

        /// <summary>
        /// Only when wl_prueva is set and [PRUEVAS] reads SI, and only if config.ini exists at the
        /// start path or wl_ProgramFiles is set, the setting is written back as NO in that
        /// config.ini.
        /// </summary>
        private void RevisarEtiquetaPruevas()
        {
            bool lbPruevas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva"));
            if (!lbPruevas) { return; }

            string lcPruevasActiva = Convert.ToString(FUNCTIONS.LeerConfigIni("[PRUEVAS]", "", "")).ToUpper();

            if (lcPruevasActiva == "SI")
            {
                string lcPathInicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
                bool lbFileExists = File.Exists(Path.Combine(lcPathInicio, "config.ini"));
                bool lbProgramFilesExists = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ProgramFiles"));
                if (lbFileExists || lbProgramFilesExists)
                {
                    FUNCTIONS._GuardarConfigIni("[PRUEVAS]", "NO", lcPathInicio, "config.ini");
                }
            }
        }

        private bool EstaActivoRolloutCloudID()
        {
            return FUNCTIONS.CloudIdActivo();
        }

        #endregion

        #region Eventos de la ventana

        /// <summary>
        /// Every window message goes to the base form first and is then passed to NETVFP, except
        /// while a debugger is attached.
        /// </summary>
        protected override void WndProc(ref Message msgEW)
        {
            base.WndProc(ref msgEW);

            if (!Debugger.IsAttached)
            {
                NETVFP._ReceiveMessageFromVfp(ref msgEW);
            }
        }

        /// <summary>
        /// A user close is cancelled when other .NET forms are visible (the other side is not
        /// asked) or when _CanClose fails. Otherwise, unless shutdown is already running,
        /// _Terminar_Ejecucion takes over; its own Close reaches this handler again with both flags
        /// set and falls through.
        /// </summary>
        private void frmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_lClosingForm && !ValidFormulariosAbiertos(false))
            {
                e.Cancel = true;
            }
            else if (!_lClosingForm && !_lFormAutomatico && !_CanClose(false))
            {
                e.Cancel = true;
                _lClosingForm = false;
            }
            else if (!EW_GLOBAL._CerrandoAplicacion)
            {
                _Terminar_Ejecucion();
            }
        }

        #endregion

        #region Controles añadidos

        /// <summary>
        /// The action argument is not used; the list is replaced with the widgets matching
        /// toWidget.
        /// </summary>
        public void _AccionControlador(AccionesControlador toAccion, object toWidget, ref List<System.Windows.Forms.Control> toLisControls)
        {
            toLisControls = GetWidgets(toWidget);
        }

        /// <summary>
        /// A widget matches when its type equals toType or toType is a subclass of the type
        /// returned by GetWidgetUserControl for its container. tlReturnUserControl chooses between
        /// returning the container or the inner widget.
        /// </summary>
        private List<Control> GetWidgets(Type toType, bool tlReturnUserControl = false)
        {
            Control loWidget = null;
            List<Control> loControles = new List<Control>();

            foreach (UserElementoDesktop loUserWidget in ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>())
            {
                loWidget = loUserWidget._GetWidget();

                if ((loWidget.GetType() == toType) || toType.IsSubclassOf(GetWidgetUserControl(loUserWidget).GetType()))
                {
                    if (tlReturnUserControl)
                    {
                        loControles.Add(loUserWidget);
                    }
                    else
                    {
                        loControles.Add(loWidget);
                    }
                }
            }
            return loControles;
        }

        /// <summary>
        /// Same matching as the Type overload using toWidget's runtime type; a null toWidget
        /// returns every widget in the panel.
        /// </summary>
        private List<Control> GetWidgets(object toWidget, bool tlReturnUserControl = false)
        {
            Control loWidget = null;
            List<Control> loControles = new List<Control>();
            Type loType = null;

            if (toWidget != null)
                loType = toWidget.GetType();

            foreach (UserElementoDesktop loUserWidget in ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>())
            {
                loWidget = loUserWidget._GetWidget();

                if (toWidget == null || (loWidget.GetType() == loType) || loType.IsSubclassOf(GetWidgetUserControl(loUserWidget).GetType()))
                {
                    if (tlReturnUserControl)
                    {
                        loControles.Add(loUserWidget);
                    }
                    else
                    {
                        loControles.Add(loWidget);
                    }
                }
            }
            return loControles;
        }

        /// <summary>
        /// Plain Menu50 instances return at once. A temporary Menu50 is created only to compare
        /// types and is disposed by the using block. For a UserElementoDesktop, the inner control
        /// is tested instead of the container.
        /// </summary>
        private bool IsSameClassOrSubclassMenu50(Control toControl)
        {
            bool llIsMenu50 = false;

            if (toControl is Menu50)
                return true;

            using (Menu50 loMenu50 = new Menu50())
            {
                if (toControl is UserElementoDesktop)
                {
                    Control loUserControl = GetWidgetUserControl(toControl);
                    if (loUserControl != null)
                        llIsMenu50 = loUserControl is Menu50;
                    if (llIsMenu50) return llIsMenu50;
                    llIsMenu50 = loUserControl != null && loUserControl.GetType().IsSubclassOf(loMenu50.GetType());
                }
                else
                {
                    llIsMenu50 = toControl.GetType().IsSubclassOf(loMenu50.GetType());
                }
            }

            return llIsMenu50;
        }

        #endregion
        #region Moverdescargabackgound

        /// <summary>
        /// Sends the background picture behind the other controls, but only while it is visible.
        /// </summary>
        public void _BackGroundToback()
        {
            //Coges el widget background y lo pones detrás de todo con el otro método que hay.
            if (ewpbBackGround.Visible)
            {
                ewpbBackGround.SendToBack();
            }
        }
        #endregion
        #region AñadirYquitarPanel

        /// <summary>
        /// Adds the selection panel to the widget container.
        /// </summary>
        public void _AddPanelSeleccion(Control toPanelSeleccion)
        {
            //Aqui le meto el panel seleccion.
            ewpanelContenedorWidgets.Controls.Add(toPanelSeleccion);
        }

        /// <summary>
        /// Removal is guarded, so removing a panel that is not in the container does nothing.
        /// </summary>
        public void _RemovePanelSeleccion(Control toPanelSeleccion)
        {
            //Aqui idem pero quito
            if (ewpanelContenedorWidgets.Controls.Contains(toPanelSeleccion))
                ewpanelContenedorWidgets.Controls.Remove(toPanelSeleccion);
        }
        #endregion
    }
}
