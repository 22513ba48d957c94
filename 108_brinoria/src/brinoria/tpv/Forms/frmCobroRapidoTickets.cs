/*
 * Records a customer's payment (entrega) against their pending tickets and saves it through a
 * CobrosTickets model. Settings read from global variables when the form is built shape the
 * controls in OnLoad. OnShown then builds the grid columns, takes the default customer and
 * operator from the till record, creates the model and binds the header controls to it. Changes to
 * customer, currency, delivery amount or the parked-tickets box set the Refrescar flag and move
 * focus to the grid, whose Enter handler reloads the ticket list and totals from the model. Grid
 * clicks and edits write selection and per-ticket amounts to the model, which reports problems
 * through _Error_Message, and every change re-evaluates the accept button; accepting saves, offers
 * printing and may open the cash drawer before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.cliente.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.tpv;
using brinoria.tpv.Clases;
using brinoria.tpv.Forms;
using brinoria.txtbox.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.tpv.Forms;

/// <summary>
/// Modal dialog whose result is DialogResult.OK only after a successful save; callers can read the
/// saved model through _CobrosTickets.
/// </summary>
public class frmCobroRapidoTickets : FormDialog
{
	/// <summary>
	/// Grid data source, rebuilt on each Refrescar_Datos over the model's _Tickets list.
	/// </summary>
	private BindingList<CobrosTickets.CobrosTicketsEntrega> _blstCobrosTickets;

	/// <summary>
	/// Payment model, created once in OnShown and shared by every handler; null before the form is
	/// shown.
	/// </summary>
	private CobrosTickets _oCobrosTickets;

	/// <summary>
	/// These settings are read once, when the form instance is constructed, so later changes to the
	/// globals don't reach an open dialog.
	/// </summary>
	private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

	private bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

	private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

	private int _lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

	private string _lcCajaTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));

	private string _lcCliVarios = Convert.ToString(EW_GLOBAL._GetVariable("wc_clivarios"));

	private string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

	private string _lcFormaCobro_Vales = Convert.ToString(EW_GLOBAL._GetVariable("wc_vales"));

	private bool _llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));

	/// <summary>
	/// Amount mask: its .NET format string renders pending and change, and its decimals and range
	/// limit the grid's amount columns.
	/// </summary>
	private ewMascara loMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal));

	/// <summary>
	/// Set by any change that affects which tickets or totals apply; ewgridDetalle_Enter consumes
	/// it and clears it.
	/// </summary>
	private bool Refrescar;

	private System.ComponentModel.IContainer components;

	private ewlabel lblClienteCab;

	private txtCliente txtCliente;

	private ewlabel ewlblTotalPendiente;

	private ewtextbox ewTxtPendiente;

	private txtOperario txtOperario;

	private ewlabel ewlabel1;

	private ewcheckbox ewchkIncAparcados;

	private ewtextbox ewTxtCambio;

	private ewlabel ewlblCambio;

	private ewdate ewdateFecha;

	private ewlabel ewLblFecha;

	private ewlabel ewLblEntrega;

	private ewnumericupdown ewnumericupdownEntrega;

	private ewlabel ewlblFormaCobro;

	private txtFormaCobro txtFormaCobro;

	private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGen;

	private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDet;

	private ewgrid ewgridDetalle;

	private cmbDivisa cmbDivisa;

	private ewlabel ewlabel7;

	private ewlabel ewLblEntregaSimboloDivisa;

	private ewlabel ewlblTotalPendienteSimboloDivisa;

	private ewlabel ewlblCambioSimboloDivisa;

	public CobrosTickets _CobrosTickets => _oCobrosTickets;

	public frmCobroRapidoTickets()
	{
		InitializeComponent();
		// Screen key passed to the FormDialog base.
		_Pantalla = "COBTICK";
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		txtCliente._ReadOnly = false;
		txtCliente._Len = _lnDigitos;
		// ERP mode: the customer field holds the ERP code, with its length taken from ERP
		// configuration and the browser optionally filtered by the delegation condition.
		if (_llTorbetro)
		{
			txtCliente._LongCliPro = Convert.ToInt32(EW_GLOBAL._GetConfigERP("longclipro"));
			txtCliente._Len = txtCliente._LongCliPro;
			txtCliente._Clave = "CLIENTEERP";
			txtCliente._Browser_Clave = "CLIENTEERP";
			txtCliente._Browser_Campos = "CLIENTEERP,NOMBRE";
			string text = Convert.ToString(EW_GLOBAL._GetVariable("wc_delegcli"));
			if (!string.IsNullOrEmpty(text))
			{
				txtCliente._Browser_Condicion = text;
			}
		}
		ConfigureDivisa();
		RefrescarFormasCobro();
		// The blank code, padded to the field length, is set before the handler is attached on the
		// next line, so this initial value is not routed through txtCliente_Codigo_Cambiado by
		// that subscription.
		txtCliente._Codigo = new string(' ', txtCliente._Len);
		txtCliente._Codigo_Cambiado += txtCliente_Codigo_Cambiado;
		ewTxtPendiente.Text = 0m.ToString(loMascaraImport._Mascara_Net);
		ewTxtCambio.Text = 0m.ToString(loMascaraImport._Mascara_Net);
		ewTxtPendiente.ReadOnly = true;
		ewTxtCambio.ReadOnly = true;
		ewTxtPendiente.TextAlign = HorizontalAlignment.Right;
		ewTxtCambio.TextAlign = HorizontalAlignment.Right;
		ewnumericupdownEntrega.TextAlign = HorizontalAlignment.Right;
		ewnumericupdownEntrega.DecimalPlaces = _lnDecimales;
		ewnumericupdownEntrega.Increment = 1m;
		ewnumericupdownEntrega.Minimum = 0.0m;
		// The delivery box accepts 0 up to 9999999999999999.99, shown with the global decimal
		// count.
		ewnumericupdownEntrega.Maximum = 9999999999999999.99m;
		// Replaces the designer caption; the button stays disabled until
		// Habilitar_Inhabilitar_btAceptar finds a valid state.
		btDocAceptar1.Text = "Cobrar &tickets";
		btDocAceptar1.Enabled = false;
		ewchkIncAparcados.Checked = false;
		ewchkIncAparcados.Enabled = true;
	}

	protected override void OnShown(EventArgs e)
	{
		string text = "";
		base.OnShown(e);
		// Columns must exist before data is bound, because Refrescar_Datos relies on
		// AutoGenerateColumns being false and on the column names set there.
		_ConfigurarGrid();
		ewgridDetalle.CellContentClick += ewgridDetalle_CellContentClick;
		ewgridDetalle.CellContentDoubleClick += ewgridDetalle_CellContentDoubleClick;
		ewgridDetalle.CellValidating += ewgridDetalle_CellValidating;
		Dictionary<string, object> dictionary = DB.SQLREGValor("cajas", "codigo", _lcCajaTpv, "tpv");
		// The default customer comes from the till record. If it is empty, the generic customer is
		// used, translated to its ERP code when wl_torbetro is on. ERP codes are cut to the field
		// length, for example a code of 12 characters becomes the first 10 when _Len is 10.
		text = Convert.ToString(_llTorbetro ? dictionary["clienteerp"] : dictionary["cliente"]);
		if (string.IsNullOrWhiteSpace(text))
		{
			if (_llTorbetro)
			{
				text = Convert.ToString(DB.SQLValor("clientes", "codigo", _lcCliVarios, "clienteerp", "GESTION"));
				if (text.Length > txtCliente._Len)
				{
					text = text.Substring(0, txtCliente._Len);
				}
			}
			else
			{
				text = _lcCliVarios;
			}
		}
		// This second cut also covers an ERP code read straight from the till record, which skips
		// the fallback branch above.
		if (!string.IsNullOrWhiteSpace(text) && _llTorbetro && text.Length > txtCliente._Len)
		{
			text = text.Substring(0, txtCliente._Len);
		}
		txtOperario._Codigo = Convert.ToString(dictionary["operario"]);
		ewdateFecha.Value = DateTime.Today;
		// The model is built only once, with the chosen customer and a zero delivery; if the form
		// is shown again the existing model is kept.
		if (_oCobrosTickets == null)
		{
			_oCobrosTickets = new CobrosTickets(text, 0.0m);
		}
		txtCliente._Codigo = text;
		txtCliente.DataBindings.Clear();
		// The customer control binds to the same model property that txtCliente_Codigo_Cambiado
		// writes, so both follow wl_torbetro.
		txtCliente.DataBindings.Add("_Codigo", _oCobrosTickets, _llTorbetro ? "_ClienteERP" : "_Cliente");
		txtOperario.DataBindings.Clear();
		txtOperario.DataBindings.Add("_Codigo", _oCobrosTickets, "_Operario");
		ewdateFecha.DataBindings.Clear();
		ewdateFecha.DataBindings.Add("Text", _oCobrosTickets, "_Fecha");
		ewnumericupdownEntrega.DataBindings.Clear();
		ewnumericupdownEntrega.DataBindings.Add("Value", _oCobrosTickets, "_Entrega");
		txtFormaCobro.DataBindings.Clear();
		txtFormaCobro.DataBindings.Add("_Codigo", _oCobrosTickets, "_FormaCobroTpv");
		ewchkIncAparcados.DataBindings.Clear();
		ewchkIncAparcados.DataBindings.Add("Checked", _oCobrosTickets, "_IncluirAparcados");
		cmbDivisa.DataBindings.Clear();
		cmbDivisa.DataBindings.Add("_Codigo", _oCobrosTickets, "_Divisa");
		ewTxtPendiente.Text = _oCobrosTickets._TotalPendiente.ToString(loMascaraImport._Mascara_Net);
		// Focus goes to the customer text box so the operator can type or change the code straight
		// away.
		ewtextbox ewtextbox = txtCliente._GetTextBox();
		ewtextbox.Focus();
		ewtextbox.SelectionLength = 0;
	}

	/// <summary>
	/// Also wired to the form's own Enter event in InitializeComponent. Focus moving to the grid
	/// after a change triggers the reload once; later entries do nothing until another change sets
	/// Refrescar.
	/// </summary>
	private void ewgridDetalle_Enter(object sender, EventArgs e)
	{
		if (Refrescar)
		{
			Refrescar_Datos();
			Refrescar = false;
		}
	}

	/// <summary>
	/// The new checkbox state is only pushed and a reload scheduled when the model has a customer
	/// in _Cliente and a non-zero delivery; otherwise only the data binding carries the value.
	/// </summary>
	private void ewchkIncAparcados_CheckedChanged(object sender, EventArgs e)
	{
		if (!string.IsNullOrWhiteSpace(_oCobrosTickets._Cliente) && _oCobrosTickets._Entrega != 0.0m)
		{
			ewcheckbox ewcheckbox = (ewcheckbox)sender;
			_oCobrosTickets._IncluirAparcados = ewcheckbox.Checked;
			Refrescar = true;
			ewgridDetalle.Focus();
		}
	}

	/// <summary>
	/// Remembers the value on entry as trimmed text in Tag, so Leave can tell whether it changed.
	/// </summary>
	private void ewnumericupdownEntrega_Enter(object sender, EventArgs e)
	{
		ewnumericupdown ewnumericupdown = (ewnumericupdown)sender;
		ewnumericupdown.Tag = ewnumericupdown.Value.ToString().Trim();
	}

	/// <summary>
	/// Only a changed amount schedules a reload; entering 10 and leaving with 10 does nothing,
	/// leaving with 15 sets Refrescar and moves focus to the grid.
	/// </summary>
	private void ewnumericupdownEntrega_Leave(object sender, EventArgs e)
	{
		ewnumericupdown ewnumericupdown = (ewnumericupdown)sender;
		if (!(ewnumericupdown.Value.ToString().Trim() == ewnumericupdown.Tag.ToString().Trim()))
		{
			Refrescar = true;
			ewgridDetalle.Focus();
		}
	}

	/// <summary>
	/// With wl_torbetro the typed code is the ERP customer code and goes to _ClienteERP. Otherwise it
	/// goes to _Cliente.
	/// </summary>
	private void txtCliente_Codigo_Cambiado()
	{
		if (!_llTorbetro)
		{
			_oCobrosTickets._Cliente = txtCliente._Codigo;
		}
		else
		{
			_oCobrosTickets._ClienteERP = txtCliente._Codigo;
		}
		Refrescar = true;
		ewgridDetalle.Focus();
	}

	/// <summary>
	/// The combo does not allow an empty value and starts on the company currency; the change
	/// handler is attached after that initial code is set.
	/// </summary>
	private void ConfigureDivisa()
	{
		cmbDivisa._Valor_Vacio = false;
		cmbDivisa._Refresh();
		cmbDivisa._Codigo = EW_GLOBAL._Empresa._Moneda;
		cmbDivisa._Codigo_Cambiado += cmbDivisa__Codigo_Cambiado;
	}

	/// <summary>
	/// A currency other than the company one shows its symbol next to the amounts and in the amount
	/// column headers, e.g. "Importe (X)" for symbol X; for the company currency the symbols are
	/// hidden and headers become "Importe " and "Entrega ". The payment-method filter is rebuilt
	/// for the new currency and a reload is scheduled.
	/// </summary>
	private void cmbDivisa__Codigo_Cambiado()
	{
		bool flag = _lcMonedaEmpresa != cmbDivisa._Codigo;
		string text = string.Empty;
		ewLblEntregaSimboloDivisa.Visible = flag;
		ewlblCambioSimboloDivisa.Visible = flag;
		ewlblTotalPendienteSimboloDivisa.Visible = flag;
		if (flag)
		{
			text = Divisa._ObtenerSimboloDivisa(cmbDivisa._Codigo);
			ewLblEntregaSimboloDivisa.Text = text;
			ewlblCambioSimboloDivisa.Text = text;
			ewlblTotalPendienteSimboloDivisa.Text = text;
			text = " (" + text + ")";
		}
		// The column checks are needed because this handler can run before _ConfigurarGrid has
		// added the columns.
		if (ewgridDetalle.Columns.Contains("Importe"))
		{
			ewgridDetalle.Columns["Importe"].HeaderText = "Importe " + text;
		}
		if (ewgridDetalle.Columns.Contains("Entrega"))
		{
			ewgridDetalle.Columns["Entrega"].HeaderText = "Entrega " + text;
		}
		RefrescarFormasCobro();
		Refrescar = true;
		ewgridDetalle.Focus();
	}

	private void RefrescarFormasCobro()
	{
		// Lists only payment methods in the selected currency and leaves out the voucher method;
		// single quotes are doubled so each value stays inside its SQL string literal, e.g.
		// currency EUR and vouchers VA give "moneda = 'EUR' and codigo != 'VA'".
		txtFormaCobro._Browser_Condicion = "moneda = '" + (cmbDivisa._Codigo ?? "").Replace("'", "''") + "' and codigo != '" + (_lcFormaCobro_Vales ?? "").Replace("'", "''") + "'";
		txtFormaCobro._Valor_Vacio = false;
		// Marking the control as first use before _Refresh makes it reload its list under the new
		// condition.
		txtFormaCobro._PrimeraVez = true;
		txtFormaCobro._Refresh();
	}

	/// <summary>
	/// A double click on a data row goes through the same toggle as a single click; the header row
	/// (-1) is ignored.
	/// </summary>
	private void ewgridDetalle_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		if (e.RowIndex != -1)
		{
			ewgridDetalle_CellContentClick(sender, e);
		}
	}

	/// <summary>
	/// Toggles a row's selection in the model rather than in the cell: the current cell value is
	/// read, its opposite is written to the ticket's _Sel, and the model may refuse through
	/// _Error_Message. The message is cleared first so an earlier error is not shown again. The
	/// change amount and accept button are updated in every case.
	/// </summary>
	private void ewgridDetalle_CellContentClick(object sender, DataGridViewCellEventArgs e)
	{
		if (e.RowIndex != -1 && ewgridDetalle.Columns[e.ColumnIndex].Name.Trim().ToLower() == "sel")
		{
			bool flag = Convert.ToBoolean(ewgridDetalle.CurrentCell.Value);
			_oCobrosTickets._Error_Message = "";
			_oCobrosTickets._Tickets[e.RowIndex]._Sel = !flag;
			if (!string.IsNullOrWhiteSpace(_oCobrosTickets._Error_Message))
			{
				_MessageBox(_oCobrosTickets._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
			}
			ewTxtCambio.Text = _oCobrosTickets._Cambio.ToString(loMascaraImport._Mascara_Net);
			Habilitar_Inhabilitar_btAceptar();
		}
	}

	/// <summary>
	/// Writes a typed per-ticket delivery to the model. If the model sets an error, the message is
	/// shown and e.Cancel keeps the cell in edit mode. Otherwise selection follows the amount:
	/// typing 5 selects the row, typing 0 clears it.
	/// </summary>
	private void ewgridDetalle_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
	{
		if (e.RowIndex != -1 && ewgridDetalle.Columns[e.ColumnIndex].Name.Trim().ToLower() == "entrega")
		{
			Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells["importe"].Value);
			Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells["entrega"].Value);
			decimal num = Convert.ToDecimal(e.FormattedValue);
			_oCobrosTickets._Error_Message = "";
			_oCobrosTickets._Tickets[e.RowIndex]._Entrega = num;
			if (!string.IsNullOrWhiteSpace(_oCobrosTickets._Error_Message))
			{
				_MessageBox(_oCobrosTickets._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				e.Cancel = true;
			}
			else
			{
				_oCobrosTickets._Tickets[e.RowIndex]._Sel = num != 0.0m;
			}
			ewTxtCambio.Text = _oCobrosTickets._Cambio.ToString(loMascaraImport._Mascara_Net);
			Habilitar_Inhabilitar_btAceptar();
		}
	}

	/// <summary>
	/// Builds the grid columns by hand and binds each to a CobrosTicketsEntrega property through
	/// DataPropertyName. The column names "Sel", "Entrega" and "Importe" are matched by the cell
	/// handlers (lower-cased) and by the currency handler, so renaming them breaks those handlers.
	/// </summary>
	private void _ConfigurarGrid()
	{
		ewgridDetalle.AutoGenerateColumns = false;
		ewgridDetalle.RowHeadersVisible = false;
		ewgridDetalle.AllowUserToAddRows = false;
		ewgridDetalle.AllowUserToDeleteRows = false;
		ewgridDetalle.BorderStyle = BorderStyle.Fixed3D;
		ewgridDetalle.AllowUserToResizeRows = false;
		ewgridDetalle.AllowUserToResizeColumns = true;
		ewgridDetalle.AllowUserToOrderColumns = false;
		ewgridDetalle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		ewgridDetalle.ScrollBars = ScrollBars.Vertical;
		ewgridDetalle.SelectionMode = DataGridViewSelectionMode.CellSelect;
		ewgridDetalle.MultiSelect = true;
		brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
		ewDataGridViewCheckBoxColumn.Name = "Sel";
		ewDataGridViewCheckBoxColumn.HeaderText = "Sel.";
		ewDataGridViewCheckBoxColumn.ValueType = typeof(bool);
		ewDataGridViewCheckBoxColumn.Visible = true;
		ewDataGridViewCheckBoxColumn.ReadOnly = false;
		ewDataGridViewCheckBoxColumn.Width = 50;
		ewDataGridViewCheckBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		ewDataGridViewCheckBoxColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
		ewDataGridViewCheckBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
		ewDataGridViewCheckBoxColumn.DataPropertyName = "_Sel";
		ewgridDetalle.Columns.Add(ewDataGridViewCheckBoxColumn);
		// The series column exists only when wl_factser is on.
		if (_llFactSer)
		{
			brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
			ewDataGridViewTextBoxColumn.Name = "Serie";
			ewDataGridViewTextBoxColumn.HeaderText = "Serie";
			ewDataGridViewTextBoxColumn.ValueType = typeof(string);
			ewDataGridViewTextBoxColumn.Width = 100;
			ewDataGridViewTextBoxColumn.Visible = true;
			ewDataGridViewTextBoxColumn.ReadOnly = true;
			ewDataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			ewDataGridViewTextBoxColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			ewDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
			ewDataGridViewTextBoxColumn.DataPropertyName = "_Letra";
			ewDataGridViewTextBoxColumn.ValueType = typeof(string);
			ewDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn);
		}
		brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn2 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
		ewDataGridViewTextBoxColumn2.Name = "Ticket";
		ewDataGridViewTextBoxColumn2.HeaderText = "Nº ticket";
		ewDataGridViewTextBoxColumn2.ValueType = typeof(string);
		ewDataGridViewTextBoxColumn2.Width = 100;
		ewDataGridViewTextBoxColumn2.Visible = true;
		ewDataGridViewTextBoxColumn2.ReadOnly = true;
		ewDataGridViewTextBoxColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		ewDataGridViewTextBoxColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		ewDataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
		ewDataGridViewTextBoxColumn2.DataPropertyName = "_Ticket";
		ewDataGridViewTextBoxColumn2.ValueType = typeof(string);
		ewDataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn2);
		brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn3 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
		ewDataGridViewTextBoxColumn3.Name = "Fecha";
		ewDataGridViewTextBoxColumn3.HeaderText = "Fecha";
		ewDataGridViewTextBoxColumn3.ValueType = typeof(DateTime);
		ewDataGridViewTextBoxColumn3.Width = 100;
		ewDataGridViewTextBoxColumn3.Visible = true;
		ewDataGridViewTextBoxColumn3.ReadOnly = true;
		ewDataGridViewTextBoxColumn3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		ewDataGridViewTextBoxColumn3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
		ewDataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.Automatic;
		ewDataGridViewTextBoxColumn3.DataPropertyName = "_Fecha";
		ewDataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn3);
		// Importe is read-only, and only Entrega and Sel are editable; both amount columns use the
		// amount mask's decimals, range and format.
		brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
		dataGridViewNumericUpDownColumn.Name = "Importe";
		dataGridViewNumericUpDownColumn.HeaderText = "Importe";
		dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
		dataGridViewNumericUpDownColumn.Width = 70;
		dataGridViewNumericUpDownColumn.Visible = true;
		dataGridViewNumericUpDownColumn.ReadOnly = true;
		dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		dataGridViewNumericUpDownColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		dataGridViewNumericUpDownColumn.DataPropertyName = "_Importe";
		dataGridViewNumericUpDownColumn.SortMode = DataGridViewColumnSortMode.Automatic;
		dataGridViewNumericUpDownColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		dataGridViewNumericUpDownColumn.DecimalPlaces = loMascaraImport._Num_Decimales;
		dataGridViewNumericUpDownColumn.Maximum = loMascaraImport._Rango_Max;
		dataGridViewNumericUpDownColumn.Minimum = loMascaraImport._Rango_Min;
		dataGridViewNumericUpDownColumn.Increment = 1m;
		dataGridViewNumericUpDownColumn.ThousandsSeparator = false;
		dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
		ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
		brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn2 = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
		dataGridViewNumericUpDownColumn2.Name = "Entrega";
		dataGridViewNumericUpDownColumn2.HeaderText = "Entrega";
		dataGridViewNumericUpDownColumn2.ValueType = typeof(decimal);
		dataGridViewNumericUpDownColumn2.Width = 70;
		dataGridViewNumericUpDownColumn2.Visible = true;
		dataGridViewNumericUpDownColumn2.ReadOnly = false;
		dataGridViewNumericUpDownColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		dataGridViewNumericUpDownColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		dataGridViewNumericUpDownColumn2.DataPropertyName = "_Entrega";
		dataGridViewNumericUpDownColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
		dataGridViewNumericUpDownColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		dataGridViewNumericUpDownColumn2.DecimalPlaces = loMascaraImport._Num_Decimales;
		dataGridViewNumericUpDownColumn2.Maximum = loMascaraImport._Rango_Max;
		dataGridViewNumericUpDownColumn2.Minimum = loMascaraImport._Rango_Min;
		dataGridViewNumericUpDownColumn2.Increment = 1m;
		dataGridViewNumericUpDownColumn2.ThousandsSeparator = false;
		dataGridViewNumericUpDownColumn2.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
		ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn2);
		// Touch forms double the row height and switch the code controls to their touch visual
		// type.
		if (_TipoFormulario == _TiposFormulario.Tactil)
		{
			ewgridDetalle._AlturaFila *= 2;
		}
		txtCliente._Tactil = _TipoFormulario == _TiposFormulario.Tactil;
		txtCliente._Tipo_Visual = (ewtxtcodlabel._Tipos_Visuales)((_TipoFormulario == _TiposFormulario.Tactil) ? 3 : 0);
		txtOperario._Tactil = _TipoFormulario == _TiposFormulario.Tactil;
		txtOperario._Tipo_Visual = (ewtxtcodlabel._Tipos_Visuales)((_TipoFormulario == _TiposFormulario.Tactil) ? 3 : 0);
		txtFormaCobro._Tactil = _TipoFormulario == _TiposFormulario.Tactil;
		txtFormaCobro._Tipo_Visual = (ewtxtcodlabel._Tipos_Visuales)((_TipoFormulario == _TiposFormulario.Tactil) ? 3 : 1);
		ewnumericupdownEntrega._Tactil = _TipoFormulario == _TiposFormulario.Tactil;
		ewdateFecha._Tactil = _TipoFormulario == _TiposFormulario.Tactil;
	}

	/// <summary>
	/// _Save returns the delivery, change, process text and receipt number through its ref
	/// arguments. On failure the model's message is shown and DialogResult None keeps the dialog
	/// open. On success the operator picks how to print, the cash drawer may be opened, and the
	/// dialog closes with OK.
	/// </summary>
	private void btDocAceptar1_Click(object sender, EventArgs e)
	{
		decimal lnEntrega = 0.0m;
		decimal lnCambio = 0.0m;
		string lcProceso = "";
		string lcRecibo = "";
		if (!_oCobrosTickets._Save(ref lnEntrega, ref lnCambio, ref lcProceso, ref lcRecibo))
		{
			if (!string.IsNullOrWhiteSpace(_oCobrosTickets._Error_Message))
			{
				_MessageBox(_oCobrosTickets._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Ignore);
			}
			base.DialogResult = DialogResult.None;
		}
		else
		{
			frmSeleccionarImpresora frmSeleccionarImpresora = new frmSeleccionarImpresora
			{
				_Label = "¿ Desea imprimir por impresora o por ticket ?",
				_Caption = "Entrega"
			};
			frmSeleccionarImpresora._ShowDialog();
			DialogResult dialogResult = frmSeleccionarImpresora.DialogResult;
			// Yes prints the model's document, No prints a special receipt, and any other answer
			// prints nothing.
			switch (dialogResult)
			{
			case DialogResult.Yes:
				_oCobrosTickets._DocPrint._Print();
				break;
			case DialogResult.No:
			{
				// The special receipt takes its amount from the change returned by _Save and its
				// concept from the process text, e.g. process P gives "COBRO DE FACTURAS
				// SIMPLIFICADAS: P".
				ReciboEspecial reciboEspecial = new ReciboEspecial
				{
					_Cliente = _oCobrosTickets._Cliente,
					_Concepto = "COBRO DE FACTURAS SIMPLIFICADAS: " + lcProceso,
					_Divisa = cmbDivisa._Codigo,
					_Importe = lnCambio,
					_Fecha_Expedicion = _oCobrosTickets._Fecha,
					_Recibo = lcRecibo
				};
				((DocPrintTPV)_oCobrosTickets._DocPrint)._TipoImpresion = DocPrintTPV.TipoImpresion.Normal;
				reciboEspecial._Printer = ((DocPrintTPV)_oCobrosTickets._DocPrint)._Printer;
				new frmReciboEspecial(reciboEspecial)._ShowDialog();
				break;
			}
			}
			// The drawer opens only when wl_abcaja is on and wn_abrir_caja is at most 1.
			if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_abcaja")) && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_abrir_caja")) <= 1)
			{
				((Terminal)EW_GLOBAL._Terminal)._AbrirCaja();
			}
			base.DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>
	/// Closes without saving; no DialogResult is set here.
	/// </summary>
	private void btDocCancelar1_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// BindingList over an IList wraps that list, so the grid edits the model's own _Tickets items.
	/// Pending total, change and button state are then refreshed from the model.
	/// </summary>
	private void Refrescar_Datos()
	{
		_blstCobrosTickets = null;
		_blstCobrosTickets = new BindingList<CobrosTickets.CobrosTicketsEntrega>(_oCobrosTickets._Tickets);
		ewgridDetalle.AutoGenerateColumns = false;
		ewgridDetalle.DataSource = _blstCobrosTickets;
		ewTxtPendiente.Text = _oCobrosTickets._TotalPendiente.ToString(loMascaraImport._Mascara_Net);
		ewTxtCambio.Text = _oCobrosTickets._Cambio.ToString(loMascaraImport._Mascara_Net);
		Habilitar_Inhabilitar_btAceptar();
	}

	/// <summary>
	/// Enabled only with a non-zero delivery, a customer in _Cliente, a currency, and a change that
	/// differs from the delivery; with delivery 50 and change 50 the button stays disabled, with
	/// change 20 it is enabled.
	/// </summary>
	private void Habilitar_Inhabilitar_btAceptar()
	{
		if (_oCobrosTickets._Entrega != 0.0m && !string.IsNullOrWhiteSpace(_oCobrosTickets._Cliente) && _oCobrosTickets._Entrega != _oCobrosTickets._Cambio && !string.IsNullOrWhiteSpace(cmbDivisa._Codigo))
		{
			btDocAceptar1.Enabled = true;
		}
		else
		{
			btDocAceptar1.Enabled = false;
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
	/// Designer layout. It wires the cancel and accept clicks, the checkbox, the delivery Enter and
	/// Leave handlers and both Enter handlers; OnShown attaches the remaining grid handlers.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCobroRapidoTickets));
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
		this.lblClienteCab = new brinoria.objetos.ewlabel();
		this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
		this.txtOperario = new brinoria.txtbox.UserControls.txtOperario();
		this.ewlabel1 = new brinoria.objetos.ewlabel();
		this.ewTxtPendiente = new brinoria.objetos.ewtextbox();
		this.ewlblTotalPendiente = new brinoria.objetos.ewlabel();
		this.ewchkIncAparcados = new brinoria.objetos.ewcheckbox();
		this.ewTxtCambio = new brinoria.objetos.ewtextbox();
		this.ewlblCambio = new brinoria.objetos.ewlabel();
		this.ewdateFecha = new brinoria.objetos.ewdate();
		this.ewLblFecha = new brinoria.objetos.ewlabel();
		this.ewLblEntrega = new brinoria.objetos.ewlabel();
		this.ewnumericupdownEntrega = new brinoria.objetos.ewnumericupdown();
		this.ewlblFormaCobro = new brinoria.objetos.ewlabel();
		this.txtFormaCobro = new brinoria.txtbox.UserControls.txtFormaCobro();
		this.ewPanelTituloGen = new brinoria.objetos.UserControls.ewPanelTitulo();
		this.ewPanelTituloDet = new brinoria.objetos.UserControls.ewPanelTitulo();
		this.ewgridDetalle = new brinoria.objetos.ewgrid();
		this.cmbDivisa = new brinoria.txtbox.UserControls.cmbDivisa();
		this.ewlabel7 = new brinoria.objetos.ewlabel();
		this.ewLblEntregaSimboloDivisa = new brinoria.objetos.ewlabel();
		this.ewlblTotalPendienteSimboloDivisa = new brinoria.objetos.ewlabel();
		this.ewlblCambioSimboloDivisa = new brinoria.objetos.ewlabel();
		((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownEntrega)).BeginInit();
		this.ewPanelTituloGen.SuspendLayout();
		this.ewPanelTituloDet.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
		this.SuspendLayout();
		// btDocCancelar1
		this.btDocCancelar1.Location = new System.Drawing.Point(831, 529);
		this.btDocCancelar1.TabIndex = 7;
		this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
		// btSalir1
		this.btSalir1.Location = new System.Drawing.Point(182, 220);
		this.btSalir1.Size = new System.Drawing.Size(99, 44);
		// btDocAceptar1
		this.btDocAceptar1.Location = new System.Drawing.Point(705, 529);
		this.btDocAceptar1.TabIndex = 6;
		this.btDocAceptar1.Text = "C&obrar";
		this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
		// lblClienteCab
		this.lblClienteCab.AutoSize = true;
		this.lblClienteCab.Font = new System.Drawing.Font("Arial", 9.5F);
		this.lblClienteCab.Location = new System.Drawing.Point(13, 46);
		this.lblClienteCab.Name = "lblClienteCab";
		this.lblClienteCab.Size = new System.Drawing.Size(52, 16);
		this.lblClienteCab.TabIndex = 0;
		this.lblClienteCab.Text = "Cliente:";
		// txtCliente
		this.txtCliente._Alto_Despleg_Combo = 106;
		this.txtCliente._Ancho_Despleg_Combo = 197;
		this.txtCliente._Autoload_Mante_FirstValue = false;
		this.txtCliente._Browser_Campo_Predet = "NOMBRE";
		this.txtCliente._Browser_Campos = "CODIGO,NOMBRE";
		this.txtCliente._Browser_Clave = "CODIGO";
		this.txtCliente._Browser_Database = "GESTION";
		this.txtCliente._Browser_Tabla = "CLIENTES";
		this.txtCliente._Browser_Titulo = "Listado de clientes";
		this.txtCliente._Browser_Titulos_Campos = "Código,Nombre";
		this.txtCliente._CaracterAncho = ' ';
		this.txtCliente._Clave = "CODIGO";
		this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
		this.txtCliente._Database = "GESTION";
		this.txtCliente._Documento = null;
		this.txtCliente._Expandir = true;
		this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
		this.txtCliente._Mante = "CLIENTES";
		this.txtCliente._Mensaje_No_Existe = "El código del cliente no existe";
		this.txtCliente._Mostrar_Mensaje = true;
		this.txtCliente._Nombre = "NOMBRE";
		this.txtCliente._Relleno = '0';
		this.txtCliente._Tabla = "CLIENTES";
		this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
		this.txtCliente._Valor_Vacio = true;
		this.txtCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtCliente.Location = new System.Drawing.Point(73, 42);
		this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
		this.txtCliente.Name = "txtCliente";
		this.txtCliente.Size = new System.Drawing.Size(569, 25);
		this.txtCliente.TabIndex = 0;
		// txtOperario
		this.txtOperario._Alto_Despleg_Combo = 106;
		this.txtOperario._Ancho_Despleg_Combo = 197;
		this.txtOperario._Autoload_Mante_FirstValue = false;
		this.txtOperario._Browser_Campo_Predet = "NOMBRE";
		this.txtOperario._Browser_Campos = "CODIGO,NOMBRE";
		this.txtOperario._Browser_Clave = "CODIGO";
		this.txtOperario._Browser_Database = "COMUNES";
		this.txtOperario._Browser_Tabla = "OPERARIO";
		this.txtOperario._Browser_Titulo = "Listado de operarios";
		this.txtOperario._Browser_Titulos_Campos = "Código,Nombre";
		this.txtOperario._CaracterAncho = ' ';
		this.txtOperario._Clave = "CODIGO";
		this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
		this.txtOperario._Database = "COMUNES";
		this.txtOperario._Documento = null;
		this.txtOperario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtOperario._Len = 2;
		this.txtOperario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario._ListaTodosCodigos")));
		this.txtOperario._Mante = "OPERARIOS";
		this.txtOperario._Mensaje_No_Existe = "El código de operario no existe";
		this.txtOperario._Mostrar_Mensaje = true;
		this.txtOperario._Nombre = "NOMBRE";
		this.txtOperario._Relleno = '0';
		this.txtOperario._Tabla = "OPERARIO";
		this.txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
		this.txtOperario._Valor_Vacio = true;
		this.txtOperario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.txtOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtOperario.Location = new System.Drawing.Point(397, 74);
		this.txtOperario.Margin = new System.Windows.Forms.Padding(2);
		this.txtOperario.Name = "txtOperario";
		this.txtOperario.Size = new System.Drawing.Size(248, 25);
		this.txtOperario.TabIndex = 2;
		// ewlabel1
		this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.ewlabel1.AutoSize = true;
		this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlabel1.Location = new System.Drawing.Point(322, 78);
		this.ewlabel1.Name = "ewlabel1";
		this.ewlabel1.Size = new System.Drawing.Size(61, 16);
		this.ewlabel1.TabIndex = 54;
		this.ewlabel1.Text = "Operario:";
		// ewTxtPendiente
		this.ewTxtPendiente._CanChangeStyle = false;
		this.ewTxtPendiente._NoMostrarTecladoTactil = false;
		this.ewTxtPendiente._PasswordChar = '\0';
		this.ewTxtPendiente._SoloNumeros = false;
		this.ewTxtPendiente._Tactil_Teclat_Numeric = false;
		this.ewTxtPendiente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.ewTxtPendiente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.ewTxtPendiente.Location = new System.Drawing.Point(396, 109);
		this.ewTxtPendiente.Name = "ewTxtPendiente";
		this.ewTxtPendiente.ReadOnly = true;
		this.ewTxtPendiente.Size = new System.Drawing.Size(152, 24);
		this.ewTxtPendiente.TabIndex = 53;
		this.ewTxtPendiente.TabStop = false;
		// ewlblTotalPendiente
		this.ewlblTotalPendiente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.ewlblTotalPendiente.AutoSize = true;
		this.ewlblTotalPendiente.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlblTotalPendiente.Location = new System.Drawing.Point(321, 112);
		this.ewlblTotalPendiente.Name = "ewlblTotalPendiente";
		this.ewlblTotalPendiente.Size = new System.Drawing.Size(70, 16);
		this.ewlblTotalPendiente.TabIndex = 40;
		this.ewlblTotalPendiente.Text = "Pendiente:";
		// ewchkIncAparcados
		this.ewchkIncAparcados._GuardarEnSettings = false;
		this.ewchkIncAparcados._OpcionConfiguracion = "";
		this.ewchkIncAparcados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.ewchkIncAparcados.AutoSize = true;
		this.ewchkIncAparcados.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ewchkIncAparcados.ForeColor = System.Drawing.SystemColors.ControlText;
		this.ewchkIncAparcados.Location = new System.Drawing.Point(15, 512);
		this.ewchkIncAparcados.Name = "ewchkIncAparcados";
		this.ewchkIncAparcados.Size = new System.Drawing.Size(168, 20);
		this.ewchkIncAparcados.TabIndex = 5;
		this.ewchkIncAparcados.Text = "Incluir tickets aparcados";
		this.ewchkIncAparcados.UseVisualStyleBackColor = true;
		this.ewchkIncAparcados.CheckedChanged += new System.EventHandler(this.ewchkIncAparcados_CheckedChanged);
		// ewTxtCambio
		this.ewTxtCambio._CanChangeStyle = false;
		this.ewTxtCambio._NoMostrarTecladoTactil = false;
		this.ewTxtCambio._PasswordChar = '\0';
		this.ewTxtCambio._SoloNumeros = false;
		this.ewTxtCambio._Tactil_Teclat_Numeric = false;
		this.ewTxtCambio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.ewTxtCambio.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewTxtCambio.Location = new System.Drawing.Point(741, 111);
		this.ewTxtCambio.Name = "ewTxtCambio";
		this.ewTxtCambio.ReadOnly = true;
		this.ewTxtCambio.Size = new System.Drawing.Size(173, 22);
		this.ewTxtCambio.TabIndex = 53;
		this.ewTxtCambio.TabStop = false;
		// ewlblCambio
		this.ewlblCambio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.ewlblCambio.AutoSize = true;
		this.ewlblCambio.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlblCambio.Location = new System.Drawing.Point(647, 112);
		this.ewlblCambio.Name = "ewlblCambio";
		this.ewlblCambio.Size = new System.Drawing.Size(56, 16);
		this.ewlblCambio.TabIndex = 52;
		this.ewlblCambio.Text = "Cambio:";
		// ewdateFecha
		this.ewdateFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
		this.ewdateFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
		this.ewdateFecha._Intervalo_Ejercicio = false;
		this.ewdateFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.ewdateFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		this.ewdateFecha.Location = new System.Drawing.Point(73, 75);
		this.ewdateFecha.Name = "ewdateFecha";
		this.ewdateFecha.Size = new System.Drawing.Size(126, 24);
		this.ewdateFecha.TabIndex = 1;
		// ewLblFecha
		this.ewLblFecha.AutoSize = true;
		this.ewLblFecha.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewLblFecha.Location = new System.Drawing.Point(13, 78);
		this.ewLblFecha.Name = "ewLblFecha";
		this.ewLblFecha.Size = new System.Drawing.Size(48, 16);
		this.ewLblFecha.TabIndex = 1;
		this.ewLblFecha.Text = "Fecha:";
		// ewLblEntrega
		this.ewLblEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.ewLblEntrega.AutoSize = true;
		this.ewLblEntrega.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewLblEntrega.Location = new System.Drawing.Point(13, 112);
		this.ewLblEntrega.Name = "ewLblEntrega";
		this.ewLblEntrega.Size = new System.Drawing.Size(57, 16);
		this.ewLblEntrega.TabIndex = 2;
		this.ewLblEntrega.Text = "Entrega:";
		// ewnumericupdownEntrega
		this.ewnumericupdownEntrega._ReadOnly = false;
		this.ewnumericupdownEntrega._SelectOnEntry = false;
		this.ewnumericupdownEntrega._Tooltip = "";
		this.ewnumericupdownEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.ewnumericupdownEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.ewnumericupdownEntrega.Location = new System.Drawing.Point(73, 109);
		this.ewnumericupdownEntrega.Name = "ewnumericupdownEntrega";
		this.ewnumericupdownEntrega.Size = new System.Drawing.Size(152, 24);
		this.ewnumericupdownEntrega.TabIndex = 4;
		this.ewnumericupdownEntrega.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.ewnumericupdownEntrega.ThousandsSeparator = true;
		this.ewnumericupdownEntrega.Value = new decimal(new int[] {
        0,
        0,
        0,
        0});
		this.ewnumericupdownEntrega.Enter += new System.EventHandler(this.ewnumericupdownEntrega_Enter);
		this.ewnumericupdownEntrega.Leave += new System.EventHandler(this.ewnumericupdownEntrega_Leave);
		// ewlblFormaCobro
		this.ewlblFormaCobro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.ewlblFormaCobro.AutoSize = true;
		this.ewlblFormaCobro.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlblFormaCobro.Location = new System.Drawing.Point(647, 79);
		this.ewlblFormaCobro.Name = "ewlblFormaCobro";
		this.ewlblFormaCobro.Size = new System.Drawing.Size(85, 16);
		this.ewlblFormaCobro.TabIndex = 4;
		this.ewlblFormaCobro.Text = "Forma cobro:";
		// txtFormaCobro
		this.txtFormaCobro._Alto_Despleg_Combo = 106;
		this.txtFormaCobro._Ancho_Despleg_Combo = 235;
		this.txtFormaCobro._Autoload_Mante_FirstValue = false;
		this.txtFormaCobro._Browser_Campo_Predet = "nombre";
		this.txtFormaCobro._Browser_Campos = "codigo,nombre";
		this.txtFormaCobro._Browser_Clave = "codigo";
		this.txtFormaCobro._Browser_Database = "tpv";
		this.txtFormaCobro._Browser_Tabla = "f_cobros";
		this.txtFormaCobro._Browser_Titulo = "Listado de formas de cobro";
		this.txtFormaCobro._Browser_Titulos_Campos = "Código,Nombre";
		this.txtFormaCobro._CaracterAncho = ' ';
		this.txtFormaCobro._Clave = "codigo";
		this.txtFormaCobro._Consultar_Usuario_Seleccion_Multiple = true;
		this.txtFormaCobro._Database = "tpv";
		this.txtFormaCobro._Esconder_Label = true;
		this.txtFormaCobro._Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtFormaCobro._Len = 2;
		this.txtFormaCobro._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaCobro._ListaTodosCodigos")));
		this.txtFormaCobro._Mante = "f_cobros";
		this.txtFormaCobro._Mensaje_No_Existe = "El código de la forma de cobro no existe";
		this.txtFormaCobro._Mostrar_Browser = false;
		this.txtFormaCobro._Mostrar_Mante = false;
		this.txtFormaCobro._Mostrar_Mensaje = true;
		this.txtFormaCobro._Nombre = "nombre";
		this.txtFormaCobro._Relleno = '0';
		this.txtFormaCobro._Tabla = "f_cobros";
		this.txtFormaCobro._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
		this.txtFormaCobro._Valor_Vacio = true;
		this.txtFormaCobro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.txtFormaCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtFormaCobro.Location = new System.Drawing.Point(741, 76);
		this.txtFormaCobro.Margin = new System.Windows.Forms.Padding(2);
		this.txtFormaCobro.Name = "txtFormaCobro";
		this.txtFormaCobro.Size = new System.Drawing.Size(209, 26);
		this.txtFormaCobro.TabIndex = 3;
		// ewPanelTituloGen
		this.ewPanelTituloGen._Panel.AllowDrop = true;
		this.ewPanelTituloGen._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.ewPanelTituloGen._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewPanelTituloGen._Panel.Location = new System.Drawing.Point(0, 0);
		this.ewPanelTituloGen._Panel.Margin = new System.Windows.Forms.Padding(4);
		this.ewPanelTituloGen._Panel.Name = "_Panel";
		this.ewPanelTituloGen._Panel.Size = new System.Drawing.Size(945, 28);
		this.ewPanelTituloGen._Panel.TabIndex = 1;
		this.ewPanelTituloGen._Titulo = "General";
		this.ewPanelTituloGen.AllowDrop = true;
		this.ewPanelTituloGen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.ewPanelTituloGen.BackColor = System.Drawing.SystemColors.Control;
		this.ewPanelTituloGen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ewPanelTituloGen.Location = new System.Drawing.Point(9, 8);
		this.ewPanelTituloGen.Margin = new System.Windows.Forms.Padding(0);
		this.ewPanelTituloGen.Name = "ewPanelTituloGen";
		this.ewPanelTituloGen.Size = new System.Drawing.Size(945, 28);
		this.ewPanelTituloGen.TabIndex = 60;
		// ewPanelTituloDet
		this.ewPanelTituloDet._Panel.AllowDrop = true;
		this.ewPanelTituloDet._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.ewPanelTituloDet._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewPanelTituloDet._Panel.Location = new System.Drawing.Point(0, 0);
		this.ewPanelTituloDet._Panel.Margin = new System.Windows.Forms.Padding(4);
		this.ewPanelTituloDet._Panel.Name = "_Panel";
		this.ewPanelTituloDet._Panel.Size = new System.Drawing.Size(945, 28);
		this.ewPanelTituloDet._Panel.TabIndex = 1;
		this.ewPanelTituloDet._Titulo = "Detalle";
		this.ewPanelTituloDet.AllowDrop = true;
		this.ewPanelTituloDet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.ewPanelTituloDet.BackColor = System.Drawing.SystemColors.Control;
		this.ewPanelTituloDet.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ewPanelTituloDet.Location = new System.Drawing.Point(9, 142);
		this.ewPanelTituloDet.Margin = new System.Windows.Forms.Padding(0);
		this.ewPanelTituloDet.Name = "ewPanelTituloDet";
		this.ewPanelTituloDet.Size = new System.Drawing.Size(945, 28);
		this.ewPanelTituloDet.TabIndex = 61;
		// ewgridDetalle
		this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
		this.ewgridDetalle.AllowUserToAddRows = false;
		this.ewgridDetalle.AllowUserToDeleteRows = false;
		this.ewgridDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.ewgridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
		this.ewgridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
		dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
		dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
		dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		this.ewgridDetalle.DefaultCellStyle = dataGridViewCellStyle;
		this.ewgridDetalle.EnableHeadersVisualStyles = false;
		this.ewgridDetalle.Location = new System.Drawing.Point(15, 175);
		this.ewgridDetalle.Name = "ewgridDetalle";
		this.ewgridDetalle.ReadOnly = true;
		this.ewgridDetalle.RowHeadersVisible = false;
		this.ewgridDetalle.Size = new System.Drawing.Size(934, 328);
		this.ewgridDetalle.TabIndex = 62;
		this.ewgridDetalle.Enter += new System.EventHandler(this.ewgridDetalle_Enter);
		// cmbDivisa
		this.cmbDivisa._Alto_Despleg_Combo = 106;
		this.cmbDivisa._Ancho_Despleg_Combo = 116;
		this.cmbDivisa._Autoload_Mante_FirstValue = false;
		this.cmbDivisa._CaracterAncho = ' ';
		this.cmbDivisa._Consultar_Usuario_Seleccion_Multiple = true;
		this.cmbDivisa._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.cmbDivisa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa._ListaTodosCodigos")));
		this.cmbDivisa._Mostrar_Mensaje = true;
		this.cmbDivisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
		this.cmbDivisa._Valor_Vacio = true;
		this.cmbDivisa.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.cmbDivisa.Location = new System.Drawing.Point(741, 42);
		this.cmbDivisa.Margin = new System.Windows.Forms.Padding(2);
		this.cmbDivisa.Name = "cmbDivisa";
		this.cmbDivisa.Size = new System.Drawing.Size(210, 26);
		this.cmbDivisa.TabIndex = 66;
		this.cmbDivisa.TabStop = false;
		// ewlabel7
		this.ewlabel7.AutoSize = true;
		this.ewlabel7.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlabel7.Location = new System.Drawing.Point(647, 46);
		this.ewlabel7.Name = "ewlabel7";
		this.ewlabel7.Size = new System.Drawing.Size(46, 16);
		this.ewlabel7.TabIndex = 67;
		this.ewlabel7.Text = "Divisa:";
		// ewLblEntregaSimboloDivisa
		this.ewLblEntregaSimboloDivisa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.ewLblEntregaSimboloDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewLblEntregaSimboloDivisa.Location = new System.Drawing.Point(231, 112);
		this.ewLblEntregaSimboloDivisa.Name = "ewLblEntregaSimboloDivisa";
		this.ewLblEntregaSimboloDivisa.Size = new System.Drawing.Size(25, 16);
		this.ewLblEntregaSimboloDivisa.TabIndex = 68;
		this.ewLblEntregaSimboloDivisa.Text = "€";
		this.ewLblEntregaSimboloDivisa.Visible = false;
		// ewlblTotalPendienteSimboloDivisa
		this.ewlblTotalPendienteSimboloDivisa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.ewlblTotalPendienteSimboloDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlblTotalPendienteSimboloDivisa.Location = new System.Drawing.Point(554, 112);
		this.ewlblTotalPendienteSimboloDivisa.Name = "ewlblTotalPendienteSimboloDivisa";
		this.ewlblTotalPendienteSimboloDivisa.Size = new System.Drawing.Size(25, 16);
		this.ewlblTotalPendienteSimboloDivisa.TabIndex = 69;
		this.ewlblTotalPendienteSimboloDivisa.Text = "€";
		this.ewlblTotalPendienteSimboloDivisa.Visible = false;
		// ewlblCambioSimboloDivisa
		this.ewlblCambioSimboloDivisa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.ewlblCambioSimboloDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlblCambioSimboloDivisa.Location = new System.Drawing.Point(921, 112);
		this.ewlblCambioSimboloDivisa.Name = "ewlblCambioSimboloDivisa";
		this.ewlblCambioSimboloDivisa.Size = new System.Drawing.Size(25, 16);
		this.ewlblCambioSimboloDivisa.TabIndex = 70;
		this.ewlblCambioSimboloDivisa.Text = "€";
		this.ewlblCambioSimboloDivisa.Visible = false;
		// frmCobroRapidoTickets
		this.AcceptButton = null;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(963, 584);
		this.Controls.Add(this.ewgridDetalle);
		this.Controls.Add(this.ewlblCambioSimboloDivisa);
		this.Controls.Add(this.ewlblTotalPendienteSimboloDivisa);
		this.Controls.Add(this.ewLblEntregaSimboloDivisa);
		this.Controls.Add(this.cmbDivisa);
		this.Controls.Add(this.ewlabel7);
		this.Controls.Add(this.ewPanelTituloDet);
		this.Controls.Add(this.ewTxtCambio);
		this.Controls.Add(this.ewPanelTituloGen);
		this.Controls.Add(this.ewlblCambio);
		this.Controls.Add(this.txtOperario);
		this.Controls.Add(this.ewchkIncAparcados);
		this.Controls.Add(this.txtFormaCobro);
		this.Controls.Add(this.ewlabel1);
		this.Controls.Add(this.ewTxtPendiente);
		this.Controls.Add(this.ewlblFormaCobro);
		this.Controls.Add(this.ewlblTotalPendiente);
		this.Controls.Add(this.ewnumericupdownEntrega);
		this.Controls.Add(this.txtCliente);
		this.Controls.Add(this.lblClienteCab);
		this.Controls.Add(this.ewLblEntrega);
		this.Controls.Add(this.ewLblFecha);
		this.Controls.Add(this.ewdateFecha);
		this.MinimumSize = new System.Drawing.Size(750, 400);
		this.Name = "frmCobroRapidoTickets";
		this.Text = "Gestión de entregas de tickets";
		this.Enter += new System.EventHandler(this.ewgridDetalle_Enter);
		this.Controls.SetChildIndex(this.ewdateFecha, 0);
		this.Controls.SetChildIndex(this.ewLblFecha, 0);
		this.Controls.SetChildIndex(this.btSalir1, 0);
		this.Controls.SetChildIndex(this.ewLblEntrega, 0);
		this.Controls.SetChildIndex(this.btDocCancelar1, 0);
		this.Controls.SetChildIndex(this.lblClienteCab, 0);
		this.Controls.SetChildIndex(this.txtCliente, 0);
		this.Controls.SetChildIndex(this.ewnumericupdownEntrega, 0);
		this.Controls.SetChildIndex(this.ewlblTotalPendiente, 0);
		this.Controls.SetChildIndex(this.ewlblFormaCobro, 0);
		this.Controls.SetChildIndex(this.ewTxtPendiente, 0);
		this.Controls.SetChildIndex(this.btDocAceptar1, 0);
		this.Controls.SetChildIndex(this.ewlabel1, 0);
		this.Controls.SetChildIndex(this.txtFormaCobro, 0);
		this.Controls.SetChildIndex(this.ewchkIncAparcados, 0);
		this.Controls.SetChildIndex(this.txtOperario, 0);
		this.Controls.SetChildIndex(this.ewlblCambio, 0);
		this.Controls.SetChildIndex(this.ewPanelTituloGen, 0);
		this.Controls.SetChildIndex(this.ewTxtCambio, 0);
		this.Controls.SetChildIndex(this.ewPanelTituloDet, 0);
		this.Controls.SetChildIndex(this.ewlabel7, 0);
		this.Controls.SetChildIndex(this.cmbDivisa, 0);
		this.Controls.SetChildIndex(this.ewLblEntregaSimboloDivisa, 0);
		this.Controls.SetChildIndex(this.ewlblTotalPendienteSimboloDivisa, 0);
		this.Controls.SetChildIndex(this.ewlblCambioSimboloDivisa, 0);
		this.Controls.SetChildIndex(this.ewgridDetalle, 0);
		((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownEntrega)).EndInit();
		this.ewPanelTituloGen.ResumeLayout(false);
		this.ewPanelTituloDet.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
}
