namespace brinoria.usuario.Forms {
    using System;
    using brinoria.enumerations;
    using brinoria.ewbase.Clases;
    using brinoria.ewbase.Forms;
    using brinoria.ewbase.UserControls;
    using brinoria.usuario.Clases;
    using brinoria.usuario.UserControls;
    using System.Collections.Generic;
    using System.Linq;

    public class frmAsistenteUnificacionUsuarios : FormWizard {
		public bool _Vinculada;

        private bool _MismoPass;

        private bool _CerrarAlCargar;

        private System.ComponentModel.IContainer components;

        private UnificacionUsuarios _Negocio { get; set; }

		private string _Usuario = string.Empty;

		private string _Grupo = string.Empty;

		private eTipoAsistenteUnificacion _TipoForm = eTipoAsistenteUnificacion.AsistenteUnificacion;

		private AsistenteUnificacionBienvenida _oPagBienvenida = new AsistenteUnificacionBienvenida();

		private AsistenteUnificacionUsuarios _oPagUsuarios = new AsistenteUnificacionUsuarios();

		private AsistenteUnificacionConfiguracion _oPagConfiguracion = new AsistenteUnificacionConfiguracion();

		private AsistenteUnificacionProceso _oPagProceso = new AsistenteUnificacionProceso();

		public frmAsistenteUnificacionUsuarios() {
			InitializeComponent();
			ConstructorPrivado();
		}

		public frmAsistenteUnificacionUsuarios(string tcUsuario, string tcGrupo) {
			this._Usuario = tcUsuario;
			this._Grupo = tcGrupo;
			InitializeComponent();
			ConstructorPrivado();
		}

		public frmAsistenteUnificacionUsuarios(string tcUsuario, string tcGrupo, eTipoAsistenteUnificacion tnTipo) {
			this._Usuario = tcUsuario;
			this._Grupo = tcGrupo;
			this._TipoForm = tnTipo;
			InitializeComponent();
			ConstructorPrivado();
		}

		private void ConstructorPrivado() {
            _Pantalla = "UNI_USUARIOS";
			switch (this._TipoForm) {
				case eTipoAsistenteUnificacion.AsistenteUnificacion:
					this._Titulo = "Unificación de usuarios";
					break;
				case eTipoAsistenteUnificacion.AltaCuentaSageFromUsuario:
				case eTipoAsistenteUnificacion.AltaCuentaSageFromLogin:
					this._Titulo = "Alta de Cuenta Sage";
					break;
				default:
					this._Titulo = "Unificación de usuarios";
					break;
			}
            this._MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = true;
            this._Negocio = new UnificacionUsuarios() {
                _TipoAsistente = this._TipoForm
            };
            if (!this._Negocio.ComprobacionesPrevias()) {
				this._MessageBox(this._Negocio._Error_Message, "Unificación de usuarios de " + Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_nameproducto")), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				this._CerrarAlCargar = true;
				return;
			}

            this._Negocio._Usuario = this._Usuario;
            this._Negocio._Grupo = this._Grupo;
            this._Negocio._VinculadaCuentaSage = this._Vinculada;
            this._FindControl("ewBtFinalizar").Text = "&Ejecutar";

			PaginaPasoWizard oPasoWizard;

			oPasoWizard = new PaginaPasoWizard() {
				_NombrePagina = "pgBienvenida",
				_DescripcionPaso = "Bienvenida"
			};
			if (this._TipoForm == eTipoAsistenteUnificacion.AltaCuentaSageFromUsuario || this._TipoForm == eTipoAsistenteUnificacion.AltaCuentaSageFromLogin) {
				oPasoWizard._DescripcionLargaPaso = "Asistente para vincular Cuenta Sage a usuarios";
			} else {
				oPasoWizard._DescripcionLargaPaso = "Asistente para unificar usuarios";
			}
			oPasoWizard._ClasePagina = "brinoria.usuario.UserControls.AsistenteUnificacionBienvenida";
			oPasoWizard._Video = "";
            oPasoWizard._FinalizarEnabled = false;
			this._ListaPaginas.Add(oPasoWizard);

			oPasoWizard = new PaginaPasoWizard() {
				_NombrePagina = "pgUnificacion",
				_DescripcionPaso = "Inicio sesión"
			};
			oPasoWizard._ClasePagina = "brinoria.usuario.UserControls.AsistenteUnificacionUsuarios";
			if ((this._TipoForm == eTipoAsistenteUnificacion.AltaCuentaSageFromLogin) || this._TipoForm == eTipoAsistenteUnificacion.AltaCuentaSageFromUsuario) {
				oPasoWizard._DescripcionLargaPaso = "Vincula una Cuenta Sage al usuario y define contraseña y pregunta y respuesta para recuperarla.";
				this.Text = "Asistente de Alta de Cuenta Sage";
			} else {
				if (this.IsMenuUsuario()) {
					oPasoWizard._DescripcionLargaPaso = "Selecciona qué usuario quieres unificar, vincúlale Cuenta Sage e informa nueva contraseña, pregunta y respuesta para recuperarla";
				} else {
					oPasoWizard._DescripcionLargaPaso = "Unifica el usuario, vincúlale Cuenta Sage e informa nueva contraseña, pregunta y respuesta para recuperarla";
				}
			}
			oPasoWizard._Video = "";
			oPasoWizard._FinalizarEnabled = false;
			this._ListaPaginas.Add(oPasoWizard);

			oPasoWizard = new PaginaPasoWizard() {
				_NombrePagina = "pgConfiguracion",
				_DescripcionPaso = "Configuración usuario",
				_DescripcionLargaPaso = "Informa datos personales y función en la empresa del usuario",
				_ClasePagina = "brinoria.usuario.UserControls.AsistenteUnificacionConfiguracion",
				_Video = "",
				_FinalizarEnabled = false,
			};
			this._ListaPaginas.Add(oPasoWizard);

			oPasoWizard = new PaginaPasoWizard() {
				_NombrePagina = "pgProceso",
				_DescripcionPaso = "Proceso",
				_DescripcionLargaPaso = "Finaliza el proceso para unificar el usuario",
				_ClasePagina = "brinoria.usuario.UserControls.AsistenteUnificacionProceso",
				_Video = "",
                _FinalizarEnabled = true,
			};
			this._ListaPaginas.Add(oPasoWizard);

			this._FinalizarSinSalir = true;
			this._PermitirNavegacionPasos = false;
            this._MensajeCancelar = "";
            if (IsMenuUsuario())
            {
                this._MensajeCancelar = "Si cancelas no se unificará ningún usuario. ¿Estás seguro de que deseas cancelar?";
            }
            else
            {
                if (this._TipoForm == eTipoAsistenteUnificacion.AsistenteUnificacion)
                {
                    this._MensajeCancelar = "Si cancelas no se unificará el usuario " + this._Usuario + ". ¿Estás seguro de que deseas cancelar?";
                }
                else
                {
                    if (this._TipoForm == eTipoAsistenteUnificacion.AltaCuentaSageFromLogin || this._TipoForm == eTipoAsistenteUnificacion.AltaCuentaSageFromUsuario)
                    {
                        this._MensajeCancelar = "Si cancelas no se vinculará Cuenta Sage al usuario " + this._Usuario + ". ¿Estás seguro de que deseas cancelar?";
                    }
                }
            }
        }

		protected void _ShowMessage(string message) {
			this._MessageBox(message, "Unificación de usuarios", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
		}

		protected void _ShowMessageInfo(string message) {
			this._MessageBox(message, "Unificación de usuarios", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
		}

		protected internal override void _RevisarControles(FormWizard.eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina) {
			if (toPagina != null) {
				switch (toPagina._NombrePagina) {
					case "pgProceso":
                        if (teOrigen == eOrigenRevisarControles.SiguienteFinOk) {
                            this._Finalizar.Text = "&Finalizar";
                        }
						break;
                    case "pgUnificacion":
                        if (this._TipoForm == eTipoAsistenteUnificacion.AltaCuentaSageFromLogin) {
                            this._Anterior.Enabled = false;
                        }
                        break;
                    case "pgConfiguracion":
                        if (this._TipoForm == eTipoAsistenteUnificacion.AltaCuentaSageFromLogin && this._MismoPass)
                        {
                            this._Anterior.Enabled = false;
                        }
                        break;
					case "pgBienvenida":
						if (teOrigen == eOrigenRevisarControles.AnteriorFin) {
                            this._Negocio._Usuario = this._Usuario;
						}
						break;
				}
			}
			base._RevisarControles(teOrigen, toPagina);
		}

		protected internal override bool _SaveWizardPage(PaginaPasoWizard toPagina, System.ComponentModel.BackgroundWorker toWorker) {
			bool ok = true;
			switch (toPagina._NombrePagina) {
				case "pgBienvenida":
					DatosUsuarioUnificacion oDatosUsuario;
					if (!this.IsMenuUsuario()) {
                        if (this._Negocio.MismoPasswordUsuario(this._Usuario, false, out oDatosUsuario)) {
                            this._Negocio._DatosUsuario = oDatosUsuario;
						}
					}
					break;
				case "pgUnificacion":
					ok = this._oPagUsuarios.ComprobarValidez();
					break;
				case "pgConfiguracion":
					string sError = string.Empty;
					bool bError = false;
					if (!this._Negocio._ConfiguracionUsuario._SinCuenta) {
						if (!this._oPagConfiguracion.ComprobarTipoUsuario()) {
							bError = true;
							sError += "- Indique función en la empresa." + Environment.NewLine;
						}
					}
					if (bError) {
						this._MessageBox("Imposible avanzar al siguiente paso." + Environment.NewLine + Environment.NewLine + sError, "Unificación de usuarios", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
						ok = false;
					}
					break;
				case "pgProceso":
					break;
			}
            this._ListaPaginas[this._PaginaActiva + 1]._Cargada = false;
            this._ListaPaginas[this._PaginaActiva + 1]._ControlPagina = null;
            return ok;
		}

		protected override bool _BeforeFinalizar() {
			if (this._Finalizar.Text == "&Finalizar") {
				if (((AsistenteUnificacionProceso)this._ActivePage._ControlPagina).Ejecutar()) {
                    this._Vinculada = this._Negocio._VinculadaCuentaSage;
                    string sMensaje = "Finalizado el proceso correctamente";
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
					this._ShowMessageInfo(sMensaje);
				}
			} else {
				this._FinalizarSinSalir = false;
			}
			return base._BeforeFinalizar();
		}

		protected internal override bool _Load() {
			if (this._CerrarAlCargar) {
				this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.Close));
				return false;
			}
			bool ok = base._Load();
			if (this._TipoForm == eTipoAsistenteUnificacion.AltaCuentaSageFromLogin) {
				DatosUsuarioUnificacion oDatosUsuario;
				this._Negocio.MismoPasswordUsuario(this._Usuario, true, out oDatosUsuario);
                this._CargarPaginaInicial(this._ListaPaginas[1]);
				this._Anterior.Enabled = false;
				this._SaltarPaginaBienvenida();
			}
			return ok;
		}

		protected internal override bool _LoadWizardPage(string tcNombrePagina, object toControl) {
			bool ok = true;
			switch (tcNombrePagina) {
				case "pgBienvenida":
					ok = this.LoadPaginaBienvenida(toControl);
					break;
				case "pgUnificacion":
					ok = this.LoadPaginaUnificacion(toControl);
					break;
				case "pgConfiguracion":
                    this._MensajeCancelar = "Si cancelas no se unificará el usuario " + this._Negocio._DatosUsuario._Usuario + ". ¿Estás seguro de que deseas cancelar?";
					ok = this.LoadPaginaConfiguracion(toControl);
					break;
				case "pgProceso":
                    this._MensajeCancelar = "Si cancelas no se unificará el usuario " + this._Negocio._DatosUsuario._Usuario + ". ¿Estás seguro de que deseas cancelar?";
					ok = this.LoadPaginaProceso(toControl);
					break;
			}
			return ok;
		}

		protected internal override bool _LoadWizardPageAfter(string tcNombrePagina, object toControl) {
			bool ok = true;
			switch (tcNombrePagina) {
				case "pgUnificacion":
					break;
			}
			return ok;
		}

		private bool LoadPaginaBienvenida(object toControl) {
			if (this._Negocio == null) {
				return false;
			}
			this._oPagBienvenida = (AsistenteUnificacionBienvenida)toControl;
            this._oPagBienvenida._negocioUnificacion = this._Negocio;
			this._oPagBienvenida._TipoAsistente = this._TipoForm;
			this._oPagBienvenida._Load();
			return true;
		}

		private bool LoadPaginaUnificacion(object toControl) {
			if (this._Negocio == null) {
				return false;
			}

			this._oPagUsuarios = (AsistenteUnificacionUsuarios)toControl;
			this._oPagUsuarios._ErrorProvider = this._oErrorProvider;
            this._oPagUsuarios._negocioUnificacion = this._Negocio;
			this._oPagUsuarios.LoadIni();

			return true;
		}

		private bool LoadPaginaConfiguracion(object toControl) {
			if (this._Negocio == null) {
				return false;
			}
			this._oPagConfiguracion = (AsistenteUnificacionConfiguracion)toControl;
            this._oPagConfiguracion._negocioUnificacion = this._Negocio;
			this._oPagConfiguracion.LoadIni();
			return true;
		}

		private bool LoadPaginaProceso(object toControl) {
			if (this._Negocio == null) {
				return false;
			}
			this._oPagProceso = (AsistenteUnificacionProceso)toControl;
            this._oPagProceso._negocioUnificacion = this._Negocio;
			if (this._TipoForm == eTipoAsistenteUnificacion.AltaCuentaSageFromLogin || this._TipoForm == eTipoAsistenteUnificacion.AltaCuentaSageFromUsuario) {
				this._oPagProceso.ChangeControls(false);
			} else {
                this._oPagProceso.ChangeControls(!this._Negocio._DatosUsuario._Unico);
			}

			this._oPagProceso.Events();
			this._oPagProceso._TipoAsistente = this._TipoForm;
			return true;
		}

		private bool IsMenuUsuario() {
			return string.IsNullOrWhiteSpace(this._Usuario) && string.IsNullOrWhiteSpace(this._Grupo);
		}

		private void _SaltarPaginaUnificacion() {
			IEnumerable<PaginaPasoWizard> Paginas = from pag in this._ListaPaginas
													where pag._NombrePagina == "pgUnificacion"
													select pag;
			if (Paginas != null) {
                if (Paginas.Count() > 0) {
                    var Pagina = Paginas.First();
                    Pagina._Paso._Estado = PasoWizard.Estado.Saltar;
                    Pagina._Paso._Estado = PasoWizard.Estado.NoDisponible;
                }
			}
		}

		private void _SaltarPaginaBienvenida() {
			IEnumerable<PaginaPasoWizard> Paginas = from pag in this._ListaPaginas
													where pag._NombrePagina == "pgBienvenida"
													select pag;
			if (Paginas != null) {
                if (Paginas.Count() > 0) {
                    var Pagina = Paginas.First();
                    Pagina._Paso._Estado = PasoWizard.Estado.Pendiente;
                }
			}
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

        private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAsistenteUnificacionUsuarios";
            this.Text = "Asistente de unificación de usuarios";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
