	/*
	 * Maintains transport agency records: the agency's address, postal code, town, province,
	 * phone, country, email and web, all bound to one business object. The constructor builds the
	 * controls, turns on validation and shows validation errors in a dialog. OnLoad hides the form
	 * and creates a timer, and OnShown arms that timer, which reveals the form on its first tick
	 * after it becomes visible. _Binding connects the controls to the business object, and
	 * _BloquearControles makes them read-only according to the maintenance state. Postal-code
	 * events copy town and province into the business fields and then refresh the bound text
	 * boxes.
	 */
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing.Printing;
	using brinoria.ewbase;
	using brinoria.@global;
	using brinoria.images;
	using brinoria.reports;

	namespace brinoria.cliente.Forms
	{
		/// <summary>
		/// Maintenance window used to record and modify transport agency information.
		/// </summary>
		public class frmAgencia : brinoria.formul.Forms.FormMante
		{
			#region Declaraciones
			/// <summary>
			/// Lazily creates the Agencia business object in the base class's _ewMante slot and
			/// casts it back, so this form and the base class work on one shared instance; the
			/// constructor's event subscription is the first access.
			/// </summary>
			private Agencia _Agencia { get { if (_ewMante == null) _ewMante = new Agencia(); return (Agencia)_ewMante; } }

			/* Timer que gestiona el estado de visibilidad (Opacidad) de la ventana */
			private System.Windows.Forms.Timer _oTimerCargaPantalla;

			private System.ComponentModel.IContainer components;
			private brinoria.objetos.ewlabel lblCodpost;
			private brinoria.txtbox.UserControls.txtCodPos txtCodPos;
			private brinoria.objetos.ewtextbox txtDireccion;
			private brinoria.objetos.ewlabel lblDireccion;
			private brinoria.objetos.ewtextbox txtTelefono;
			private brinoria.objetos.ewlabel lblTelefono;
			private brinoria.objetos.ewlabel lblPais;
			private brinoria.txtbox.UserControls.txtPaises txtPaises;
			private brinoria.objetos.ewtextbox txtProvincia;
			private brinoria.objetos.ewlabel lblProvincia;
			private brinoria.objetos.ewtextbox txtPoblacion;
			private brinoria.objetos.ewlabel lblPoblacion;

			private System.Windows.Forms.OpenFileDialog openFileDialog;
			private brinoria.objetos.ewlabel ewlabel15;
			private brinoria.txtbox.UserControls.txtWeb txtWeb1;
			private brinoria.objetos.ewlabel lblWeb;
			private brinoria.txtbox.UserControls.txtEmail txtEmail;
			private brinoria.objetos.ewlabel lblEmail;
			#endregion
			#region Constructor destructor


			/**
        * Constructor por defecto
        */
			public frmAgencia()
			{
				//
				// Required for Windows Form Designer support
				//

				// Código añadido para activar la inicialización de las propiedades
				// de las casillas de entrada, botones y restricciones.
				InitializeComponent();
				_ActivateValidationDataAnnotation = true;
				// Each validation failure raised by the business object opens a modal
				// frmValidations dialog that lists the reported validations.
				_Agencia.OnErrorValidation += EventoNegocio_OnErrorValidation;
			}

			private void EventoNegocio_OnErrorValidation(object sender, EventValidation e)
			{
				formul.Forms.frmValidations frmValidations = new formul.Forms.frmValidations(e.Validations);
				frmValidations.ShowDialog();
			}

			/// <summary>
			/// Activa el temporizador que muestra la ventana.
			/// </summary>
			protected override void OnShown(EventArgs e)
			{
				base.OnShown(e);
				// The reveal timer is armed only outside the designer and when profile editing is
				// off; it relies on OnLoad having created the timer, which holds because Load
				// fires before Shown.
				if (!DesignMode && brinoria.@global.EW_GLOBAL._EdicionPerfiles == false)
				{
					_oTimerCargaPantalla.Enabled = true;
					_oTimerCargaPantalla.Interval = 1;
					_oTimerCargaPantalla.Tick += TimerCargaPantalla_Tick;
				}
			}

			/// <summary>
			/// Oculta la ventana y crea el temporizador de carga.
			/// </summary>
			/// <param name="e"></param>
			protected override void OnLoad(EventArgs e)
			{
				base.OnLoad(e);

				if (!DesignMode)
				{
					// The form starts fully transparent, and TimerCargaPantalla_Tick restores its
					// opacity once it is visible.
					this.Opacity = 0;
					_oTimerCargaPantalla = new Timer();
					_oTimerCargaPantalla.Enabled = false;
				}
			}

			#endregion
			#region Binding manual de controles
			protected override void _Binding()
			{
				base._Binding();
				// bindeo manual de propiedades para los controles
				txtDireccion.DataBindings.Clear();
				txtDireccion.DataBindings.Add("Text", _Agencia, "_Direccion");
				txtCodPos.DataBindings.Clear();
				txtCodPos.DataBindings.Add("_Codigo", _Agencia, "_CPostal");
				txtPoblacion.DataBindings.Clear();
				txtPoblacion.DataBindings.Add("Text", _Agencia, "_Poblacion");
				// Lengths come from the business object's field metadata, so the box accepts no
				// more than that field allows; Direccion keeps the designer's fixed limit of 30.
				txtPoblacion.MaxLength = _Agencia._GetMaxLength("_POBLACION");
				txtProvincia.DataBindings.Clear();
				txtProvincia.DataBindings.Add("Text", _Agencia, "_Provincia");
				txtProvincia.MaxLength = _Agencia._GetMaxLength("_PROVINCIA");
				txtTelefono.DataBindings.Clear();
				txtTelefono.DataBindings.Add("Text", _Agencia, "_Telefono");
				txtTelefono.MaxLength = _Agencia._GetMaxLength("_TELEFON");
				txtPaises.DataBindings.Clear();
				txtPaises.DataBindings.Add("_Codigo", _Agencia, "_Pais");
				// Email and web controls are bound through the base helper rather than
				// DataBindings.Add, passing the control property _Web and the business member to
				// bind it to.
				BindearControlPropiedadMante(txtEmail, "_Web", "_Email");
				BindearControlPropiedadMante(txtWeb1, "_Web", "_Http");
			}
			#endregion
			#region Métodos

			protected override void _BloquearControles()
			{
				base._BloquearControles();

				/* Casos particulares que hay que modificar según cada caso */
				bool bloquearControles = false;
				// Any state other than the four listed falls to default and leaves the fields
				// editable; for example MostrandoRegistro makes all eight read-only, while
				// EntrandoNuevo unlocks them.
				switch (_ewMante._Estado)
				{
					case brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:
					case brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
						bloquearControles = true;
						break;

					case brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:
					case brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
						bloquearControles = false;
						break;

					default:
						break;
				}

				this.txtDireccion.ReadOnly = bloquearControles;
				this.txtCodPos._ReadOnly = bloquearControles;
				this.txtPoblacion.ReadOnly = bloquearControles;
				this.txtProvincia.ReadOnly = bloquearControles;
				this.txtTelefono.ReadOnly = bloquearControles;
				this.txtPaises._ReadOnly = bloquearControles;
				this.txtEmail._ReadOnly = bloquearControles;
				this.txtWeb1._ReadOnly = bloquearControles;
			}

			#endregion
			#region Timers
			/*
        * Función que gestiona la aparición de la ventana.
       */
			private void TimerCargaPantalla_Tick(Object sender, EventArgs e)
			{
				// Ticks do nothing until the form is visible; the first visible tick disables the
				// timer, so the reveal runs once.
				if (this.Visible)
				{
					Timer _auxTimer = (Timer)sender;
					_auxTimer.Enabled = false;

					// WinForms clamps Opacity values above 1.0, so this makes the form fully
					// opaque.
					Opacity = 100;

					this.BringToFront();
				}
			}
			#endregion
			/// <summary>
			/// After the postal-code browser closes with acceptance, copies the code, town and
			/// province from the selected entry; town and province are written to both the control
			/// and the business field only when their boxes are visible.
			/// </summary>
			private void TxtCodPos__Browser_Click_After(bool tlAceptar)
			{
				if (tlAceptar)
				{
					txtCodPos._Codigo = txtCodPos._CodigosDiccionario["CODIGO"].ToString();
					if (txtPoblacion.Visible)
					{
						txtPoblacion.Text = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
						_ewMante._Campo("POBLACION", txtPoblacion.Text);
					}
					if (txtProvincia.Visible)
					{
						txtProvincia.Text = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
						_ewMante._Campo("PROVINCIA", txtProvincia.Text);
					}
				}
			}
			private void TxtCodPos__Codigo_Cambiado()
			{
				// Returns early while a record is shown or a code is awaited, so moving between
				// records never rewrites town and province; in any other state the code is looked
				// up.
				if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
				{
					return;
				}
				// Looks up the postal code with the fixed second key "00000"; if no record exists,
				// town and province keep whatever was typed.
				CPostal _objcpostal = new CPostal(txtCodPos._Codigo, "00000");
				_objcpostal._Load();
				if (_objcpostal._Existe_Registro())
				{
					_ewMante._Campo("POBLACION", _objcpostal._Poblacion);
					_ewMante._Campo("PROVINCIA", _objcpostal._Provincia);
					// Writes through _Campo bypass data binding, so the bound controls are re-read
					// to display the new values.
					ActualizarControlVisualConValorDeNegocio(txtPoblacion);
					ActualizarControlVisualConValorDeNegocio(txtProvincia);
				}
			}
			/// <summary>
			/// Works like the code-change handler, but takes town and province from the control's
			/// dictionary and trims their trailing spaces.
			/// </summary>
			private void TxtCodPos__CodigoDiccionario_Establecido()
			{
				if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
				{
					return;
				}
				_ewMante._Campo("POBLACION", txtCodPos._CodigosDiccionario["POBLACION"].ToString().TrimEnd());
				_ewMante._Campo("PROVINCIA", txtCodPos._CodigosDiccionario["PROVINCIA"].ToString().TrimEnd());
				ActualizarControlVisualConValorDeNegocio(txtPoblacion);
				ActualizarControlVisualConValorDeNegocio(txtProvincia);
			}
			/// <summary>
			/// Updates a visual control from the business level values
			/// </summary>
			/// <param name="toControl">Control to be updated</param>
			private void ActualizarControlVisualConValorDeNegocio(Control toControl)
			{
				// Only the first binding is re-read, and a control with no bindings is left
				// unchanged.
				if (toControl.DataBindings.Count > 0)
				{
					toControl.DataBindings[0].ReadValue();
				}
			}
			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				// Child components are released only on an explicit Dispose, not during
				// finalization.
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}

			#region Windows Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.cliente.Forms.frmAgencia));
				this.txtDireccion = new brinoria.objetos.ewtextbox();
				this.lblDireccion = new brinoria.objetos.ewlabel();
				this.txtCodPos = new brinoria.txtbox.UserControls.txtCodPos();
				this.lblCodpost = new brinoria.objetos.ewlabel();
				this.txtPoblacion = new brinoria.objetos.ewtextbox();
				this.lblPoblacion = new brinoria.objetos.ewlabel();
				this.txtProvincia = new brinoria.objetos.ewtextbox();
				this.lblProvincia = new brinoria.objetos.ewlabel();
				this.txtPaises = new brinoria.txtbox.UserControls.txtPaises();
				this.lblPais = new brinoria.objetos.ewlabel();
				this.txtTelefono = new brinoria.objetos.ewtextbox();
				this.lblTelefono = new brinoria.objetos.ewlabel();
				this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
				this.ewlabel15 = new brinoria.objetos.ewlabel();
				this.lblEmail = new brinoria.objetos.ewlabel();
				this.txtEmail = new brinoria.txtbox.UserControls.txtEmail();
				this.lblWeb = new brinoria.objetos.ewlabel();
				this.txtWeb1 = new brinoria.txtbox.UserControls.txtWeb();
				this.ewtcCodigoNombre.SuspendLayout();
				this.tabPageCodigoNombre.SuspendLayout();
				this.ewtcPaginas.SuspendLayout();
				this.tpGeneral.SuspendLayout();
				this._oToolStripContainer.SuspendLayout();
				this.ewPanelTituloLineaDetalles.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
				this.SuspendLayout();
				// 
				// _btBrowser
				// 
				this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
				this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
				this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
				this._btBrowser.FlatAppearance.BorderSize = 0;
				// 
				// ewtextboxNombre
				// 
				this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
				this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
				this.ewtextboxNombre.Size = new System.Drawing.Size(583, 24);
				// 
				// ewtextboxCodigo
				// 
				this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
				this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
				// 
				// ewtcCodigoNombre
				// 
				this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
				this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
				this.ewtcCodigoNombre.Size = new System.Drawing.Size(725, 120);
				this.ewtcCodigoNombre.TabIndex = 0;
				// 
				// tabPageCodigoNombre
				// 
				this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
				this.tabPageCodigoNombre.Size = new System.Drawing.Size(717, 88);
				// 
				// ewtcPaginas
				// 
				this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
				this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
				this.ewtcPaginas.Size = new System.Drawing.Size(725, 319);
				// 
				// tpGeneral
				// 
				this.tpGeneral.Controls.Add(this.txtWeb1);
				this.tpGeneral.Controls.Add(this.lblWeb);
				this.tpGeneral.Controls.Add(this.txtEmail);
				this.tpGeneral.Controls.Add(this.lblEmail);
				this.tpGeneral.Controls.Add(this.txtTelefono);
				this.tpGeneral.Controls.Add(this.lblTelefono);
				this.tpGeneral.Controls.Add(this.lblPais);
				this.tpGeneral.Controls.Add(this.txtPaises);
				this.tpGeneral.Controls.Add(this.lblProvincia);
				this.tpGeneral.Controls.Add(this.lblPoblacion);
				this.tpGeneral.Controls.Add(this.lblCodpost);
				this.tpGeneral.Controls.Add(this.txtCodPos);
				this.tpGeneral.Controls.Add(this.txtDireccion);
				this.tpGeneral.Controls.Add(this.lblDireccion);
				this.tpGeneral.Controls.Add(this.txtProvincia);
				this.tpGeneral.Controls.Add(this.txtPoblacion);
				this.tpGeneral.Size = new System.Drawing.Size(717, 287);
				this.tpGeneral.Text = "General";
				// 
				// _oToolStripContainer
				// 
				// 
				// _oToolStripContainer.ContentPanel
				// 
				this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(725, 491);
				this._oToolStripContainer.Size = new System.Drawing.Size(725, 491);
				this._oToolStripContainer.TopToolStripPanelVisible = true;
				// 
				// ewPanelTituloLineaDetalles
				// 
				this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(711, 22);
				this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
				this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
				this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(711, 22);
				// 
				// ewLinea1
				// 
				this.ewLinea1.Size = new System.Drawing.Size(1165, 1);
				this.ewLinea1.TabIndex = 0;
				// 
				// txtDireccion
				// 
				this.txtDireccion._CanChangeStyle = false;
				this.txtDireccion._ErrorValidation = false;
				this.txtDireccion._NoMostrarTecladoTactil = false;
				this.txtDireccion._PasswordChar = '\0';
				this.txtDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
				this.txtDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
				this.txtDireccion._SoloNumeros = false;
				this.txtDireccion._Tactil_Teclat_Numeric = false;
				this.txtDireccion._Tooltip = "";
				this.txtDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.txtDireccion.Location = new System.Drawing.Point(93, 20);
				this.txtDireccion.MaxLength = 30;
				this.txtDireccion.Name = "txtDireccion";
				this.txtDireccion.Size = new System.Drawing.Size(589, 24);
				this.txtDireccion.TabIndex = 1;
				// 
				// lblDireccion
				// 
				this.lblDireccion.AutoSize = true;
				this.lblDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.lblDireccion.Location = new System.Drawing.Point(8, 23);
				this.lblDireccion.Name = "lblDireccion";
				this.lblDireccion.Size = new System.Drawing.Size(65, 17);
				this.lblDireccion.TabIndex = 0;
				this.lblDireccion.Text = "Dirección:";
				// 
				// txtCodPos
				// 
				this.txtCodPos._Alto_Despleg_Combo = 106;
				this.txtCodPos._Ancho_Despleg_Combo = 197;
				this.txtCodPos._AnchoCombo = 0;
				this.txtCodPos._Autoload_Mante_FirstValue = false;
				this.txtCodPos._Browser_Campo_Predet = "poblacion";
				this.txtCodPos._Browser_Campos = "codigo,linea,poblacion,provincia";
				this.txtCodPos._Browser_Clave = "codigo,linea,poblacion,provincia";
				this.txtCodPos._Browser_Tabla = "codpos";
				this.txtCodPos._Browser_Titulo = "Listado de códigos postales";
				this.txtCodPos._Browser_Titulos_Campos = "Código, Línea, Población, Provincia";
				this.txtCodPos._CaracterAncho = ' ';
				this.txtCodPos._Clave = "codigo";
				this.txtCodPos._CodigosDiccionarioBrowser = false;
				this.txtCodPos._Concepto = "poblacion";
				this.txtCodPos._Consultar_Usuario_Seleccion_Multiple = true;
				this.txtCodPos._CrearManteSiCodigoNoExiste = true;
				this.txtCodPos._Database = "gestion";
				this.txtCodPos._Esconder_Label = true;
				this.txtCodPos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.txtCodPos._Len = 10;
				this.txtCodPos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPos._ListaTodosCodigos")));
				this.txtCodPos._Mante = "codpos";
				this.txtCodPos._Mensaje_No_Existe = "El código postal no existe";
				this.txtCodPos._Mostrar_Mensaje = true;
				this.txtCodPos._Nombre = "poblacion";
				this.txtCodPos._PermitirFiltradoAutomaticoTextoParcial = true;
				this.txtCodPos._Tabla = "codpos";
				this.txtCodPos._TextBoxFixedWidth = 0;
				this.txtCodPos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
				this.txtCodPos._Valor_Vacio = true;
				this.txtCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.txtCodPos.Location = new System.Drawing.Point(92, 55);
				this.txtCodPos.Margin = new System.Windows.Forms.Padding(2);
				this.txtCodPos.Name = "txtCodPos";
				this.txtCodPos.Size = new System.Drawing.Size(204, 25);
				this.txtCodPos.TabIndex = 3;
				this.txtCodPos._Browser_Click_After += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_After(this.TxtCodPos__Browser_Click_After);
				this.txtCodPos._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtCodPos__Codigo_Cambiado);
				this.txtCodPos._CodigoDiccionario_Establecido += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(this.TxtCodPos__CodigoDiccionario_Establecido);
				// 
				// lblCodpost
				// 
				this.lblCodpost.AutoSize = true;
				this.lblCodpost.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.lblCodpost.Location = new System.Drawing.Point(8, 58);
				this.lblCodpost.Name = "lblCodpost";
				this.lblCodpost.Size = new System.Drawing.Size(61, 17);
				this.lblCodpost.TabIndex = 2;
				this.lblCodpost.Text = "C. Postal:";
				// 
				// txtPoblacion
				// 
				this.txtPoblacion._CanChangeStyle = false;
				this.txtPoblacion._ErrorValidation = false;
				this.txtPoblacion._NoMostrarTecladoTactil = false;
				this.txtPoblacion._PasswordChar = '\0';
				this.txtPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
				this.txtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
				this.txtPoblacion._SoloNumeros = false;
				this.txtPoblacion._Tactil_Teclat_Numeric = false;
				this.txtPoblacion._Tooltip = "";
				this.txtPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.txtPoblacion.Location = new System.Drawing.Point(396, 56);
				this.txtPoblacion.Name = "txtPoblacion";
				this.txtPoblacion.Size = new System.Drawing.Size(286, 24);
				this.txtPoblacion.TabIndex = 5;
				// 
				// lblPoblacion
				// 
				this.lblPoblacion.AutoSize = true;
				this.lblPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.lblPoblacion.Location = new System.Drawing.Point(322, 59);
				this.lblPoblacion.Name = "lblPoblacion";
				this.lblPoblacion.Size = new System.Drawing.Size(68, 17);
				this.lblPoblacion.TabIndex = 4;
				this.lblPoblacion.Text = "Población:";
				// 
				// txtProvincia
				// 
				this.txtProvincia._CanChangeStyle = false;
				this.txtProvincia._ErrorValidation = false;
				this.txtProvincia._NoMostrarTecladoTactil = false;
				this.txtProvincia._PasswordChar = '\0';
				this.txtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
				this.txtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
				this.txtProvincia._SoloNumeros = false;
				this.txtProvincia._Tactil_Teclat_Numeric = false;
				this.txtProvincia._Tooltip = "";
				this.txtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.txtProvincia.Location = new System.Drawing.Point(92, 90);
				this.txtProvincia.Name = "txtProvincia";
				this.txtProvincia.Size = new System.Drawing.Size(204, 24);
				this.txtProvincia.TabIndex = 7;
				// 
				// lblProvincia
				// 
				this.lblProvincia.AutoSize = true;
				this.lblProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.lblProvincia.Location = new System.Drawing.Point(8, 93);
				this.lblProvincia.Name = "lblProvincia";
				this.lblProvincia.Size = new System.Drawing.Size(63, 17);
				this.lblProvincia.TabIndex = 6;
				this.lblProvincia.Text = "Provincia:";
				// 
				// txtPaises
				// 
				this.txtPaises._Alto_Despleg_Combo = 106;
				this.txtPaises._Ancho_Despleg_Combo = 197;
				this.txtPaises._AnchoCombo = 0;
				this.txtPaises._Autoload_Mante_FirstValue = false;
				this.txtPaises._Browser_Campo_Predet = "NOMBRE";
				this.txtPaises._Browser_Campos = "CODIGO,NOMBRE";
				this.txtPaises._Browser_Clave = "CODIGO";
				this.txtPaises._Browser_Database = "COMUNES";
				this.txtPaises._Browser_Tabla = "PAISES";
				this.txtPaises._Browser_Titulo = "Listado de paises";
				this.txtPaises._Browser_Titulos_Campos = "Código,Nombre";
				this.txtPaises._CaracterAncho = ' ';
				this.txtPaises._Clave = "CODIGO";
				this.txtPaises._Consultar_Usuario_Seleccion_Multiple = true;
				this.txtPaises._CrearManteSiCodigoNoExiste = true;
				this.txtPaises._Database = "COMUNES";
				this.txtPaises._Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.txtPaises._Len = 3;
				this.txtPaises._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPaises._ListaTodosCodigos")));
				this.txtPaises._Mante = "PAISES";
				this.txtPaises._Mensaje_No_Existe = "El código de país no existe";
				this.txtPaises._Mostrar_Mensaje = true;
				this.txtPaises._Nombre = "NOMBRE";
				this.txtPaises._PermitirFiltradoAutomaticoTextoParcial = true;
				this.txtPaises._Relleno = '0';
				this.txtPaises._Tabla = "PAISES";
				this.txtPaises._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
				this.txtPaises._Valor_Vacio = true;
				this.txtPaises.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.txtPaises.Location = new System.Drawing.Point(92, 125);
				this.txtPaises.Margin = new System.Windows.Forms.Padding(2);
				this.txtPaises.Name = "txtPaises";
				this.txtPaises.Size = new System.Drawing.Size(590, 25);
				this.txtPaises.TabIndex = 11;
				// 
				// lblPais
				// 
				this.lblPais.AutoSize = true;
				this.lblPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.lblPais.Location = new System.Drawing.Point(8, 125);
				this.lblPais.Name = "lblPais";
				this.lblPais.Size = new System.Drawing.Size(34, 17);
				this.lblPais.TabIndex = 10;
				this.lblPais.Text = "País:";
				// 
				// txtTelefono
				// 
				this.txtTelefono._CanChangeStyle = false;
				this.txtTelefono._ErrorValidation = false;
				this.txtTelefono._NoMostrarTecladoTactil = false;
				this.txtTelefono._PasswordChar = '\0';
				this.txtTelefono._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
				this.txtTelefono._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
				this.txtTelefono._SoloNumeros = false;
				this.txtTelefono._Tactil_Teclat_Numeric = false;
				this.txtTelefono._Tooltip = "";
				this.txtTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.txtTelefono.Location = new System.Drawing.Point(396, 90);
				this.txtTelefono.Name = "txtTelefono";
				this.txtTelefono.Size = new System.Drawing.Size(166, 24);
				this.txtTelefono.TabIndex = 9;
				// 
				// lblTelefono
				// 
				this.lblTelefono.AutoSize = true;
				this.lblTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.lblTelefono.Location = new System.Drawing.Point(322, 93);
				this.lblTelefono.Name = "lblTelefono";
				this.lblTelefono.Size = new System.Drawing.Size(61, 17);
				this.lblTelefono.TabIndex = 8;
				this.lblTelefono.Text = "Teléfono:";
				// 
				// openFileDialog
				// 
				this.openFileDialog.Title = "Seleccione ";
				// 
				// ewlabel15
				// 
				this.ewlabel15.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.ewlabel15.Location = new System.Drawing.Point(0, 0);
				this.ewlabel15.Name = "ewlabel15";
				this.ewlabel15.Size = new System.Drawing.Size(100, 23);
				this.ewlabel15.TabIndex = 0;
				// 
				// lblEmail
				// 
				this.lblEmail.AutoSize = true;
				this.lblEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.lblEmail.Location = new System.Drawing.Point(8, 166);
				this.lblEmail.Name = "lblEmail";
				this.lblEmail.Size = new System.Drawing.Size(42, 17);
				this.lblEmail.TabIndex = 12;
				this.lblEmail.Text = "Email:";
				// 
				// txtEmail
				// 
				this.txtEmail._Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.txtEmail._ForzarEnviarActivado = false;
				this.txtEmail._MaxLength = 32767;
				this.txtEmail._Web = "";
				this.txtEmail.Location = new System.Drawing.Point(92, 166);
				this.txtEmail.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
				this.txtEmail.Name = "txtEmail";
				this.txtEmail.Size = new System.Drawing.Size(600, 25);
				this.txtEmail.TabIndex = 13;
				// 
				// lblWeb
				// 
				this.lblWeb.AutoSize = true;
				this.lblWeb.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.lblWeb.Location = new System.Drawing.Point(6, 207);
				this.lblWeb.Name = "lblWeb";
				this.lblWeb.Size = new System.Drawing.Size(80, 17);
				this.lblWeb.TabIndex = 14;
				this.lblWeb.Text = "Página Web:";
				// 
				// txtWeb1
				// 
				this.txtWeb1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.txtWeb1._MaxLength = 32767;
				this.txtWeb1._Web = "";
				this.txtWeb1.Location = new System.Drawing.Point(92, 205);
				this.txtWeb1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
				this.txtWeb1.Name = "txtWeb1";
				this.txtWeb1.Size = new System.Drawing.Size(597, 25);
				this.txtWeb1.TabIndex = 15;
				// 
				// frmAgencia
				// 
				this._Pantalla = "VENDEDOR";
				this._TituloCabecera = "Agencias de transporte";
				this._TituloMenu = "Agencias";
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.ClientSize = new System.Drawing.Size(725, 524);
				this.Name = "frmAgencia";
				this.Text = "Mantenimiento de agencias de transporte";
				this.Controls.SetChildIndex(this._oToolStripContainer, 0);
				this.ewtcCodigoNombre.ResumeLayout(false);
				this.tabPageCodigoNombre.ResumeLayout(false);
				this.tabPageCodigoNombre.PerformLayout();
				this.ewtcPaginas.ResumeLayout(false);
				this.tpGeneral.ResumeLayout(false);
				this.tpGeneral.PerformLayout();
				this._oToolStripContainer.ResumeLayout(false);
				this._oToolStripContainer.PerformLayout();
				this.ewPanelTituloLineaDetalles.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
				this.ResumeLayout(false);

			}
			#endregion
		}
	}
