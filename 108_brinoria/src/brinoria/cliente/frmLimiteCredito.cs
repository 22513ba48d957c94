/*
 * Shows how much of a client's credit limit is in use: pending orders, delivery notes, invoices by
 * state, unpaid items, the total pending and the available credit, each in company currency and in
 * the limit's currency. OnLoad calls _RefrescarDatos, which reads the exchange rate and symbol
 * into _cambioDivisa and _simboloDivisa and fills every box. OnLoad then adapts the layout. The
 * detail buttons pass that rate to their dialogs and call _RefrescarDatos again after the dialog
 * closes. The update button writes the typed limit back to the client and saves it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.cliente.Clases;
using brinoria.cliente.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.images;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.usuario;
using brinoria.botones.Clases;
using DataTable = System.Data.DataTable;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente
{
  public partial class frmLimiteCredito : FormSalir
  {
    /// <summary>
    /// Client received in the constructor; every total is read through its _LimiteCredito, and
    /// BtActLimCred_Click writes its _Credito.
    /// </summary>
    private Cliente _Cliente;
    private readonly string _monedaDeLaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
    /// <summary>
    /// True when the OFFLINE module is active and wl_TipoOffline is false; such a branch never
    /// recalculates totals and has its detail and print buttons hidden.
    /// </summary>
    private bool _lEsSucursalOffline = (Convert.ToBoolean(EW_GLOBAL._ModuloActivo("OFFLINE")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TipoOffline")));
    /// <summary>
    /// Set by each _RefrescarDatos call and never left at zero; company-currency amounts are
    /// divided by it to fill the second column.
    /// </summary>
    private decimal _cambioDivisa;
    private string _simboloDivisa;
    /// <summary>
    /// When set, OnShown hides the unpaid-effects row.
    /// </summary>
    private bool _esSoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_SOLOFACTU"));
    /// <summary>
    /// When false, every refresh recalculates the totals, even if the caller did not ask for it.
    /// </summary>
    private bool _lSageContacts = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sagecontacts"));
    
    brinoria.botones.Clases.btImprimir BotonImprimir = new brinoria.botones.Clases.btImprimir();

    /// <summary>
    /// Only stores the client and the screen key; no data is read until OnLoad.
    /// </summary>
    public frmLimiteCredito(Cliente toCliente)
    {
      InitializeComponent();
      _Pantalla = "LIM_CRED";
      _Cliente = toCliente;   
    }

    /// <summary>
    /// Runs after OnLoad, so hiding the effects row here is not undone by the layout code.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
         
      if (!this.DesignMode && this._esSoloFactu)
      {
        this.ewlabel8.Visible = false;
        this.txtEfectos1.Visible = false;
        this.txtEfectos2.Visible = false;
      }
    }


    /// <summary>
    /// Compares the limit's currency code with the company's. The result decides which limit box is
    /// editable, which box BtActLimCred_Click saves, and whether the dialogs get a conversion rate
    /// or the fixed (false, "", 1).
    /// </summary>
    private bool LimiteEnMonedaDeLaEmpresa()
    {
      return _Cliente._LimiteCreditoMoneda == _monedaDeLaEmpresa;      
    }

    /// <summary>
    /// Queries the remittance invoices again on every click. The multi-currency flag depends on the
    /// client's _Moneda, not on the limit currency used to choose the dialog's rate.
    /// </summary>
    private void BtFacturasPendCobRemesas_Click(object sender, EventArgs e)
    {
      clsLimiteCredito limite = _Cliente._LimiteCredito;

      frmFactPendienteCobroRemesas frm;
      if (LimiteEnMonedaDeLaEmpresa())
      {
        frm = new frmFactPendienteCobroRemesas(false, "", 1);
      }
      else
      {
        frm = new frmFactPendienteCobroRemesas(true, _simboloDivisa, _cambioDivisa);
      }

      bool lsMultidivisa = !string.IsNullOrEmpty(_Cliente._Moneda.Trim()) && _Cliente._Moneda != _monedaDeLaEmpresa;

      frm._Datos = limite._FacturasPendientesCobrosRemesas(_Cliente._Codigo, _Cliente._Moneda, "D", "", "", lsMultidivisa);
      frm._ShowDialog();
      _RefrescarDatos();
    }

    private void BtFacturasNeg_Click(object sender, EventArgs e)
    {
      clsLimiteCredito limite = _Cliente._LimiteCredito;

      frmFactNegociacionCobro frm;
      if (LimiteEnMonedaDeLaEmpresa())
      {
        frm = new frmFactNegociacionCobro(false, "", 1);
      }
      else
      {
        frm = new frmFactNegociacionCobro(true, _simboloDivisa, _cambioDivisa);
      }

      bool lsMultidivisa = !string.IsNullOrEmpty(_Cliente._Moneda.Trim()) && _Cliente._Moneda != _monedaDeLaEmpresa;

      frm._Datos = limite._FacturasNegociacionCobros(_Cliente._Codigo, _Cliente._Moneda, "D", "", "", lsMultidivisa);
      frm._ShowDialog();
      _RefrescarDatos();
    }

    /// <summary>
    /// In a company where wl_normal is false, only a message is shown and no dialog opens.
    /// Otherwise the collection-forecast dialog opens for the client code.
    /// </summary>
    private void BtFacturasPend_Click(object sender, EventArgs e)
    {
      if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
      {
        _MessageBox("En una empresa consolidada no se pueden modificar facturas pendiente de cobro." + Environment.NewLine + "Opción no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
        return;
      }

      new frmPrevisionCobro()
      {
        _Cliente = _Cliente._Codigo
      }._ShowDialog();
      _RefrescarDatos();
    }

    /// <summary>
    /// The pending delivery-note table is computed only when the limit object has none yet; a later
    /// click reuses the table already held there.
    /// </summary>
    private void BtAlbaranesPend_Click(object sender, EventArgs e)
    {
      frmAlbaranesPendientes frm;
      if (LimiteEnMonedaDeLaEmpresa())
      {
        frm = new frmAlbaranesPendientes(false, "", 1);
      }
      else
      {
        frm = new frmAlbaranesPendientes(true, _simboloDivisa, _cambioDivisa);
      }

      if (_Cliente._LimiteCredito._dtAlbaranesPendientes == null)
      {
        _Cliente._LimiteCredito._CalcularPendientesFacturar();
      }

      frm._Datos = _Cliente._LimiteCredito._dtAlbaranesPendientes;
      frm._ShowDialog();
      _RefrescarDatos();
    }

    /// <summary>
    /// Computes the pending-order table only if absent, then passes a copy grouped by document to
    /// the dialog.
    /// </summary>
    private void BtPedidosPend_Click(object sender, EventArgs e)
    {
      frmPedidosPendientes frm;
      if (LimiteEnMonedaDeLaEmpresa())
      {
        frm = new frmPedidosPendientes(false, "", 1);
      }
      else
      {
        frm = new frmPedidosPendientes(true, _simboloDivisa, _cambioDivisa);
      }

      if (_Cliente._LimiteCredito._dtPedidosPendientesServir == null)
      {
        _Cliente._LimiteCredito._CalcularPedidosPendientesServir();
      }
      
      frm._Datos = _Cliente._LimiteCredito.AgruparPedidosPendientesServirPorDocumento(_Cliente._LimiteCredito._dtPedidosPendientesServir);
      frm._ShowDialog();
      _RefrescarDatos();
    }

    /// <summary>
    /// Used when the limit is in company currency. It hides the whole second column and the
    /// exchange-rate controls and narrows the panels to 485. The client box gets the panel width
    /// minus the label width and 20. The exit button's right edge is aligned with the panel's, and
    /// the form is fixed at width 515.
    /// </summary>
    protected void _HacerPantallaMonedaUnica()
    {
      lblDivisa.Visible = txtPedidos2.Visible = txtAlbaran2.Visible = txtPendCont2.Visible = txtFacturas2.Visible = txtNegociacion2.Visible = txtRemesas2.Visible = ewlabel12.Visible = ewlabel13.Visible = txtFechaCambio.Visible = numCambio.Visible = txtLimite2.Visible = txtCredito2.Visible = txtTotalImpagos2.Visible = txtTotal2.Visible = false;

      ewPanelConceptos.Size = new Size(485, ewPanelConceptos.Size.Height);
      ewPanelImpagos.Size = new Size(ewPanelConceptos.Size.Width, ewPanelImpagos.Size.Height);

      txtCliente.Size = new Size(ewPanelConceptos.Size.Width - (ewlabel1.Width + 20), txtCliente.Size.Height);

      ewPanelTotales.Width = ewPanelImpagos.Width = ewPanelConceptos.Size.Width;

      btSalir1.Location = new Point(ewPanelConceptos.Location.X + ewPanelConceptos.Width - btSalir1.Width, btSalir1.Location.Y);

      FormBorderStyle = FormBorderStyle.FixedSingle;
      Size = new Size(515, Size.Height);
    }

    /// <summary>
    /// Runs after _HacerPantallaMonedaUnica in OnLoad, so the widths copied here are the narrowed
    /// ones when that method ran.
    /// </summary>
    protected void _MostrarOpciones()
    {
      // With wl_torbetro only orders and delivery notes are shown. The documents panel shrinks, the
      // panels below are restacked 10 pixels apart, and the form height is fixed to their sum plus
      // a margin of 90.
      if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
      {
        ewPanelConceptos.Size = new Size(ewPanelConceptos.Size.Width, 85);

        ewPanelTotales.Location = new Point(ewPanelTotales.Location.X, ewPanelConceptos.Location.Y + ewPanelConceptos.Height + 10);

        ewPanelImpagos.Location = new Point(ewPanelImpagos.Location.X, ewPanelTotales.Location.Y + ewPanelTotales.Height + 10);

        ewPanelTotales.Width = ewPanelImpagos.Width = ewPanelConceptos.Size.Width;

        btSalir1.Location = new Point(btSalir1.Location.X, ewPanelImpagos.Location.Y + ewPanelImpagos.Size.Height + 10);

        // Example with zero padding and a 40-pixel exit button: 85 + 93 + 116 + 40 + 22 + 90 =
        // 446.
        int miSuma = ewPanelConceptos.Size.Height + ewPanelImpagos.Size.Height + ewPanelTotales.Height + btSalir1.Height + txtCliente.Height + Padding.Top + Padding.Bottom + 90;
        // Setting the minimum and maximum to the same size locks the height so the restacked
        // layout cannot be resized.
        MinimumSize = Size = MaximumSize = new Size(Size.Width, miSuma);

        ewpanel.Visible = false;
      }

      if (_lEsSucursalOffline)
      {
        btPedidosPend.Visible = false;
        btAlbaranesPend.Visible = false;
        btFacturasPendCont.Visible = false;
        btFacturasPend.Visible = false;
        btFacturasNeg.Visible = false;
        btFacturasPendCobRemesas.Visible = false;
        btImprimir.Visible = false;
      }

      // Puts the print and update buttons on the exit button's row at its height. The print button
      // sits 10 pixels left of the exit button.
      btImprimir.Top = btActLimCred.Top = btSalir1.Top;
      btImprimir.Height = btActLimCred.Height = btSalir1.Height;

      btImprimir.Location = new Point(btSalir1.Location.X - btImprimir.Size.Width - 10, btImprimir.Location.Y);

      // Raising them in this order leaves the exit button on top if they overlap.
      btImprimir.BringToFront();
      btActLimCred.BringToFront();
      btSalir1.BringToFront();
    }
    private void ConfigurarImpresion()
    {
      BotonImprimir._Report = "list_ultimas_ventas_cliente.report";
      BotonImprimir._DataTable = new DataTable();
    }

    /// <summary>
    /// The refresh must come first, because it sets the rate and the control values. The two layout
    /// methods then only move and hide controls.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      _RefrescarDatos(true);

      if (LimiteEnMonedaDeLaEmpresa())
      {
        _HacerPantallaMonedaUnica();
      }

      _MostrarOpciones();

      _MostrarAccesoFavoritos = false;

      btSalir1.Focus();
    }

    /// <summary>
    /// Reads or recalculates the limit totals and writes both columns. By default it only reloads
    /// the stored figures, unless _lSageContacts is false, which forces a recalculation. It also
    /// resets which limit box is editable.
    /// </summary>
    private void _RefrescarDatos(bool tbRecalcular = false)
    {
      if (!_lSageContacts)
        tbRecalcular = true;

      // A client without a name is taken as not yet loaded and is loaded before anything is shown.
      if (string.IsNullOrEmpty(_Cliente._Nombre))
      {
        _Cliente._Load();
      }

      decimal totalPedidos;
      decimal totalPedidosDivisa;
      decimal totalAlbaranes;
      decimal totalAlbaranesDivisa;
      decimal totalPrevisiones = 0;
      decimal totalPrevisionesDivisa = 0;
      decimal totalRemesas = 0;
      decimal totalRemesasDivisa = 0;
      decimal totalPendCont = 0;
      decimal totalPendContDivisa = 0;
      decimal totalNegociacion = 0;
      decimal totalNegociacionDivisa = 0;
      decimal totalImpagos = 0;
      decimal totalEfectos = 0;
      decimal totalEfectosDivisa = 0;
      decimal totalImpagosDivisa = 0;
      decimal contadorImpagos = 0;
      decimal total;
      decimal totalDivisa;
      decimal limiteCredito;
      decimal limiteCreditoDivisa;
      clsLimiteCredito limite = _Cliente._LimiteCredito;

      bool lsSupervisor = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) == "SUPERVISOR";
      DateTime ldFechaCambio;
      eTipoCambio lbTipo;

      // Gets today's rate for the limit currency, plus the rate date and the currency symbol,
      // which the detail dialogs use.
      _cambioDivisa = _Cliente._CambioFijoAFecha(_Cliente._LimiteCreditoMoneda, DateTime.Today, out ldFechaCambio, out lbTipo, out _simboloDivisa);

      // A zero rate becomes 1, so the divisions below and in the dialogs cannot divide by zero.
      // The second column then repeats the first.
      if (_cambioDivisa == 0)
      {
        _cambioDivisa = 1;
      }

      // The button shows for SUPERVISOR or for any user for whom special option 0002 is false.
      // When it is hidden, both limit boxes become read-only.
      btActLimCred.Visible = lsSupervisor || (!lsSupervisor && !Usuario._This._Opcesp("0002"));
      txtLimite1.ReadOnly = !btActLimCred.Visible;
      txtLimite2.ReadOnly = !btActLimCred.Visible;

      btImprimir.Text = "Imprimir";
      btImprimir.Image = brinoria.images.Properties.Resources.print_32x32_2;
      this.btImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // With wl_torbetro the client box shows only the name; otherwise it shows the code and then the
      // name.
      string codigoCliente = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? _Cliente._ClienteERP : _Cliente._Codigo;
      txtCliente.Text = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? _Cliente._Nombre : string.Format("{0} - {1}", codigoCliente.Trim(), _Cliente._Nombre);
      txtCliente.ReadOnly = true;

      // Recalculation also saves the totals. An offline branch always just loads the stored
      // figures.
      if (tbRecalcular && !_lEsSucursalOffline)
      {
        limite._RecalcularYGuardar(true, true);
      }
      else
      {
        limite._Load();
      }
      totalPedidos = limite._TotalPedidosPendiente;
      // Each total comes in company currency. With a rate of 1.25, 1000 becomes 800. A detail
      // button is enabled when either figure is non-zero.
      totalPedidosDivisa = totalPedidos / _cambioDivisa;
      btPedidosPend.Enabled = totalPedidos != 0 || totalPedidosDivisa != 0;

      totalAlbaranes = limite._TotalAlbaranesPendiente;
      totalAlbaranesDivisa = totalAlbaranes / _cambioDivisa;
      btAlbaranesPend.Enabled = totalAlbaranes != 0 || totalAlbaranesDivisa != 0;

      // With wl_torbetro these totals are skipped and stay at zero. Their buttons keep their designer
      // state, but the panel holding them is hidden by _MostrarOpciones.
      if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
      {
        totalPrevisiones = limite._TotalPrevisiones;
        totalPrevisionesDivisa = totalPrevisiones / _cambioDivisa;
        btFacturasPend.Enabled = totalPrevisiones != 0 || totalPrevisionesDivisa != 0;

        totalRemesas = limite._TotalRemesas;
        totalRemesasDivisa = totalRemesas / _cambioDivisa;
        btFacturasPendCobRemesas.Enabled = totalRemesas != 0 || totalRemesasDivisa != 0;

        totalPendCont = limite._TotalFacturasPendientesContabilizar;
        totalPendContDivisa = totalPendCont / _cambioDivisa;
        btFacturasPendCont.Enabled = totalPendCont != 0 || totalPendContDivisa != 0;

        totalNegociacion = limite._TotalFacturasNegociacionCobros;
        totalNegociacionDivisa = totalNegociacion / _cambioDivisa;
        btFacturasNeg.Enabled = totalNegociacion != 0 || totalNegociacionDivisa != 0;

        contadorImpagos = limite._NumImpagos;
        totalImpagos = limite._TotalImpagados;
        totalImpagosDivisa = totalImpagos / _cambioDivisa;
        totalEfectos = limite._TotalEfectos;
        totalEfectosDivisa = totalEfectos / _cambioDivisa;
      }

      // The mask named by wc_grantotal becomes a composite format string "{0:mask}", used for
      // every amount box.
      ewMascara lMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
      string lcMascaraDeImporte = "{0:" + lMascara._Mascara_Net + "}";

      txtPedidos1.Text = string.Format(lcMascaraDeImporte, totalPedidos);
      txtPedidos2.Text = string.Format(lcMascaraDeImporte, totalPedidosDivisa);
      txtAlbaran1.Text = string.Format(lcMascaraDeImporte, totalAlbaranes);
      txtAlbaran2.Text = string.Format(lcMascaraDeImporte, totalAlbaranesDivisa);
      txtPendCont1.Text = string.Format(lcMascaraDeImporte, totalPendCont);
      txtPendCont2.Text = string.Format(lcMascaraDeImporte, totalPendContDivisa);
      txtFacturas1.Text = string.Format(lcMascaraDeImporte, totalPrevisiones);
      txtFacturas2.Text = string.Format(lcMascaraDeImporte, totalPrevisionesDivisa);
      txtNegociacion1.Text = string.Format(lcMascaraDeImporte, totalNegociacion);
      txtNegociacion2.Text = string.Format(lcMascaraDeImporte, totalNegociacionDivisa);
      txtRemesas1.Text = string.Format(lcMascaraDeImporte, totalRemesas);
      txtRemesas2.Text = string.Format(lcMascaraDeImporte, totalRemesasDivisa);
      txtTotalImpagos1.Text = string.Format(lcMascaraDeImporte, totalImpagos);
      txtTotalImpagos2.Text = string.Format(lcMascaraDeImporte, totalImpagosDivisa);
      txtEfectos1.Text = string.Format(lcMascaraDeImporte, totalEfectos);
      txtEfectos2.Text = string.Format(lcMascaraDeImporte, totalEfectosDivisa);
      // Replaces the designer's placeholder text with the current count of unpaid items.
      lblImpagos.Text = string.Format("Total de impagos: {0}", contadorImpagos);
      total = limite._Total;
      totalDivisa = total / _cambioDivisa;
      txtTotal1.Text = string.Format(lcMascaraDeImporte, total);
      txtTotal2.Text = string.Format(lcMascaraDeImporte, totalDivisa);
      // _Credito is held in the limit currency. With a rate of 1.25, a credit of 1000 shows 1250
      // in the first column and 1000 in the second.
      limiteCredito = _Cliente._Credito * _cambioDivisa;
      limiteCreditoDivisa = _Cliente._Credito;
      txtLimite1.Text = string.Format(lcMascaraDeImporte, limiteCredito);
      txtLimite2.Text = string.Format(lcMascaraDeImporte, limiteCreditoDivisa);
      // Available credit is the limit minus the total pending in each column. With a 1250 limit
      // and 500 pending, 750 is shown; it goes negative once the limit is exceeded.
      txtCredito1.Text = string.Format(lcMascaraDeImporte, limiteCredito - total);
      txtCredito2.Text = string.Format(lcMascaraDeImporte, limiteCreditoDivisa - totalDivisa);
      lblDivisa.Text = Divisa._ObtenerNombreDivisa(_Cliente._LimiteCreditoMoneda);
      txtFechaCambio.Value = ldFechaCambio;
      numCambio.Value = _cambioDivisa;

      txtPedidos1.ReadOnly = true;
      txtPedidos2.ReadOnly = true;
      txtAlbaran1.ReadOnly = true;
      txtAlbaran2.ReadOnly = true;
      txtPendCont1.ReadOnly = true;
      txtPendCont2.ReadOnly = true;
      txtFacturas1.ReadOnly = true;
      txtFacturas2.ReadOnly = true;
      txtNegociacion1.ReadOnly = true;
      txtNegociacion2.ReadOnly = true;
      txtRemesas1.ReadOnly = true;
      txtRemesas2.ReadOnly = true;
      txtCredito1.ReadOnly = true;
      txtCredito2.ReadOnly = true;
      txtTotal1.ReadOnly = true;
      txtTotal2.ReadOnly = true;
      txtTotalImpagos1.ReadOnly = true;
      txtTotalImpagos2.ReadOnly = true;
      txtEfectos1.ReadOnly = true;
      txtEfectos2.ReadOnly = true;
      // Only the box in the limit's own currency stays editable, even after the permission check
      // above.
      if (LimiteEnMonedaDeLaEmpresa())
      {
        txtLimite2.ReadOnly = true;
      }
      else
      {
        txtLimite1.ReadOnly = true;
      }
    }

    /// <summary>
    /// Saves the number in the editable limit box as the new _Credito. Text that decimal.TryParse
    /// rejects changes nothing. After a successful save the totals are recalculated before the
    /// confirmation; if the save fails, the client's error message is shown.
    /// </summary>
    private void BtActLimCred_Click(object sender, EventArgs e)
    {
      string toValue;
      if (LimiteEnMonedaDeLaEmpresa())
      {
        toValue = txtLimite1.Text;
      }
      else
      {
        toValue = txtLimite2.Text;
      }

      decimal nuevoLimiteCredito;
      if (decimal.TryParse(toValue, out nuevoLimiteCredito))
      {
        _Cliente._Credito = nuevoLimiteCredito;
        if (_Cliente._Save())
        {
          _RefrescarDatos(true);
          _MessageBox("El límite de crédito se ha actualizado correctamente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }
        else
        {
          _MessageBox(_Cliente._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }
      }
      else
      {
        _MessageBox("El valor introducido no es correcto", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
      }

    }

    /// <summary>
    /// Accepts digits and control keys, plus a comma only while the box has none, so at most one
    /// decimal comma can be typed. Any other key is swallowed.
    /// </summary>
    private void TxtLimite1_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (char.IsDigit(e.KeyChar))
      {
        e.Handled = false;
      }
      else if (e.KeyChar == ',' && !txtLimite1.Text.Contains(","))
      {
        e.Handled = false;
      }
      else if (char.IsControl(e.KeyChar))
      {
        e.Handled = false;
      }
      else
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Printing is handed to the client's limit object.
    /// </summary>
    private void BtImprimir_Click(object sender, EventArgs e)
    {
      this._Cliente._LimiteCredito._Print();
    }

    /// <summary>
    /// Reformats a parsable value with the amount mask when focus leaves. Unparsable text is left
    /// as typed.
    /// </summary>
    private void TxtLimite1_Leave(object sender, EventArgs e)
    {
      ewMascara lMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
      string lcMascaraDeImporte = "{0:" + lMascara._Mascara_Net + "}";

      decimal valor;
      if (decimal.TryParse(txtLimite1.Text, out valor))
      {
        txtLimite1.Text = string.Format(lcMascaraDeImporte, valor);
      }
    }

    /// <summary>
    /// Also rewrites the company-currency limit as the value times the rate: 1000 at 1.25 shows
    /// 1250. The available-credit boxes are not updated until the next refresh.
    /// </summary>
    private void TxtLimite2_Leave(object sender, EventArgs e)
    {
      ewMascara lMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
      string lcMascaraDeImporte = "{0:" + lMascara._Mascara_Net + "}";

      decimal valor;
      if (decimal.TryParse(txtLimite2.Text, out valor))
      {
        txtLimite2.Text = string.Format(lcMascaraDeImporte, valor);
        txtLimite1.Text = string.Format(lcMascaraDeImporte, valor * _cambioDivisa);
      }
    }

    /// <summary>
    /// Computes the unaccounted-invoice table only if absent, shows it with the same rate handling
    /// as the other detail buttons, then refreshes.
    /// </summary>
    private void btFacturasPendCont_Click(object sender, EventArgs e)
    {
      frmFacturasSinContabilizar frm;
      if (LimiteEnMonedaDeLaEmpresa())
      {
        frm = new frmFacturasSinContabilizar(false, "", 1);
      }
      else
      {
        frm = new frmFacturasSinContabilizar(true, _simboloDivisa, _cambioDivisa);
      }

      if (_Cliente._LimiteCredito._dtFacturasPendientesContabilizar == null)
      {
        _Cliente._LimiteCredito._CalcularFacturasPendientesContabilizar();
      }

      frm._Datos = _Cliente._LimiteCredito._dtFacturasPendientesContabilizar;
      frm._ShowDialog();
      _RefrescarDatos();
    }
  }
}
