/*
 * Edits the part of an accounting entry line that records an amount not subject to VAT, working on
 * the bound copy `_oAsientoLineaBind._DatosIvaExento` and switching between a purchase-invoice
 * layout and a sales-invoice layout according to the type code in txtTipoExento. The constructor
 * configures labels and controls. The `_Binding` override then ties every control to the exempt
 * data. `_VisibleChanged` lays the form out, applies the liquidated or read-only state and only
 * then subscribes the edit handlers. On accept, `_Validar` runs its checks, `_AceptarBindings`
 * copies the bound data onto `_oAsientoLinea` and handles an invoice-number change, and `_Save`
 * persists it. An automatically assigned invoice number is held in `_cFactura` so that it can be
 * given back to the purchase or sales counter if the user replaces it.
 */
using brinoria.enumerations;
#pragma warning disable 108

namespace brinoria.contabilidad
{
    #region USING



    using log4net;
    using brinoria.ewbase;
    using brinoria.ewbase.Clases;
    using brinoria.functions;
    using brinoria.global;
    using brinoria.global.Diccionarios;
    using brinoria.objetos;
    using brinoria.txtbox;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    #endregion

    public partial class frmAsientosIvaExento : frmAsientosBaseTipo
    {

        #region VARIABLES

        /// <summary>
        /// Tax name used in the title, labels and every message. The default "IVA" is replaced in
        /// ConfigurarFormulario by the global variable "wc_iva".
        /// </summary>
        protected string _cIva = "IVA";
        protected string _cTipoIva = string.Empty;
        /// <summary>
        /// Account of the line as it was before accepting. It is captured in `_AceptarBindings`
        /// only when the line is already exempt, and `_Save` compares it with the new account to
        /// decide whether the counterpart must be updated.
        /// </summary>
        private string _cCuentaOld = string.Empty;

        #endregion

        #region CONSTRUCTORS FORM

        /// <summary>
        /// Builds the designer layout first, because ConfigurarFormulario writes to the controls
        /// that InitializeComponent creates.
        /// </summary>
        public frmAsientosIvaExento()
        {
            InitializeComponent();

            // Configuration reads global variables, so it runs only outside the designer.
            if (!DesignMode)
            {
                ConfigurarFormulario();
            }
        }
        /// <summary>
        /// Sets the tax-dependent texts, starts the form as a sales entry (TipoDocumento later
        /// derives the real type from the type code), prepares the amount control and the grid, and
        /// turns off the invoice controls' own existing-invoice checks; duplicates are checked
        /// instead by ExisteFacturaAsiento during `_Validar`.
        /// </summary>
        private void ConfigurarFormulario()
        {
            ConfigurarTextoBotonInfoFechaOper();

            _cIva = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_iva"));
            _eTipoAsiento = eTipoAsiento.AsientoFacturaVenta;
            Text = "Importe no sujeto a " + _cIva;
            ewlblTipo_Iva.Text = "Tipo de " + _cIva;
            // The extra left padding is applied when either of the two series flags is false.
            if (!Convert.ToBoolean(global.EW_GLOBAL._GetVariable("Wl_SerFact")) ||
                !Convert.ToBoolean(global.EW_GLOBAL._GetVariable("Wl_FactSer")))
            {
                txtNumfactVentaAsiento.Padding = new Padding(2, 0, 0, 0);
            }

            _ConfigurarNumericUpdown(ewnumericupdownImporte);

            // Both invoice controls skip their own existence check; the sales control still
            // validates series changes.
            txtNumFacCompraAsiento._ValidarFacturaExistente = false;
            txtNumfactVentaAsiento._ValidarFacturaExistente = false;
            txtNumfactVentaAsiento._ValidarCambioSerie = true;

            // Puts the grid in entry mode and removes both the outer and the inner grid borders.
            gridDesgloseIva._EntradaIva = true;
            gridDesgloseIva.BorderStyle = BorderStyle.None;
            gridDesgloseIva._Grid.BorderStyle = BorderStyle.None;


        }

        /// <summary>
        /// Fills the help text of the operation-date info button; whether the button is shown is
        /// decided separately by mostrarBotonInfoFechaOper.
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
                    "<p style='margin-left: 40px;'>Siempre que el registro se haya liquidado por fecha de operación o factura, el registro de IVA no podrá modificarse.<br>Para poder modificar la información de los registros de IVA ha de desliquidar el IVA en el periodo y año liquidado por fecha operación y factura.</p>",
                }
            };
        }

        #endregion CONSTRUCTORS FORM

        #region EVENTOS FORM



        #endregion

        #region PROPIEDADES



        #endregion

        #region SUBSCRIPCION EVENTOS

        /// <summary>
        /// Rebinds the invoice number to whichever invoice control matches the data's `_Tipo` (1
        /// binds the purchase control, anything else the sales control). Only the first existing
        /// binding of each control is removed, so each control is expected to carry at most one.
        /// </summary>
        private void BindingFactura()
        {
            if (txtNumfactVentaAsiento.DataBindings.Count > 0)
                txtNumfactVentaAsiento.DataBindings.RemoveAt(0);

            if (txtNumFacCompraAsiento.DataBindings.Count > 0)
                txtNumFacCompraAsiento.DataBindings.RemoveAt(0);

            if (_oAsientoLineaBind._DatosIvaExento._Tipo == 1)
            {
                txtNumFacCompraAsiento.DataBindings.Add("_Factura", _oAsientoLineaBind, "_Factura", true);
            }
            else
            {
                txtNumfactVentaAsiento.DataBindings.Add("_Factura", _oAsientoLineaBind, "_Factura", true);
            }

            // The registration date is bound only in purchase mode, with "dd/MM/yy" as a fallback
            // format when none is set.
            if (EsCompras())
            {
                if (string.IsNullOrWhiteSpace(ewdateFechaRegistroContable.CustomFormat))
                    ewdateFechaRegistroContable.CustomFormat = "dd/MM/yy";

                if (ewdateFechaRegistroContable.DataBindings.Count > 0)
                    ewdateFechaRegistroContable.DataBindings.RemoveAt(0);

                ewdateFechaRegistroContable.DataBindings.Add("Text", _oAsientoLineaBind._DatosIvaExento, "_FechaRegistro", true);
            }
            else
            {
                // In sales mode a single-space custom format makes the date picker show blank
                // text.
                ewdateFechaRegistroContable.CustomFormat = " ";
            }
        }

        /// <summary>
        /// Runs from `_VisibleChanged` after the layout and liquidation state are set; a read-only
        /// form gets no handlers, so none of the editing logic below can run on it.
        /// </summary>
        private void SubscripcionEventos()
        {
            if (_ReadOnly)
            {
                return;
            }

            txtCuenta._Codigo_Cambiado += TxtCuenta__Codigo_Cambiado;

            txtTipoExento._Codigo_Cambiado += txtTipoExento__Codigo_Cambiado;
            
            txtTipoIva._Codigo_Cambiado += txtTipoIva__Codigo_Cambiado;

            txtTipoIva._Codigo_Cambiado_Before += txtTipoIva__Codigo_Cambiado_Before;

            txtNumfactVentaAsiento.txtFacturaDocNum.Leave += txtNumfactVentaAsiento_Leave;
            
            txtNumfactVentaAsiento.txtFacturaDocNum.TextChanged += txtNumfactVentaAsiento_TextChanged;
            
            txtNumfactVentaAsiento._SumaNumeroBefore += txtNumfactVentaAsiento__SumaNumeroBefore;

            // The purchase Leave handler, which records and releases counter numbers, is attached
            // only when the global "wl_factucom" flag is true.
            if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_factucom")))
                txtNumFacCompraAsiento.txtFacturaCompra.Leave += txtNumFacCompraAsiento_Leave;

            txtNumFacCompraAsiento.txtFacturaCompra.TextChanged += txtNumFacCompraAsiento_TextChanged;
            
            txtNumFacCompraAsiento._SumaNumeroBefore += txtNumFacCompraAsiento__SumaNumeroBefore;

            // Cell-driven recalculation of the base is enabled only for entries with an automatic
            // proposal.
            if (_oAsiento._PropuestaAutomatica)
            {
                gridDesgloseIva._Grid.CellValueChanged += _Grid_CellValueChanged;
            }
        }

        /// <summary>
        /// Recalculates the base when the user edits a tax cell. Editing `_Iva` zeroes `_nImporte`
        /// and recalculates from the current tax type. Editing `_Recargo` sets the base to
        /// surcharge × 100 / surcharge percentage, rounded to "wn_decimales"; for example a
        /// surcharge of 5.20 at 5.2% gives a base of 100.00.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell oCell = gridDesgloseIva._Grid.CurrentCell;

            if (oCell == null)
            {
                return;
            }

            // Defaults to Yes, so when the current base is zero the recalculation proceeds without
            // asking.
            DialogResult tlResul = DialogResult.Yes;

            string nombreColumna = oCell.OwningColumn.Name;

            switch (nombreColumna)
            {
                case "_Iva":

                    if (_oAsientoLineaBind._DatosIvaExento._Importe != 0)
                        tlResul = _MessageBox("¿Desea calcular la base del " + _cIva + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (tlResul != DialogResult.Yes) return;

                    ((AsientosDatosIvaExento)_oAsientoLineaBind._DatosIvaExento)._nImporte = 0;
                    ((AsientosDatosIvaExento)_oAsientoLineaBind._DatosIvaExento)._RecalcularIva(_oAsientoLineaBind._DatosIvaExento._TipoIva);
                    gridDesgloseIva.Refresh();

                    break;

                case "_Recargo":

                    // A zero surcharge percentage skips the case entirely, which also avoids
                    // dividing by zero below.
                    if (_oAsientoLineaBind._DatosIvaExento._PorcenRec != 0)
                    {
                        if (_oAsientoLineaBind._DatosIvaExento._Importe != 0)
                            tlResul = _MessageBox("¿Desea calcular la base del " + _cIva + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (tlResul == DialogResult.Yes)
                        {
                            int decimales = Convert.ToInt32(global.EW_GLOBAL._GetVariable("wn_decimales"));

                            _oAsientoLineaBind._DatosIvaExento._Importe = FUNCTIONS._Round(_oAsientoLineaBind._DatosIvaExento._Recargo * 100 / _oAsientoLineaBind._DatosIvaExento._PorcenRec, decimales);

                            gridDesgloseIva.Refresh();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Before the control takes the next counter number, a previously reserved number that no
        /// longer matches the field is returned to the purchase counter and forgotten.
        /// </summary>
        private void txtNumFacCompraAsiento__SumaNumeroBefore(object sender, KeyPressEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_cFactura) && txtNumFacCompraAsiento._Factura != _cFactura)
            {
                CONTABILIDAD._Resta_Numero_Factura_Compra(_oAsientoLineaBind._Empresa, _cFactura);
                _cFactura = string.Empty;
            }
        }

        /// <summary>
        /// Rejects an edit of the purchase invoice number when ModificarNumeroFactura forbids it,
        /// by writing back the line's stored number; a repeated TextChanged then finds both values
        /// equal and does nothing.
        /// </summary>
        private void txtNumFacCompraAsiento_TextChanged(object sender, EventArgs e)
        {
            if (_oAsientoLinea._Factura != txtNumFacCompraAsiento._Factura && !ModificarNumeroFactura())
            {
                txtNumFacCompraAsiento._Factura = _oAsientoLinea._Factura;
                return;
            }
        }

        /// <summary>
        /// Blocks an invoice-number change in two cases: an exempt line whose previsions or
        /// delivery notes are linked to the current invoice, and an entry generated from a DUA
        /// document. The error text is cleared after it is shown so it is not carried into later
        /// messages.
        /// </summary>
        private bool ModificarNumeroFactura()
        {
            if (_oAsientoLinea._EsIvaExento &&
                !((Asientos)_oAsiento)._ConsultarPrevisionesAlbaranes(_oAsientoLinea._Factura,
                    _oAsientoLinea._DatosIvaExento._Cuenta, false, false))
            {
                string sMensaje = _oAsiento._Mensaje_Error + Environment.NewLine + "Si deseas modificar el número de factura debes borrar primero las previsiones relacionadas.";
                _MessageBox(sMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _oAsiento._Mensaje_Error = string.Empty;
                return false;
            }

            if (_oAsiento._EsTransitarioDUA)
            {
                _MessageBox("No es posible modificar el  número de factura. Este se ha generado a partir del documento Transitario - DUA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _oAsiento._Mensaje_Error = string.Empty;
                return false;
            }
            return true;
        }

        /// <summary>
        /// On leaving the purchase number field, any stale reserved number is released. A newly
        /// counter-assigned number is remembered in `_cFactura` so it can be released if replaced
        /// later. An emptied field switches the automatic counter flag off.
        /// </summary>
        private void txtNumFacCompraAsiento_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_cFactura) && txtNumFacCompraAsiento._Factura != _cFactura)
            {
                CONTABILIDAD._Resta_Numero_Factura_Compra(_oAsientoLineaBind._Empresa, _cFactura);
                _cFactura = string.Empty;
            }

            if (txtNumFacCompraAsiento._ContadorAutomatico && !string.IsNullOrWhiteSpace(txtNumFacCompraAsiento._Factura))
                _cFactura = txtNumFacCompraAsiento._Factura;

            if (string.IsNullOrWhiteSpace(txtNumFacCompraAsiento._Factura) && txtNumFacCompraAsiento._ContadorAutomatico)
                txtNumFacCompraAsiento._ContadorAutomatico = false;
        }

        /// <summary>
        /// Sales counterpart of the purchase SumaNumeroBefore handler, releasing the stale number
        /// to the sales counter.
        /// </summary>
        private void txtNumfactVentaAsiento__SumaNumeroBefore(object sender, KeyPressEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_cFactura) && txtNumfactVentaAsiento._Factura != _cFactura)
            {
                CONTABILIDAD._Resta_Numero_Factura_Venta(_oAsientoLineaBind._Empresa, _cFactura);
                _cFactura = string.Empty;
            }
        }

        /// <summary>
        /// Sales counterpart of the purchase TextChanged guard, restoring the line's stored invoice
        /// when the change is not allowed.
        /// </summary>
        private void txtNumfactVentaAsiento_TextChanged(object sender, EventArgs e)
        {
            if (_oAsientoLinea._Factura != txtNumfactVentaAsiento._Factura && !ModificarNumeroFactura())
            {
                txtNumfactVentaAsiento._Factura = _oAsientoLinea._Factura;
                return;
            }
        }

        /// <summary>
        /// Same release-and-remember sequence as the purchase Leave handler, except that a sales
        /// number is remembered only when its number part `_Numero` is filled as well as
        /// `_Factura`.
        /// </summary>
        private void txtNumfactVentaAsiento_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_cFactura) && txtNumfactVentaAsiento._Factura != _cFactura)
            {
                CONTABILIDAD._Resta_Numero_Factura_Venta(_oAsientoLineaBind._Empresa, _cFactura);
                _cFactura = string.Empty;
            }

            if (txtNumfactVentaAsiento._ContadorAutomatico
                && !string.IsNullOrWhiteSpace(txtNumfactVentaAsiento._Factura)
                && !string.IsNullOrWhiteSpace(txtNumfactVentaAsiento._Numero))
            {
                _cFactura = txtNumfactVentaAsiento._Factura;
            }

            if (string.IsNullOrWhiteSpace(txtNumfactVentaAsiento._Factura)
                && txtNumfactVentaAsiento._ContadorAutomatico)
            {
                txtNumfactVentaAsiento._ContadorAutomatico = false;
            }
        }

        /// <summary>
        /// An empty code passes; a non-empty code must be one that `CONTABILIDAD._TipoIvaExento`
        /// accepts, otherwise a warning is shown and false is returned.
        /// </summary>
        private bool TipoIVAExento(string tcTipoIva)
        {
            bool tlRet = true;

            if (!string.IsNullOrWhiteSpace(tcTipoIva) && !CONTABILIDAD._TipoIvaExento(tcTipoIva))
            {
                _MessageBox($"Únicamente puede asignar un tipo de {_cIva} no sujeto.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tlRet = false;
            }

            return tlRet;
        }

        /// <summary>
        /// Looks the code up in the tax-rate table by trimmed "codigo" and returns true only when a
        /// matching row has an "iva" rate above zero. A null or empty table, or a missing code,
        /// gives false, and the table is disposed in every case.
        /// </summary>
        private bool TipoIVAMayorQueZero(string tcTipoIva)
        {
            bool tlRet = false;

            DataTable _dtIva = CONTABILIDAD._TiposIVA();
            if (_dtIva != null && _dtIva.Rows.Count > 0)
            {
                DataRow _drIva = _dtIva.AsEnumerable().Where(i => (Convert.ToString(i["codigo"]).Trim() == tcTipoIva)).FirstOrDefault();
                if (_drIva != null)
                {
                    tlRet = Convert.ToDecimal(_drIva["iva"]) > 0;
                }
            }
            FUNCTIONS._DisposeDatatable(_dtIva);
            return tlRet;
        }


        /// <summary>
        /// A new account is written to the exempt data and handed to the grid, and the grid's
        /// editable columns are refreshed.
        /// </summary>
        private void TxtCuenta__Codigo_Cambiado()
        {
            BindingIva(txtCuenta._Codigo);
            ModificarIVARecargo();
        }

        /// <summary>
        /// Checks the raw typed text before the IVA-type control accepts it. Any non-exempt code is
        /// refused; in purchase mode an exempt code with a rate above zero is also refused.
        /// Clearing tlOk signals the refusal back to the control.
        /// </summary>
        private void txtTipoIva__Codigo_Cambiado_Before(ref bool tlOk)
        {
            string lcTipoIva = txtTipoIva._GetTextBox().Text;
            if (!TipoIVAExento(lcTipoIva))
            {
                tlOk = false;
                return;
            }

            if (EsCompras() && TipoIVAMayorQueZero(lcTipoIva))
            {
                string loMensaje = $"El código de {_cIva} introducido no es posible utilizarlo en asientos de facturas de compra, " +
                    $"ya que se trata de un {_cIva} no sujeto con porcentaje mayor que cero.";
                _MessageBox(loMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tlOk = false;
            }
        }

        /// <summary>
        /// After an accepted IVA-type change, recalculates only when the new code differs from the
        /// stored `_TipoIva`; a null code or missing exempt data stops here.
        /// </summary>
        private void txtTipoIva__Codigo_Cambiado()
        {
            string lcTipoIva = txtTipoIva._Codigo;

            if (lcTipoIva == null || _oAsientoLineaBind._DatosIvaExento == null) return;
            
            if (_oAsientoLineaBind._DatosIvaExento._TipoIva != lcTipoIva)
            {
                CalcularIva();
                ModificarIVARecargo();
            }
        }

        /// <summary>
        /// Stores the chosen type before recalculating, so `_RecalcularIva` and the grid refresh
        /// see the new code.
        /// </summary>
        private void CalcularIva()
        {
            _oAsientoLineaBind._DatosIvaExento._TipoIva = txtTipoIva._Codigo;
            ((AsientosDatosIvaExento)_oAsientoLineaBind._DatosIvaExento)._RecalcularIva(txtTipoIva._Codigo);
            gridDesgloseIva.Refresh();
        }
        /// <summary>
        /// Each tax column stays editable only while its percentage is above zero and the form is
        /// not read-only.
        /// </summary>
        private void ModificarIVARecargo()
        {
            gridDesgloseIva._ModificarRecargo = _oAsientoLineaBind._DatosIvaExento._PorcenRec > 0 && !_ReadOnly;
            gridDesgloseIva._ModificarIVA = _oAsientoLineaBind._DatosIvaExento._PorcenIVA > 0 && !_ReadOnly;
        }


        /// <summary>
        /// Keeps the type consistent with the entry. A sales-invoice entry cannot be switched to
        /// purchase (code "1") and is reset to "2", and the reverse applies for purchase entries.
        /// Any number of the abandoned kind is then returned to its counter and cleared, and the
        /// layout is rebuilt.
        /// </summary>
        private void txtTipoExento__Codigo_Cambiado()
        {
            eTipoAsiento oTipoAsiento = ((Asientos)_oAsiento)._eTipoAsiento;

            // The handler detaches itself while it may rewrite `_Codigo` below, so that those
            // assignments do not re-enter it; it reattaches before TipoDocumento.
            txtTipoExento._Codigo_Cambiado -= txtTipoExento__Codigo_Cambiado;

            if (oTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                if (EsCompras())
                {
                    _MessageBox("No se puede cambiar el tipo de un asiento de factura de ventas.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtTipoExento._Codigo = "2";
                }
            }
            else if (oTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                if (!EsCompras())
                {
                    _MessageBox("No se puede cambiar el tipo de un asiento de factura de compras.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtTipoExento._Codigo = "1";
                }
            }

            // Switching to sales while a purchase number is present returns that number to the
            // purchase counter and clears the field.
            if (txtTipoExento._Codigo == "2" && !string.IsNullOrWhiteSpace(txtNumFacCompraAsiento._Factura))
            {
                _RestarContadorFactura(eTipoAsiento.AsientoFacturaCompra, false);
                txtNumFacCompraAsiento._Factura = string.Empty;
            }

            // Switching to purchase while a sales number part is present returns it to the sales
            // counter.
            if (txtTipoExento._Codigo == "1" && !string.IsNullOrWhiteSpace(txtNumfactVentaAsiento._Numero))
            {
                _RestarContadorFactura(eTipoAsiento.AsientoFacturaVenta, false);
                txtNumfactVentaAsiento._Factura = string.Empty;
            }

            txtTipoExento._Codigo_Cambiado += txtTipoExento__Codigo_Cambiado;

            TipoDocumento();
        }

        /// <summary>
        /// Shows the controls of the current mode, rebinds the invoice field and sets
        /// `_eTipoAsiento` to match. With tlInicial, which only `_VisibleChanged` passes, sales
        /// mode moves the expedition panel into the hidden amount panel's slot and lifts the tab
        /// control by that panel's height (30 pixels in the designer layout), while purchase mode
        /// shortens the form by 100 pixels.
        /// </summary>
        private void TipoDocumento(bool tlInicial = false)
        {
            bool esCompras = EsCompras();

            txtNumfactVentaAsiento.Visible = !esCompras;
            txtNumFacCompraAsiento.Visible = esCompras;

            ewpanelFraExpedicion.Visible = !esCompras;
            ewtabcontrolDetalle.Visible = !esCompras;

            ewpanelImporte.Visible = esCompras;
            
            ewdateFechaRegistroContable.Enabled = !_ReadOnly && esCompras;

            BindingFactura();

            _eTipoAsiento = esCompras ? eTipoAsiento.AsientoFacturaCompra : eTipoAsiento.AsientoFacturaVenta;

            if (tlInicial && ewpanelFraExpedicion.Visible && !ewpanelImporte.Visible)
            {
                ewpanelFraExpedicion.Location = ewpanelImporte.Location;
                ewtabcontrolDetalle.Top -= ewpanelFraExpedicion.Height;
            }
            
            // The non-short-circuit & gives the same result as && here.
            if (tlInicial & esCompras)
            {
                Height -= 100;
            }
        }

        /// <summary>
        /// Looks for the invoice already existing in the entry for the chosen account. A purchase
        /// number is trimmed and left-padded with spaces to the "wn_factcompra" field length before
        /// checking against input VAT (with length 10, "123" becomes seven spaces then "123"); a
        /// sales number is checked unchanged against output VAT. On a hit the message is shown,
        /// cleared, focus returns to the field, and true is returned.
        /// </summary>
        private bool ExisteFacturaAsiento()
        {
            if (txtNumFacCompraAsiento.Visible)
            {
                int nLen = Convert.ToInt32(global.EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
                string tcFactura = _oAsientoLineaBind._Factura.Trim().PadLeft(nLen);

                if (((Asientos)_oAsientoBind)._ExisteFacturaAsiento(eTipoCuenta.IVASoportado, tcFactura, txtCuenta._Codigo))
                {
                    _MessageBox(_oAsientoBind._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    _oAsientoBind._Mensaje_Error = string.Empty;
                    txtNumFacCompraAsiento.Focus();
                    return true;
                }
            }
            else
            {
                if (((Asientos)_oAsientoBind)._ExisteFacturaAsiento(eTipoCuenta.IVARepercutido, _oAsientoLineaBind._Factura,
                    txtCuenta._Codigo))
                {
                    _MessageBox(_oAsientoBind._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    _oAsientoBind._Mensaje_Error = string.Empty;
                    txtNumfactVentaAsiento.Focus();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Code "1" means purchase; any other value, including empty, is treated as sales.
        /// </summary>
        private bool EsCompras()
        {
            return txtTipoExento._Codigo == "1";
        }

        /// <summary>
        /// Requires an invoice: the full number in purchase mode, or just the number part in sales
        /// mode, after which the full sales `_Factura` is compared. If the line already had an
        /// invoice, the new one differs, and this line is the last VAT record of the old invoice,
        /// the change is refused when linked previsions or delivery notes exist.
        /// </summary>
        private bool ValidarFactura()
        {
            string tcFactura;

            if (EsCompras())
            {
                tcFactura = txtNumFacCompraAsiento._Factura;
            }
            else
            {
                tcFactura = txtNumfactVentaAsiento._Numero;
            }

            if (string.IsNullOrWhiteSpace(tcFactura))
            {
                _MessageBox("Es necesario indicar la factura.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                PasarFocoFactura();
                return false;
            }

            if (!EsCompras())
            {
                tcFactura = txtNumfactVentaAsiento._Factura;
            }

            if (!string.IsNullOrWhiteSpace(_oAsientoLineaBind._Factura)
                && _oAsientoLinea._Factura.Trim() != tcFactura.Trim()
                && ((Asientos)_oAsiento)._EsUltimoRegistroIva(_oAsientoLinea._Linea, _oAsientoLinea._Factura)
                && !((Asientos)_oAsiento)._ConsultarPrevisionesAlbaranes(_oAsientoLineaBind._Factura,
                    _oAsientoLineaBind._DatosIvaExento._Cuenta, false, true))
            {
                _MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _oAsiento._Mensaje_Error = string.Empty;
                PasarFocoFactura();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Focuses whichever invoice control the current mode shows.
        /// </summary>
        private void PasarFocoFactura()
        {
            if (txtNumfactVentaAsiento.Visible)
            {
                txtNumfactVentaAsiento.Focus();
            }
            else if (txtNumFacCompraAsiento.Visible)
            {
                txtNumFacCompraAsiento.Focus();
            }
        }

        /// <summary>
        /// A non-empty account is written to the exempt data; the default empty string leaves the
        /// account untouched. The grid is always re-pointed at the bound line.
        /// </summary>
        private void BindingIva(string tcCuenta = "")
        {
            if (!string.IsNullOrWhiteSpace(tcCuenta))
            {
                _oAsientoLineaBind._DatosIvaExento._Cuenta = tcCuenta;
            }
            gridDesgloseIva._AsientoLinea = _oAsientoLineaBind;
        }

        /// <summary>
        /// Moves focus into the grid and selects its first cell, only when the grid has at least
        /// one row.
        /// </summary>
        private void PasarFocoGrid()
        {
            if (gridDesgloseIva != null && gridDesgloseIva._Grid != null && gridDesgloseIva._Grid.Rows.Count > 0)
            {
                gridDesgloseIva.Focus();
                gridDesgloseIva._Grid.CurrentCell = gridDesgloseIva._Grid.Rows[0].Cells[0];
                gridDesgloseIva._Grid.Rows[0].Cells[0].Selected = true;
            }
        }


        #endregion


        #region METODOS BASE

        /// <summary>
        /// Leaving the expedition-number field sends focus straight to the VAT grid.
        /// </summary>
        private void txtNumFraExpedicion_Leave(object sender, EventArgs e)
        {
            PasarFocoGrid();
        }

        /// <summary>
        /// A line liquidated by period or by operation date gets "(tax liquidated)" appended to its
        /// title. The form becomes read-only and the accept button is hidden. Because
        /// `_VisibleChanged` calls this before SubscripcionEventos, a liquidated line gets no edit
        /// handlers.
        /// </summary>
        private void Liquidado()
        {
            bool tlLiquidado = (_oAsientoLineaBind._DatosIvaExento._Liquidacion > 0
                                || _oAsientoLineaBind._DatosIvaExento._LiqOp > 0);

            if (tlLiquidado)
            {
                ewPanelTituloDatosFactura._Titulo += $" ({_cIva} liquidado)";
                ewPanelTituloDatosFactura.Size = new Size(ewPanelTituloDatosFactura.Size.Width - 1, ewPanelTituloDatosFactura.Size.Height);
            }
            if (!_ReadOnly && tlLiquidado)
            {
                _ReadOnly = true;
                btDocAceptar1.Visible = false;
            }
        }

        /// <summary>
        /// Does nothing without a line. Otherwise, after the base bindings, each control's first
        /// binding is replaced by one to the matching property of the exempt data, and the invoice
        /// field and grid are bound last.
        /// </summary>
        protected override void _Binding()
        {
            if (_oAsientoLinea == null)
            {
                return;
            }

            base._Binding();

            if (txtTipoExento.DataBindings.Count > 0)
                txtTipoExento.DataBindings.RemoveAt(0);
            
            txtTipoExento.DataBindings.Add("_Codigo", _oAsientoLineaBind._DatosIvaExento, "_Tipo", true);

            if (txtCuenta.DataBindings.Count > 0)
                txtCuenta.DataBindings.RemoveAt(0);

            txtCuenta.DataBindings.Add("_Codigo", _oAsientoLineaBind._DatosIvaExento, "_Cuenta", true);

            if (ewdateFechaFactura.DataBindings.Count > 0)
                ewdateFechaFactura.DataBindings.RemoveAt(0);

            ewdateFechaFactura.DataBindings.Add("Text", _oAsientoLineaBind._DatosIvaExento, "_Fecha", true);

            if (ewdateFechaOperacion.DataBindings.Count > 0)
                ewdateFechaOperacion.DataBindings.RemoveAt(0);

            ewdateFechaOperacion.DataBindings.Add("Text", _oAsientoLineaBind._DatosIvaExento, "_FechaOper", true);

            // The info button's visibility depends on the just-bound operation date, so it is
            // evaluated at this point.
            mostrarBotonInfoFechaOper();

            if (ewnumericupdownImporte.DataBindings.Count > 0)
                ewnumericupdownImporte.DataBindings.RemoveAt(0);

            ewnumericupdownImporte.DataBindings.Add("Text", _oAsientoLineaBind._DatosIvaExento, "_Importe", true);

            if (txtTipoIva.DataBindings.Count > 0)
                txtTipoIva.DataBindings.RemoveAt(0);

            txtTipoIva.DataBindings.Add("_Codigo", _oAsientoLineaBind._DatosIvaExento, "_TipoIva", true);     
            
            if (txtNumFraExpedicion.DataBindings.Count > 0)
                txtNumFraExpedicion.DataBindings.RemoveAt(0);

            txtNumFraExpedicion.DataBindings.Add("Text", _oAsientoLineaBind._DatosIvaExento, "_SIIFraMod", true); 

            BindingFactura();
            BindingIva();
        }

        /// <summary>
        /// Only sales lines (`_Tipo` 2) that are not rectifying invoices can show the info button.
        /// It becomes visible when the operation date lies before the current period but inside the
        /// previous year's "periodoini"–"periodofin" range, or after the current period but inside
        /// the following year's range. A null date or an empty dictionary keeps it hidden.
        /// </summary>
        private void mostrarBotonInfoFechaOper()
        {
            if (_oAsientoLineaBind._DatosIvaExento._Tipo != 2 ||
                (!string.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosIvaExento._Factura) &&
                 CONTABILIDAD._EsFacturaVentaRectificativa(_oAsientoLineaBind._DatosIvaExento._Factura)))
            {
                ewbuttonInfoFechaOper.Visible = false;
                ewbuttonInfoFechaOper.Enabled = false;
                return;
            }

            var ldFechaOperacionIni = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodoini"));
            var ldFechaOperacionFin = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodofin"));

            var ldFechaSelecionada = _oAsientoLineaBind._DatosIvaExento._FechaOper;
            var oAsientos = (Asientos) _oAsientoBind;

            bool tlOperacionEjercicioAnterior = false;
            if (ldFechaSelecionada.HasValue &&
                ldFechaSelecionada < ldFechaOperacionIni &&
                oAsientos._DicEjerAntDatos.Count > 0 &&
                ldFechaSelecionada >= Convert.ToDateTime(oAsientos._DicEjerAntDatos["periodoini"]) &&
                ldFechaSelecionada <= Convert.ToDateTime(oAsientos._DicEjerAntDatos["periodofin"]))
            {
                tlOperacionEjercicioAnterior = true;
            }

            bool tlOperacionEjercicioPosterior = false;
            if (ldFechaSelecionada.HasValue &&
                ldFechaSelecionada > ldFechaOperacionFin &&
                oAsientos._DicEjerPostDatos.Count > 0 &&
                ldFechaSelecionada >= Convert.ToDateTime(oAsientos._DicEjerPostDatos["periodoini"]) &&
                ldFechaSelecionada <= Convert.ToDateTime(oAsientos._DicEjerPostDatos["periodofin"]))
            {
                tlOperacionEjercicioPosterior = true;
            }

            ewbuttonInfoFechaOper.Visible = tlOperacionEjercicioAnterior || tlOperacionEjercicioPosterior;
            ewbuttonInfoFechaOper.Enabled = ewbuttonInfoFechaOper.Visible;
        }

        /// <summary>
        /// Order matters here: layout, then editable columns, then liquidated state (which can set
        /// `_ReadOnly`), then grid read-only, and only then event subscription, which `_ReadOnly`
        /// can suppress.
        /// </summary>
        protected override void _VisibleChanged()
        {
            base._VisibleChanged();

            TipoDocumento(true);
            ModificarIVARecargo();
            Liquidado();

            // In multicurrency entries the company currency symbol replaces the default label next
            // to the amount.
            if (_lAsientoMultidivisa)
            {
                ewlabelImporteDivisa.Visible = true;
                ewlabelImporteDivisa.Text = _cSimboloDivisaEmpresa;
            }
            else
            {
                ewlabelImporteDivisa.Visible = false;
            }

            if (_ReadOnly)
            {
                gridDesgloseIva._ReadOnly = true;
            }

            SubscripcionEventos();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, focusing the offending
        /// control. The order is: invoice, account, non-empty and exempt IVA type, closed month,
        /// operation type, multi-invoice restrictions, and finally duplicate invoice.
        /// </summary>
        protected override bool _Validar()
        {
            if (!ValidarFactura())
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtCuenta._Codigo))
            {
                _MessageBox("Es necesario indicar la cuenta contable.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtCuenta.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosIvaExento._TipoIva.Trim()))
            {
                _MessageBox( $"Es necesario indicar el tipo de {_cIva} no sujeto.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtTipoIva.Focus();
                return false;
            }

            if (!CONTABILIDAD._TipoIvaExento(_oAsientoLineaBind._DatosIvaExento._TipoIva))
            {
                _MessageBox($"Únicamente se puede asignar un tipo de {_cIva} no sujeto.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtTipoIva.Focus();
                return false;
            }

            // The closed-month test applies only when the entry has invoices, this line has one,
            // and its invoice date was changed.
            if (_oAsientoBind._Facturas.Count > 0
                && !string.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosIvaExento._Factura)
                && _oAsientoLinea._DatosIvaExento._Fecha != _oAsientoLineaBind._DatosIvaExento._Fecha
                && FUNCTIONS._Comprovar_Mes_Cerrado(_oAsientoLineaBind._DatosIvaExento._Fecha))
            {
                _MessageBox("La fecha de factura/expedición pertenece a un mes cerrado.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ewdateFechaFactura.Focus();
                return false;
            }

            string sMensaje;
            if (!((Asientos)_oAsientoBind)._ValidacionTipoOperacion(_oAsientoBind._Operacion, out sMensaje, _oAsientoLineaBind, true))
            {
                _MessageBox(sMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (_oAsientoBind._Facturas.Count > 1) // Mensajes que sólo se consultan en multifactura
            {
                ((AsientosLinea)_oAsientoLineaBind)._ControlAsientoMismoTipo(_oAsientoLineaBind._DatosIvaExento._Cuenta);

                if (!string.IsNullOrWhiteSpace(((AsientosLinea)_oAsientoLineaBind)._cMensajeBloqueoMultifactura))
                {
                    _MessageBox(((AsientosLinea)_oAsientoLineaBind)._cMensajeBloqueoMultifactura, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }

                // Any non-zero operation type on a multi-invoice entry is refused.
                if (_oAsientoBind._Operacion != 0)
                {
                    _MessageBox("Existe una factura contabilizada con un tipo de operación." + Environment.NewLine + Environment.NewLine + "Para contabilizar una nueva factura es necesario un nuevo asiento.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                DateTime? ldFechaOperRectificado = null;
                if (_oAsientoBind._EsFacturaRectificativa(ref ldFechaOperRectificado)
                    && ldFechaOperRectificado != null)
                {
                    _MessageBox("No es posible introducir más de una factura en el mismo asiento si una de ellas es rectificativa.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                if (!((Asientos)_oAsiento)._MultiFactura && ((AsientosSII)_oAsientoBind._DatosSII)._EsSII)
                {
                    _MessageBox("No es posible introducir más de una factura en el mismo asiento si se han entrado campos adicionales del SII.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            // Duplicate detection runs last; ExisteFacturaAsiento has already shown its message
            // and set focus.
            if (ExisteFacturaAsiento())
                return false;

            return true;
        }

        /// <summary>
        /// Copies the edited data onto the real line. When the invoice number changed, it offers to
        /// renumber every VAT record of the old invoice and returns the old number to its counter.
        /// When automatic proposals are on, it then runs the "not subject" modification pattern.
        /// </summary>
        protected override void _AceptarBindings()
        {
            if (_oAsientoLinea._EsIvaExento)
            {
                _cCuentaOld = _oAsientoLinea._DatosIvaExento._Cuenta;
            }

            // Taken before `_Clonar` copies the bound data over the line's data, after which both
            // amounts would match.
            bool lbImporteIvaExento = (_oAsientoLineaBind._DatosIvaExento._Importe != _oAsientoLinea._DatosIvaExento._Importe);

            base._AceptarBindings();
            _oAsientoLinea._DatosIvaExento._Clonar(_oAsientoLineaBind._DatosIvaExento);
            
            if (_oAsientoLinea._Factura.Trim() != _oAsientoLineaBind._Factura.Trim())
            {
                //tenemos que actualizar todos los registros con el número nuevo de factura
                bool lbRet = true;

                // When linked previsions block the change, the error text is discarded and lbRet
                // becomes false, so the old number is not returned to the counter below.
                if (!((Asientos)_oAsiento)._ConsultarPrevisionesAlbaranes(_oAsientoLinea._Factura,
                    _oAsientoLinea._DatosIvaExento._Cuenta, false, false))
                {
                    lbRet = false;
                    _oAsiento._Mensaje_Error = "";
                }
                else
                {
                    // The renumbering question is asked only when the line had an invoice;
                    // answering No leaves lbRet true.
                    if (!string.IsNullOrWhiteSpace(_oAsientoLinea._Factura))
                    {
                        DialogResult tlUpdateFacturaIVA =
                            _MessageBox("¿Desea actualizar todos los registros de " + Convert.ToString(global.EW_GLOBAL._GetVariable("wc_iva")) +
                                        " de la factura " + _oAsientoLinea._Factura.Trim() + " con el número de factura " +
                                        _oAsientoLineaBind._Factura.Trim() + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (tlUpdateFacturaIVA == DialogResult.Yes)
                        {
                            lbRet =
                                ((Asientos)_oAsiento)._ActualizarFacturaIVA(_oAsientoLinea._Factura, _oAsientoLineaBind._Factura,
                                    _oAsientoLineaBind._DatosIvaExento._Cuenta, 0, _oAsientoLinea._Linea);
                        }
                    }
                }

                string lcOldFactura = _oAsientoLinea._Factura;
                _oAsientoLinea._Factura = _oAsientoLineaBind._Factura;

                // The old number is returned to the sales or purchase counter according to the
                // entry type, only after a successful or unneeded update and only if it really
                // changed.
                if (lbRet && (!string.IsNullOrWhiteSpace(lcOldFactura)) && (lcOldFactura != _oAsientoLinea._Factura))
                {
                    if (((Asientos)_oAsiento)._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                    {
                        CONTABILIDAD._Resta_Numero_Factura_Venta(_oAsientoLinea._Empresa, lcOldFactura);
                    }
                    else if (((Asientos)_oAsiento)._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                    {
                        CONTABILIDAD._Resta_Numero_Factura_Compra(_oAsientoLinea._Empresa, lcOldFactura);
                    }
                }
            }
            if (((AsientosLinea)_oAsientoLinea)._oAsiento._PropuestaAutomatica)
            {
                
                // The pattern runs when the base amount changed or when the line was not yet
                // exempt.
                if (lbImporteIvaExento || !_oAsientoLinea._EsIvaExento)
                {
                    ((AsientosLinea)_oAsientoLinea)._oAsiento._oPatrones._EjecutarPatron(eTipoPatron.PatronModificacionIvaNoSujeto,
                        ((AsientosLinea)_oAsientoLinea)._oAsiento, _oAsientoLinea, eAccionAsientos.Nada, 0.0M, 0.0M);
                }
            }



        }

        /// <summary>
        /// Saves the exempt data and, on success, moves the counterpart from `_cCuentaOld` to the
        /// new account when they differ. It relies on `_AceptarBindings` having set `_cCuentaOld`
        /// first.
        /// </summary>
        protected override bool _Save()
        {
            bool lbRet = _oAsientoLinea._DatosIvaExento._Save();

            if (lbRet && _cCuentaOld != _oAsientoLineaBind._DatosIvaExento._Cuenta)
            {
                ((Asientos)_oAsiento)._ActualizarContrapartidaLinea(_oAsientoLinea, _cCuentaOld,
                    _oAsientoLineaBind._DatosIvaExento._Cuenta);
            }

            return lbRet;
        }

        /// <summary>
        /// Asks for confirmation, then deletes the exempt data before the base deletion. It marks
        /// the form as deleted and closes through the accept button. If the data cannot be deleted,
        /// the error is shown and nothing else happens.
        /// </summary>
        protected override void _Delete()
        {
            if (_MessageBox($"¿Seguro que desea borrar el registro no sujeto a {_cIva}?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            if (_oAsientoLinea._DatosIvaExento._Delete())
            {
                base._Delete();
                _lDelete = true;
                btDocAceptar1.PerformClick();
            }
            else
            {
                PresentarMensajeError();
            }
        }

        #endregion METODOS BASE

        #region METODOS PUBLICOS

        /// <summary>
        /// Replaces the series prefix of the bound invoice, doing nothing for an empty or blank
        /// letter. When the old invoice has nothing after a prefix of the letter's length, the
        /// result is the letter padded to 20 characters plus "0" (letter "A" gives "A", 19 spaces,
        /// "0"). Otherwise the letter is joined to the old remainder left-padded to 10 minus the
        /// letter length; for "A" and "B      123" the remainder is "      123", giving "A
        /// 123".
        /// </summary>
        public void _Set_oAsientoLineaBind_Letra_Factura(string letra)
        {
            int lenLetra = letra.Length;

            if (!string.IsNullOrWhiteSpace(letra))
            {
                if (_oAsientoLineaBind._Factura.Length <= lenLetra ||
                    string.IsNullOrWhiteSpace(_oAsientoLineaBind._Factura.Substring(letra.Length)))
                {
                    _oAsientoLineaBind._Factura = letra.PadRight(20) + "0";
                }
                else
                {
                    _oAsientoLineaBind._Factura = letra +
                                                  _oAsientoLineaBind._Factura.Substring(letra.Length)
                                                      .PadLeft(10 - lenLetra);
                }
            }
        }

        /// <summary>
        /// Exposes the purchase-mode test to other classes.
        /// </summary>
        public bool _EsCompras()
        {
            return EsCompras();
        }

        #endregion METODOS PUBLICOS
    }
}
