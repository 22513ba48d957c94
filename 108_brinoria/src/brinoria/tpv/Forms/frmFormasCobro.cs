/*
 * Edits one collection-method record (FormasCobro) on top of the FormMante maintenance form.
 * _Binding ties the controls to _ewMante, _BloquearControles sets what is editable for the current
 * maintenance state, and _Guardar checks the account and commission rules before calling the base
 * save. The commission amount, the commission account and the cash checkbox constrain each other
 * through _BloquearControles_Adicionales and _ControlFormaCobroEfectivo, which run again whenever
 * the commission value or the commission account changes. Currency changes are rolled back when
 * they clash with the company voucher setup or with the one-cash-method rule.
 */
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.tpv.Forms
{
	public class frmFormasCobro : FormMante
	{
		/// <summary>
		/// Read once when the form is constructed; _Binding and Load both branch on it.
		/// </summary>
		private bool _torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

		/// <summary>
		/// True only while _Binding runs, so the cash and currency handlers skip their checks and
		/// rollbacks for changes that come from data binding.
		/// </summary>
		private bool _lIsBinding;

		private IContainer components;

		private ewcheckbox ckFormaCobroEfectivo;

		private ewlabel lblCuentaComision;

		private ewlabel lblComision;

		private ewlabel ewlabel2;

		private ewTpc txtComision;

		private ewcheckbox ckFormaCobroTarjeta;

		private txtCuenta txtCuentaComision;

		private txtCuenta txtCuenta;

		private ewcheckbox ckFormaCobroCheque;

		private ewFlowLayoutPanel ewFlowLayoutPanel1;

		private ewpanel ewpanel1;

		private ewpanel ewPanelPercentComision;

		private ewpanel ewPanelComision;

		private ewpanel ewPanelDivisa;

		private ewlabel ewlabel1;

		private cmbDivisaVenta cmbDivisaVenta;

		private ewpanel ewpanel5;

		private ewFlowLayoutPanel ewFlowLayoutPanel2;

		public frmFormasCobro()
		{
			InitializeComponent();
			_Pantalla = "F_COBROS";
			// The currency combo gets no empty entry and defaults to the company currency, so
			// txtCuenta_Validated has a currency to compare against.
			cmbDivisaVenta._Valor_Vacio = false;
			cmbDivisaVenta._Refresh();
			cmbDivisaVenta._Codigo = EW_GLOBAL._Empresa._Moneda;
			// The account and the currency share one handler, so changing either one re-tests that
			// the account's currency matches the selected currency.
			txtCuenta.Validated += txtCuenta_Validated;
			cmbDivisaVenta.Validated += txtCuenta_Validated;
		}

		protected override void _Binding()
		{
			_lIsBinding = true;
			base._Binding();
			txtComision.DataBindings.Clear();
			txtComision.DataBindings.Add("Text", _ewMante, "_Comision");
			ckFormaCobroEfectivo.DataBindings.Clear();
			ckFormaCobroEfectivo.DataBindings.Add("Checked", _ewMante, "_Efectivo");
			ckFormaCobroTarjeta.DataBindings.Clear();
			ckFormaCobroTarjeta.DataBindings.Add("Checked", _ewMante, "_Tarjeta");
			txtCuenta.DataBindings.Clear();
			txtCuenta.DataBindings.Add("_Codigo", _ewMante, "_Cuenta");
			ckFormaCobroCheque.DataBindings.Clear();
			ckFormaCobroCheque.DataBindings.Add("Checked", _ewMante, "_Cheque");
			// With wl_torbetro the commission and currency panels are hidden in Load, so their fields
			// are not bound.
			if (!_torbetro)
			{
				txtCuentaComision.DataBindings.Clear();
				txtCuentaComision.DataBindings.Add("_Codigo", _ewMante, "_CtaComision");
				cmbDivisaVenta.DataBindings.Clear();
				cmbDivisaVenta.DataBindings.Add("_Codigo", _ewMante, "_Moneda", true);
			}
			_lIsBinding = false;
		}

		protected override void _BloquearControles()
		{
			base._BloquearControles();
			bool enabled = false;
			FormasCobro mante = (FormasCobro)_ewMante;
			switch (_ewMante._Estado)
			{
			default:
				enabled = false;
				break;
			case ewMante._EstadosMantenimiento.EditandoRegistro:
			case ewMante._EstadosMantenimiento.EntrandoNuevo:
				enabled = true;
				break;
			}
			txtComision.Enabled = enabled;
			ckFormaCobroEfectivo.Enabled = enabled;
			ckFormaCobroTarjeta.Enabled = enabled;
			txtCuenta._ReadOnly = !enabled;
			txtCuentaComision._ReadOnly = !enabled;
			// The currency also stays read-only in edit states whenever mante._NoEnUso() returns
			// false.
			cmbDivisaVenta._ReadOnly = !enabled || !mante._NoEnUso();
			ckFormaCobroCheque.Enabled = false;
			ckFormaCobroCheque.Visible = false;
			ckFormaCobroCheque.Enabled = false;
			ckFormaCobroCheque.Visible = false;
			// This runs after the generic enable pass, so in edit and new states the cash and
			// commission rules override the plain enabled flag.
			_BloquearControles_Adicionales();
		}

		/// <summary>
		/// All three checks run so that every failing control gets its error mark, and
		/// base._Guardar is reached only when none failed. For example, cash checked with
		/// commission 2 fails the second check, and a non-cash method with commission 2 and no
		/// commission account fails the third.
		/// </summary>
		protected override bool _Guardar()
		{
			bool validation_Ok = true;
			if (string.IsNullOrWhiteSpace(txtCuenta._Codigo))
			{
				_ControlError(txtCuenta, "Debe introducir una cuenta contable", ErrorIconAlignment.MiddleLeft);
				validation_Ok = false;
			}
			if (ckFormaCobroEfectivo.Checked && (txtComision.Value != decimal.Zero || !string.IsNullOrWhiteSpace(txtCuentaComision._Codigo)))
			{
				_ControlError(ckFormaCobroEfectivo, "Una forma de cobro en efectivo no puede tener comisión", ErrorIconAlignment.MiddleLeft);
				validation_Ok = false;
			}
			if (!ckFormaCobroEfectivo.Checked && txtComision.Value != decimal.Zero && string.IsNullOrWhiteSpace(txtCuentaComision._Codigo))
			{
				_ControlError(txtCuentaComision, "Es necesario indicar la cuenta de comisión", ErrorIconAlignment.MiddleLeft);
				validation_Ok = false;
			}
			validation_Ok = validation_Ok && base._Guardar();
			return validation_Ok;
		}

		private void txtCuenta_Validated(object sender, EventArgs e)
		{
			// Loads the account by its code and compares its _Divisa with the combo's code. An
			// empty account skips the check, and on a mismatch the account is cleared and focus
			// returns to it.
			if (!string.IsNullOrWhiteSpace(txtCuenta._Codigo) && new brinoria.contabilidad.Cuenta(txtCuenta._Codigo)._Divisa != cmbDivisaVenta._Codigo)
			{
				txtCuenta._Codigo = "";
				_MessageBox("La divisa de la cuenta contable no es la misma que la definida en la forma de cobro. Modifique la divisa de la forma de cobro o añada otra cuenta contable cuya divisa sea igual a la definida para la forma de cobro.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				txtCuenta.Focus();
			}
		}

		/// <summary>
		/// When cash is enabled and checked, the commission is forced to zero and the commission
		/// account is cleared and locked. Otherwise the commission is editable, and its account is
		/// editable only when the commission is non-zero; for example, commission 0 leaves the
		/// account read-only.
		/// </summary>
		private void _ControlFormaCobroEfectivo()
		{
			if (ckFormaCobroEfectivo.Enabled && ckFormaCobroEfectivo.Checked)
			{
				txtCuentaComision._ReadOnly = true;
				txtCuentaComision._Codigo = "";
				txtComision.Enabled = false;
				txtComision.Value = decimal.Zero;
			}
			else
			{
				txtCuentaComision._ReadOnly = txtComision.Value == decimal.Zero;
				txtComision.Enabled = true;
			}
		}

		/// <summary>
		/// Acts only in edit and new states. A commission account with zero commission is cleared
		/// first, and cash is then allowed only when both the commission and its account are empty;
		/// for example, commission 1.5 unchecks and disables cash.
		/// </summary>
		private void _BloquearControles_Adicionales()
		{
			if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
			{
				if (txtComision.Value == decimal.Zero && !string.IsNullOrWhiteSpace(txtCuentaComision._Codigo.Trim()))
				{
					txtCuentaComision._Codigo = "";
				}
				if (string.IsNullOrWhiteSpace(txtCuentaComision._Codigo.Trim()) && txtComision.Value == decimal.Zero)
				{
					ckFormaCobroEfectivo.Enabled = true;
				}
				else
				{
					ckFormaCobroEfectivo.Enabled = false;
					ckFormaCobroEfectivo.Checked = false;
				}
				_ControlFormaCobroEfectivo();
			}
		}

		private void txtcuentacomision__codigo_cambiado()
		{
			_BloquearControles_Adicionales();
		}

		private void ckFormaCobroEfectivo_CheckedChanged(object sender, EventArgs e)
		{
			// The uniqueness check runs only for user changes and passes an empty currency. On
			// failure the box is unchecked, which re-enters this handler with Checked false.
			if (ckFormaCobroEfectivo.Checked && !_lIsBinding && !((FormasCobro)_ewMante)._ValidaUnicaFormaCobroDivisa(""))
			{
				// The "por divisa" suffix appears only when both wl_sage50 and wl_divisaventa are
				// true.
				_MessageBox(string.Format("Sólo puede haber una forma de cobro en efectivo {0}.", Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa")) ? "por divisa" : string.Empty), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				ckFormaCobroEfectivo.Checked = false;
			}
			// Cash and cheque exclude each other; the cheque box is hidden, but its state can
			// still come from the _Cheque binding.
			if (ckFormaCobroEfectivo.Checked && ckFormaCobroCheque.Checked)
			{
				_MessageBox("No puede marcar forma de cobro en efectivo y forma de cobro tipo cheque al mismo tiempo.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				if (((CheckBox)sender).Checked)
				{
					ckFormaCobroEfectivo.Checked = false;
				}
			}
			// Runs after any rollback, so the commission controls follow the final state of the
			// cash box.
			_ControlFormaCobroEfectivo();
		}

		private void ckFormaCobroCheque_CheckedChanged(object sender, EventArgs e)
		{
			if (ckFormaCobroEfectivo.Checked && ckFormaCobroCheque.Checked)
			{
				_MessageBox("No puede marcar forma de cobro en efectivo y forma de cobro tipo cheque al mismo tiempo.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				if (((CheckBox)sender).Checked)
				{
					ckFormaCobroCheque.Checked = false;
				}
			}
		}

		private void txtcomision_valuechanged(object sender, EventArgs e)
		{
			_BloquearControles_Adicionales();
		}

		private void frmFormasCobro_Load(object sender, EventArgs e)
		{
			ckFormaCobroTarjeta.Visible = true;
			// wl_torbetro hides the account, commission and commission-account panels together.
			ewPanelPercentComision.Visible = (ewPanelComision.Visible = !_torbetro);
			// ewPanelDivisa holds the commission account, so that field shows only under the same
			// three conditions as the currency combo.
			cmbDivisaVenta.Visible = (ewPanelDivisa.Visible = (!_torbetro && _Sage50 && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"))));
		}

		/// <summary>
		/// Both rollbacks restore the record's stored _Moneda. The first applies when this record
		/// is the company's voucher collection method and the new currency differs from the company
		/// currency. The second applies when cash is checked and another cash method already exists
		/// for the new currency.
		/// </summary>
		private void cmbDivisaVenta__Codigo_Cambiado()
		{
			if (!_lIsBinding)
			{
				if (_ewMante != null && EW_GLOBAL._Empresa._ConfigTPV._ValesCodigo == _ewMante._Codigo && EW_GLOBAL._Empresa._Moneda != cmbDivisaVenta._Codigo)
				{
					_MessageBox("No se puede cambiar la divisa de la forma de cobro . Esta forma de cobro esta definida en la configuración de empresa para el cobro con vales, la divisa de esta forma de cobro debe ser la misma que la de la empresa.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					cmbDivisaVenta._Codigo = ((FormasCobro)_ewMante)._Moneda;
				}
				if (ckFormaCobroEfectivo.Checked && !((FormasCobro)_ewMante)._ValidaUnicaFormaCobroDivisa(cmbDivisaVenta._Codigo))
				{
					_MessageBox(string.Format("Sólo puede haber una forma de cobro en efectivo {0}.", Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa")) ? "por divisa" : string.Empty), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					cmbDivisaVenta._Codigo = ((FormasCobro)_ewMante)._Moneda;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Stacks five panels in a top-down flow panel and wires the handlers for the cash and
		/// cheque boxes, the commission value, the commission-account and currency code changes,
		/// and Load. The code lists are read from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormasCobro));
            ewlabel2 = new brinoria.objetos.ewlabel();
            lblComision = new brinoria.objetos.ewlabel();
            lblCuentaComision = new brinoria.objetos.ewlabel();
            ckFormaCobroEfectivo = new brinoria.objetos.ewcheckbox();
            txtComision = new brinoria.objetos.ewTpc();
            ckFormaCobroTarjeta = new brinoria.objetos.ewcheckbox();
            txtCuenta = new brinoria.txtbox.UserControls.txtCuenta();
            txtCuentaComision = new brinoria.txtbox.UserControls.txtCuenta();
            ckFormaCobroCheque = new brinoria.objetos.ewcheckbox();
            ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            ewpanel1 = new brinoria.objetos.ewpanel();
            ewPanelPercentComision = new brinoria.objetos.ewpanel();
            ewPanelComision = new brinoria.objetos.ewpanel();
            ewPanelDivisa = new brinoria.objetos.ewpanel();
            cmbDivisaVenta = new brinoria.txtbox.UserControls.cmbDivisaVenta();
            ewlabel1 = new brinoria.objetos.ewlabel();
            ewpanel5 = new brinoria.objetos.ewpanel();
            ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            ewtcCodigoNombre.SuspendLayout();
            tabPageCodigoNombre.SuspendLayout();
            ewtcPaginas.SuspendLayout();
            tpGeneral.SuspendLayout();
            _oToolStripContainer.SuspendLayout();
            ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtComision)).BeginInit();
            ewFlowLayoutPanel1.SuspendLayout();
            ewpanel1.SuspendLayout();
            ewPanelPercentComision.SuspendLayout();
            ewPanelComision.SuspendLayout();
            ewPanelDivisa.SuspendLayout();
            ewpanel5.SuspendLayout();
            ewFlowLayoutPanel2.SuspendLayout();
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
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(584, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(576, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(584, 236);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewFlowLayoutPanel1);
            this.tpGeneral.Size = new System.Drawing.Size(576, 204);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(584, 408);
            this._oToolStripContainer.Size = new System.Drawing.Size(584, 433);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(570, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(570, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(0, 1);
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(15, 6);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(51, 17);
            this.ewlabel2.TabIndex = 1;
            this.ewlabel2.Text = "Cuenta:";
            // 
            // lblComision
            // 
            this.lblComision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblComision.AutoSize = true;
            this.lblComision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblComision.Location = new System.Drawing.Point(15, 8);
            this.lblComision.Name = "lblComision";
            this.lblComision.Size = new System.Drawing.Size(80, 17);
            this.lblComision.TabIndex = 4;
            this.lblComision.Text = "% Comisión:";
            // 
            // lblCuentaComision
            // 
            this.lblCuentaComision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCuentaComision.AutoSize = true;
            this.lblCuentaComision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCuentaComision.Location = new System.Drawing.Point(15, 8);
            this.lblCuentaComision.Name = "lblCuentaComision";
            this.lblCuentaComision.Size = new System.Drawing.Size(107, 17);
            this.lblCuentaComision.TabIndex = 6;
            this.lblCuentaComision.Text = "Cuenta comisión:";
            // 
            // ckFormaCobroEfectivo
            // 
            this.ckFormaCobroEfectivo._DescripcionError = "";
            this.ckFormaCobroEfectivo._DescripcionOpcional = null;
            this.ckFormaCobroEfectivo._EditMode = false;
            this.ckFormaCobroEfectivo._EsOpcionalConfigUser = false;
            this.ckFormaCobroEfectivo._GuardarEnSettings = false;
            this.ckFormaCobroEfectivo._OpcionConfiguracion = "";
            this.ckFormaCobroEfectivo._PermitirConfigUser = true;
            this.ckFormaCobroEfectivo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ckFormaCobroEfectivo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ckFormaCobroEfectivo._UsuarioPermiteConfigUser = false;
            this.ckFormaCobroEfectivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckFormaCobroEfectivo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckFormaCobroEfectivo.Location = new System.Drawing.Point(3, 3);
            this.ckFormaCobroEfectivo.Name = "ckFormaCobroEfectivo";
            this.ckFormaCobroEfectivo.Size = new System.Drawing.Size(255, 20);
            this.ckFormaCobroEfectivo.TabIndex = 5;
            this.ckFormaCobroEfectivo.Text = "Forma de cobro en efectivo";
            this.ckFormaCobroEfectivo.UseVisualStyleBackColor = true;
            this.ckFormaCobroEfectivo.CheckedChanged += new System.EventHandler(this.ckFormaCobroEfectivo_CheckedChanged);
            // 
            // txtComision
            // 
            this.txtComision._DescripcionError = "";
            this.txtComision._DescripcionOpcional = null;
            this.txtComision._EditMode = false;
            this.txtComision._ErrorValidation = false;
            this.txtComision._EsOpcionalConfigUser = false;
            this.txtComision._PermitirConfigUser = true;
            this.txtComision._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtComision._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtComision._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtComision._ReadOnly = false;
            this.txtComision._SelectOnEntry = false;
            this.txtComision._Tooltip = "";
            this.txtComision._UsuarioPermiteConfigUser = false;
            this.txtComision.BackColor = System.Drawing.SystemColors.Window;
            this.txtComision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtComision.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtComision.Location = new System.Drawing.Point(124, 4);
            this.txtComision.Name = "txtComision";
            this.txtComision.Size = new System.Drawing.Size(87, 24);
            this.txtComision.TabIndex = 3;
            this.txtComision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtComision.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtComision.ValueChanged += new System.EventHandler(this.txtcomision_valuechanged);
            // 
            // ckFormaCobroTarjeta
            // 
            this.ckFormaCobroTarjeta._DescripcionError = "";
            this.ckFormaCobroTarjeta._DescripcionOpcional = null;
            this.ckFormaCobroTarjeta._EditMode = false;
            this.ckFormaCobroTarjeta._EsOpcionalConfigUser = false;
            this.ckFormaCobroTarjeta._GuardarEnSettings = false;
            this.ckFormaCobroTarjeta._OpcionConfiguracion = "";
            this.ckFormaCobroTarjeta._PermitirConfigUser = true;
            this.ckFormaCobroTarjeta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ckFormaCobroTarjeta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ckFormaCobroTarjeta._UsuarioPermiteConfigUser = false;
            this.ckFormaCobroTarjeta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckFormaCobroTarjeta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckFormaCobroTarjeta.Location = new System.Drawing.Point(264, 3);
            this.ckFormaCobroTarjeta.Name = "ckFormaCobroTarjeta";
            this.ckFormaCobroTarjeta.Size = new System.Drawing.Size(255, 20);
            this.ckFormaCobroTarjeta.TabIndex = 6;
            this.ckFormaCobroTarjeta.Text = "Forma de cobro con tarjeta de crédito";
            this.ckFormaCobroTarjeta.UseVisualStyleBackColor = true;
            // 
            // txtCuenta
            // 
            this.txtCuenta._Alto_Despleg_Combo = 106;
            this.txtCuenta._Ancho_Despleg_Combo = 197;
            this.txtCuenta._AnchoCombo = 0;
            this.txtCuenta._Autoload_Mante_FirstValue = false;
            this.txtCuenta._Browser_Campo_Predet = "NOMBRE";
            this.txtCuenta._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCuenta._Browser_Clave = "CODIGO";
            this.txtCuenta._Browser_Database = "GESTION";
            this.txtCuenta._Browser_Tabla = "CUENTAS";
            this.txtCuenta._Browser_Titulo = "Listado de cuentas";
            this.txtCuenta._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCuenta._CaracterAncho = ' ';
            this.txtCuenta._Clave = "CODIGO";
            this.txtCuenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuenta._CrearManteSiCodigoNoExiste = true;
            this.txtCuenta._Database = "GESTION";
            this.txtCuenta._DescripcionError = "";
            this.txtCuenta._DescripcionOpcional = null;
            this.txtCuenta._EditMode = false;
            this.txtCuenta._EsOpcionalConfigUser = false;
            this.txtCuenta._Expandir = true;
            this.txtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta._ListaTodosCodigos")));
            this.txtCuenta._Mante = "CUENTAS";
            this.txtCuenta._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCuenta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuenta._Mostrar_Mensaje = true;
            this.txtCuenta._MostrarCif = false;
            this.txtCuenta._Nombre = "NOMBRE";
            this.txtCuenta._PermitirConfigUser = true;
            this.txtCuenta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuenta._Relleno = '0';
            this.txtCuenta._Tabla = "CUENTAS";
            this.txtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuenta._UsuarioPermiteConfigUser = false;
            this.txtCuenta._Valor_Vacio = true;
            this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta.Location = new System.Drawing.Point(124, 2);
            this.txtCuenta.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(395, 25);
            this.txtCuenta.TabIndex = 2;
            // 
            // txtCuentaComision
            // 
            this.txtCuentaComision._Alto_Despleg_Combo = 106;
            this.txtCuentaComision._Ancho_Despleg_Combo = 197;
            this.txtCuentaComision._AnchoCombo = 0;
            this.txtCuentaComision._Autoload_Mante_FirstValue = false;
            this.txtCuentaComision._Browser_Campo_Predet = "NOMBRE";
            this.txtCuentaComision._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCuentaComision._Browser_Clave = "CODIGO";
            this.txtCuentaComision._Browser_Database = "GESTION";
            this.txtCuentaComision._Browser_Tabla = "CUENTAS";
            this.txtCuentaComision._Browser_Titulo = "Listado de cuentas";
            this.txtCuentaComision._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCuentaComision._CaracterAncho = ' ';
            this.txtCuentaComision._Clave = "CODIGO";
            this.txtCuentaComision._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaComision._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaComision._Database = "GESTION";
            this.txtCuentaComision._DescripcionError = "";
            this.txtCuentaComision._DescripcionOpcional = null;
            this.txtCuentaComision._EditMode = false;
            this.txtCuentaComision._EsOpcionalConfigUser = false;
            this.txtCuentaComision._Expandir = true;
            this.txtCuentaComision._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaComision._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaComision._ListaTodosCodigos")));
            this.txtCuentaComision._Mante = "CUENTAS";
            this.txtCuentaComision._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCuentaComision._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaComision._Mostrar_Mensaje = true;
            this.txtCuentaComision._MostrarCif = false;
            this.txtCuentaComision._Nombre = "NOMBRE";
            this.txtCuentaComision._PermitirConfigUser = true;
            this.txtCuentaComision._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaComision._Relleno = '0';
            this.txtCuentaComision._Tabla = "CUENTAS";
            this.txtCuentaComision._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaComision._UsuarioPermiteConfigUser = false;
            this.txtCuentaComision._Valor_Vacio = true;
            this.txtCuentaComision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaComision.Location = new System.Drawing.Point(124, 4);
            this.txtCuentaComision.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaComision.Name = "txtCuentaComision";
            this.txtCuentaComision.Size = new System.Drawing.Size(395, 25);
            this.txtCuentaComision.TabIndex = 4;
            this.txtCuentaComision._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtcuentacomision__codigo_cambiado);
            // 
            // ckFormaCobroCheque
            // 
            this.ckFormaCobroCheque._DescripcionError = "";
            this.ckFormaCobroCheque._DescripcionOpcional = null;
            this.ckFormaCobroCheque._EditMode = false;
            this.ckFormaCobroCheque._EsOpcionalConfigUser = false;
            this.ckFormaCobroCheque._GuardarEnSettings = false;
            this.ckFormaCobroCheque._OpcionConfiguracion = "";
            this.ckFormaCobroCheque._PermitirConfigUser = true;
            this.ckFormaCobroCheque._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ckFormaCobroCheque._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ckFormaCobroCheque._UsuarioPermiteConfigUser = false;
            this.ckFormaCobroCheque.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckFormaCobroCheque.Location = new System.Drawing.Point(3, 29);
            this.ckFormaCobroCheque.Name = "ckFormaCobroCheque";
            this.ckFormaCobroCheque.Size = new System.Drawing.Size(255, 20);
            this.ckFormaCobroCheque.TabIndex = 7;
            this.ckFormaCobroCheque.Text = "Forma de cobro tipo cheque";
            this.ckFormaCobroCheque.UseVisualStyleBackColor = true;
            this.ckFormaCobroCheque.CheckedChanged += new System.EventHandler(this.ckFormaCobroCheque_CheckedChanged);
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel1);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelPercentComision);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelComision);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelDivisa);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel5);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(26, 6);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(541, 194);
            this.ewFlowLayoutPanel1.TabIndex = 9;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.cmbDivisaVenta);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(541, 32);
            this.ewpanel1.TabIndex = 10;
            // 
            // ewPanelPercentComision
            // 
            this.ewPanelPercentComision.Controls.Add(this.ewlabel2);
            this.ewPanelPercentComision.Controls.Add(this.txtCuenta);
            this.ewPanelPercentComision.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelPercentComision.Location = new System.Drawing.Point(0, 32);
            this.ewPanelPercentComision.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPercentComision.Name = "ewPanelPercentComision";
            this.ewPanelPercentComision.Size = new System.Drawing.Size(541, 32);
            this.ewPanelPercentComision.TabIndex = 10;
            // 
            // ewPanelComision
            // 
            this.ewPanelComision.Controls.Add(this.txtComision);
            this.ewPanelComision.Controls.Add(this.lblComision);
            this.ewPanelComision.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelComision.Location = new System.Drawing.Point(0, 64);
            this.ewPanelComision.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelComision.Name = "ewPanelComision";
            this.ewPanelComision.Size = new System.Drawing.Size(541, 32);
            this.ewPanelComision.TabIndex = 10;
            // 
            // ewPanelDivisa
            // 
            this.ewPanelDivisa.Controls.Add(this.lblCuentaComision);
            this.ewPanelDivisa.Controls.Add(this.txtCuentaComision);
            this.ewPanelDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDivisa.Location = new System.Drawing.Point(0, 96);
            this.ewPanelDivisa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDivisa.Name = "ewPanelDivisa";
            this.ewPanelDivisa.Size = new System.Drawing.Size(541, 32);
            this.ewPanelDivisa.TabIndex = 11;
            // 
            // cmbDivisaVenta
            // 
            this.cmbDivisaVenta._Alto_Despleg_Combo = 106;
            this.cmbDivisaVenta._Ancho_Despleg_Combo = 116;
            this.cmbDivisaVenta._AnchoCombo = 0;
            this.cmbDivisaVenta._Autoload_Mante_FirstValue = false;
            this.cmbDivisaVenta._CaracterAncho = ' ';
            this.cmbDivisaVenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisaVenta._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisaVenta._DescripcionError = "";
            this.cmbDivisaVenta._DescripcionOpcional = null;
            this.cmbDivisaVenta._EditMode = false;
            this.cmbDivisaVenta._EsOpcionalConfigUser = false;
            this.cmbDivisaVenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisaVenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisaVenta._ListaTodosCodigos")));
            this.cmbDivisaVenta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbDivisaVenta._Mostrar_Mensaje = true;
            this.cmbDivisaVenta._PermitirConfigUser = true;
            this.cmbDivisaVenta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbDivisaVenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisaVenta._UsuarioPermiteConfigUser = false;
            this.cmbDivisaVenta._Valor_Vacio = true;
            this.cmbDivisaVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisaVenta.Location = new System.Drawing.Point(124, 4);
            this.cmbDivisaVenta.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisaVenta.Name = "cmbDivisaVenta";
            this.cmbDivisaVenta.Size = new System.Drawing.Size(173, 25);
            this.cmbDivisaVenta.TabIndex = 7;
            this.cmbDivisaVenta.Visible = false;
            this.cmbDivisaVenta._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.cmbDivisaVenta__Codigo_Cambiado);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(15, 9);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(45, 17);
            this.ewlabel1.TabIndex = 6;
            this.ewlabel1.Text = "Divisa:";
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewFlowLayoutPanel2);
            this.ewpanel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 128);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(541, 66);
            this.ewpanel5.TabIndex = 12;
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.Controls.Add(this.ckFormaCobroEfectivo);
            this.ewFlowLayoutPanel2.Controls.Add(this.ckFormaCobroTarjeta);
            this.ewFlowLayoutPanel2.Controls.Add(this.ckFormaCobroCheque);
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(14, 7);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(522, 52);
            this.ewFlowLayoutPanel2.TabIndex = 9;
            // 
            // frmFormasCobro
            // 
            this._Pantalla = "F_COBROS";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 466);
            this.Name = "frmFormasCobro";
            this.Text = "";
            this.Load += new System.EventHandler(this.frmFormasCobro_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.txtComision)).EndInit();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewPanelPercentComision.ResumeLayout(false);
            this.ewPanelPercentComision.PerformLayout();
            this.ewPanelComision.ResumeLayout(false);
            this.ewPanelComision.PerformLayout();
            this.ewPanelDivisa.ResumeLayout(false);
            this.ewPanelDivisa.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
