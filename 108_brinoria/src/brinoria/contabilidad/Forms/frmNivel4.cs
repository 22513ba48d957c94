/*
 * Edits a fourth-level accounting account on top of the FormMante base, binding its situation
 * account, double-nature situation account, description and two concept codes to the record in
 * _ewMante. _Binding sets _llLoading so the code-change handlers skip validation while values
 * load. OnLoad hides the situation account in standalone mode. OnShown decides whether concepts
 * apply, and RevisarConcepto does nothing until OnShown has set _lUsarConceptos.
 */
using brinoria.enumerations;
using brinoria.txtbox;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace brinoria.contabilidad.Forms
{
	public class frmNivel4 : brinoria.formul.Forms.FormMante
	{
		/// <summary>
		/// True only inside _Binding, so that loading a record does not trigger the validation
		/// messages in the _Codigo_Cambiado handlers.
		/// </summary>
		private bool _llLoading;
		/// <summary>
		/// Set in OnShown and false before then, so any RevisarConcepto call made earlier leaves
		/// the concept controls unchanged.
		/// </summary>
		private bool _lUsarConceptos;

		private objetos.ewToolTip _oTooltip;

		/// <summary>
		/// These three flags are read once, when the form is constructed, from the global module
		/// and variable settings.
		/// </summary>
		private bool _lAmortiza = global.EW_GLOBAL._ModuloActivo("AMORTIZA");
		private bool _lProrrata = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
		private bool _lEOS = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_eos"));
		private IContainer components;

		private objetos.ewlabel ewLabelCtaSituacion;
		private txtbox.UserControls.txtCuentaSituacion txtCuenta;
		private objetos.ewtextbox txtDescripcion;
		private objetos.ewlabel lblConcepto;
		private txtbox.UserControls.txtConceptoGastoIngreso txtConcepto;
		private txtbox.UserControls.txtConceptoIRPF txtConceptoIRPF;
		private objetos.ewlabel lblConceptoIRPF;
		private objetos.ewlabel ewLabelCtaDoble;
		private txtbox.UserControls.txtCuentaSituacion txtCuentaDoble;
		private objetos.ewpanel ewpanelDetalles;
		private objetos.UserControls.ewPanelTitulo ewPanelTituloDoble;
		private objetos.ewpanel ewpanelDoble;
		private objetos.UserControls.ewPanelTitulo ewPanelTituloDescripcion;
		private objetos.ewpicturebox ewpictureboxDoble;

		public frmNivel4()
		{
			InitializeComponent();

			_Relleno = '0';
			_Pantalla = "NIVEL4";

			_oTooltip = new objetos.ewToolTip();

			ewpictureboxDoble.Image = images.Properties.Resources.info_16;

			string ttp = "Si se desea configurar la cuenta como doble naturaleza, se deberá indicar la cuenta de situación "
				+ Environment.NewLine
				+ "de pasivo que corresponda en el campo cuenta de situación del apartado General "
				+ Environment.NewLine
				+ "y la cuenta de situación de activo en el campo cuenta de situación del apartado Cuentas de doble naturaleza."
				+ Environment.NewLine
				+ "De esta forma, al consultar el listado del balance de situación, "
				+ Environment.NewLine
				+ "las cuentas aparecerán en el activo o pasivo según el saldo y configuración de las mismas.";

			_oTooltip.SetToolTip(ewpictureboxDoble, ttp);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// With standalone set, both the situation account box and its label are hidden; the
			// variable defaults to false when absent.
			txtCuenta.Visible = !Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_standalone", false));
			ewLabelCtaSituacion.Visible = !Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_standalone", false));
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Example: _lEOS false, _lAmortiza true, _lProrrata false gives false, so the concept
			// controls keep their designer state.
			_lUsarConceptos = _lEOS || (_lAmortiza && _lProrrata);

			if (_lUsarConceptos)
			{
				txtConcepto._Mostrar_Browser = txtConceptoIRPF._Mostrar_Browser = false;
				RevisarConcepto();
			}
		}

		protected override void _Binding()
		{
			_llLoading = true;
			base._Binding();
			
			BindearControlPropiedadMante(txtCuenta, "_Codigo", "_CtaSituacion");
			BindearControlPropiedadMante(txtCuentaDoble, "_Codigo", "_CtaSituacionDoble");
			BindearControlPropiedadMante(txtDescripcion, "Text", "_Descripcion");
			// Called between the description and concept bindings, so visibility and label text
			// are already set when the concept codes bind.
			RevisarConcepto();
			BindearControlPropiedadMante(txtConcepto, "_Codigo", "_ConceptoGastoIngreso");
			BindearControlPropiedadMante(txtConceptoIRPF, "_Codigo", "_ConceptoIRPF");
			_llLoading = false;
		}

		protected override void _PrepararMenu(objetos.ewcontextmenustrip toMenuStrip)
		{
			base._PrepararMenu(toMenuStrip);

			toMenuStrip.Items.Add("Presentar estadística contable");
			// The item just added is the last one, so Count - 1 addresses it for naming and wiring
			// the click.
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "btEstCuenta";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += btEstCuenta_Click;
		}

		private void btEstCuenta_Click(object sender, EventArgs e)
		{
			// Without a current record code there is no account to pass to the statistics list, so
			// the option is refused.
			if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
			{
				_MessageBox("Debe estar situado en la ficha de un nivel 4 concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			using (frmListEstCuentaContables frm = new frmListEstCuentaContables())
			{
				frm._CuentaNivel = _ewMante._Codigo.Trim();
				frm._DescripCuenta = _ewMante._Nombre;
				frm._ShowDialog();
			}
		}

		protected override void _BloquearControles()
		{
			base._BloquearControles();

			// The account and description boxes follow the read-only state of the name box, while
			// both concept boxes stay read-only in every case.
			bool lReadOnly = ewtextboxNombre.ReadOnly;
			txtCuenta._ReadOnly = lReadOnly;
			txtCuentaDoble._ReadOnly = lReadOnly;
			txtDescripcion.ReadOnly = lReadOnly;
			txtConcepto._ReadOnly = txtConceptoIRPF._ReadOnly = true;
		}

		private void txtCuenta__Codigo_Cambiado()
		{
			if (!string.IsNullOrEmpty(txtCuenta._Codigo) && !_llLoading)
			{
				// A duplicate only raises a message; the entered code is kept, unlike the
				// double-nature check below.
				string message = ((Nivel4)_ewMante)._ValidaCtaSituacionDuplicada(txtCuenta._Codigo);
				if (!string.IsNullOrEmpty(message))
				{
					functions.FUNCTIONS._MessageBox(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		private void RevisarConcepto()
		{
			// Only the first character of the code is used, and an empty code skips the whole
			// check.
			if (_lUsarConceptos && _ewMante._Codigo.Length > 0)
			{
				string strPrimerNumeroCta = Convert.ToString(_ewMante._Codigo[0]);
				if (!_lEOS)
				{
					// Outside EOS, the concept controls show only for codes starting with "2":
					// "2130" shows them, "6230" hides them.
					lblConcepto.Visible = txtConcepto.Visible = lblConceptoIRPF.Visible = txtConceptoIRPF.Visible = strPrimerNumeroCta == "2";
				}
				else
				{
					// In EOS mode only the label text changes, and a first digit found in neither
					// list leaves the previous text in place.
					if (global.EW_GLOBAL._CtasGastosEOS.Contains(Convert.ToString(_ewMante._Codigo[0])))
						lblConcepto.Text = "Concepto de gasto:";
					else if (global.EW_GLOBAL._CtasIngresosEOS.Contains(Convert.ToString(_ewMante._Codigo[0])))
						lblConcepto.Text = "Concepto de ingreso:";
				}
				txtConceptoIRPF._ReadOnly = txtConcepto._ReadOnly = true;
			}
		}

		private void txtCuentaDoble__Codigo_Cambiado()
		{
			if (!string.IsNullOrEmpty(txtCuentaDoble._Codigo) && !_llLoading)
			{
				string message = ((Nivel4)_ewMante)._ValidaCtaSituacionDoble(txtCuentaDoble._Codigo);
				if (!string.IsNullOrEmpty(message))
				{
					functions.FUNCTIONS._MessageBox(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					// A rejected double-nature account is cleared after the message, so it cannot
					// stay bound to the record.
					txtCuentaDoble._Codigo = string.Empty;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The double-nature box lists only rows matching ACPAS = 'A', and both situation account
		/// boxes get their _Codigo_Cambiado handlers here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNivel4));
            this.ewLabelCtaSituacion = new brinoria.objetos.ewlabel();
            this.txtCuenta = new brinoria.txtbox.UserControls.txtCuentaSituacion();
            this.txtDescripcion = new brinoria.objetos.ewtextbox();
            this.lblConcepto = new brinoria.objetos.ewlabel();
            this.txtConcepto = new brinoria.txtbox.UserControls.txtConceptoGastoIngreso();
            this.lblConceptoIRPF = new brinoria.objetos.ewlabel();
            this.txtConceptoIRPF = new brinoria.txtbox.UserControls.txtConceptoIRPF();
            this.txtCuentaDoble = new brinoria.txtbox.UserControls.txtCuentaSituacion();
            this.ewLabelCtaDoble = new brinoria.objetos.ewlabel();
            this.ewpanelDetalles = new brinoria.objetos.ewpanel();
            this.ewPanelTituloDoble = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDoble = new brinoria.objetos.ewpanel();
            this.ewpictureboxDoble = new brinoria.objetos.ewpicturebox();
            this.ewPanelTituloDescripcion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelDetalles.SuspendLayout();
            this.ewPanelTituloDoble.SuspendLayout();
            this.ewpanelDoble.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxDoble)).BeginInit();
            this.ewPanelTituloDescripcion.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Location = new System.Drawing.Point(75, 39);
            this.ewtextboxNombre.Size = new System.Drawing.Size(571, 24);
            this.ewtextboxNombre.TabIndex = 1;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.Location = new System.Drawing.Point(75, 10);
            this.ewtextboxCodigo.TabIndex = 0;
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(13, 42);
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.Location = new System.Drawing.Point(13, 13);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(663, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(655, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
            this.ewtcPaginas.Size = new System.Drawing.Size(663, 347);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewPanelTituloDescripcion);
            this.tpGeneral.Controls.Add(this.ewpanelDetalles);
            this.tpGeneral.Controls.Add(this.ewPanelTituloDoble);
            this.tpGeneral.Controls.Add(this.ewpanelDoble);
            this.tpGeneral.Controls.Add(this.txtDescripcion);
            this.tpGeneral.Size = new System.Drawing.Size(655, 315);
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(663, 519);
            this._oToolStripContainer.Size = new System.Drawing.Size(663, 544);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(649, 22);
            this.ewPanelTituloLineaDetalles._Titulo = "General";
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(649, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(511, 1);
            // 
            // ewLabelCtaSituacion
            // 
            this.ewLabelCtaSituacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelCtaSituacion.AutoSize = true;
            this.ewLabelCtaSituacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCtaSituacion.Location = new System.Drawing.Point(20, 10);
            this.ewLabelCtaSituacion.Name = "ewLabelCtaSituacion";
            this.ewLabelCtaSituacion.Size = new System.Drawing.Size(125, 17);
            this.ewLabelCtaSituacion.TabIndex = 0;
            this.ewLabelCtaSituacion.Text = "Cuenta de situación:";
            // 
            // txtCuenta
            // 
            this.txtCuenta._Alto_Despleg_Combo = 106;
            this.txtCuenta._Ancho_Despleg_Combo = 197;
            this.txtCuenta._AnchoCombo = 0;
            this.txtCuenta._Autoload_Mante_FirstValue = false;
            this.txtCuenta._CaracterAncho = ' ';
            this.txtCuenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuenta._CrearManteSiCodigoNoExiste = true;
            this.txtCuenta._DescripcionError = "";
            this.txtCuenta._DescripcionOpcional = null;
            this.txtCuenta._EditMode = false;
            this.txtCuenta._EsOpcionalConfigUser = false;
            this.txtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta._ListaTodosCodigos")));
            this.txtCuenta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuenta._Mostrar_Mensaje = true;
            this.txtCuenta._PermitirConfigUser = true;
            this.txtCuenta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuenta._UsuarioPermiteConfigUser = false;
            this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta.Location = new System.Drawing.Point(280, 6);
            this.txtCuenta.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(367, 25);
            this.txtCuenta.TabIndex = 1;
            this.txtCuenta._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCuenta__Codigo_Cambiado);
            // 
            // txtDescripcion
            // 
            this.txtDescripcion._CanChangeStyle = false;
            this.txtDescripcion._DescripcionError = "";
            this.txtDescripcion._DescripcionOpcional = null;
            this.txtDescripcion._EditMode = false;
            this.txtDescripcion._ErrorValidation = false;
            this.txtDescripcion._EsOpcionalConfigUser = false;
            this.txtDescripcion._NoMostrarTecladoTactil = false;
            this.txtDescripcion._PasswordChar = '\0';
            this.txtDescripcion._PermitirConfigUser = true;
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDescripcion._SoloNumeros = false;
            this.txtDescripcion._Tactil_Teclat_Numeric = false;
            this.txtDescripcion._Tooltip = "";
            this.txtDescripcion._UsuarioPermiteConfigUser = false;
            this.txtDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDescripcion.Location = new System.Drawing.Point(19, 197);
            this.txtDescripcion.Multiline = true;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDescripcion.Size = new System.Drawing.Size(628, 113);
            this.txtDescripcion.TabIndex = 4;
            // 
            // lblConcepto
            // 
            this.lblConcepto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblConcepto.AutoSize = true;
            this.lblConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblConcepto.Location = new System.Drawing.Point(20, 40);
            this.lblConcepto.Name = "lblConcepto";
            this.lblConcepto.Size = new System.Drawing.Size(134, 17);
            this.lblConcepto.TabIndex = 2;
            this.lblConcepto.Text = "Concepto de ingreso:";
            // 
            // txtConcepto
            // 
            this.txtConcepto._Alto_Despleg_Combo = 106;
            this.txtConcepto._Ancho_Despleg_Combo = 197;
            this.txtConcepto._AnchoCombo = 0;
            this.txtConcepto._Autoload_Mante_FirstValue = false;
            this.txtConcepto._Browser_Titulo = "Listado de conceptos de gastos e ingresos";
            this.txtConcepto._CaracterAncho = ' ';
            this.txtConcepto._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtConcepto._CrearManteSiCodigoNoExiste = true;
            this.txtConcepto._DescripcionError = "";
            this.txtConcepto._DescripcionOpcional = null;
            this.txtConcepto._EditMode = false;
            this.txtConcepto._EsOpcionalConfigUser = false;
            this.txtConcepto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtConcepto._ListaTodosCodigos")));
            this.txtConcepto._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtConcepto._Mostrar_Mensaje = true;
            this.txtConcepto._PermitirConfigUser = true;
            this.txtConcepto._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtConcepto._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConcepto._TipoConceptosMostrar = brinoria.txtbox.UserControls.txtConceptoGastoIngreso.TipoConceptosMostrar.Todo;
            this.txtConcepto._UsuarioPermiteConfigUser = false;
            this.txtConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto.Location = new System.Drawing.Point(280, 36);
            this.txtConcepto.Margin = new System.Windows.Forms.Padding(2);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(367, 25);
            this.txtConcepto.TabIndex = 3;
            // 
            // lblConceptoIRPF
            // 
            this.lblConceptoIRPF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblConceptoIRPF.AutoSize = true;
            this.lblConceptoIRPF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblConceptoIRPF.Location = new System.Drawing.Point(20, 70);
            this.lblConceptoIRPF.Name = "lblConceptoIRPF";
            this.lblConceptoIRPF.Size = new System.Drawing.Size(155, 17);
            this.lblConceptoIRPF.TabIndex = 4;
            this.lblConceptoIRPF.Text = "Concepto libros IVA/IRPF:";
            // 
            // txtConceptoIRPF
            // 
            this.txtConceptoIRPF._Alto_Despleg_Combo = 106;
            this.txtConceptoIRPF._Ancho_Despleg_Combo = 197;
            this.txtConceptoIRPF._AnchoCombo = 0;
            this.txtConceptoIRPF._Autoload_Mante_FirstValue = false;
            this.txtConceptoIRPF._CaracterAncho = ' ';
            this.txtConceptoIRPF._ConceptoEOS = "";
            this.txtConceptoIRPF._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtConceptoIRPF._CrearManteSiCodigoNoExiste = true;
            this.txtConceptoIRPF._DescripcionError = "";
            this.txtConceptoIRPF._DescripcionOpcional = null;
            this.txtConceptoIRPF._EditMode = false;
            this.txtConceptoIRPF._EsOpcionalConfigUser = false;
            this.txtConceptoIRPF._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConceptoIRPF._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtConceptoIRPF._ListaTodosCodigos")));
            this.txtConceptoIRPF._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtConceptoIRPF._Mostrar_Mensaje = true;
            this.txtConceptoIRPF._PermitirConfigUser = true;
            this.txtConceptoIRPF._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtConceptoIRPF._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConceptoIRPF._TipoConceptosIRPFMostrar = brinoria.txtbox.UserControls.txtConceptoIRPF.TipoConceptosIRPFMostrar.Todo;
            this.txtConceptoIRPF._UsuarioPermiteConfigUser = false;
            this.txtConceptoIRPF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConceptoIRPF.Location = new System.Drawing.Point(280, 66);
            this.txtConceptoIRPF.Margin = new System.Windows.Forms.Padding(2);
            this.txtConceptoIRPF.Name = "txtConceptoIRPF";
            this.txtConceptoIRPF.Size = new System.Drawing.Size(367, 25);
            this.txtConceptoIRPF.TabIndex = 5;
            // 
            // txtCuentaDoble
            // 
            this.txtCuentaDoble._Alto_Despleg_Combo = 106;
            this.txtCuentaDoble._Ancho_Despleg_Combo = 197;
            this.txtCuentaDoble._AnchoCombo = 0;
            this.txtCuentaDoble._Autoload_Mante_FirstValue = false;
            this.txtCuentaDoble._Browser_Condicion = "ACPAS = \'A\'";
            this.txtCuentaDoble._CaracterAncho = ' ';
            this.txtCuentaDoble._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaDoble._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaDoble._DescripcionError = "";
            this.txtCuentaDoble._DescripcionOpcional = null;
            this.txtCuentaDoble._EditMode = false;
            this.txtCuentaDoble._EsOpcionalConfigUser = false;
            this.txtCuentaDoble._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaDoble._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaDoble._ListaTodosCodigos")));
            this.txtCuentaDoble._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaDoble._Mostrar_Mensaje = true;
            this.txtCuentaDoble._PermitirConfigUser = true;
            this.txtCuentaDoble._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaDoble._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaDoble._UsuarioPermiteConfigUser = false;
            this.txtCuentaDoble.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaDoble.Location = new System.Drawing.Point(280, 6);
            this.txtCuentaDoble.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaDoble.Name = "txtCuentaDoble";
            this.txtCuentaDoble.Size = new System.Drawing.Size(367, 25);
            this.txtCuentaDoble.TabIndex = 1;
            this.txtCuentaDoble._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCuentaDoble__Codigo_Cambiado);
            // 
            // ewLabelCtaDoble
            // 
            this.ewLabelCtaDoble._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelCtaDoble.AutoSize = true;
            this.ewLabelCtaDoble.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCtaDoble.Location = new System.Drawing.Point(20, 10);
            this.ewLabelCtaDoble.Name = "ewLabelCtaDoble";
            this.ewLabelCtaDoble.Size = new System.Drawing.Size(125, 17);
            this.ewLabelCtaDoble.TabIndex = 0;
            this.ewLabelCtaDoble.Text = "Cuenta de situación:";
            // 
            // ewpanelDetalles
            // 
            this.ewpanelDetalles.Controls.Add(this.txtConceptoIRPF);
            this.ewpanelDetalles.Controls.Add(this.lblConceptoIRPF);
            this.ewpanelDetalles.Controls.Add(this.txtConcepto);
            this.ewpanelDetalles.Controls.Add(this.lblConcepto);
            this.ewpanelDetalles.Controls.Add(this.txtCuenta);
            this.ewpanelDetalles.Controls.Add(this.ewLabelCtaSituacion);
            this.ewpanelDetalles.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDetalles.Location = new System.Drawing.Point(0, 0);
            this.ewpanelDetalles.Name = "ewpanelDetalles";
            this.ewpanelDetalles.Size = new System.Drawing.Size(737, 92);
            this.ewpanelDetalles.TabIndex = 0;
            // 
            // ewPanelTituloDoble
            // 
            // 
            // ewPanelTituloDoble._Panel
            // 
            this.ewPanelTituloDoble._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDoble._Panel.Name = "_Panel";
            this.ewPanelTituloDoble._Panel.Size = new System.Drawing.Size(200, 184);
            this.ewPanelTituloDoble._Panel.TabIndex = 1;
            this.ewPanelTituloDoble._Titulo = "Cuentas de doble naturaleza";
            this.ewPanelTituloDoble.AllowDrop = true;
            this.ewPanelTituloDoble.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDoble.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDoble.Location = new System.Drawing.Point(3, 94);
            this.ewPanelTituloDoble.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloDoble.Name = "ewPanelTituloDoble";
            this.ewPanelTituloDoble.Size = new System.Drawing.Size(728, 30);
            this.ewPanelTituloDoble.TabIndex = 1;
            // 
            // ewpanelDoble
            // 
            this.ewpanelDoble.Controls.Add(this.ewpictureboxDoble);
            this.ewpanelDoble.Controls.Add(this.ewLabelCtaDoble);
            this.ewpanelDoble.Controls.Add(this.txtCuentaDoble);
            this.ewpanelDoble.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDoble.Location = new System.Drawing.Point(0, 124);
            this.ewpanelDoble.Name = "ewpanelDoble";
            this.ewpanelDoble.Size = new System.Drawing.Size(737, 36);
            this.ewpanelDoble.TabIndex = 2;
            // 
            // ewpictureboxDoble
            // 
            this.ewpictureboxDoble.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpictureboxDoble.Location = new System.Drawing.Point(259, 11);
            this.ewpictureboxDoble.Name = "ewpictureboxDoble";
            this.ewpictureboxDoble.Size = new System.Drawing.Size(16, 16);
            this.ewpictureboxDoble.TabIndex = 2;
            this.ewpictureboxDoble.TabStop = false;
            // 
            // ewPanelTituloDescripcion
            // 
            // 
            // ewPanelTituloDescripcion._Panel
            // 
            this.ewPanelTituloDescripcion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDescripcion._Panel.Name = "_Panel";
            this.ewPanelTituloDescripcion._Panel.Size = new System.Drawing.Size(200, 184);
            this.ewPanelTituloDescripcion._Panel.TabIndex = 1;
            this.ewPanelTituloDescripcion._Titulo = "Descripción";
            this.ewPanelTituloDescripcion.AllowDrop = true;
            this.ewPanelTituloDescripcion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDescripcion.Location = new System.Drawing.Point(3, 162);
            this.ewPanelTituloDescripcion.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloDescripcion.Name = "ewPanelTituloDescripcion";
            this.ewPanelTituloDescripcion.Size = new System.Drawing.Size(728, 30);
            this.ewPanelTituloDescripcion.TabIndex = 3;
            // 
            // frmNivel4
            // 
            this._TituloCabecera = "Nivel 4";
            this._TituloMenu = "Nivel 4";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(663, 577);
            this.Name = "frmNivel4";
            this.Text = "Nivel 4";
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
            this.ewpanelDetalles.ResumeLayout(false);
            this.ewpanelDetalles.PerformLayout();
            this.ewPanelTituloDoble.ResumeLayout(false);
            this.ewpanelDoble.ResumeLayout(false);
            this.ewpanelDoble.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxDoble)).EndInit();
            this.ewPanelTituloDescripcion.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
