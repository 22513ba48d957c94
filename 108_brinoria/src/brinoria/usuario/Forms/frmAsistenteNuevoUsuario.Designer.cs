namespace brinoria.usuario.Forms {
    using System;
    using brinoria.ewbase.Clases;
    using brinoria.ewbase.Forms;
    using brinoria.enumerations;
    using brinoria.ewbase.UserControls;
    using brinoria.ewbase;
    using brinoria.usuario.Clases;
    using brinoria.usuario.UserControls;
    using brinoria.@global;
    using brinoria.usuario.interficies;

    public class frmAsistenteNuevoUsuario : FormWizard {
		private NuevoUsuarioBU _oNegocio;

        private INuevoUsuarioUC _oPagInicioSesion;

        private INuevoUsuarioUC _oPagConfig;

        private System.ComponentModel.IContainer components;

        private bool _CerrarAlCargar;

        private string _Usuario {
            get {
                return this._Negocio.Codigo;
            }
            set {
                this._Negocio.Codigo = value;
            }
        }
        
        private NuevoUsuarioBU _Negocio {
            get {
                if (this._oNegocio == null) {
                    this._oNegocio = new NuevoUsuarioBU();
                }
                return this._oNegocio;
            }
            set {
                this._oNegocio = value;
            }
        }

        public Boolean ProcesoCompletadoCorrectamente { get; set; }

		private AsistenteNuevoUsuarioBienvenidaUC _oPagBienvenida = new AsistenteNuevoUsuarioBienvenidaUC();

		private AsistenteNuevoUsuarioProcesoUC _oPagProceso = new AsistenteNuevoUsuarioProcesoUC();

		public frmAsistenteNuevoUsuario() {
			InitializeComponent();
            _Pantalla = "WZRD_NEW_USER";
            _Titulo = "Asistente de Alta de usuario";
			ConstructorPrivado();
		}

		private void ConstructorPrivado() {
            if (!_Negocio.ComprobacionesPrevias(_ShowMessage)) {
                _CerrarAlCargar = true;
                return;
            }

            DefinirPasosAsistente();
		}

		public frmAsistenteNuevoUsuario(string usuario) {
			InitializeComponent();
            _Pantalla = "WZRD_NEW_USER";
            _Titulo = "Asistente de Alta de usuario";
			this._Usuario = usuario;
			ConstructorPrivado();
		}

        protected override void OnLoad(EventArgs e) {
            if (_CerrarAlCargar) {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(Close));
                return;
            }
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            if (this.Text.Contains("(Baja suscripción)")) { 
                this._MostrarSufijo = false;
                this.Text = this.Text.Replace("(Baja suscripción)", "");
            }
        }


        protected internal override bool _LoadWizardPage(string tcNombrePagina, object toControl) {
			bool ok = true;
			switch (tcNombrePagina) {
				case "pgBienvenida":
					ok = this.LoadPaginaBienvenida(toControl);
					break;
                case "pgIniSesion":
                    ok = this.LoadPaginaInicioSesion(toControl);
                    break;
				case "pgConfig":
                    ok = this.LoadPaginaConfiguracion(toControl);
					break;
				case "pgProceso":
					ok = this.LoadPaginaProceso(toControl);
					break;
			}
			return ok;
		}

		private void DefinirPasosAsistente() {
			PaginaPasoWizard oPasoWizard;

            string sMensaje = "";

            if (this._Negocio._PrimeraEjecucion)
            {
                sMensaje = "Asistente para dar de alta el primer usuario en Sage 50";
            }
            else
            { 
                sMensaje= "Asistente para dar de alta un usuario nuevo en Sage 50";
            }

            oPasoWizard = new PaginaPasoWizard() {
				_NombrePagina = "pgBienvenida",
				_DescripcionPaso = "Bienvenida",
                _DescripcionLargaPaso = sMensaje,
				_ControlPagina = this._oPagBienvenida,
				_ClasePagina = "brinoria.usuario.UserControls.AsistenteNuevoUsuarioBienvenidaUC",
				_Video = "",
                _FinalizarEnabled = false,
			};
			this._ListaPaginas.Add(oPasoWizard);

            if (this._Negocio._PrimeraEjecucion)
            {
                LICENCIAS._ComprobarLicenciaActual();

                this._oPagInicioSesion = new AsistenteNuevoUsuarioInicioAltaUC();
                ((AsistenteNuevoUsuarioInicioAltaUC)this._oPagInicioSesion)._ErrorProvider = this._oErrorProvider;
                oPasoWizard = new PaginaPasoWizard()
                {
                    _NombrePagina = "pgIniSesion",
                    _DescripcionPaso = "Inicio sesión",
                    _DescripcionLargaPaso = "Indica los datos necesarios para el inicio de sesión",
                    _ControlPagina = this._oPagInicioSesion,
                    _ClasePagina = "brinoria.usuario.UserControls.AsistenteNuevoUsuarioInicioAltaUC",
                    _Video = ""
                };

                this._ListaPaginas.Add(oPasoWizard);

                this._oPagConfig = new AsistenteNuevoUsuarioConfiguracionAltaUC();
                ((AsistenteNuevoUsuarioConfiguracionAltaUC)this._oPagConfig)._ErrorProvider = this._oErrorProvider;
                oPasoWizard = new PaginaPasoWizard()
                {
                    _NombrePagina = "pgConfig",
                    _DescripcionPaso = "Configuración usuario",
                    _DescripcionLargaPaso = "Indica algunos datos sobre el usuario",
                    _ControlPagina = this._oPagConfig,
                    _ClasePagina = "brinoria.usuario.UserControls.AsistenteNuevoUsuarioConfiguracionAltaUC",
                    _Video = ""
                };

                this._ListaPaginas.Add(oPasoWizard);
            }//End If
            else
            {
                this._oPagInicioSesion = new AsistenteNuevoUsuarioConfiguracionNuevoPaso1UC();
                ((AsistenteNuevoUsuarioConfiguracionNuevoPaso1UC)this._oPagInicioSesion)._ErrorProvider = this._oErrorProvider;
                oPasoWizard = new PaginaPasoWizard()
                {
                    _NombrePagina = "pgIniSesion",
                    _DescripcionPaso = "Inicio sesión",
                    _DescripcionLargaPaso = "Indica los datos necesarios para el inicio de sesión",
                    _ControlPagina = this._oPagInicioSesion,
                    _ClasePagina = "brinoria.usuario.UserControls.AsistenteNuevoUsuarioConfiguracionNuevoPaso1UC",
                    _Video = ""
                };

                this._ListaPaginas.Add(oPasoWizard);

                this._oPagConfig = new AsistenteNuevoUsuarioConfiguracionNuevoUC();
                ((AsistenteNuevoUsuarioConfiguracionNuevoUC)this._oPagConfig)._ErrorProvider = this._oErrorProvider;
                oPasoWizard = new PaginaPasoWizard()
                {
                    _NombrePagina = "pgConfig",
                    _DescripcionPaso = "Configuración usuario",
                    _DescripcionLargaPaso = "Indica algunos datos sobre el usuario",
                    _ControlPagina = this._oPagConfig,
                    _ClasePagina = "brinoria.usuario.UserControls.AsistenteNuevoUsuarioConfiguracionNuevoUC",
                    _Video = ""
                };

                this._ListaPaginas.Add(oPasoWizard);
            }//Fin else

			oPasoWizard = new PaginaPasoWizard() {
				_NombrePagina = "pgProceso",
				_DescripcionPaso = "Proceso",
				_DescripcionLargaPaso = "Finaliza el proceso para unificar el usuario",
				_ControlPagina = this._oPagProceso,
				_ClasePagina = "brinoria.usuario.UserControls.AsistenteNuevoUsuarioProcesoUC",
				_Video = "",
                _FinalizarEnabled = true,
			};
			this._ListaPaginas.Add(oPasoWizard);

			this._FinalizarSinSalir = true;
			this._PermitirNavegacionPasos = false;
			this._MensajeCancelar = "Si cancelas no se dará de alta el usuario. ¿Estás seguro de que deseas cancelar?";
		}

		private bool LoadPaginaInicioSesion(object toControl) {
            if (this._Negocio == null)
            {
                return false;
            }
            
            this._oPagInicioSesion = (INuevoUsuarioUC)toControl;
            this._oPagInicioSesion._Negocio = this._Negocio;
            this._oPagInicioSesion._Load();
            return true;
		}
        private bool LoadPaginaConfiguracion(object toControl) {
            if (this._Negocio == null) {
				return false;
			}

            this._oPagConfig = (INuevoUsuarioUC)toControl;
            this._oPagConfig._Negocio = this._Negocio;
            this._oPagConfig._Load();
			return true;
		}

		private bool LoadPaginaBienvenida(object toControl) {
			if (this._Negocio == null) {
				return false;
			}

            this._oPagBienvenida = (AsistenteNuevoUsuarioBienvenidaUC)toControl;
            this._oPagBienvenida._Negocio = this._Negocio;
            this._oPagBienvenida._Load();
			return true;
		}

		private bool LoadPaginaProceso(object toControl) {
			if (this._Negocio == null) {
				return false;
			}

			this._oPagProceso = (AsistenteNuevoUsuarioProcesoUC)toControl;
			this._oPagProceso._Negocio = this._Negocio;
			this._oPagProceso._Load();
			return true;
		}

        protected internal override bool _SaveWizardPage(PaginaPasoWizard toPagina, System.ComponentModel.BackgroundWorker toWorker) {
			bool ok = true;
			switch (toPagina._NombrePagina) {
				case "pgIniSesion":
                    ok = this._oPagInicioSesion._IsValid(_ShowMessage);
					break;
                case "pgConfig":
                    ok = this._oPagConfig._IsValid(_ShowMessage);
					break;
				case "pgBienvenida":
					break;
				case "pgProceso":
					break;
			}
			return ok;
		}

		protected override bool _BeforeFinalizar() {
			if (this._Finalizar.Text == "&Finalizar") {
                ProcesoCompletadoCorrectamente = false;
                if (((AsistenteNuevoUsuarioProcesoUC)this._ActivePage._ControlPagina).Ejecutar(_ShowMessage)) {
                    
                    this._Finalizar.Visible = false;
                    this._Finalizar.Enabled = false;
                    this._Anterior.Visible = false;
                    this._Anterior.Enabled = false;
                    this._Siguiente.Visible = false;
                    this._Siguiente.Enabled = false;
                    this._Cancelar.Visible = false;
                    this._Cancelar.Enabled = false;
                    this._Salir.Visible = true;
                    this._Salir.Enabled = true;

                    _ShowInfoMessage("Finalizado el proceso correctamente");
						ProcesoCompletadoCorrectamente = true;
					}
			} else {
				this._FinalizarSinSalir = false;
			}
			return base._BeforeFinalizar();
		}

		protected internal override bool _CancelWizard(System.ComponentModel.BackgroundWorker toWorker) {
			toWorker.WorkerSupportsCancellation = true;
			toWorker.CancelAsync();
			return this._Negocio.Cancelar();
		}

		protected void _ShowMessage(string message) {
            this._MessageBox(message, "Asistente de alta de usuario de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
		}

        protected void _ShowInfoMessage(string message)
        {
            this._MessageBox(message, "Asistente de alta de usuario de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }

        protected override void OnClosed(EventArgs e) {
			base.OnClosed(e);
			this.Dispose(!this.IsDisposed);
		}

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e) {
			base.OnFormClosing(e);
			if (!e.Cancel) {
				this.Dispose(!this.IsDisposed);
			}
		}

        private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 781);
            this.Name = "frmAsistenteNuevoUsuario";
            this.Text = "frmAsistenteNuevousuario";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
