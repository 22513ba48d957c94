/*
 * Shows a company's contact details as read-only fields and binds them to the deposit object held
 * in `_ewMante`. `_Binding` picks one of two property sets, `...ContactoTC` or
 * `...ContactoCanarias`, from the object's `_Canarias` flag. The F5 key uses the same flag to
 * choose which tab of the company screen to open. The object is stored only by the two-argument
 * constructor, so `_Binding` and F5 rely on it being built that way.
 */
using brinoria.interficies;
using System;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.objetos.UserControls;
using brinoria.txtbox;
using brinoria.botones.UserControls;
using brinoria.empresa;

namespace brinoria.contabilidad.UserControls
{
	public partial class DepositoCuentasEmpresaPresentador : PaginaManteBase, ITabMante
	{
		/// <summary>
		/// Builds the controls only; it attaches no events and sets no object, so `_oDeposito`
		/// returns null here.
		/// </summary>
		public DepositoCuentasEmpresaPresentador()
		{
			InitializeComponent();
		}

		#region Constructores

		public DepositoCuentasEmpresaPresentador(ewMante toDepositoCuentas, FormBase loForm = null) {
			InitializeComponent();
			// Skipped in the designer, where there is no object or global company code to load.
			if (!this.DesignMode) {
				eventosControles();
				// Must be set before `_Binding` or F5 runs, since both read it through
				// `_oDeposito`.
				this._ewMante = toDepositoCuentas;
				_oForm = loForm;
				constructorVarios();
			}
		}

		#endregion Constructores

		#region Propiedades

		/// <summary>
		/// The cast throws if `_ewMante` holds some other type, and gives null if it is unset.
		/// </summary>
		public DepositoCuentas _oDeposito {
			get { return (DepositoCuentas)_ewMante; }
		}

		#endregion Propiedades

		#region Control Estado

		public override void _BloquearControles(bool llReadOnlyPaginas) {
			// The company selector stays read-only whatever the flag is; `base` then locks the
			// rest of the page.
			this.txtEmpresa1._ReadOnly = true;

			base._BloquearControles(llReadOnlyPaginas);
		}

		#endregion Control Estado

		#region Datos

		public override void _Binding() {
			// Both branches bind the same ten controls; only the source property names differ.
			if(!_oDeposito._Canarias)
			{
				//Nuevos bindings
				this.ReBindearControlPropiedadMante(this.txtCIF, this._ewMante, "Text", "_CifContactoTC");
				this.ReBindearControlPropiedadMante(this.txtApellido, this._ewMante, "Text", "_ApellidosContactoTC");
				this.ReBindearControlPropiedadMante(this.txtNombre, this._ewMante, "Text", "_NombreContactoTC");
				this.ReBindearControlPropiedadMante(this.txtDireccion, this._ewMante, "Text", "_NombreViaContactoTC");
				this.ReBindearControlPropiedadMante(this.txtProvincia, this._ewMante, "Text", "_ProvinciaContactoTC");
				this.ReBindearControlPropiedadMante(this.txtMunicipio, this._ewMante, "Text", "_MunicipioContactoTC");
				this.ReBindearControlPropiedadMante(this.txtCodPost, this._ewMante, "Text", "_CodigoPostalContactoTC");
				this.ReBindearControlPropiedadMante(this.txtTelefono, this._ewMante, "Text", "_TelefonoContactoTC");
				this.ReBindearControlPropiedadMante(this.txtFax, this._ewMante, "Text", "_FaxContactoTC");
				// The email control is bound through its `_Web` property, not `Text`.
				this.ReBindearControlPropiedadMante(this.txtEmail1, this._ewMante, "_Web", "_EmailContactoTC");
			}
			else {
				//Nuevos bindings
				this.ReBindearControlPropiedadMante(this.txtCIF, this._ewMante, "Text", "_CifContactoCanarias");
				this.ReBindearControlPropiedadMante(this.txtApellido, this._ewMante, "Text", "_ApellidosContactoCanarias");
				this.ReBindearControlPropiedadMante(this.txtNombre, this._ewMante, "Text", "_NombreContactoCanarias");
				this.ReBindearControlPropiedadMante(this.txtDireccion, this._ewMante, "Text", "_NombreViaContactoCanarias");
				this.ReBindearControlPropiedadMante(this.txtProvincia, this._ewMante, "Text", "_ProvinciaContactoCanarias");
				this.ReBindearControlPropiedadMante(this.txtMunicipio, this._ewMante, "Text", "_MunicipioContactoCanarias");
				this.ReBindearControlPropiedadMante(this.txtCodPost, this._ewMante, "Text", "_CodigoPostalContactoCanarias");
				this.ReBindearControlPropiedadMante(this.txtTelefono, this._ewMante, "Text", "_TelefonoContactoCanarias");
				this.ReBindearControlPropiedadMante(this.txtFax, this._ewMante, "Text", "_FaxContactoCanarias");
				this.ReBindearControlPropiedadMante(this.txtEmail1, this._ewMante, "_Web", "_EmailContactoCanarias");
			}
		}

		#endregion Datos

		#region Metodos

		/// <summary>
		/// Only the text box and its label are hidden; `panelEmail` itself keeps its place and
		/// size.
		/// </summary>
		public void ToggleControlEmail(Boolean tbVisible) {
			if (tbVisible) {
				this.txtEmail1.Visible = true;
				this.lblEmail.Visible = true;
			}
			else {
				this.txtEmail1.Visible = false;
				this.lblEmail.Visible = false;
			}
		}

		#region Process Key Events

		private void constructorVarios() {
			// `Convert.ToString` turns a null variable into an empty string, so `Trim` never sees
			// null.
			this.txtEmpresa1._Codigo = Convert.ToString(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa")).Trim());

			//Mostrar empresa
			this.txtEmpresa1._Mostrar_Mante = true;
		}

		/// <summary>
		/// F5 opens a new company screen for the current company. The key is then still passed to
		/// `base`, so it does not stop normal key handling.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			if (keyData == Keys.F5) {
				Empresa oMante = new Empresa();
				oMante._Codigo = Convert.ToString(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa")).Trim());
				if (!this._oDeposito._Canarias) {
					oMante._TabSeleccionado = "tpGeneral";
					oMante._SubPaginaSeleccion = "tabGeneralDepositoFiscal";
				}
				else {
					oMante._TabSeleccionado = "tpContabilidad";
					oMante._SubPaginaSeleccion = "tabContabilidadModelosCanarias";
				}

				oMante._Load();
				oMante._Show();
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		#endregion Process Key Events

		#endregion Metodos
	}
}
