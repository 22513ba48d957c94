/*
 * Runs a Windows Forms setup wizard on top of the FormWizard base: the constructors read global
 * settings, optionally switch to unattended mode from a JSON or XML command-line argument, and
 * then register the ordered pages. The base wizard calls back into the overrides by page name to
 * load controls, validate and save each step, recolour buttons and finish. Each step writes the
 * user's choices into the static Instalador.Clases.Params, which the install step later reads.
 * _SaveWizardPage must store the current page and worker before any Save* helper or the progress
 * handler runs, because they read those fields. Alliance data, fetched by id, can override texts,
 * links, caption and licence text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FormWizard = CallaBex.S50.WizardBase.Forms.FormWizard;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;
using PaginaPasoWizard = CallaBex.S50.WizardBase.Clases.PaginaPasoWizard;


namespace Instalador.Forms
{
    public class frmInstaladorAsistente : FormWizard
    {
        #region VARIABLES
        
        /// <summary>
        /// Page whose save is in progress; set by _SaveWizardPage and cast to the concrete control
        /// type by every Save* helper and by the progress handler.
        /// </summary>
        private PaginaPasoWizard _oPagina;
        /// <summary>
        /// Worker handed in by the base wizard for the current save; SavePaginaInstalar passes it
        /// to Instalar.Start so progress can be reported.
        /// </summary>
        private BackgroundWorker _oWorker;
        /// <summary>
        /// Null until the install page is saved; FormClosing, OpenApplication and the finish page
        /// all test or read it afterwards.
        /// </summary>
        private Instalador.Clases.Instalar _oInstalar;
        /// <summary>
        /// Licence text; AddEula may fill it before the constructor's own ?? assignment, which then
        /// keeps that text instead of reloading it.
        /// </summary>
        private string _Contrato;
        /// <summary>
        /// Full path of the executable whose alliance id GetAlliance reads when no id is passed in.
        /// </summary>
        private string _FileExe;
        private string _NombreProducto = "";
        /// <summary>
        /// Empty until ConstructorPrivado reads the file version, so a caption built earlier has no
        /// version.
        /// </summary>
        private string _FileExeVersion = String.Empty;
        /// <summary>
        /// Created on the first welcome-page save and reused when the user retries that page.
        /// </summary>
        private Instalador.Clases.Framework _oFramework;
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Public result of the install step, true when Start failed or reported an error.
		/// </summary>
		public bool _ProcesoFinalizadoConIncidencias { get; private set; }

        #endregion

        #region CONSTRUCTORES

        /// <summary>
        /// Interactive start: every page the install type allows is registered.
        /// </summary>
        public frmInstaladorAsistente()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// ConfigAutomatic runs before ConstructorPrivado so Params._Automatic is already set when
        /// the page list is built; the welcome and choice pages are skipped in unattended mode.
        /// </summary>
        public frmInstaladorAsistente(string[] args)
        {
            InitializeComponent();
            ConfigAutomatic(args);
            ConstructorPrivado();
        }

        /// <summary>
        /// Shared setup for both constructors; it fixes caption, links and visible panels, loads
        /// alliance data, and then registers pages in the order the wizard shows them.
        /// </summary>
        private void ConstructorPrivado()
        {
            base.MaximizeBox = false;
            base.MinimizeBox = true;

            Instalador.Clases.Params.CargarDatos();

            this._Titulo = "";
            this._NombreProducto = Instalador.Clases.Params._NombreProducto;

            string lcDirEXE = Directory.GetCurrentDirectory();

            string txtFolder = Instalador.Clases.Functions._GetFolderName();
            string txtFileName = Instalador.Clases.Functions._GetEjecutableName(true);

            // Version text comes from the file at folder plus executable name, and the same path
            // is kept in _FileExe for the alliance lookup.
            this._FileExeVersion = Instalador.Clases.Functions._GetFileVersion(Path.Combine(txtFolder, txtFileName));

            this._FileExe = Path.Combine(txtFolder, txtFileName);

            this._Caption = this._NombreProducto + " - Asistente de instalación (v. " + this._FileExeVersion + ")";

            this._VerDescripcionLarga = false;
            this._VerTelefonoAyuda = false;
            this._VerTelefonoLlamar = true;

            // Keeps licence text already built by an alliance loaded from the unattended XML;
            // otherwise loads the default text.
            this._Contrato = this._Contrato ?? this.GetEula();

            this._UrlMarketing = "";
            // The guide link is shown only for the Normal install type.
            this._VerGuia = Instalador.Clases.Functions._GetTypeInstal()==Instalador.Clases.Functions.TipoInstal.Normal;
            this._VerRequisitos = true;

            // The call-me link depends on the install flavour; GetAlliance may replace it later
            // with the alliance's own link.
            if (Clases.Functions._GetSaborInstal() == Clases.Functions.OpcionSabor.Asesor)
            {
                this._LlamarUrl = "http://callme.vendor.example/callme/callme.asp?codcampana=21900000&accion=TrialS50cAsesorC&codigo=!*codigo*!&origen=TrialS50AsesorCDudasInstala";
            }
            else
            {
                this._LlamarUrl = "http://callme.vendor.example/callme-telefono-com/callme-telefono.asp?origen=instalador&codcampana=11812506&accion=OTRTrialCalleVanS";
            }

            this._UrlGuia = "https://help.vendor.example/help50c/Content/INSTALACION/instalacion.htm";
            this._UrlRequisitos = Instalador.Clases.Params._UrlDescargasSage50 + "documentacion/Requisitos_Hardware_Callevan.pdf";

            // Called with no id, so the alliance id is read from _FileExe; if none is found the
            // defaults set above stay.
            GetAlliance();

            #region AÑADIR PAGINAS

            // In unattended mode only the install and finish pages are added, so the first Next
            // click starts installing.
            if (!Instalador.Clases.Params._Automatic)
            {
                this.AddPagina("pgWelcome", "Bienvenida", "", "Instalador.UserControls.InstaladorWelcome", "Bienvenida", "");

                // Type, notifications and mode pages exist only for the Normal install type;
                // ControlPaginas can later hide some of them.
                if (Instalador.Clases.Functions._GetTypeInstal()==Instalador.Clases.Functions.TipoInstal.Normal)
                {
                    this.AddPagina("pgTipoInstalar", "Tipo de instalación", "", "Instalador.UserControls.InstaladorTipo", "Tipo de instalación", "");
                    this.AddPagina("pgNotificaciones", "Configuración noticias", "", "Instalador.UserControls.InstaladorNotifica", "Configuración noticias", "");
                    this.AddPagina("pgModoInstalar", "Modo de instalación", "", "Instalador.UserControls.InstaladorModo", "Modo de instalación", "");
                }
            }

            this.AddPagina("pgInstalar", "Instalación " + this._NombreProducto, "", "Instalador.UserControls.InstaladorProgress", "Instalación de " + this._NombreProducto, "&Empezar");
            this.AddPagina("pgFinalizar", "Fin del proceso", "", "Instalador.UserControls.InstaladorTerminar", "Fin del proceso", "");

            #endregion

			// Addon installs, set from JSON parameters, skip the alliance configuration step.
			if (Instalador.Clases.Params._Modo != Clases.Functions.OpcionInstal.Addon)
			{
				Instalador.Clases.Params._ClassAlliance._ConfigAlliance();
			}
        }

        #endregion

        #region FUNCIONES

        /// <summary>
        /// Called by the base wizard when a page is shown; it copies the step title onto any
        /// WizardBaseUserControl and then dispatches by page name. Pages without a case, such as
        /// pgNotificaciones, load with true.
        /// </summary>
        protected internal override bool _LoadWizardPage(PaginaPasoWizard toPaginaPaso, object toControl)
        {
            bool lbOk = true;
            string lcNombrePagina = toPaginaPaso._NombrePagina;


            if (toControl is InstaladorBase)
            {
                ((InstaladorBase)toControl)._Titulo = toPaginaPaso._Titulo;
            }

            switch (lcNombrePagina)
            {
                case "pgWelcome":
                    lbOk = LoadPaginaWelcome(toControl);
                    break;

                case "pgTipoInstalar":
                    lbOk = LoadPaginaTipoInstalar(toControl);
                    break;

                case "pgInstalar":
                    lbOk = LoadPaginaInstalar(toControl);
                    break;


				case "pgModoInstalar":
					lbOk = LoadPaginaModoInstalar(toControl);
                    break;

                case "pgFinalizar":
                    lbOk = LoadPaginaFinalizar(toControl);
                    break;
            }

            return lbOk;
        }

        /// <summary>
        /// Runs after a page is loaded; only the mode page needs its focus placed.
        /// </summary>
        protected internal override bool _LoadWizardPageAfter(string tcNombrePagina, object toControl)
        {
            if (tcNombrePagina == "pgModoInstalar")
            {
                SituarFoco(toControl);
            }

            return true;
        }

        /// <summary>
        /// Validates and stores a page when leaving it. A page with no control passes. Page and
        /// worker are kept in fields first because the Save* helpers read them; returning false
        /// keeps the user on the page. pgFinalizar has no save step.
        /// </summary>
        protected internal override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            bool lbOk = true;

            if (toPagina._ControlPagina == null) return true;

            this._oPagina = toPagina;
            this._oWorker = toWorker;

            switch (toPagina._NombrePagina)
            {
                case "pgWelcome":
                    lbOk = SavePaginaWelcome();
                    break;

				case "pgNotificaciones":
					lbOk = SavePaginaNotificaciones();
					break;

				case "pgTipoInstalar":
                    lbOk = SavePaginaTipoInstalar();
                    break;

                case "pgInstalar":
                    lbOk = SavePaginaInstalar();
                    break;

                case "pgModoInstalar":
                    lbOk = SavePaginaModoInstalar();
                    break;

            }

            return lbOk;
        }

        /// <summary>
        /// Recolours the Next button: grey with black text when the install page starts, green with
        /// white text when the finish page is reached after success or failure.
        /// </summary>
        protected internal override void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            if (toPagina._NombrePagina == "pgInstalar")
            {
                if (teOrigen == eOrigenRevisarControles.SiguienteInicio)
                {
                    this._RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.ForeColor, Color.FromArgb(0, 0, 0));
                    this._RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.BackColor, Color.FromArgb(224, 224, 224));
                }
            }

            if (toPagina._NombrePagina == "pgFinalizar")
            {
                if (teOrigen == eOrigenRevisarControles.SiguienteFinOk || teOrigen == eOrigenRevisarControles.SiguienteFinFail)
                {
                    this._RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.ForeColor, Color.FromArgb(255, 255, 255));
                    this._RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.BackColor, Color.FromArgb(65, 169, 64));
                }
            }

            return;
        }

        /// <summary>
        /// In unattended mode it clicks Next at once, which saves the install page and runs the
        /// install; when the XML or JSON asked for a hidden run it then closes the form.
        /// </summary>
        protected internal override bool _Shown()
        {
            if (Instalador.Clases.Params._Automatic)
            {
                this._ClickBotones("siguiente");
                if (!Instalador.Clases.Params._AutomaticVisible)
                {
                    // Close passes through frmInstaladorAsistente_FormClosing, which cancels the
                    // close while _oInstalar reports it is still installing.
                    this.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Cancelling is never blocked here; blocking during install is left to FormClosing.
        /// </summary>
        protected internal override bool _CancelWizard(System.ComponentModel.BackgroundWorker toWorker)
        {
            return true;
        }

        /// <summary>
        /// Launches the installed application when the finish page's _OpenApplication flag is set,
        /// without closing the form here.
        /// </summary>
        protected internal override bool _FinishWizard(PaginaPasoWizard toPagina, System.ComponentModel.BackgroundWorker toWorker)
        {
            if (toPagina._ControlPagina is Instalador.UserControls.InstaladorTerminar)
            {
                if (((Instalador.UserControls.InstaladorTerminar)toPagina._ControlPagina)._OpenApplication)
                {
                    OpenApplication();
                }
            }

            return true;
        }

        /// <summary>
        /// _UrlMarketing is only set by GetAlliance for non-Normal installs, so this does nothing
        /// for other installs.
        /// </summary>
        protected internal override void _ShowUrlMarketing()
        {
            if (!String.IsNullOrEmpty(this._UrlMarketing))
            {
                Instalador.Clases.Functions.OpenUrl(this._UrlMarketing);
            }
        }
        #endregion

        #region PAGINAS
        /// <summary>
        /// Checks run in a fixed order and the first failure stops the step: operating-system
        /// version, a single running installer, the framework check and finally the accepted-terms
        /// box.
        /// </summary>
        private bool SavePaginaWelcome()
        {
            Instalador.UserControls.InstaladorWelcome loControl = ((Instalador.UserControls.InstaladorWelcome)this._oPagina._ControlPagina);

            if (loControl == null) return false;

            // The platform and the three version numbers are passed as they stand to
            // _RequisitosVersionSO; a false result shows the incompatibility message.
            if (!Instalador.Clases.Functions._RequisitosVersionSO(PlatformID.Win32NT, 10, 1, 17763))
            {
                Instalador.Clases.Functions._MessageBox(Instalador.Clases.Params._GetMessage(Clases.Params.eTipoMensaje.nocompatible), "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            // The duplicate-instance check runs only when Params._CheckInstancia is set.
            if (Instalador.Clases.Params._CheckInstancia)
            {
                if (!CheckInstanciaPrevia())
                {
                    Instalador.Clases.Functions._MessageBox("Se ha detectado otra instancia del mismo proceso de instalación. " + Environment.NewLine +
                                                                "Para continuar solamente puede haber una instancia del instalador en ejecución.");
                    return false;
                }
            }

            if (this._oFramework==null)
            {
                this._oFramework = new Instalador.Clases.Framework();
            }

            // When the framework check fails, the Framework object shows its own message and the
            // step is blocked.
            if (!this._oFramework._CheckFramework())
            {
                this._oFramework._PresentarMensaje();
                return false;
            }

            // Unchecked terms show a message and return false; checked returns true.
            if (!loControl.chCondiciones.Checked)
            {
                Instalador.Clases.Functions._MessageBox("Es necesario aceptar las condiciones para continuar el asistente.");
            }

            return loControl.chCondiciones.Checked;
        }
        #endregion

        #region PAGINA PASO TIPO INSTALAR

        /// <summary>
        /// The welcome page needs no setup.
        /// </summary>
        private bool LoadPaginaWelcome(object toControl)
        {

            return true;
        }

        /// <summary>
        /// Fills the type page with the base of the saved install path, or the raw saved path when
        /// _GetRutaBase returns empty, plus the server and terminal paths, and writes the chosen
        /// install path back so Params and the control agree.
        /// </summary>
        private bool LoadPaginaTipoInstalar(object toControl)
        {
            if (toControl == null) return true;

            Instalador.UserControls.InstaladorTipo loControl = (Instalador.UserControls.InstaladorTipo)toControl;
            string lcRuta = Instalador.Clases.Functions._GetRutaBase(Instalador.Clases.Params._Rutainstall);

            loControl._Rutainstall = (String.IsNullOrEmpty(lcRuta) ? Instalador.Clases.Params._Rutainstall : lcRuta);

			loControl._Rutaservidor = Instalador.Clases.Params._Rutaservidor;
			loControl._Rutaterminal = Instalador.Clases.Params._Rutaterminal;

			Instalador.Clases.Params._Rutainstall = loControl._Rutainstall;

            return true;
        }

        #endregion

        #region PAGINA PASO INSTALAR

        /// <summary>
        /// Prepares the progress page: Next reads "Empezar", the page listens for the
        /// install-started event, and the web page, offline image and online animation are chosen
        /// by install flavour.
        /// </summary>
        private bool LoadPaginaInstalar(object toControl)
        {
            if (toControl == null) return true;

            this._TextoBotonSiguiente = "Empezar";

            Instalador.UserControls.InstaladorProgress loControl = (Instalador.UserControls.InstaladorProgress)toControl;

            //Clic del botón siguiente
            this.InstalacionIniciadaEvent -= loControl.OnInstalacionIniciada;
            // Removing the handler before adding it keeps exactly one subscription when the page
            // is loaded more than once.
            this.InstalacionIniciadaEvent += loControl.OnInstalacionIniciada;


			if (Clases.Functions._GetSaborInstal() == Clases.Functions.OpcionSabor.Asesor)
			 {
				loControl._Url = "http://www.vendor.example/ventana_instalacion_s50_asesor_contable/default.html";
				loControl._Url_Imagen = Instalador.Properties.Resources.progress_asesor;
				loControl._Url_Imagen_Conex = Instalador.Clases.Params._UrlDescargasSage50 + "documentacion/images/Sage50Asesor_Animacion_2026.gif";
			 }
			else
			{
				loControl._Url = "http://www.vendor.example/ventana_instalacion_s50/default.html";
				loControl._Url_Imagen = Instalador.Properties.Resources.progress_base;
				loControl._Url_Imagen_Conex = Instalador.Clases.Params._UrlDescargasSage50 + "documentacion/images/Privolia_Animacion_2026.gif";
			}

			return true;
        }

        #endregion

        #region PAGINA MODO INSTALAR

        /// <summary>
        /// Same base-path logic as the type page, applied to the advanced panel inside the mode
        /// page, and stored back into Params._Rutainstall.
        /// </summary>
        private bool LoadPaginaModoInstalar(object toControl)
        {
            if (toControl == null) return true;

            Instalador.UserControls.InstaladorModo loControl = ((Instalador.UserControls.InstaladorModo)toControl);
            Instalador.UserControls.InstaladorAvanzada loControlAvanzada = loControl._InstaladorAvanzada;

            string lcRuta = Instalador.Clases.Functions._GetRutaBase(Instalador.Clases.Params._Rutainstall);

            loControlAvanzada._Rutainstall = (String.IsNullOrEmpty(lcRuta) ? Instalador.Clases.Params._Rutainstall : lcRuta);
            Instalador.Clases.Params._Rutainstall = loControlAvanzada._Rutainstall;

            return true;
        }

		#endregion

        #region PROCESO DE INSTALACION

		/// <summary>
		/// Handles progress from the background install; it assumes _oPagina still holds the
		/// install page and takes the step text from _oInstalar, so it only works once
		/// SavePaginaInstalar has created it.
		/// </summary>
		protected internal override void _BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			Instalador.UserControls.InstaladorProgress loControl = ((Instalador.UserControls.InstaladorProgress)this._oPagina._ControlPagina);

			loControl._TextProgreso = _oInstalar._TextStep;
			loControl._BarraProgreso = e.ProgressPercentage;
		}

        /// <summary>
        /// Runs the install on the wizard's worker. The progress page is told first, then a new
        /// Instalar gets the executable version and runs Start. Any failure, from Start or from
        /// _ExisteError, is marked on the page and in _ProcesoFinalizadoConIncidencias, yet true is
        /// returned so the wizard always moves on to the finish page.
        /// </summary>
        private bool SavePaginaInstalar()
        {
            if (((Instalador.UserControls.InstaladorProgress)_oPagina._ControlPagina) == null) return false;

            OnInstalacionIniciada("Iniciando instalación...");

            this._oInstalar = new Instalador.Clases.Instalar();

            this._oInstalar._FileExeVersion = this._FileExeVersion;
            bool llOk = this._oInstalar.Start(this._oWorker);
            this._oPagina._ExisteError = !llOk || this._oInstalar._ExisteError;

            this._ProcesoFinalizadoConIncidencias = this._oPagina._ExisteError;

            return true;
        }
        #endregion

        #region PAGINA CONFIGURACION DE NOTIFICACIONES

        /// <summary>
        /// Blocks leaving the notifications page until an option other than NoAceptado has been
        /// chosen.
        /// </summary>
        private bool SavePaginaNotificaciones()
        {
            if (Instalador.Clases.Params._Notificaciones == eTipoNotificaciones.NoAceptado)
            {
                Instalador.Clases.Functions._MessageBox("Para continuar la instalación escoja una opción.");
                return false;
            }

            return true;
        }
        #endregion

        #region PAGINA PASO TIPO INSTALAR

        /// <summary>
        /// Rejects a missing choice, then checks paths by mode: Servidor checks the install path,
        /// Terminal checks the server path and then the terminal path, and other modes check none.
        /// On success the choice and all three paths go into Params and page visibility is
        /// recomputed.
        /// </summary>
        private bool SavePaginaTipoInstalar()
		{
			Instalador.UserControls.InstaladorTipo loControl = ((Instalador.UserControls.InstaladorTipo)this._oPagina._ControlPagina);

            if (loControl == null) return false;

			if (loControl._Modo == Clases.Functions.OpcionInstal.No)
			{
				Instalador.Clases.Functions._MessageBox("Para continuar la instalación escoja una opción.");
				return false;
			}

			if (loControl._Modo == Clases.Functions.OpcionInstal.Servidor)
			{
				if (!Instalador.Clases.Functions._CheckRutaInstall(loControl._Rutainstall))
				{
					Instalador.Clases.Functions._MessageBox(Clases.Functions._MsgError);
					return false;
				}
			}

			if (loControl._Modo == Clases.Functions.OpcionInstal.Terminal)
			{
				if (!Instalador.Clases.Functions._CheckRutaServidor(loControl._Rutaservidor))
				{
					Instalador.Clases.Functions._MessageBox(Clases.Functions._MsgError);
					return false;
				}

				if (!Instalador.Clases.Functions._CheckRutaTerminal(loControl._Rutaterminal, true))
				{
					Instalador.Clases.Functions._MessageBox(Clases.Functions._MsgError);
					return false;
				}
			}

			Instalador.Clases.Params._Modo = loControl._Modo;
			Instalador.Clases.Params._Rutainstall = loControl._Rutainstall;
			Instalador.Clases.Params._Rutaservidor = loControl._Rutaservidor;
			Instalador.Clases.Params._Rutaterminal = loControl._Rutaterminal;

			ControlPaginas();

			return true;
        }
        #endregion

        #region PAGINA PASO MODO INSTALAR
        /// <summary>
        /// Tab 0 of the mode control is the licence option; any other index uses the advanced SQL
        /// Server option.
        /// </summary>
        private bool SavePaginaModoInstalar()
        {
            Instalador.UserControls.InstaladorModo loControl = ((Instalador.UserControls.InstaladorModo)this._oPagina._ControlPagina);
            if (loControl == null) return false;

            bool llOk = false;

            if (loControl._Index == 0) //instalar licencia
            {
                llOk = SavePaginaModoInstalarLicencia();
            }
            else
            {
                llOk = SavePaginaModoInstalarAvanzada();
            }

            return llOk;
        }

        /// <summary>
        /// _Seleccion 0 means nothing was chosen and blocks. 1 checks the typed licence and turns
        /// off the demo company. The trimmed licence is stored for every accepted selection. 2
        /// stores the flavour, and the demo choice only in Servidor mode.
        /// </summary>
        private bool SavePaginaModoInstalarLicencia()
        {
            Instalador.UserControls.InstaladorLicencia loControl = ((Instalador.UserControls.InstaladorModo)this._oPagina._ControlPagina)._InstaladorLicencia;
            if (loControl == null) return false;

            loControl._Licencia = loControl._Licencia.Trim();

            if (loControl._Seleccion == 0)
            {
                Instalador.Clases.Functions._MessageBox("Para continuar la instalación escoja una opción.");
                return false;
            }

            if (loControl._Seleccion == 1)
            {
                if (!ComprobarLicencia(loControl._Licencia)) return false;
                Instalador.Clases.Params._EmpresaDemo = false;
            }

            Instalador.Clases.Params._Licencia = loControl._Licencia;

            if (loControl._Seleccion == 2)
            {
                Instalador.Clases.Params._Sabor = loControl._Sabor;

                if (Instalador.Clases.Params._Modo == Clases.Functions.OpcionInstal.Servidor)
                {
                    Instalador.Clases.Params._EmpresaDemo = loControl._EmpresaDemo;
                }
            }

            return true;
        }

        /// <summary>
        /// Validates the advanced panel in order: install path, a non-blank instance written as
        /// machine\instance (for example "PC01\SQLEXPRESS"), and a test connection as "sa". An
        /// empty password makes llUsarPasswordEnBlanco true.
        /// </summary>
        private bool SavePaginaModoInstalarAvanzada()
        {
            Instalador.UserControls.InstaladorAvanzada loControl = ((Instalador.UserControls.InstaladorModo)this._oPagina._ControlPagina)._InstaladorAvanzada;

            if (!Instalador.Clases.Functions._CheckRutaInstall(loControl._Rutainstall))
            {
                Instalador.Clases.Functions._MessageBox(Clases.Functions._MsgError); 
                return false;
            }

            if (string.IsNullOrWhiteSpace(loControl._SqlInstancia))
            {
                Instalador.Clases.Functions._MessageBox("El nombre del servidor no puede estar vacío."); 
                return false;
            }

            if (!loControl._SqlInstancia.Contains("\\"))
            {
                Instalador.Clases.Functions._MessageBox("Para poder continuar es necesario entrar el nombre del ordenador y la instancia de SQLServer (Nombre del ordenador\\Nombre de la instancia)."); 
                return false;
            }


            bool llUsarPasswordEnBlanco = string.IsNullOrEmpty(loControl._SqlPassword);

            if (!Clases.DB.SQLConnect(loControl._SqlInstancia, "sa", loControl._SqlPassword, "", "master", 0, "sqlserver", "zallavia", 1800, llUsarPasswordEnBlanco))
            {
                // The driver's error text, when present, is added in parentheses to the failure
                // message.
                string lcOtroMensaje = (string.IsNullOrEmpty(Instalador.Clases.DB.Error_Message) ? "" : "(" + Instalador.Clases.DB.Error_Message + ")");

                Instalador.Clases.Functions._MessageBox("No ha sido posible realizar la conexión con el servidor de datos " + lcOtroMensaje +".");

                return false;
            }

            Boolean lbUsarEmpDemo = true;
            Instalador.Clases.Sqlserver loClassSQLServer = new Clases.Sqlserver();

            // When the demo company was asked for and the server version is not valid for it, Yes
            // continues without the demo company and No keeps the user on the page.
            if (loControl._EmpresaDemo && !loClassSQLServer._VersionSqlServerDemoValida(Instalador.Clases.DB.VersionSQLServer))
            {
                if (Instalador.Clases.Functions._MessageBox("La versión del servidor de SQL Server (" + Instalador.Clases.DB.VersionSQLServer + ") no es compatible con la versión de SQL Server de la empresa con datos. " + Environment.NewLine + Environment.NewLine +
                                                                "No se realizará la instalación de la empresa con datos." + Environment.NewLine + Environment.NewLine +
                                                                "¿Desea continuar con la instalación?",
                                                                "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    lbUsarEmpDemo = false;
                }
                else
                {
                    return false;
                }
            }

            // Only after every check passes are the panel's configuration checked and its values
            // copied into Params; the demo flag needs both the user's choice and a compatible
            // server.
            loControl._CheckConfiguration();

            Instalador.Clases.Params._Rutainstall = loControl._Rutainstall.Trim();
            Instalador.Clases.Params._EmpresaDemo = loControl._EmpresaDemo && lbUsarEmpDemo;
            Instalador.Clases.Params._SqlInstancia = loControl._SqlInstancia;
            Instalador.Clases.Params._SqlPassword = loControl._SqlPassword;

            return true;
        }

        #endregion

        #region PAGINA PASO FINALIZAR

        /// <summary>
        /// Wires the finish page's open-application request to OpenApplication, gives it the
        /// Instalar object for results, and replaces its help link with the alliance's first
        /// company link when that is not blank.
        /// </summary>
        private bool LoadPaginaFinalizar(object toControl)
        {
            if (toControl == null) return true;

            Instalador.UserControls.InstaladorTerminar loControl = (Instalador.UserControls.InstaladorTerminar)toControl;

            loControl._Click_OpenApplication += new Instalador.UserControls.InstaladorTerminar._Click_OpenApplication_Handler(this.OpenApplication);
            loControl._Instalar = this._oInstalar;

            if (Instalador.Clases.Params._AllianceInfo != null)
            {
                if (!string.IsNullOrWhiteSpace(Instalador.Clases.Params._AllianceInfo.empresa[0].urlinstdudas))
                {
                    loControl._Url = Instalador.Clases.Params._AllianceInfo.empresa[0].urlinstdudas;
                }
            }
            return true;
        }

        /// <summary>
        /// Starts the installed application when an install object exists; the form closes only
        /// when the caller passes true.
        /// </summary>
        private void OpenApplication(bool llClose = false)
        {
            if (this._oInstalar != null)
            {
                this._oInstalar.OpenApplication();
            }

            if (llClose)
            {
                this.Close();
            }

        }

        #endregion

        #region EVENTOS PERSONALIZADOS

        /// <summary>
        /// Raised by SavePaginaInstalar before installing; the progress page subscribes in
        /// LoadPaginaInstalar.
        /// </summary>
        public event System.EventHandler<string> InstalacionIniciadaEvent;

        protected virtual void OnInstalacionIniciada(string tcMensaje)
        {
            // The handler is copied to a local first so an unsubscribe between the null test and
            // the call cannot leave a null delegate.
            System.EventHandler<string> loHandler = this.InstalacionIniciadaEvent;
            if (loHandler != null)
            {
                // Genera el evento
                loHandler(this, tcMensaje);
            }
        }

        #endregion

        #region FUNCIONES DE SOPORTE

        /// <summary>
        /// Servidor and Avanzado show every optional page; Terminal hides notifications, mode and
        /// company pages and keeps the detail page; any other mode leaves visibility as it was.
        /// </summary>
        private void ControlPaginas()
        {
            if (Instalador.Clases.Params._Modo == Clases.Functions.OpcionInstal.Servidor || Instalador.Clases.Params._Modo == Clases.Functions.OpcionInstal.Avanzado)
            {
                this.ActivarPaginas("pgNotificaciones", true);
                this.ActivarPaginas("pgModoInstalar", true);
                this.ActivarPaginas("pgDetalleInstalar", true);
                this.ActivarPaginas("pgEmpresaInstalar", true);
            }
            else if (Instalador.Clases.Params._Modo == Clases.Functions.OpcionInstal.Terminal)
            {
                this.ActivarPaginas("pgNotificaciones", false);
                this.ActivarPaginas("pgModoInstalar", false);
                this.ActivarPaginas("pgDetalleInstalar", true);
                this.ActivarPaginas("pgEmpresaInstalar", false);
            }
        }

        /// <summary>
        /// Changes only the first page with that name; an unknown name changes nothing.
        /// </summary>
        private void ActivarPaginas(string tcPagina, bool tlVisible)
        {
            foreach (PaginaPasoWizard loPartPaso in this._ListaPaginas)
            {
                if (loPartPaso._NombrePagina == tcPagina)
                {
                    loPartPaso._Visible = tlVisible;
                    break;
                }
            }
        }

        /// <summary>
        /// Adds up the running processes for the current name and for every installer variant name,
        /// skipping any name equal to the current one ignoring case. For example a count of 1 for
        /// the current name plus 1 for a variant gives 2, above 1, so false is returned and the
        /// welcome page blocks.
        /// </summary>
        private bool CheckInstanciaPrevia()
        {
            string lcProcess_NameCurrentProcess = Process.GetCurrentProcess().ProcessName;
            List<string> laProcesos = new List<string>();

            laProcesos.Add(lcProcess_NameCurrentProcess);
            laProcesos.Add(Instalador.Clases.Params._NombreInstalarExe);
            laProcesos.Add(Instalador.Clases.Params._NombreInstalarExe + "_trial_e");
            laProcesos.Add(Instalador.Clases.Params._NombreInstalarExe + "_trial_p");
            laProcesos.Add(Instalador.Clases.Params._NombreInstalarExe + "_trial_s");
            laProcesos.Add(Instalador.Clases.Params._NombreInstalarExe + "_trial_a");
            laProcesos.Add(Instalador.Clases.Params._NombreInstalarExe + "_trialpartner_e");
            laProcesos.Add(Instalador.Clases.Params._NombreInstalarExe + "_trialpartner_p");
            laProcesos.Add(Instalador.Clases.Params._NombreInstalarExe + "_trialpartner_s");
            laProcesos.Add(Instalador.Clases.Params._NombreInstalarExe + "_trialpartner_a");

            int lnNum_Process = Instalador.Clases.Functions._CheckPrevInstance(lcProcess_NameCurrentProcess);
            foreach (string lcProcess in laProcesos)
            {
                if (lcProcess.ToUpper() != lcProcess_NameCurrentProcess.ToUpper())
                {
                    lnNum_Process = lnNum_Process + Instalador.Clases.Functions._CheckPrevInstance(lcProcess);
                }

                // The check runs after each name, so a count above 1 for the current name alone
                // already fails on the first pass.
                if (lnNum_Process > 1)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Refuses to close the form while _oInstalar reports an install in progress; before the
        /// install page is saved there is no object and closing is allowed.
        /// </summary>
        private void frmInstaladorAsistente_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._oInstalar != null)
            {
                if (this._oInstalar._Instalando)
                {
                    Instalador.Clases.Functions._MessageBox("No se puede cerrar el proceso de instalación mientras se está instalando."); 
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Loads alliance settings for an id passed in, such as idemp from the XML, or read from
        /// _FileExe. Without an id nothing changes. Otherwise the stored alliance is cleared, then
        /// refilled only when the lookup returns at least one company, and only that first
        /// company's non-blank fields replace the defaults.
        /// </summary>
        private void GetAlliance(string tcIdEmp = "")
        {
            string lcIdEmp = string.Empty;

            if (string.IsNullOrWhiteSpace(tcIdEmp))
            {
                if (!Clases.Functions._GetIdAlliance(this._FileExe, ref lcIdEmp)) return;
            }
            else
            {
                lcIdEmp = tcIdEmp;
            }
            
            Instalador.Clases.Params._AllianceInfo = null;

            Clases.ClassAlliance loClassAlliance = new Clases.ClassAlliance();
            string lcJson = string.Empty;
            loClassAlliance._GetAlliances(lcIdEmp, ref lcJson);

            // With no company returned, Params._AllianceInfo stays null from the reset above and
            // no defaults are overridden.
            if (loClassAlliance._Alliance == null || loClassAlliance._Alliance.empresa == null || loClassAlliance._Alliance.empresa.Count == 0) return;

            Clases.AllianceJson loAllianceResult = loClassAlliance._Alliance;

            if (!string.IsNullOrWhiteSpace(loAllianceResult.empresa[0].urlcallinst))
            {
                this._LlamarUrl = loAllianceResult.empresa[0].urlcallinst;
            }

            if (!string.IsNullOrEmpty(loAllianceResult.empresa[0].eula))
            {
                AddEula(loAllianceResult.empresa[0].eula);
            }

            if (!String.IsNullOrEmpty(loAllianceResult.empresa[0].logo_instalar))
            {
                // The installer logo is used only when its value starts with "http", ignoring
                // case.
                if (loAllianceResult.empresa[0].logo_instalar.ToLower().StartsWith("http"))
                {
                    this._WebAlliance = loAllianceResult.empresa[0].logo_instalar;
                }
            }

            if (!string.IsNullOrWhiteSpace(loAllianceResult.empresa[0].textocallprod))
            {
                this._LlamarTexto = loAllianceResult.empresa[0].textocallprod;
            }

            if (!string.IsNullOrWhiteSpace(loAllianceResult.empresa[0].iconocallprod))
            {
                this._LlamarIcono = loAllianceResult.empresa[0].iconocallprod;
            }

            // Marketing links apply only to non-Normal installs; the lower-cased flavour is added
            // as ?p=, so flavour Asesor gives "...?p=asesor", and flavour "no" adds nothing.
            if (Instalador.Clases.Functions._GetTypeInstal() != Instalador.Clases.Functions.TipoInstal.Normal)
            {
                if (!string.IsNullOrWhiteSpace(loAllianceResult.empresa[0].urlmarketing))
                {
                    string lcUrl_Marketing = loAllianceResult.empresa[0].urlmarketing;
                    string lcSabor_Instal = Instalador.Clases.Functions._GetSaborInstal().ToString().ToLower();

                    this._UrlMarketing = lcUrl_Marketing + (lcSabor_Instal == "no" ? "" : "?p=" + lcSabor_Instal);
                }
            }
            Instalador.Clases.Params._AllianceInfo = loAllianceResult;
            Instalador.Clases.Params._AllianceJson = lcJson;

            // The product name may change with the alliance, so it is reread and the caption
            // rebuilt with it.
            Instalador.Clases.Params._ConfigurarNombreProducto();
            this._NombreProducto = Instalador.Clases.Params._NombreProducto;

            this._Caption = this._NombreProducto + " - Asistente de instalación (v. " + this._FileExeVersion + ")";

            // With a debugger attached the caption also shows the alliance id.
            if (Debugger.IsAttached)
            {
                if (!string.IsNullOrWhiteSpace(lcIdEmp))
                {
                    this._Caption = this._Caption + " (Alianza: " + lcIdEmp + ")";
                }
            }

            if (!string.IsNullOrWhiteSpace(lcIdEmp))
            {
                Clases.Functions._SaveLog(Instalador.Clases.Params._LogFileInicio, "ID empresa alianza: " + lcIdEmp);
            }
        }

        /// <summary>
        /// Adds the alliance text before each "&lt;/body&gt;" in the licence, starting from the
        /// default text when none is held yet; text with no "&lt;/body&gt;" stays unchanged.
        /// </summary>
        private void AddEula(string lcEula)
        {
            if (!string.IsNullOrWhiteSpace(lcEula))
            {
                this._Contrato = (this._Contrato ?? this.GetEula()).Replace("</body>", lcEula + Environment.NewLine + "</body>");
            }
        }

        /// <summary>
        /// Reads unattended settings from args[0]. JSON is tried first; if it succeeds the XML
        /// route is skipped. Otherwise the argument must name an existing .xml file, whose first
        /// row must have a "ruta" column for unattended mode to be turned on.
        /// </summary>
        private void ConfigAutomatic(string[] args)
        {
            string lcFile = string.Empty;

            // ***instalacion desatendida con parámetros json***

            if (InstalDesatendidaJson(args)) return;

            // ***instalacion desatendida con xml***

            if (!InstalDesatendida(args, ref lcFile)) return;

            DataTable ldtParam = new DataTable();
            Instalador.Clases.Functions._Xml2Datatable(lcFile, ref ldtParam);

            if (ldtParam != null)
            {
                if (ldtParam.Rows.Count > 0)
                {
                    if (ldtParam.Columns.Contains("ruta")) //hay ruta de instalación en el xml
                    {
                        Instalador.Clases.Params._Automatic = true;
                        Instalador.Clases.Params._AutomaticFile = lcFile;
                        Instalador.Clases.Params._AutomaticTable = ldtParam;

                        // A "visible" value of N, in any case, hides the form by making it
                        // transparent and leaving it off the taskbar.
                        if (ldtParam.Columns.Contains("visible"))
                        {
                            // Si el valor del nodo es N no se ve el instalador
                            if (Convert.ToString(ldtParam.Rows[0]["visible"]).ToUpper() == "N")
                            {
                                this.Opacity = 0;
                                this.ShowInTaskbar = false;
                                Instalador.Clases.Params._AutomaticVisible = false;
                            }
                        }

                        // A "rutaservidor" column means a terminal install: "ruta" becomes the
                        // terminal path and the remaining XML values are not read.
                        if (ldtParam.Columns.Contains("rutaservidor"))
                        {
                            Instalador.Clases.Params._Rutaterminal = ldtParam.Rows[0]["ruta"].ToString();
                            Instalador.Clases.Params._Rutaservidor = ldtParam.Rows[0]["rutaservidor"].ToString();

                            Instalador.Clases.Params._Modo = Clases.Functions.OpcionInstal.Terminal;

                            return;
                        }

                        // Without a server path it is a Servidor install to "ruta";
                        // ExtraerDatosXml may then switch it to Avanzado.
                        Instalador.Clases.Params._Modo = Clases.Functions.OpcionInstal.Servidor;

                        Instalador.Clases.Params._Rutainstall = ldtParam.Rows[0]["ruta"].ToString();

                        ExtraerDatosXml(ldtParam); 
                    }
                }
            }

        }

        /// <summary>
        /// Splits args[0] on '|' and, after turning %20 into spaces, takes the first token that
        /// follows a token starting with "/INSTALAR", in any case. For example
        /// "/instalar|C:\Mis%20Datos\p.xml" yields "C:\Mis Datos\p.xml". It is accepted only if the
        /// file exists and has a .xml extension.
        /// </summary>
        private bool InstalDesatendida(string[] args, ref string tcFile)
        {
            if (args == null || args.Length == 0) return false;

            string lcSlash_Paths = string.Empty;
            string lcSlash_Inst = string.Empty;

            foreach (string lcValue in args[0].ToString().Split(new char[] { '|' }))
            {
                lcSlash_Paths = Validate_Spaces(lcValue);

                if (!string.IsNullOrWhiteSpace(lcSlash_Paths) && !string.IsNullOrWhiteSpace(lcSlash_Inst))
                {
                    if (lcSlash_Inst.ToUpper().StartsWith("/INSTALAR"))
                    {
                        tcFile = lcSlash_Paths;
                        break;
                    }
                }

                // The current token becomes the previous one for the next pass, so a path is only
                // taken right after its switch.
                lcSlash_Inst = lcSlash_Paths;
            }

            if (!string.IsNullOrWhiteSpace(tcFile))
            {
                if (File.Exists(tcFile))
                {
                    if (Path.GetExtension(tcFile).ToLower() == ".xml")
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Tries to read args[0] into Params._ParamsJson, ignoring any exception. When a dictionary
        /// exists the addon settings are applied, but the result reports only whether conversion
        /// succeeded.
        /// </summary>
        private bool InstalDesatendidaJson(string[] args)
        {
            if (args == null || args.Length == 0) return false;

            string lcParam = args[0].ToString().Trim();
            bool lbParamsJson = false;

            try
            {
                if (Instalador.Clases.Functions._ConvertJsonDiccionario(lcParam, ref Instalador.Clases.Params._ParamsJson))
                {
                    lbParamsJson = true;
                }
            }
            catch
            {

            }

            if (Instalador.Clases.Params._ParamsJson == null) return false;

            ConfigurarAutomaticoJson();

            return lbParamsJson;
        }

        /// <summary>
        /// Only an "Instalar" value of ADDON is handled; anything else returns false before the
        /// Visible key is read. Addon mode needs both server and terminal paths, installs to the
        /// current directory, and uses the "FileLog" path for logging only when that file exists.
        /// </summary>
        private bool ConfigurarAutomaticoJson()
        {
            string lcValor = "";

            if (ExtraerDatosJson("Instalar", out lcValor) && lcValor.ToUpper() == "ADDON")
            {
                string lcRutaServ = "";
                string lcRutaTerm = "";

                if (ExtraerDatosJson("Rutaservidor", out  lcRutaServ) && ExtraerDatosJson("Rutaterminal", out lcRutaTerm))
                {
                    Instalador.Clases.Params._Rutaterminal = lcRutaTerm;
                    Instalador.Clases.Params._Rutaservidor = lcRutaServ;
                    Instalador.Clases.Params._Automatic = true;
                    Instalador.Clases.Params._Modo = Clases.Functions.OpcionInstal.Addon;
                    Instalador.Clases.Params._Rutainstall = Directory.GetCurrentDirectory();

                    string lcPath_LogGestion = string.Empty;
                    ExtraerDatosJson("FileLog", out lcPath_LogGestion);

                    if (!string.IsNullOrWhiteSpace(lcPath_LogGestion))
                    {
                        if (File.Exists(lcPath_LogGestion))
                        {
                            Instalador.Clases.Params._LogFileParams = lcPath_LogGestion;
                            Instalador.Clases.Params._LogFormat = Instalador.Clases.Params.eLogFormat.Sage50;
                        }
                    }
                    // With a debugger attached, the addon source path can come from install.ini
                    // instead.
                    if (Debugger.IsAttached)
                    {
                        lcValor = Clases.Functions.LeerConfigIni("[rutacd_addon]", "", "install.ini");
                        if (!string.IsNullOrWhiteSpace(lcValor))
                        {
                            Instalador.Clases.Params._Rutainstall = lcValor;
                        }

                    }
                }
            }
            else
            {
                return false;
            }

            if (ExtraerDatosJson("Visible", out lcValor))
            {
                if (lcValor.ToUpper() == "N")
                {
                    this.Opacity = 0;
                    this.ShowInTaskbar = false;
                    Instalador.Clases.Params._AutomaticVisible = false;
                }
            }

            return true;
        }

        /// <summary>
        /// Values come back trimmed and upper-cased, so paths read through here are stored in upper
        /// case; a missing or blank key returns false with an empty string.
        /// </summary>
        private bool ExtraerDatosJson(string tcClave, out string tcValor)
        {
            tcValor = string.Empty;
            Object loObject_Resul = "";

            if (Instalador.Clases.Params._GetParamsDic(tcClave, out loObject_Resul))
            {
                if (!string.IsNullOrWhiteSpace((string)loObject_Resul))
                {
                    tcValor = ((string)loObject_Resul).Trim().ToUpper();
                    return true;
                }
            }


            return false;
        }

        /// <summary>
        /// Copies optional XML values into Params. Missing or blank columns keep the current
        /// values. grupodatos is true unless it is N. Both an SQL instance and a password switch
        /// the mode to Avanzado. tipoinstala is accepted only as 1 to 4, and idemp reloads the
        /// alliance.
        /// </summary>
        private void ExtraerDatosXml(DataTable ldtParam)
        {
            string lcValue = "";

            if (ObtenerDato(ldtParam, "licencia", out lcValue))
            {
                Instalador.Clases.Params._Licencia = lcValue;
            }

            if (ObtenerDato(ldtParam, "grupodatos", out lcValue))
            {
                Instalador.Clases.Params._EmpresaDemo = (lcValue.ToUpper().Trim() == "N") ? false : true;
            }

            if (ObtenerDato(ldtParam, "sqlinstancia", out lcValue))
            {
                Instalador.Clases.Params._SqlInstancia = lcValue;
            }

            if (ObtenerDato(ldtParam, "sqlpassword", out lcValue))
            {
                Instalador.Clases.Params._SqlPassword = lcValue;
            }

            if (!string.IsNullOrWhiteSpace(Instalador.Clases.Params._SqlInstancia) && !string.IsNullOrWhiteSpace(Instalador.Clases.Params._SqlPassword))
            {
                Instalador.Clases.Params._Modo = Instalador.Clases.Functions.OpcionInstal.Avanzado;
            }
            

            if (ObtenerDato(ldtParam, "tipoinstala", out lcValue))
            {
                if (lcValue == "1" || lcValue == "2" || lcValue == "3" || lcValue == "4")
                {
                    Instalador.Clases.Params._Sabor = lcValue;
                }
            }

            Instalador.Clases.Params._UpdateModo = ObtenerModo(ldtParam,"checkmodo", Instalador.Clases.Params._UpdateModo);
            Instalador.Clases.Params._UpdateModoDownload = ObtenerModo(ldtParam, "downloadmodo", Instalador.Clases.Params._UpdateModoDownload);
            Instalador.Clases.Params._UpdateModoInstall = ObtenerModo(ldtParam, "installmodo", Instalador.Clases.Params._UpdateModoInstall);

            Instalador.Clases.Params._UpdateCheckTime = ObtenerHora(ldtParam, "checktime", Instalador.Clases.Params._UpdateCheckTime);
            Instalador.Clases.Params._UpdateDownloadTime = ObtenerHora(ldtParam, "downloadtime", Instalador.Clases.Params._UpdateDownloadTime);
            Instalador.Clases.Params._UpdateInstallTime = ObtenerHora(ldtParam, "installtime", Instalador.Clases.Params._UpdateInstallTime);

			if (ObtenerDato(ldtParam, "idemp", out lcValue))
			{
				this.GetAlliance(lcValue);
			}

            if (ObtenerDato(ldtParam, "rutalogs", out lcValue))
            {
                Instalador.Clases.Params._RutaLogs = lcValue;
            }
		}

		/// <summary>
		/// Only "manual", trimmed and in any case, replaces the default, and the raw cell text is
		/// what gets stored; every other value keeps the default.
		/// </summary>
		private string ObtenerModo(DataTable ldtParam,string tcClave, string tcValorModo)
		{
			string lcValue = "";

			if (ObtenerDato(ldtParam, tcClave, out lcValue))
			{
				if (lcValue.ToLower().Trim() == "manual")
				{
					// permite cambiar el valor por defecto pasado por parámetro
					tcValorModo = lcValue;
				}

			}
            return tcValorModo;
		}

        /// <summary>
        /// Accepts "HH..." or "At_HH_Oclock" with HH from 00 to 23 and returns "HH:00". For example
        /// "At_07_Oclock" gives "07:00" and "15:30" gives "15:00", while "7" or "25" keep the
        /// default.
        /// </summary>
        private string ObtenerHora(DataTable ldtParam, string tcClave, string tcValorHora)
		{
			string lcHours = "00,01,02,03,04,05,06,07,08,09,10,11,12,13,14,15,16,17,18,19,20,21,22,23,";
			string lcValue = "";

			if (ObtenerDato(ldtParam, tcClave, out lcValue))
			{
				if (lcValue.StartsWith("At_") && lcValue.EndsWith("_Oclock"))
				{
					lcValue = lcValue.Substring(3, 2);
				}

				// Each hour in the list is followed by a comma, so adding "," to the first two
				// characters only matches a whole hour.
				if (lcValue.Length > 1 && lcHours.Contains(lcValue.Substring(0, 2) + ","))
				{
					tcValorHora = lcValue.Substring(0, 2) + ":00";
				}
			}

            return tcValorHora;
		}

        /// <summary>
        /// Reads only the first row; a missing column or a blank cell returns false with an empty
        /// value.
        /// </summary>
        private bool ObtenerDato(DataTable ldtParam, string tcClave, out string tcValor)
        {
            tcValor = "";

            if (ldtParam.Columns.Contains(tcClave))
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(ldtParam.Rows[0][tcClave])))
                {
                    tcValor = (Convert.ToString(ldtParam.Rows[0][tcClave]));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only %20 is decoded to a space; other percent sequences stay as they are.
        /// </summary>
        private string Validate_Spaces(string tcCadena)
        {
            string lcRetorno = string.Empty;

            if (tcCadena.Contains("%20"))
            {
                lcRetorno = tcCadena.Replace("%20", " ");
            }
            else
            {
                lcRetorno = tcCadena;
            }

            return lcRetorno;
        }

        /// <summary>
        /// First checks the licence with _CheckLicencia. Then, when an alliance company id is set
        /// and differs from the integer value of eAlianzas.Azure as text, ignoring case, asks
        /// Download._CheckLicenciaCarencia and shows its message on refusal. With a debugger
        /// attached a refusal is shown and then allowed.
        /// </summary>
        private bool ComprobarLicencia(string tcLicencia)
        {
            if (!Clases.Functions._CheckLicencia(tcLicencia))
            {
                Instalador.Clases.Functions._MessageBox(Clases.Functions._MsgError); 
                return false;
            }

            bool llContinuar = true;
            string lcError = string.Empty;

            if (Instalador.Clases.Params._AllianceInfo != null)
            {
                if (!string.IsNullOrWhiteSpace(Instalador.Clases.Params._AllianceInfo.empresa[0].idempresa))
                {
                    if (!String.Equals(Instalador.Clases.Params._AllianceInfo.empresa[0].idempresa.Trim(), Convert.ToInt32(Clases.Params.eAlianzas.Azure).ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        Clases.Download loClassDown = new Clases.Download();
                        loClassDown._MsgError = "";

                        llContinuar = loClassDown._CheckLicenciaCarencia(Instalador.Clases.Params._AllianceInfo.empresa[0].idempresa, tcLicencia);
                        lcError = loClassDown._MsgError;
                    }
                }

            }

            if (!llContinuar)
            {
                Instalador.Clases.Functions._MessageBox(lcError);

                if (Debugger.IsAttached)
                {
                    Instalador.Clases.Functions._MessageBox("(Modo debug) dejamos continuar ...");
                    return true;
                }

                return false;
            }

            return true;
        }

        #endregion

        #region INFO

        private void frmInstaladorAsistente_Load(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Only the mode control has focus placement; other controls are ignored.
        /// </summary>
        private void SituarFoco(object toControl)
        {
            if (toControl is Instalador.UserControls.InstaladorModo)
            {
                ((Instalador.UserControls.InstaladorModo)toControl)._SituarFoco();
            }
        }

		#endregion

        #region DISEÑADOR

        /// <summary>
        /// components is only disposed when it is not null; base disposal always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup that also wires the closing guard and the empty Load handler; it runs
        /// first in both constructors, before any settings are read.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this._VerRequisitos = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Name = "frmInstaladorAsistente";
            this.Text = "frmInstaladorAsistente";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInstaladorAsistente_FormClosing);
            this.Load += new System.EventHandler(this.frmInstaladorAsistente_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
	}
}
