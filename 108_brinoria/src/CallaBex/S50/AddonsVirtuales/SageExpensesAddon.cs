/*
 * Registers an add-on module with the host application and keys most of its behaviour off the
 * global boolean variable wl_expenses. That flag decides whether the module is visible, whether
 * program and menu access records are inserted or deleted on install, update and group change, and
 * which maintenance screens get extension objects. _Load handles license expiry for the current
 * company. _OtrosProcesosAddons later builds a WinForms timer from the company's sync settings,
 * and _Unload detaches and disposes it. _Show and _ShowDialog run a chain of validations that
 * stops at the first failing check and shows its message before the connection wizard runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using CallaBex.S50.AddonsVirtuales.Clases;
using CallaBex.S50.SageExpenses.DataAccess;
using CallaBex.S50.SageExpenses.Negocio;
using CallaBex.S50.SageExpenses.Visual.UserControls;
using brinoria.objetos;

namespace CallaBex.S50.AddonsVirtuales
{
    /// <summary>
    /// Relies mostly on shared global state (EW_GLOBAL variables, the current company and the
    /// current user); its own state is only the sync timer and the per-user menu dictionary.
    /// </summary>
    public class SageExpensesAddon : ModuloVirtual
    {
        #region Constantes

        /// <summary>
        /// Name of the global variable whose value, through Convert.ToBoolean, switches the module
        /// on; a null value reads as false.
        /// </summary>
        private const string ADDON_VARNAME = "wl_expenses";
        private const string TITULOMENSAJES = "Conexión con Sage Expenses";
        private const string MENSAJEEMPRESAYACONECTADA = "Imposible realizar conexión de la empresa activa con Sage Expenses porque ya está conectada.";
        private const string MENSAJEUSUARIOSINCUENTASAGE = "Imposible realizar conexión de la empresa activa con Sage Expenses, el usuario no tiene Cuenta Sage asociada, asocie Cuenta Sage al usuario desde el mantenimiento de usuarios antes de conectar la empresa con Sage Expenses.";

        #endregion

        #region Atributos

        /// <summary>
        /// Auto-sync timer; it stays null when no sync is scheduled, and _Unload checks for null
        /// before detaching and disposing it.
        /// </summary>
        private Timer _oTimerEinvoiceSincroAuto;
        /// <summary>
        /// Holds keys of database part plus user code already seen by _Menu, so each key is stored
        /// once for this instance's lifetime.
        /// </summary>
        private Dictionary<string, string> dictUsuariosDesktop = new Dictionary<string, string>();
        #endregion

        #region Constructores

        public SageExpensesAddon()
        {
            this.Id = 81;
            this.Nombre = "SEXPENSES";
            this.Revision = 1;
            this.Nombre2 = "Sage Expenses";
            base.Activo = true;
            base.Libreria = "Sage.50";
            base.Clase = "SageExpensesAddon";
            // Visibility is captured once here from the flag, while EsVisible and GetActivoGrupos
            // reread it on every call.
            base.Visible = this.ReadVariable();
            base.Instalado = true;
            base.Tipo = (int)TipoModuloVirtual.Addon;
            base.Solucion = (int)TipoSolucionModuloVirtual.Application;
            base.SmallProf = (int)TipoSmallProf.ApplicationSifactelsense;
            this.Descripcion = "Gestionar la integración de la aplicación web Sage Expenses";
            this.Observaciones = "Permite la integración de la aplicación web Sage Expenses.";
        }

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Returns false when validation blocks the wizard, and true once the wizard has been run.
        /// </summary>
        public bool _Show()
        {
            return this.AbrirAsistente(false);
        }

        public bool _ShowDialog()
        {
            return this.AbrirAsistente(true);
        }
        /// <summary>
        /// Takes the first desktop widget whose exact type is the expenses browser and refreshes
        /// it; does nothing if the controller variable is null or no such widget exists.
        /// </summary>
        public static void _RefreshDesktop()
        {
            ControladorDesktop oControlador = (ControladorDesktop)brinoria.global.EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            if (oControlador != null)
            {
                List<Control> lstControl = oControlador._GetWidgets().AsEnumerable().Where(c => c.GetType() == typeof(SageExpensesDesktopBrowser)).ToList();
                if (lstControl.Count > 0)
                {
                    SageExpensesDesktopBrowser ctrl = (SageExpensesDesktopBrowser)lstControl[0];
                    ctrl._OnRefresh();
                }
            }
        }

        /// <summary>
        /// Brings access records in line with the current flag before the base update: a set flag
        /// inserts program and menu rows, an unset flag removes them.
        /// </summary>
        public override bool _Update()
        {
            if (this.ReadVariable())
            {
                this.InsertarRegistrosDeAcceso();
            }
            else
            {
                this.SuprimirRegistrosDeAcceso();
            }
            return base._Update();
        }

        public override bool _Instalar(brinoria.interficies.TipoExecute tcExecute)
        {
            // Only the After phase touches access records; the Before phase goes straight to the
            // base class.
            if (tcExecute == brinoria.interficies.TipoExecute.After)
            {
                if (this.ReadVariable())
                {
                    this.InsertarRegistrosDeAcceso();
                }
                else
                {
                    this.SuprimirRegistrosDeAcceso();
                }
            }
            return base._Instalar(tcExecute);
        }

        public override void _CambioEmpresa(brinoria.interficies.TipoExecute tcExecute, string tcEmpresaAnt, string tcEmpresaActual)
        {
            base._CambioEmpresa(tcExecute, tcEmpresaAnt, tcEmpresaActual);
            if (this.ReadVariable())
            {
            }
        }

        public override object _Extension(string _key, brinoria.interficies.IMante _mantePrincipal)
        {
            var objReturn = base._Extension(_key, _mantePrincipal);
            // The key is lower-cased and trimmed, so "Empresa " and "empresa" reach the same case.
            _key = _key.ToLower().Trim();
            // Extension objects are built only for "empresa" and "cuentas" while the flag is set;
            // every other key keeps whatever the base class returned.
            switch (_key)
            {
                case "empresa":
                    if (this.ReadVariable())
                    {
                        objReturn = new CallaBex.S50.SageExpenses.Negocio.ExtensionMantenimientoEmpresaBU(_mantePrincipal);
                    }
                    break;
                case "proveed":
                    if (this.ReadVariable())
                    {
                    }
                    break;
                case "clientes":
                    if (this.ReadVariable())
                    {
                    }
                    break;
                case "cuentas":
                    if (this.ReadVariable())
                    {
                        objReturn = new ExtensionMantenimientoCuentasBU(_mantePrincipal);
                    }
                    break;
            }
            return objReturn;
        }

        public override void _BindForm(string _nombreForm, brinoria.interficies.IFormBase _formBase)
        {
            base._BindForm(_nombreForm, _formBase);
            _nombreForm = _nombreForm.ToLower().Trim();
            // Generic maintenance forms are identified by their _Pantalla screen name rather than
            // by the form name.
            if (_nombreForm == "formmante")
            {
                _nombreForm = _formBase._Pantalla.ToLower().Trim();
            }
            switch (_nombreForm)
            {
                case "frmclientes":
                    break;
                case "frmcuentascontables":
                    break;
            }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override void _CambioGrupo(brinoria.interficies.TipoExecute tcExecute, string tcGrupoAnt, string tcGrupoActual)
        {
            base._CambioGrupo(tcExecute, tcGrupoAnt, tcGrupoActual);
            if (ReadVariable())
            {
                // Deleting the flag in the Before phase makes ReadVariable return false, so the
                // After phase inserts access records only if the flag was set again in between.
                if (tcExecute == brinoria.interficies.TipoExecute.Before)
                {
                    brinoria.global.EW_GLOBAL._DeleteVariable(ADDON_VARNAME);
                }
                if (tcExecute == brinoria.interficies.TipoExecute.After)
                {
                    InsertarRegistrosDeAcceso();
                }
            }
        }

        public override bool _Load()
        {
            bool blnReturn = base._Load();
            // License expiry is handled on load for the global company; the timer reference is
            // cleared here and only created later by _OtrosProcesosAddons.
            SageExpensesEmpresaBU empresaBu = new SageExpensesEmpresaBU(brinoria.global.EW_GLOBAL._Empresa);
            var sageExpensesEmpresaDa = new SageExpensesEmpresaDA();            

            empresaBu.GestionExpiracionLicencia(sageExpensesEmpresaDa);
            _oTimerEinvoiceSincroAuto = null;
            return blnReturn;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override bool _OtrosProcesosAddons()
        {
            // When no current company is loaded, one is built from wc_empresa and stored globally
            // so the lines below can read its _Codigo.
            if (brinoria.global.EW_GLOBAL._Empresa == null)
            {
                brinoria.global.EW_GLOBAL._Empresa = new brinoria.empresa.Empresa(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")));
            }

            // The connection check uses a freshly loaded company built from the code, while the
            // sync settings are read through the global company object.
            var empresa = new SageExpensesEmpresaBU(new brinoria.empresa.Empresa(brinoria.global.EW_GLOBAL._Empresa._Codigo));
            if (empresa.EmpresaConectada())
            {
                var empresaSageExpensesBu = new SageExpensesEmpresaBU(brinoria.global.EW_GLOBAL._Empresa);
                var sageExpensesEmpresaDa = new SageExpensesEmpresaDA();
                var valores = empresaSageExpensesBu.GestionTimerSincroAuto(sageExpensesEmpresaDa);
                                                
                // A null result means there are no sync settings, so no timer is created.
                if (valores != null) TimerSincroAuto(valores);
                else _oTimerEinvoiceSincroAuto = null;
            }
            else {
                _oTimerEinvoiceSincroAuto = null;            
            }
            return true;
        }

        public override bool _Unload()
        {
            // The handler is detached before disposal so the timer holds no reference back to this
            // add-on.
            if(_oTimerEinvoiceSincroAuto != null)
            {
                _oTimerEinvoiceSincroAuto.Tick -= new System.EventHandler(this.Einvoice_SincroAuto);
                _oTimerEinvoiceSincroAuto.Dispose();
            }        
            return base._Unload();
        }

        public override bool GetActivoGrupos(List<string> tlstGrupos)
        {
            return ReadVariable();
        }

        public override bool EsVisible()
        {
            return ReadVariable();
        }
        public override void _Menu(ToolStripMenuItem toMenu)
        {
            // Substring(4, 4) takes characters 4 to 7 of the common database name, e.g.
            // "ABCD1234WXYZ" gives "1234"; a name shorter than 8 characters throws
            // ArgumentOutOfRangeException.
            var database = brinoria.db.DB.DbComunes.Substring(4, 4);
            var cuentaUsuario = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario"));
            // Menus whose text contains "&", and the "Ejercicios" menu, are skipped.
            if (!toMenu.Text.Contains("&") && toMenu.Text != "Ejercicios")
            {
                            
                // The key joins the database part and the user code, e.g. "1234" + "SUP" =
                // "1234SUP"; it is stored only when it is new and PredeterminarSageExpensesDesktop
                // returns true.
                var keyM = database + cuentaUsuario;
                if (!dictUsuariosDesktop.ContainsKey(keyM) && PredeterminarSageExpensesDesktop())
                {
                    dictUsuariosDesktop[keyM] = keyM;
                }
            }
            base._Menu(toMenu);
        }
        #endregion

        #region Metodos Internos

        internal void InsertarRegistrosDeAcceso()
        {
            // Installations with the wl_demo flag set get no access records.
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_demo")))
                return;

            var programsDa = new brinoria.ewbase.DataAccess.ProgramsDA();
            // Registers the program under Nombre and Nombre2, then updates the row found by
            // Nombre2 with solution "1" and small-prof "10" before the menu access rows are
            // generated.
            programsDa.InsertarRegistro(this.Nombre, this.Nombre2);
            programsDa.ActualizarRegistro(this.Nombre2, "1", "10");

            var sageExpensesMenusDa = new SageExpensesMenusDA();
            sageExpensesMenusDa.GenerarRegistrosAccesoMenus();
        }

        internal void ActualizarRegistrosPrograms(string solucion, string smallprof)
        {

            var programsDa = new brinoria.ewbase.DataAccess.ProgramsDA();
            programsDa.ActualizarRegistro(this.Nombre2, solucion, smallprof);

        }

        /// <summary>
        /// Removes the program row by Nombre and the menu access rows; unlike insertion, this does
        /// not check the demo flag.
        /// </summary>
        private void SuprimirRegistrosDeAcceso()
        {
            var programsDa = new brinoria.ewbase.DataAccess.ProgramsDA();
            programsDa.BorrarRegistro(this.Nombre);

            var sageExpensesMenusDa = new SageExpensesMenusDA();
            sageExpensesMenusDa.BorrarRegistrosAccesoMenus();
        }

        private bool ReadVariable()
        {
            return Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable(SageExpensesAddon.ADDON_VARNAME));
        }

        private bool EsEmpresaConectada()
        {
            bool conectada = false;
            // The data-access object is disposed by using once the connected state has been read.
            using (SageExpensesEmpresaDA dal = new SageExpensesEmpresaDA())
            {
                conectada = dal.EmpresaConectada(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")));
            }
            return conectada;
        }

        private bool AbrirAsistente(bool aperturaModal = false)
        {
            string error;

            // The validator returns true when it found an error, so true here means the wizard is
            // blocked and false is returned after the message.
            if (ErroresValidacionAperturaAsistente(out error))
            {
                brinoria.@functions.FUNCTIONS._MessageBox(error, TITULOMENSAJES, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            var connector = new SageExpensesConnector();
            connector.ConnectionWizard(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")));
            return true;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool ErroresValidacionAperturaAsistente(out string error)
        {
            error = "";

            if (!brinoria.@functions.FUNCTIONS.InternetOk())
            {
                error = "No se puede conectar la empresa con Sage Expenses en este momento porque no hay conexión a internet o hay alguna incidencia técnica." +
                    Environment.NewLine + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.";
                return true;
            }
            
            if (!EsUsuarioSupervisor())
            {
                error = "Imposible ejecutar el proceso de conexión de empresa. Solamente el usuario SUPERVISOR puede ejecutar este proceso.";
                return true;
            }         
            
            if (EmpresaYaConectada())
            {
                error = MENSAJEEMPRESAYACONECTADA;
                return true;
            }
            
            if (!EsUsuarioConCuentaSage())
            {
                error = MENSAJEUSUARIOSINCUENTASAGE;
                return true;
            }
            
            if (brinoria.global.EW_GLOBAL._Empresa._EsConsolidada)
            {
                error = "Imposible conectar la empresa. No se pueden conectar empresas consolidadas con Sage Expenses.";
                return true;
            }
            
            // A company whose _Guid_Id equals this fixed value gets the demo-company message; the
            // comparison is exact and case-sensitive.
            if (brinoria.global.EW_GLOBAL._Empresa._Guid_Id == "A0B4CCCB-E03F-4DA9-8D75-872CC3FB523B")
            {
                error = "Imposible conectar la empresa. No se puede conectar empresas DEMO con Sage Expenses.";
                return true;
            }            

            // All four fields are checked before reporting so the message lists every missing one
            // in the order name, address, email, country; e.g. missing email and country gives two
            // lines.
            bool direccion = !TieneDireccionDeEmpresa();
            bool email = !TieneEmailEmpresa();
            bool nombre = !TieneNombreEmpresa();
            bool pais = !TienePaisEmpresa();

            if (direccion || email || pais || nombre)
            {
                error = "Imposible realizar conexión de la empresa activa con Sage Expenses. La empresa no tiene definidos los siguientes datos obligatorios:";
                error += Environment.NewLine + Environment.NewLine;
                if(nombre)
                {
                    error += "- Nombre"  + Environment.NewLine;
                }
                if(direccion)
                {
                    error += "- Dirección" + Environment.NewLine;
                }
                if(email)
                {
                    error += "- Email"  + Environment.NewLine;
                }
                if(pais)
                {
                    error += "- País"  + Environment.NewLine;
                }

                error = error + Environment.NewLine + "Modifique la información en el mantenimiento de empresas y vuelva a intentar la conexión.";
                return true;
            }

            // Runs last and writes its own message into error through ref when it fails.
            if (!ValidarEjercicioPredeterminado(ref error))
                return true;

            return false;
        }

        private bool EsUsuarioSupervisor()
        {
            // Reads the super-user flag of the current user object.
            return brinoria.usuario.Usuario._This._IsSuperUser;
        }

        private bool EmpresaYaConectada()
        {
            bool bResultado = false;
            using (SageExpensesEmpresaDA dal = new SageExpensesEmpresaDA())
            {
                string empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                IEnumerable<SageExpensesEmpresaDTO> registros = dal.Get(empresa);
                // Any row returned for the company code counts as already connected; a null or
                // empty result counts as not connected.
                if (registros != null && registros.Any()) bResultado = true;
            }
            return bResultado;
        }

        private bool EsUsuarioConCuentaSage()
        {
            // An account value that is null, empty or only whitespace counts as missing.
            return !String.IsNullOrWhiteSpace(brinoria.usuario.Usuario._This.ObtenerCuentaSage());
        }

        private bool ValidarEjercicioPredeterminado(ref string error)
        {
            // The wc_any variable is compared as text with the default year from data access, so
            // any difference, including formatting, fails; a null wc_any throws at ToString.
            var ejercicioActual = brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString();
            var ejercicioPredeterminado = String.Empty;
            using (SageExpensesEmpresaDA dal = new SageExpensesEmpresaDA())
            {
                ejercicioPredeterminado = dal.GetEjercicioPredeterminado();
            }

            if (ejercicioActual != ejercicioPredeterminado)
            {
                error = "No se puede conectar la empresa porque no está situado en el ejercicio predeterminado." + Environment.NewLine + Environment.NewLine + 
                    $"La conexión de empresa solo se puede realizar desde el ejercicio {ejercicioPredeterminado}.";
                return false;
            }
            return true;
        }

        private bool TieneDireccionDeEmpresa()
        {
            return !String.IsNullOrWhiteSpace(brinoria.global.EW_GLOBAL._Empresa._Direccion);
        }

        private bool TieneEmailEmpresa()
        {
            return !String.IsNullOrWhiteSpace(brinoria.global.EW_GLOBAL._Empresa._Email);
        }
        private bool TieneNombreEmpresa()
        {
            return !String.IsNullOrWhiteSpace(brinoria.global.EW_GLOBAL._Empresa._Nombre);
        }
        private bool TienePaisEmpresa()
        {
            return !String.IsNullOrWhiteSpace(brinoria.global.EW_GLOBAL._Empresa._Pais);
        }

        private void Einvoice_SincroAuto(object sender, EventArgs e)
        {
            // If the current year is not the default year, the handler returns and the timer keeps
            // running unchanged; otherwise Stop then Start restarts the interval countdown.
            if (!ValidacionesEjercicio())
                return;
            		
            _oTimerEinvoiceSincroAuto.Stop();
            _oTimerEinvoiceSincroAuto.Start();
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool ValidacionesEjercicio()
        {
            // The message filled by the validator is discarded; only the pass or fail result is
            // used.
            string error = string.Empty;
            if (!ValidarEjercicioPredeterminado(ref error))
                return false;
            return true;
        }

        private bool PredeterminarSageExpensesDesktop()
        {
            return true;
        }

        private void TimerSincroAuto(SageExpensesResultadoSincro valores)
        {
            // Si la licencia está caducada no entramos en el timer
            if (brinoria.ewbase.LICENCIAS._LicenciaCaducada || (brinoria.ewbase.LICENCIAS._BajaSuscripcion("ASF50EXPENSES") && brinoria.ewbase.LICENCIAS._BajaSuscripcion("ASF50EXPENSESEXT")))
                return;

            // AutoBaja true means no timer at all; otherwise a new timer ticks every FreqSinc
            // minutes.
            if (!valores.AutoBaja)
            {
                _oTimerEinvoiceSincroAuto = new Timer();
                // E.g. FreqSinc 15 gives 15 * 60 * 1000 = 900000 ms; a result below 1 makes the
                // Interval setter throw ArgumentOutOfRangeException.
                _oTimerEinvoiceSincroAuto.Interval = (this.MinutosAMilisegundos(valores.FreqSinc));
                _oTimerEinvoiceSincroAuto.Tick += new System.EventHandler(this.Einvoice_SincroAuto);
                // Tag keeps the last sync date as a short date string, or null when no date is
                // set.
                _oTimerEinvoiceSincroAuto.Tag = valores.FecUltSinc?.ToShortDateString();
                _oTimerEinvoiceSincroAuto.Start();
            }           
            else
                _oTimerEinvoiceSincroAuto = null;
        }
        /// <summary>
        /// Unchecked int arithmetic: values above 35791 minutes exceed int.MaxValue milliseconds
        /// and wrap.
        /// </summary>
        private int MinutosAMilisegundos(int minutos)
        {
            return minutos * 60 * 1000;
        }
        #endregion

    }
    /// <summary>
    /// Holds a client identifier and secret together with an access token and a refresh token; it
    /// has no behaviour of its own.
    /// </summary>
    public class Se_Token
    {
        #region Propiedades

        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        #endregion
    }
}
