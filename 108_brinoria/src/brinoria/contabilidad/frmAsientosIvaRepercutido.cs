/*
 * Runs a WinForms dialog, built on frmAsientosIva, that edits the output VAT breakdown of one
 * accounting entry line. Each time the form is shown, _VisibleChanged works out the entry type,
 * sizes the optional ivaDatosVarios panel, locks the fields of a self-charged invoice and wires
 * the invoice and account events. _Binding then attaches the invoice, operation type and
 * expedition number controls either to the line or to its VAT data, depending on _ComunitariForm.
 * On accept, _Validar runs before _AceptarBindings copies values back. lRevisionCompraComunitaria,
 * set during binding, makes acceptance and counter rollback also handle the order number held in
 * the VAT data's invoice.
 */
using brinoria.cliente;
using brinoria.contabilidad.UserControls;
using brinoria.docsven.UserControls;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad
{
	public class frmAsientosIvaRepercutido : frmAsientosIva
	{
		private ewToolTip ToolTipControles;

		/// <summary>
		/// Set only by RevisionCompraComunitaria, for a purchase invoice entry not already marked
		/// community; read later by _AceptarBindings and _RestarContadorFactura.
		/// </summary>
		private bool lRevisionCompraComunitaria;

		private IContainer components;

		private ewpanel ewpanelTipoOperacion;

		private ewlabel ewlabelTipoOperacion;

		private txtbox.txtComunitari txtComunitari;

		private txtNumfactVentaAsiento txtFactura;

		private IvaDatosVarios ivaDatosVarios;

		private ewpanel ewpanelNumFraExpedicion;

		private docsven.UserControls.txtNumFraExpedicion txtNumFraExpedicion;

		private ewlabel lblNumFraExpedicion;

		private botones.UserControls.btInfo ewbuttonInfoFechaOper;

		public frmAsientosIvaRepercutido()
		{
			InitializeComponent();
			// The help text is assigned only at run time, so the designer does not build it.
			if (!base.DesignMode)
			{
				ConfigurarTextoBotonInfoFechaOper();
			}
		}

		/// <summary>
		/// These HTML paragraphs are shown by the info button beside the operation date;
		/// mostrarBotonInfoFechaOper decides whether the button is visible.
		/// </summary>
		private void ConfigurarTextoBotonInfoFechaOper()
		{
			ewbuttonInfoFechaOper._TextoInformacion = new TextoInformacion
			{
				_Titulo = "Liquidación",
				_TextoParrafos = new List<string>
				{
					"<p>La fecha de operación se utiliza para la asignación el período y ejercicio donde se liquida el impuesto.</p>",
					"<p>Si desea liquidar en otro ejercicio o periodo, modifique la fecha de operación.</p>",
					"<p>Si se indica una fecha de operación correspondiente al ejercicio inmediatamente anterior, para que la liquidación funcione correctamente, no puede existir otra factura con la misma serie y número en ese ejercicio anterior.</p>",
					"<p>Nota:</p>",
					"<p style='margin-left: 40px;'>Siempre que el registro se haya liquidado por fecha de operación o factura, el registro de IVA no podrá modificarse.<br>Para poder modificar la información de los registros de IVA ha de desliquidar el IVA en el periodo y año liquidado por fecha operación y factura.</p>"
				}
			};
		}

		/// <summary>
		/// Called at the end of _VisibleChanged, after the invoice control has been configured for
		/// this entry type.
		/// </summary>
		private void SubscripcionEventos()
		{
			txtFactura.txtFacturaDocNum.Leave += txtFacturaDocNum_Leave;
			txtFactura.txtFacturaDocNum.TextChanged += TxtFacturaDocNum_TextChanged;
			txtFactura._SumaNumeroBefore += TxtFactura__SumaNumeroBefore;
			txtCuenta._Codigo_Cambiado += TxtCuenta__Codigo_Cambiado;
		}

		private void TxtCuenta__Codigo_Cambiado()
		{
			MostrarDatosVarios();
		}

		/// <summary>
		/// Before the invoice control advances its number, a remembered number that no longer
		/// matches the field is handed back to the sales invoice counter and forgotten, so it is
		/// not left consumed.
		/// </summary>
		private void TxtFactura__SumaNumeroBefore(object sender, KeyPressEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_cFactura) && txtFactura._Factura != _cFactura)
			{
				CONTABILIDAD._Resta_Numero_Factura_Venta(_oAsientoLineaBind._Empresa, _cFactura);
				_cFactura = string.Empty;
			}
		}

		private void TxtFacturaDocNum_TextChanged(object sender, EventArgs e)
		{
			// Typed changes to an existing line's invoice are reverted to the original value when
			// _ModificarNumeroFactura refuses the change.
			if (_oAsientoLinea._Factura != txtFactura._Factura && !_ModificarNumeroFactura())
			{
				txtFactura._Factura = _oAsientoLinea._Factura;
			}
		}

		/// <summary>
		/// Hands back a stale remembered number, as in TxtFactura__SumaNumeroBefore, then remembers
		/// the current invoice when it came from the automatic counter and has a number; an empty
		/// invoice switches the automatic counter off.
		/// </summary>
		private void txtFacturaDocNum_Leave(object sender, EventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_cFactura) && txtFactura._Factura != _cFactura)
			{
				CONTABILIDAD._Resta_Numero_Factura_Venta(_oAsientoLineaBind._Empresa, _cFactura);
				_cFactura = string.Empty;
			}
			if (txtFactura._ContadorAutomatico && !string.IsNullOrWhiteSpace(txtFactura._Factura) && !string.IsNullOrWhiteSpace(txtFactura._Numero))
			{
				_cFactura = txtFactura._Factura;
			}
			if (string.IsNullOrWhiteSpace(txtFactura._Factura) && txtFactura._ContadorAutomatico)
			{
				txtFactura._ContadorAutomatico = false;
			}
		}

		/// <summary>
		/// Community forms and purchase invoice entries show a self-charged record: its number
		/// comes from the VAT data, invoice, operation type and account are read-only, and the
		/// tooltip points the user to the input VAT screen. Hiding both 35 pixel panels shrinks the
		/// form by 35 + 35 + 10 = 80 pixels.
		/// </summary>
		private void FacturaAutoRepercutida()
		{
			if (_ComunitariForm || ((Asientos)_oAsientoBind)._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
			{
				txtFactura._RegistroAutorepercutido();
				txtFactura._Numero = _oAsientoLineaBind._DatosIva._Factura;
				txtFactura._ReadOnly = true;
				txtComunitari._ReadOnly = true;
				txtCuenta._ReadOnly = true;
				string text = "Si precisa modificar el código de cuenta o el número de factura, debe acceder a la pantalla de desglose de " + _cIva + " soportado";
				ToolTipControles = new ewToolTip();
				ToolTipControles.SetToolTip(txtFactura.txtFacturaDocNum, text);
				// The account control's inner text box is found by name through all child levels,
				// so the tooltip appears where the user hovers; an empty result leaves only the
				// invoice tooltip.
				Control[] array = txtCuenta.Controls.Find("ewtextbox", true);
				if (array != null && array.Count() > 0)
				{
					ToolTipControles.SetToolTip(array[0], text);
				}
				ewpanelTipoOperacion.Visible = false;
				ewpanelNumFraExpedicion.Visible = false;
				base.Height -= ewpanelTipoOperacion.Height + ewpanelNumFraExpedicion.Height + 10;
			}
		}

		/// <summary>
		/// Must run before the invoice binding is chosen in _Binding, because it may turn
		/// _ComunitariForm on. The line counts as community when _Comunitario or
		/// _EquivalenteComunitario holds for its VAT type, rate and amount; the VAT data is then
		/// registered with order -1.
		/// </summary>
		private void RevisionCompraComunitaria()
		{
			if (!_ComunitariForm && ((Asientos)_oAsientoBind)._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
			{
				lRevisionCompraComunitaria = true;
				_ComunitariForm = ((AsientosLinea)_oAsientoLineaBind)._Comunitario() || ((AsientosLinea)_oAsientoLineaBind)._EquivalenteComunitario(_oAsientoLineaBind._DatosIva._eTipoIVA, _oAsientoLineaBind._DatosIva._TipoIva, _oAsientoLineaBind._DatosIva._IVA);
				((AsientosDatosIva)_oAsientoLineaBind._DatosIva)._FacturaCompraComunitaria(_oAsientoLineaBind._DatosIva._Comunitari, -1, false);
			}
		}

		/// <summary>
		/// Reads the VAT data's invoice as an order number, giving 0 when it is not numeric: "123"
		/// gives 123 and "A12" gives 0. Callers treat 0 as no order.
		/// </summary>
		private int BuscarOrden()
		{
			if (ExtensionesFUNCTIONS.__IsNumeric(_oAsientoLineaBind._DatosIva._Factura))
			{
				return Convert.ToInt32(_oAsientoLineaBind._DatosIva._Factura);
			}
			return 0;
		}

		/// <summary>
		/// A CIF on the VAT data shows the panel at once. Otherwise a customer account on a
		/// non-community form shows it when the customer has no NIF or is a cash customer. In that
		/// branch the form grows or shrinks by the panel height only when visibility changed, for
		/// example by 123 pixels when it appears.
		/// </summary>
		private void MostrarDatosVarios()
		{
			bool visible = ivaDatosVarios.Visible;
			if (!string.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosIva._Cif))
			{
				ivaDatosVarios.Visible = true;
				return;
			}
			else
			{
				string codigo = txtCuenta._Codigo;
				if (!string.IsNullOrWhiteSpace(codigo) && !_ComunitariForm)
				{
					Cliente cliente = new Cliente(codigo);
					ivaDatosVarios.Visible = (string.IsNullOrWhiteSpace(cliente._NIF) || cliente._ClienteContado);
				}
				else
				{
					ivaDatosVarios.Visible = false;
				}
			}
			if (visible != ivaDatosVarios.Visible)
			{
				base.Height += ((!ivaDatosVarios.Visible) ? (-1) : 1) * ivaDatosVarios.Height;
			}
		}

		/// <summary>
		/// Focus jumps to the grid only when no later section is visible; the expedition number
		/// panel and ivaDatosVarios come after this field.
		/// </summary>
		private void txtComunitari_Leave(object sender, EventArgs e)
		{
			if (!ewpanelNumFraExpedicion.Visible && !ivaDatosVarios.Visible)
			{
				_PasarFocoGrid();
			}
		}

		/// <summary>
		/// ivaDatosVarios is the only section after this field.
		/// </summary>
		private void txtNumFraExpedicion_Leave(object sender, EventArgs e)
		{
			if (!ivaDatosVarios.Visible)
			{
				_PasarFocoGrid();
			}
		}

		/// <summary>
		/// Last section of the focus chain.
		/// </summary>
		private void ivaDatosVarios_Leave(object sender, EventArgs e)
		{
			_PasarFocoGrid();
		}

		/// <summary>
		/// A bound entry with a specific type keeps that type; a null entry or AsientoDefecto falls
		/// back to a sales invoice. MostrarDatosVarios needs ivaDatosVarios._TipoAsiento set first.
		/// </summary>
		protected override void _VisibleChanged()
		{
			if (base.IsDisposed || base.Disposing || base.Visible)
			{
				base._VisibleChanged();
				if (_oAsientoBind != null && ((Asientos)_oAsientoBind)._eTipoAsiento != eTipoAsiento.AsientoDefecto)
				{
					_eTipoAsiento = ((Asientos)_oAsientoBind)._eTipoAsiento;
				}
				else
				{
					_eTipoAsiento = eTipoAsiento.AsientoFacturaVenta;
				}
				ivaDatosVarios._TipoAsiento = _eTipoAsiento;
				MostrarDatosVarios();
				// When both global settings are true, the invoice control is nudged one pixel
				// left.
				if (Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_FactSer")))
				{
					txtFactura.Location = new System.Drawing.Point(txtFactura.Location.X - 1, txtFactura.Location.Y);
				}
				FacturaAutoRepercutida();
				Text = "Desglose de " + _cIva + " Repercutido";
				// Checks for an existing invoice are done in _Validar through
				// _ExisteFacturaAsiento, not by the control.
				txtFactura._ValidarCambioSerie = true;
				txtFactura._ValidarFacturaExistente = false;
				SubscripcionEventos();
			}
		}

		/// <summary>
		/// Each control's previous binding is removed first. Binding again can happen, and WinForms
		/// throws when two bindings target the same property.
		/// </summary>
		protected override void _Binding()
		{
			base._Binding();
			mostrarBotonInfoFechaOper();
			if (txtFactura.DataBindings.Count > 0)
			{
				txtFactura.DataBindings.RemoveAt(0);
			}
			RevisionCompraComunitaria();
			// A community invoice lives in the VAT data, while other invoices bind to the line
			// itself.
			if (_ComunitariForm)
			{
				txtFactura.DataBindings.Add("_Factura", _oAsientoLineaBind._DatosIva, "_Factura", formattingEnabled: true);
			}
			else
			{
				txtFactura.DataBindings.Add("_Factura", _oAsientoLineaBind, "_Factura", formattingEnabled: true);
			}
			if (txtComunitari.DataBindings.Count > 0)
			{
				txtComunitari.DataBindings.RemoveAt(0);
			}
			txtComunitari.DataBindings.Add("_Codigo", _oAsientoLineaBind._DatosIva, "_Tipo", formattingEnabled: true);
			if (txtNumFraExpedicion.DataBindings.Count > 0)
			{
				txtNumFraExpedicion.DataBindings.RemoveAt(0);
			}
			txtNumFraExpedicion.DataBindings.Add("Text", _oAsientoLineaBind._DatosIva, "_SIIFraMod", formattingEnabled: true);
			// ivaDatosVarios must receive the same line before its own _Binding runs.
			ivaDatosVarios._AsientoLineaBind = _oAsientoLineaBind;
			ivaDatosVarios._Binding();
		}

		/// <summary>
		/// The button applies only to output VAT that is not cash-basis and not community, with no
		/// invoice or a non-rectifying sales invoice. It then shows when the operation date falls
		/// before the current period and inside the previous year's range, or after it and inside
		/// the next year's range. A null date shows nothing.
		/// </summary>
		private void mostrarBotonInfoFechaOper()
		{
			if (_oAsientoLineaBind._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido && !_oAsientoLineaBind._DatosIva._CritCaja && !_oAsientoLineaBind._DatosIva._Comunitari && (string.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosIva._Factura) || !CONTABILIDAD._EsFacturaVentaRectificativa(_oAsientoLineaBind._DatosIva._Factura)))
			{
				DateTime periodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
				DateTime periodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
				DateTime? fechaOper = _oAsientoLineaBind._DatosIva._FechaOper;
				Asientos asientos = (Asientos)_oAsientoBind;
				bool flag = false;
				if (fechaOper.HasValue)
				{
					DateTime? dateTime = fechaOper;
					DateTime dateTime2 = periodoIni;
					// These lifted comparisons are true only when the date has a value, so a null
					// date never sets a flag.
					if (((dateTime.HasValue) ? new bool?(dateTime.GetValueOrDefault() < dateTime2) : null) == true && asientos._DicEjerAntDatos.Count > 0)
					{
						dateTime = fechaOper;
						dateTime2 = Convert.ToDateTime(asientos._DicEjerAntDatos["periodoini"]);
						if (((dateTime.HasValue) ? new bool?(dateTime.GetValueOrDefault() >= dateTime2) : null) == true)
						{
							dateTime = fechaOper;
							dateTime2 = Convert.ToDateTime(asientos._DicEjerAntDatos["periodofin"]);
							if (((dateTime.HasValue) ? new bool?(dateTime.GetValueOrDefault() <= dateTime2) : null) == true)
							{
								flag = true;
							}
						}
					}
				}
				bool flag2 = false;
				if (fechaOper.HasValue)
				{
					DateTime? dateTime = fechaOper;
					DateTime dateTime2 = periodoFin;
					if (((dateTime.HasValue) ? new bool?(dateTime.GetValueOrDefault() > dateTime2) : null) == true && asientos._DicEjerPostDatos.Count > 0)
					{
						dateTime = fechaOper;
						dateTime2 = Convert.ToDateTime(asientos._DicEjerPostDatos["periodoini"]);
						if (((dateTime.HasValue) ? new bool?(dateTime.GetValueOrDefault() >= dateTime2) : null) == true)
						{
							dateTime = fechaOper;
							dateTime2 = Convert.ToDateTime(asientos._DicEjerPostDatos["periodofin"]);
							if (((dateTime.HasValue) ? new bool?(dateTime.GetValueOrDefault() <= dateTime2) : null) == true)
							{
								flag2 = true;
							}
						}
					}
				}
				ewbuttonInfoFechaOper.Visible = (flag || flag2);
				ewbuttonInfoFechaOper.Enabled = ewbuttonInfoFechaOper.Visible;
			}
			else
			{
				ewbuttonInfoFechaOper.Visible = false;
				ewbuttonInfoFechaOper.Enabled = false;
			}
		}

		/// <summary>
		/// Community forms skip every check after the base one. Otherwise an invoice number is
		/// required. Changing the invoice of the last VAT record must pass the delivery note
		/// forecast check. A changed invoice, or a changed account on a non-VAT line, must not
		/// duplicate an existing invoice. Each error message is cleared once shown.
		/// </summary>
		protected override bool _Validar()
		{
			if (!base._Validar())
			{
				return false;
			}
			if (!_ComunitariForm)
			{
				if (string.IsNullOrWhiteSpace(txtFactura._Numero))
				{
					_MessageBox("Es necesario indicar la factura.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
					txtFactura.Focus();
					return false;
				}
				if (_oAsientoLinea._EsIva && _oAsientoLinea._Factura != _oAsientoLineaBind._Factura && ((Asientos)_oAsiento)._EsUltimoRegistroIva(_oAsientoLinea._Linea, _oAsientoLinea._Factura) && !((Asientos)_oAsiento)._ConsultarPrevisionesAlbaranes(_oAsientoLinea._Factura, _oAsientoLinea._DatosIva._Cuenta, false, false))
				{
					_MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
					_oAsiento._Mensaje_Error = string.Empty;
					txtFactura.Focus();
					return false;
				}
				if ((_oAsientoLinea._Factura != _oAsientoLineaBind._Factura || (!_oAsientoLinea._EsIva && _oAsientoLinea._DatosIva._Cuenta != _oAsientoLineaBind._DatosIva._Cuenta)) && ((Asientos)_oAsientoBind)._ExisteFacturaAsiento(eTipoCuenta.IVARepercutido, _oAsientoLineaBind._Factura, _oAsientoLineaBind._DatosIva._Cuenta))
				{
					_MessageBox(_oAsientoBind._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
					_oAsientoBind._Mensaje_Error = string.Empty;
					txtFactura.Focus();
					return false;
				}
				if (!ivaDatosVarios._Valid())
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// For a revised community purchase with a positive order, the community flag and order are
		/// copied to the original line and registered again with that number before the base copy
		/// runs. CIF and name are copied only when they differ after trimming.
		/// </summary>
		protected override void _AceptarBindings()
		{
			if (lRevisionCompraComunitaria)
			{
				int num = BuscarOrden();
				if (num > 0)
				{
					_oAsientoLinea._DatosIva._Comunitari = _ComunitariForm;
					_oAsientoLinea._DatosIva._Orden = _oAsientoLineaBind._DatosIva._Orden;
					((AsientosDatosIva)_oAsientoLinea._DatosIva)._FacturaCompraComunitaria(_oAsientoLinea._DatosIva._Comunitari, num, false);
				}
			}
			base._AceptarBindings();
			if (_oAsientoLineaBind._Cif.Trim() != _oAsientoLinea._Cif.Trim())
			{
				_oAsientoLinea._Cif = _oAsientoLineaBind._Cif;
			}
			if (_oAsientoLineaBind._Nombre.Trim() != _oAsientoLinea._Nombre.Trim())
			{
				_oAsientoLinea._Nombre = _oAsientoLineaBind._Nombre;
			}
		}

		/// <summary>
		/// Community forms never move the invoice counter.
		/// </summary>
		protected override void _ActualizarContadorFactura(eTipoAsiento teTipoAsiento)
		{
			if (!_ComunitariForm)
			{
				base._ActualizarContadorFactura(teTipoAsiento);
			}
		}

		/// <summary>
		/// For a revised community purchase, a positive order is first handed back to its own
		/// counter; the base rollback then runs only for non-community forms.
		/// </summary>
		protected override void _RestarContadorFactura(eTipoAsiento teTipoAsiento, bool tlDelete)
		{
			if (lRevisionCompraComunitaria)
			{
				int num = BuscarOrden();
				if (num > 0)
				{
					FUNCTIONS._RestaNumero(_oAsientoLineaBind._DatosIva._Empresa, num, "FRACEE", "EMPRESA", "GESTION", "CODIGO");
				}
			}
			if (!_ComunitariForm)
			{
				base._RestarContadorFactura(teTipoAsiento, tlDelete);
			}
		}

		/// <summary>
		/// Leaving the VAT type field goes to the grid only when the operation type, expedition
		/// number and ivaDatosVarios sections are all hidden.
		/// </summary>
		protected override void txtTipoIva_Leave(object sender, EventArgs e)
		{
			if (!ewpanelTipoOperacion.Visible && !ewpanelNumFraExpedicion.Visible && !ivaDatosVarios.Visible)
			{
				_PasarFocoGrid();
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
		/// Places the operation type and expedition panels inside ewpanelDatosFactura, the info
		/// button in ewpanelFechaFactura and ivaDatosVarios on the form. It also attaches the Leave
		/// handlers that make up the focus chain; the 35 pixel panel heights set here are the ones
		/// FacturaAutoRepercutida subtracts.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosIvaRepercutido));
			this.ewpanelTipoOperacion = new brinoria.objetos.ewpanel();
			this.txtComunitari = new brinoria.txtbox.txtComunitari();
			this.ewlabelTipoOperacion = new brinoria.objetos.ewlabel();
			this.txtFactura = new brinoria.contabilidad.txtNumfactVentaAsiento();
			this.ivaDatosVarios = new brinoria.contabilidad.UserControls.IvaDatosVarios();
			this.ewpanelNumFraExpedicion = new brinoria.objetos.ewpanel();
			this.txtNumFraExpedicion = new brinoria.docsven.UserControls.txtNumFraExpedicion();
			this.lblNumFraExpedicion = new brinoria.objetos.ewlabel();
			this.ewbuttonInfoFechaOper = new brinoria.botones.UserControls.btInfo();
			this.ewpanelDesgloseIva.SuspendLayout();
			this.ewpanelFactura.SuspendLayout();
			this.ewpanelDatosFactura.SuspendLayout();
			this.ewpanelFacturaIVA.SuspendLayout();
			this.ewPanelTituloDatosFactura.SuspendLayout();
			this.ewtabcontrolDetalle.SuspendLayout();
			this.tabIVA.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewpanelTipoOperacion.SuspendLayout();
			this.ewpanelNumFraExpedicion.SuspendLayout();
			base.SuspendLayout();
			this.ewpanelFactura.Size = new System.Drawing.Size(760, 35);
			this.ewpanelFactura.TabIndex = 4;
			this.ewpanelDatosFactura.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ewpanelDatosFactura.AutoSize = true;
			this.ewpanelDatosFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanelDatosFactura.Controls.Add(this.ewpanelNumFraExpedicion);
			this.ewpanelDatosFactura.Controls.Add(this.ewpanelTipoOperacion);
			this.ewpanelDatosFactura.Size = new System.Drawing.Size(751, 278);
			this.ewpanelDatosFactura.TabIndex = 1;
			this.ewpanelDatosFactura.Controls.SetChildIndex(this.ewpanelFactura, 0);
			this.ewpanelDatosFactura.Controls.SetChildIndex(this.ewpanelTipoOperacion, 0);
			this.ewpanelDatosFactura.Controls.SetChildIndex(this.ewpanelNumFraExpedicion, 0);
			this.ewpanelFacturaIVA.Controls.Add(this.txtFactura);
			this.ewpanelFacturaIVA.Location = new System.Drawing.Point(165, 2);
			this.ewpanelFacturaIVA.Size = new System.Drawing.Size(592, 31);
			this.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(750, 29);
			this.ewtabcontrolDetalle._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewtabcontrolDetalle._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtabcontrolDetalle.Location = new System.Drawing.Point(12, 458);
			this.ewtabcontrolDetalle.TabIndex = 3;
			this.txtConcepto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtConcepto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtConcepto.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btBorrar.Location = new System.Drawing.Point(12, 564);
			this.btBorrar.TabIndex = 6;
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
			this.btDocCancelar1.Location = new System.Drawing.Point(645, 564);
			this.btDocCancelar1.TabIndex = 5;
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(676, 561);
			this.btSalir1.Size = new System.Drawing.Size(90, 44);
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
			this.btDocAceptar1.Location = new System.Drawing.Point(522, 564);
			this.btDocAceptar1.TabIndex = 4;
			this.btDocAceptar1.Text = "Aceptar";
			this.ewpanelTipoOperacion.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ewpanelTipoOperacion.Controls.Add(this.txtComunitari);
			this.ewpanelTipoOperacion.Controls.Add(this.ewlabelTipoOperacion);
			this.ewpanelTipoOperacion.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.ewpanelTipoOperacion.Location = new System.Drawing.Point(4, 199);
			this.ewpanelTipoOperacion.Name = "ewpanelTipoOperacion";
			this.ewpanelTipoOperacion.Size = new System.Drawing.Size(743, 35);
			this.ewpanelTipoOperacion.TabIndex = 7;
			this.txtComunitari._Alto_Despleg_Combo = 106;
			this.txtComunitari._Ancho_Despleg_Combo = 212;
			this.txtComunitari._AnchoCombo = 0;
			this.txtComunitari._Autoload_Mante_FirstValue = false;
			this.txtComunitari._CaracterAncho = ' ';
			this.txtComunitari._Clave = "codigo";
			this.txtComunitari._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtComunitari._CrearManteSiCodigoNoExiste = true;
			this.txtComunitari._Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.txtComunitari._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtComunitari._ListaTodosCodigos")));
			this.txtComunitari._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtComunitari._Mostrar_Mante = false;
			this.txtComunitari._Mostrar_Mensaje = true;
			this.txtComunitari._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtComunitari._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
			this.txtComunitari.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.txtComunitari.Location = new System.Drawing.Point(166, 5);
			this.txtComunitari.Margin = new System.Windows.Forms.Padding(2);
			this.txtComunitari.Name = "txtComunitari";
			this.txtComunitari.Size = new System.Drawing.Size(157, 25);
			this.txtComunitari.TabIndex = 7;
			this.txtComunitari.Leave += new System.EventHandler(txtComunitari_Leave);
			this.ewlabelTipoOperacion.AutoSize = true;
			this.ewlabelTipoOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.ewlabelTipoOperacion.Location = new System.Drawing.Point(9, 9);
			this.ewlabelTipoOperacion.Name = "ewlabelTipoOperacion";
			this.ewlabelTipoOperacion.Size = new System.Drawing.Size(100, 17);
			this.ewlabelTipoOperacion.TabIndex = 0;
			this.ewlabelTipoOperacion.Text = "Tipo operación:";
			this.txtFactura._Documento = null;
			this.txtFactura._Factura = "";
			this.txtFactura._Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtFactura._Letra = "";
			this.txtFactura._Numero = "";
			this.txtFactura._ReadOnly = false;
			this.txtFactura._Valor_Vacio = false;
			this.txtFactura.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtFactura.Location = new System.Drawing.Point(0, 2);
			this.txtFactura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.txtFactura.MinimumSize = new System.Drawing.Size(0, 28);
			this.txtFactura.Name = "txtFactura";
			this.txtFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtFactura.Size = new System.Drawing.Size(150, 35);
			this.txtFactura.TabIndex = 4;
			this.ivaDatosVarios.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
			this.ivaDatosVarios.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.ivaDatosVarios.Location = new System.Drawing.Point(13, 329);
			this.ivaDatosVarios.Margin = new System.Windows.Forms.Padding(0);
			this.ivaDatosVarios.Name = "ivaDatosVarios";
			this.ivaDatosVarios.Size = new System.Drawing.Size(750, 123);
			this.ivaDatosVarios.TabIndex = 2;
			this.ivaDatosVarios.Leave += new System.EventHandler(ivaDatosVarios_Leave);
			this.ewpanelNumFraExpedicion.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ewpanelNumFraExpedicion.Controls.Add(this.txtNumFraExpedicion);
			this.ewpanelNumFraExpedicion.Controls.Add(this.lblNumFraExpedicion);
			this.ewpanelNumFraExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.ewpanelNumFraExpedicion.Location = new System.Drawing.Point(4, 240);
			this.ewpanelNumFraExpedicion.Name = "ewpanelNumFraExpedicion";
			this.ewpanelNumFraExpedicion.Size = new System.Drawing.Size(743, 35);
			this.ewpanelNumFraExpedicion.TabIndex = 9;
			this.txtNumFraExpedicion._CanChangeStyle = false;
			this.txtNumFraExpedicion._ErrorValidation = false;
			this.txtNumFraExpedicion._NoMostrarTecladoTactil = false;
			this.txtNumFraExpedicion._PasswordChar = '\0';
			this.txtNumFraExpedicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtNumFraExpedicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtNumFraExpedicion._SoloNumeros = false;
			this.txtNumFraExpedicion._Tactil_Teclat_Numeric = false;
			this.txtNumFraExpedicion._Tooltip = "";
			this.txtNumFraExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.txtNumFraExpedicion.Location = new System.Drawing.Point(166, 6);
			this.txtNumFraExpedicion.MaxLength = 60;
			this.txtNumFraExpedicion.Name = "txtNumFraExpedicion";
			this.txtNumFraExpedicion.Size = new System.Drawing.Size(322, 24);
			this.txtNumFraExpedicion.TabIndex = 1;
			this.txtNumFraExpedicion.Leave += new System.EventHandler(txtNumFraExpedicion_Leave);
			this.lblNumFraExpedicion.AutoSize = true;
			this.lblNumFraExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.lblNumFraExpedicion.Location = new System.Drawing.Point(9, 9);
			this.lblNumFraExpedicion.Name = "lblNumFraExpedicion";
			this.lblNumFraExpedicion.Size = new System.Drawing.Size(117, 17);
			this.lblNumFraExpedicion.TabIndex = 0;
			this.lblNumFraExpedicion.Text = "Nº fra. expedición:";
			this.ewbuttonInfoFechaOper._NavegadorExterno = false;
			this.ewbuttonInfoFechaOper._UrlMasInformacion = null;
			this.ewbuttonInfoFechaOper._UrlWeb = null;
			this.ewbuttonInfoFechaOper.Location = new System.Drawing.Point(280, 4);
			this.ewbuttonInfoFechaOper.Margin = new System.Windows.Forms.Padding(0);
			this.ewbuttonInfoFechaOper.Name = "ewbuttonInfoFechaOper";
			this.ewbuttonInfoFechaOper.Size = new System.Drawing.Size(27, 27);
			this.ewbuttonInfoFechaOper.TabIndex = 0;
			this.ewbuttonInfoFechaOper.Visible = false;
			this.ewpanelFechaFactura.Controls.Add(this.ewbuttonInfoFechaOper);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(776, 616);
			base.Controls.Add(this.ivaDatosVarios);
			base.Name = "frmAsientosIvaRepercutido";
			this.Text = "Desglose de IVA Repercutido";
			base.Controls.SetChildIndex(this.ewtabcontrolDetalle, 0);
			base.Controls.SetChildIndex(this.btBorrar, 0);
			base.Controls.SetChildIndex(this.btDocCancelar1, 0);
			base.Controls.SetChildIndex(this.btDocAceptar1, 0);
			base.Controls.SetChildIndex(this.btSalir1, 0);
			base.Controls.SetChildIndex(this.ewpanelDatosFactura, 0);
			base.Controls.SetChildIndex(this.ewPanelTituloDatosFactura, 0);
			base.Controls.SetChildIndex(this.ivaDatosVarios, 0);
			this.ewpanelDesgloseIva.ResumeLayout(false);
			this.ewpanelFactura.ResumeLayout(false);
			this.ewpanelFactura.PerformLayout();
			this.ewpanelDatosFactura.ResumeLayout(false);
			this.ewpanelFacturaIVA.ResumeLayout(false);
			this.ewPanelTituloDatosFactura.ResumeLayout(false);
			this.ewtabcontrolDetalle.ResumeLayout(false);
			this.tabIVA.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewpanelTipoOperacion.ResumeLayout(false);
			this.ewpanelTipoOperacion.PerformLayout();
			this.ewpanelNumFraExpedicion.ResumeLayout(false);
			this.ewpanelNumFraExpedicion.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
