/*
 * Hooks an optional module into the host's addon framework, switched on and off by the global
 * boolean variable wl_einvoice (read through ReadVariable). With the flag on, the module writes
 * its program and menu-access rows, returns extension objects for the company, supplier, customer
 * and account maintenance screens, and sends pending data after a company change; _Update and
 * _Instalar delete those rows when the flag is off. Opening the module runs a chain of user and
 * company checks before the connection wizard starts. _OtrosProcesosAddons may start a WinForms
 * timer whose ticks run automatic data sends, and _Unload detaches and disposes it.
 */
#define CMP_SAGE
#define CSHARP
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

using CallaBex.S50.SageNetwork.Negocio;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.AddonsVirtuales.Clases;

using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.empresa;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;


namespace CallaBex.S50.AddonsVirtuales
{

    public class SageNetworkAddon : ModuloVirtual
    {
        private const string ADDON_VARNAME = "wl_einvoice";
        private const string TITULOMENSAJES = "Conexión con Automatizar cobros";
        private const string MENSAJEEMPRESAYACONECTADA = "Imposible realizar conexión de la empresa activa con Automatizar cobros porque ya está conectada.";
        private const string MENSAJEUSUARIOSINCUENTASAGE = "Imposible realizar conexión de la empresa activa con Automatizar cobros, el usuario no tiene Cuenta Sage asociada," +
                                                           " asocie Cuenta Sage al usuario desde el mantenimiento de usuarios antes de conectar la empresa con Automatizar cobros.";
        /// <summary>
        /// Created only by TimerSincroAuto and torn down in _Unload; null means no automatic sync
        /// is scheduled for the active company.
        /// </summary>
        private System.Windows.Forms.Timer _oTimerEinvoiceSincroAuto;
        /// <summary>
        /// Re-entrancy guard for Einvoice_SincroAuto, set for the duration of one automatic sync so
        /// a tick arriving meanwhile returns at once.
        /// </summary>
        private Boolean _sincronizando = false;
        /// <summary>
        /// Used as a set of keys (four characters of DB.DbComunes plus the user code) so that _Menu
        /// runs the desktop reset at most once per key for this instance.
        /// </summary>
        private Dictionary<string, string> dictUsuariosDesktop = new Dictionary<string, string>();


        //constructor de la clase
        public SageNetworkAddon() : base()
        {
            this.Id = 51; //siguiente libre a SNetwork
            this.Nombre = "SNETWORK";
            this.Revision = 1;
            this.Nombre2 = "Automatizar cobros";
            this.Activo = true;
            this.Libreria = "Sage.50";
            this.Clase = "SageNetworkAddon";
            // Visibility is taken from the flag when the object is built; EsVisible rereads the
            // flag on each call.
            this.Visible = this.ReadVariable();
            this.Instalado = true;
            this.Tipo = 1;
            this.ModoInstall = 1;
            this.Solucion = 0;
            this.SmallProf = 0;
            this.Descripcion = "eInvoice.";
        }

        public new bool _Show()
        {
            return AbrirAsistente();
        }

        public bool _ShowDialog()
        {
            return AbrirAsistente(true);
        }

        /// <summary>
        /// Brings the program and menu-access rows into line with the current flag value before the
        /// base update runs, so turning the flag off removes the rows on the next update.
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

        public override bool _Instalar(TipoExecute tcExecute)
        {
            // The rows are only written or deleted in the After phase, so the base install work
            // for this phase is not yet done when they change.
            if (tcExecute == TipoExecute.After)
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

        /// <summary>
        /// The base handler runs first; pending sends start only after the switch has finished and
        /// only while the flag is on.
        /// </summary>
        public override void _CambioEmpresa(TipoExecute tcExecute, string tcEmpresaAnt, string tcEmpresaActual)
        {
            base._CambioEmpresa(tcExecute, tcEmpresaAnt, tcEmpresaActual);

            if (this.ReadVariable())
            {    
                if (tcExecute == TipoExecute.After)
                {
                    SageNetworkSincroControler.Instance.Methods.EjecutarEnviosPendientes(false);
                }
            }
        }

        public override Object _Extension(string _key, IMante _mantePrincipal)
        {
            Object result = base._Extension(_key, _mantePrincipal);

            // The key is lowercased and trimmed before matching, so " Clientes " selects the
            // customer extension. Unknown keys, or any key while the flag is off, return the base
            // result unchanged.
            _key = _key.ToLower().Trim();

            switch (_key)
            {
                case "empresa":
                    if (this.ReadVariable())
                    {
                        result = new ExtensionMantenimientoEmpresaBU(_mantePrincipal);
                    }
                    break;
                case "proveed":
                    if (this.ReadVariable())
                    {
                        result = new CallaBex.S50.SageNetwork.Negocio.Mantes.ExtensionMantenimientoProveedoresBU(_mantePrincipal);
                    }
                    break;
                case "clientes":
                    if (this.ReadVariable())
                    {
                        result = new CallaBex.S50.SageNetwork.Negocio.Mantes.ExtensionMantenimientoClientesBU(_mantePrincipal);
                    }
                    break;
                case "cuentas":
                    if (this.ReadVariable())
                    {
                        result = new CallaBex.S50.SageNetwork.Negocio.Mantes.ExtensionMantenimientoCuentasContablesBU(_mantePrincipal);
                    }
                    break;
                default: break;
            }
            return result;
        }

        public override void _BindForm(string _nombreForm, IFormBase _formBase)
        {
            base._BindForm(_nombreForm, _formBase);

            // The generic maintenance form "formmante" is resolved to its actual screen name
            // through _Pantalla, so the switch below sees names such as "frmclientes".
            _nombreForm = _nombreForm.ToLower().Trim();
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
                default: break;
            }
        }

        [ExcludeFromCodeCoverage]
        public override void _CambioGrupo(TipoExecute tcExecute, String tcGrupoAnt, String tcGrupoActual)
        {
            base._CambioGrupo(tcExecute, tcGrupoAnt, tcGrupoActual);

            // The flag is read once here, so both phases depend on its value at entry to this
            // call. The Before phase deletes the variable, and the After phase recreates the
            // access rows for the new group.
            if (this.ReadVariable())
            {
                if (tcExecute == TipoExecute.Before)
                {
                    brinoria.@global.EW_GLOBAL._DeleteVariable(ADDON_VARNAME);
                }

                if (tcExecute == TipoExecute.After)
                {
                    this.InsertarRegistrosDeAcceso();
                }
            }
        }

        [ExcludeFromCodeCoverage]
        public override Boolean _Load()
        {
            Boolean result = base._Load();

            // Clears the reference after base loading, so no timer is seen as running until
            // _OtrosProcesosAddons decides to create one.
            this._oTimerEinvoiceSincroAuto = null;

            return result;
        }


        [ExcludeFromCodeCoverage]
        public override Boolean _OtrosProcesosAddons()
        {
            // Rebuilds the active company from wc_empresa when it is missing, because the
            // connection check and the timer settings below both need its code.
            if (EW_GLOBAL._Empresa == null)
            {
                EW_GLOBAL._Empresa = new Empresa(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            }

            SageNetworkEmpresaBU oBusinessUnitCheckEmpresaConectada = new SageNetworkEmpresaBU(new Empresa(EW_GLOBAL._Empresa._Codigo));

            if (oBusinessUnitCheckEmpresaConectada.EmpresaConectada())
            {
                SageNetworkEmpresaBU oBusinessUnitGestionarTimer = new SageNetworkEmpresaBU(EW_GLOBAL._Empresa);
                SageNetworkEmpresaDA empresaDA = new SageNetworkEmpresaDA();
                // A null result means there are no timer settings for this company, so no
                // automatic sync is scheduled. The method returns true on every path.
                SageNetworkResultadoSincro valores = oBusinessUnitGestionarTimer.GestionTimerSincroAuto(empresaDA);
                if (valores != null)
                {
                    this.TimerSincroAuto(valores);
                }
                else
                {
                    this._oTimerEinvoiceSincroAuto = null;
                }
            }
            else
            {
                this._oTimerEinvoiceSincroAuto = null;
            }

            return true;
        }

        public override bool _Unload()
        {
            if (this._oTimerEinvoiceSincroAuto != null)
            {
                // The handler is detached before Dispose so that nothing still pointing at the
                // timer can call back into this instance.
                this._oTimerEinvoiceSincroAuto.Tick -= new System.EventHandler(this.Einvoice_SincroAuto);
                this._oTimerEinvoiceSincroAuto.Dispose();
            }

            return base._Unload();
        }

        /// <summary>
        /// The group list is not consulted; the module is active for every group exactly when the
        /// flag is on.
        /// </summary>
        public override bool GetActivoGrupos(List<string> tlstGrupos)
        {
            return this.ReadVariable();
        }

        public override bool EsVisible()
        {
            return this.ReadVariable();
        }

        internal void InsertarRegistrosDeAcceso()
        {
            IProgramsDA oPrograms = new ProgramsDA();
            // Returns before both inserts, so a demo session adds neither the program row nor the
            // menu rows.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo"))) //[11/07/2024] [Automatizar cobros: eInvoice] En empresas demo no se insertan registros en ewprgros para que no aparezca en el asistente de addons Sage Network
            {
                return;
            }

            // The program row is keyed by Nombre with Nombre2 as its label.
            // SuprimirRegistrosDeAcceso deletes it by Nombre, while ActualizarRegistrosPrograms
            // addresses it by Nombre2.
            oPrograms.InsertarRegistro(Nombre, Nombre2);

            //Creamos los registros en las tablas para dar acceso a cada grupo a Sage Network
            ISageNetworkMenusDA oSageNetworkMenusDA = new SageNetworkMenusDA();
            oSageNetworkMenusDA.GenerarRegistrosAccesoMenus();
        }

        internal void ActualizarRegistrosPrograms(string solucion, string smallprof)
        {
            IProgramsDA oPrograms = new ProgramsDA();
            oPrograms.ActualizarRegistro(Nombre2, solucion, smallprof);
        }

        private void SuprimirRegistrosDeAcceso()
        {
            IProgramsDA oPrograms = new ProgramsDA();
            oPrograms.BorrarRegistro(Nombre);

            ISageNetworkMenusDA oSageNetworkMenusDA = new SageNetworkMenusDA();
            oSageNetworkMenusDA.BorrarRegistrosAccesoMenus();
        }

        private Boolean ReadVariable()
        {
            // Convert.ToBoolean on a null variable yields false, so an unset flag reads as
            // disabled.
            return Convert.ToBoolean(EW_GLOBAL._GetVariable(ADDON_VARNAME));
        }

        /// <summary>
        /// Checks the local connection record for the company code in wc_empresa; the data-access
        /// object is disposed as soon as the query returns.
        /// </summary>
        private bool EsEmpresaConectada()
        {
            var esEmpresaConectada = false;

            using (var empresaUnitOfWork = new SageNetworkEmpresaDA())
            {
                esEmpresaConectada = empresaUnitOfWork.EmpresaConectada(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            }

            return esEmpresaConectada;
        }

        [ExcludeFromCodeCoverage]
        private bool AbrirAsistente(bool aperturaModal = false)
        {
            string errorApertura;
            // Any failed check shows its message and stops here, so the wizard never opens with a
            // failure pending.
            if (ErroresValidacionAperturaAsistente(out errorApertura))
            {
                FUNCTIONS._MessageBox(errorApertura, TITULOMENSAJES, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                return false;
            }

            var ConnectionWizard = new SageNetworkConnector();
            // The wizard is given the company code from wc_empresa. The local connection state is
            // read only after the wizard returns, so a connection made inside the wizard leads
            // straight to the synchronisation form.
            ConnectionWizard.ConnectionWizard(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));

            //Antes de comprobar si la empresa esta conectada o no con la API, comprobamos si la empresa está conectada localmente, y si es así abrimos el formulario de sincronización
            if (this.EsEmpresaConectada())
            {
                SageNetworkEmpresaBU oBusinessUnitSincronizeEmpresa = new SageNetworkEmpresaBU(EW_GLOBAL._Empresa);
                
                oBusinessUnitSincronizeEmpresa.MostrarFormularioSincronizacion();
            }

            // Returns true once the wizard has run, whether or not the company ends up connected.
            return true;
        }

        [ExcludeFromCodeCoverage]
        private bool ErroresValidacionAperturaAsistente(out string error)
        {
            error = "";

            SageNetworkEmpresaBU oBusinessUnitCheckEmpresaConectada = new SageNetworkEmpresaBU(EW_GLOBAL._Empresa);

            #region Validaciones cuentas usuario en addon

            if (!oBusinessUnitCheckEmpresaConectada.ValidarUsuarioAutorizado(ref error))
            {
                return true;
            }

            if (EmpresaYaConectada())
            {
                error = SageNetworkAddon.MENSAJEEMPRESAYACONECTADA;
                return true;
            }

            if (!EsUsuarioConCuentaSage())
            {
                error = SageNetworkAddon.MENSAJEUSUARIOSINCUENTASAGE;
                return true;
            }

            #endregion

            #region Validaciones aptitud de la empresa para conexion

            // Comprobamos que la empresa NO sea una empresa consolidada
            if (EW_GLOBAL._Empresa._EsConsolidada)
            {
                error = "Imposible conectar la empresa. No se pueden conectar empresas consolidadas con Automatizar cobros.";
                return true;
            }

            //Comprobamos que no sea empresa demo
            if (EW_GLOBAL._Empresa._Guid_Id == "A0B4CCCB-E03F-4DA9-8D75-872CC3FB523B")
            {
                error = "Imposible conectar la empresa. No se puede conectar empresas DEMO con Automatizar cobros.";
                return true;
            }

            // Comprobamos que la empresa tenga los campos obligatorios rellenos
            bool direccionDeEmpresaNoRellena = !TieneDireccionDeEmpresa();
            bool emailDeEmpresaNoRelleno = !TieneEmailEmpresa();
            bool nombreDeEmpresaNoRelleno = !TieneNombreEmpresa();
            bool paisDeEmpresaNoRelleno = !TienePaisEmpresa();

            if (direccionDeEmpresaNoRellena || emailDeEmpresaNoRelleno || paisDeEmpresaNoRelleno || nombreDeEmpresaNoRelleno)
            {
                error = "Imposible realizar conexión de la empresa activa con Automatizar cobros. La empresa no tiene definidos los siguientes datos obligatorios:";
                error += Environment.NewLine;
                error += Environment.NewLine;
                // Missing fields are listed in the fixed order Nombre, Dirección, Email, País. A
                // company lacking only email and country gets the two lines "- Email" and "-
                // País".
                if (nombreDeEmpresaNoRelleno)
                {
                    error += "- Nombre" + Environment.NewLine;
                }
                if (direccionDeEmpresaNoRellena)
                {
                    error += "- Dirección" + Environment.NewLine;
                }
                if (emailDeEmpresaNoRelleno)
                {
                    error += "- Email" + Environment.NewLine;
                }
                if (paisDeEmpresaNoRelleno)
                {
                    error += "- País" + Environment.NewLine;
                }
                error += Environment.NewLine;
                error += "Modifique la información en el mantenimiento de empresas y vuelva a intentar la conexión.";

                return true;
            }

            // Runs last, so a session that is not in the default fiscal year is only reported once
            // every other check has passed.
            if (!ValidarEjercicioPredeterminado(ref error))
            {
                return true;
            }

            #endregion

            return false;
        }

        private Boolean EsUsuarioSupervisor()
        {
            return Usuario._This._IsSuperUser;
        }

        /// <summary>
        /// Counts the company as already connected when Get returns any record for the code in
        /// wc_empresa; a null or empty result means it is free to connect.
        /// </summary>
        private bool EmpresaYaConectada()
        {
            var yaConectada = false;

            using (var empresaUnitOfWork = new SageNetworkEmpresaDA())
            {
                var codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                var empresa = empresaUnitOfWork.Get(codigoEmpresa);

                if (empresa != null && empresa.Any())
                {
                    yaConectada = true;
                }
            }

            return yaConectada;
        }

        private bool EsUsuarioConCuentaSage()
        {
            // A whitespace-only account value counts as having no account.
            return !String.IsNullOrWhiteSpace(Usuario._This.ObtenerCuentaSage());
        }

        private bool ValidarEjercicioPredeterminado(ref string error)
        {
            // The active fiscal year is compared as text with the one stored for the connection,
            // so the two must match exactly. With the active year X and the stored year Y, the
            // message tells the user to connect from Y.
            string ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            string ejercicioConexion = string.Empty;

            using (var empresaUnitOfWork = new SageNetworkEmpresaDA())
            {
                ejercicioConexion = empresaUnitOfWork.GetEjercicioPredeterminado();
            }

            if (ejercicio != ejercicioConexion)
            {
                error = "No se puede conectar la empresa porque no está situado en el ejercicio predeterminado." + Environment.NewLine + Environment.NewLine + "La conexión de empresa solo se puede realizar desde el ejercicio " + ejercicioConexion + ".";
                return false;
            }

            return true;
        }

        private bool TieneDireccionDeEmpresa()
        {
            return !String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Direccion);
        }

        private bool TieneEmailEmpresa()
        {
            return !String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Email);
        }

        private bool TieneNombreEmpresa()
        {
            return !String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Nombre);
        }

        private bool TienePaisEmpresa()
        {
            return !String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Pais);
        }

        [ExcludeFromCodeCoverage]
        private void Einvoice_SincroAuto(object sender, EventArgs e)
        {            
            // A tick is skipped while a sync started here is still running, or while the
            // controller reports a send in progress. In both cases the timer keeps running and the
            // next tick tries again.
            if (_sincronizando || SageNetworkSincroControler.Instance.Methods.ComprobarEnvioEnCurso())
            {
                return;                
            }
            if (!this.ValidacionesEjercicio())
            {
                return;
            }

            // The flag is reread on every tick, so switching it off stops automatic sends without
            // removing the timer.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable(ADDON_VARNAME)))
            {
                return;
            }

            _sincronizando = true;

            try
            {
                // Stopping before the sync and restarting in finally makes the next interval count
                // from the end of this sync, even when it throws.
                _oTimerEinvoiceSincroAuto.Stop();

                var sincroManager = SageNetworkSincroControler.Instance.Methods;
                // Only the data-send kind of sync is run, for the active company's code.
                sincroManager.SincronizacionAutomatica(EW_GLOBAL._Empresa._Codigo, TipoSincronizacion.EnvioDatos, null);
            }
            finally
            {
                _sincronizando = false;
                _oTimerEinvoiceSincroAuto.Start();
            }
        }

        public static void _RefreshDesktop()
        {
            ControladorDesktop oDesktopB2B = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            if (oDesktopB2B != null)
            {
                // Matches the exact widget type only, since GetType is compared rather than using
                // is, and only the first match is refreshed.
                var listaWidgets = oDesktopB2B._GetWidgets().AsEnumerable().Where(c => c.GetType() == typeof(CallaBex.S50.SageNetwork.Visual.UserControls.SageNetworkDesktopBrowser)).ToList();

                if (listaWidgets.Count > 0)
                {
                    ((CallaBex.S50.SageNetwork.Visual.UserControls.SageNetworkDesktopBrowser)listaWidgets[0])._OnRefresh();
                }
            }
        }

        [ExcludeFromCodeCoverage]
        private bool ValidacionesEjercicio()
        {
            // A thin wrapper for the timer path: the explanatory message is built but thrown away,
            // and only the pass/fail result is used.
            string error = string.Empty;

            if (!ValidarEjercicioPredeterminado(ref error))
            {
                return false;
            }

            return true;

        }

        public override void _Menu(ToolStripMenuItem toMenu)
        {
            // The dictionary key joins characters 4 to 7 of DB.DbComunes with the current user, so
            // each company/user pair is handled separately.
            string sCodEmp = DB.DbComunes.Substring(4, 4);
            string usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            // Menu items whose text contains "&" and the "Ejercicios" item do not trigger the
            // reset.
            if (!toMenu.Text.Contains("&") && toMenu.Text != "Ejercicios")
            {
                string clave = sCodEmp + usuario;

                if (!this.dictUsuariosDesktop.ContainsKey(clave))
                {
                    // The key is recorded only when the SQL succeeds, so a failed reset is tried
                    // again on a later menu call.
                    if (this.PredeterminarSageNetworkDesktop())
                    {
                        this.dictUsuariosDesktop[clave] = clave;
                    }
                }
            }

            base._Menu(toMenu);
        }

        private bool PredeterminarSageNetworkDesktop()
        {
            int iddesktop = 5;
            // One batch deletes the rows for desktop 5 from both usrdeskadd and usrdeskacc in the
            // COMUNES database. The result is whatever DB.SQLExec reports for the whole batch.
            string sSQL = " DELETE FROM " + DB.SQLDatabase("COMUNES", "usrdeskadd")
                          + " WHERE iddesktop = " + DB.SQLString(iddesktop)
                          + "; DELETE FROM " + DB.SQLDatabase("COMUNES", "usrdeskacc")
                          + " WHERE desktop = " + DB.SQLString(iddesktop) + ";";

            return DB.SQLExec(sSQL);
        }

        private void TimerSincroAuto(SageNetworkResultadoSincro valores)
        {
            // No timer is created when the licence has expired, or when both subscriptions are
            // cancelled. Either subscription still being active is enough to continue.
            if (LICENCIAS._LicenciaCaducada || (LICENCIAS._BajaSuscripcion("ASF50SNETWORK") && LICENCIAS._BajaSuscripcion("ASF50SNETWORKEXT")))
            {
                return;
            }

            if (!valores.AutoBaja)
            {
                this._oTimerEinvoiceSincroAuto = new System.Windows.Forms.Timer();
                // FreqSinc is in minutes; WinForms Timer.Interval rejects values below 1, so
                // FreqSinc must be at least 1.
                this._oTimerEinvoiceSincroAuto.Interval = this.MinutosAMilisegundos(valores.FreqSinc);
                this._oTimerEinvoiceSincroAuto.Tick += new System.EventHandler(this.Einvoice_SincroAuto);
                // Tag holds the last sync date as a short date string in the current culture, or
                // null when there has been no sync.
                this._oTimerEinvoiceSincroAuto.Tag = valores.FecUltSinc.HasValue ? valores.FecUltSinc.Value.ToShortDateString() : null;
                this._oTimerEinvoiceSincroAuto.Start();
            }
            else
            {
                this._oTimerEinvoiceSincroAuto = null;
            }
        }

        private int MinutosAMilisegundos(int minutos)
        {
            // For example, 15 minutes gives 15 × 60 × 1000 = 900000 ms. 35791 minutes is the
            // largest value whose result still fits in an int.
            return (minutos * 60 * 1000);
        }

    }
}
