// Written from its callers: the VAT breakdown dialogs of a journal entry line,
// frmAsientosIvaSoportado and frmAsientosIvaRepercutido, derive from it and override its hooks
// (_ConfigurarFormulario, _CambioCuenta*, _CambioTipoIva*, _ValidarFecha, txtTipoIva_Leave) and
// use its helpers (_VisualizarRegistroContable, _ValidarFechaRegistro, _ModificarNumeroFactura,
// _PasarFocoGrid). Its binding, validation, saving and deletion of the line's VAT data follow
// those of its sibling frmAsientosIvaExento for the not-subject data.
#pragma warning disable 108
using System;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public partial class frmAsientosIva : frmAsientosBaseTipo
    {
        #region Variables

        protected string _cIva = "IVA";
        /// <summary>La factura se trata como intracomunitaria en el formulario.</summary>
        protected bool _ComunitariForm;
        /// <summary>Cuenta de IVA de la línea antes de aceptar los cambios.</summary>
        protected string _cCuentaOld = string.Empty;

        #endregion

        public frmAsientosIva()
        {
            InitializeComponent();
            if (!DesignMode)
                _ConfigurarFormulario();
        }

        #region Funciones virtuales protegidas

        /// <summary>Configura los textos del formulario con el nombre del impuesto de la empresa.</summary>
        protected virtual void _ConfigurarFormulario()
        {
            _cIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            ewlblTipo_Iva.Text = "Tipo de " + _cIva + ":";
            tabIVA.Text = "Detalle de " + _cIva;
            // As frmAsientosIvaExento: the breakdown is entered here, base and amounts editable.
            gridDesgloseIva._EntradaIva = true;
            gridDesgloseIva.BorderStyle = BorderStyle.None;
        }

        /// <summary>Se llama antes de cambiar la cuenta de la línea.</summary>
        protected virtual void _CambioCuentaBefore()
        {
        }

        /// <summary>La cuenta de la línea ha cambiado: se guarda en sus datos de IVA.</summary>
        protected virtual void _CambioCuenta(string tcCuenta)
        {
            if (_oAsientoLineaBind == null || _oAsientoLineaBind._DatosIva == null)
                return;
            if (!string.IsNullOrWhiteSpace(tcCuenta) && _oAsientoLineaBind._DatosIva._Cuenta != tcCuenta)
                _oAsientoLineaBind._DatosIva._Cuenta = tcCuenta;
            gridDesgloseIva._AsientoLinea = _oAsientoLineaBind;
        }

        /// <summary>Se llama antes de cambiar el tipo de IVA de la línea.</summary>
        protected virtual void _CambioTipoIvaBefore()
        {
        }

        /// <summary>Se llama después de cambiar el tipo de IVA de la línea.</summary>
        protected virtual void _CambioTipoIva()
        {
        }

        /// <summary>Validación de las fechas de la factura; por defecto no hay ninguna.</summary>
        protected virtual bool _ValidarFecha()
        {
            return true;
        }

        protected virtual void txtTipoIva_Leave(object sender, EventArgs e)
        {
        }

        #endregion

        #region Funciones auxiliares protegidas

        /// <summary>
        /// Muestra la fecha de registro contable de la factura; el formulario crece la altura dada.
        /// </summary>
        protected void _VisualizarRegistroContable(int tnAlto)
        {
            if (ewpanelRegistroContable.Visible)
                return;
            ewpanelRegistroContable.Visible = true;
            Height += tnAlto;
        }

        /// <summary>
        /// La fecha de registro contable es obligatoria y no puede ser anterior a la de la factura.
        /// </summary>
        protected bool _ValidarFechaRegistro()
        {
            if (!ewpanelRegistroContable.Visible)
                return true;
            DateTime? ldRegistro = _oAsientoLineaBind._DatosIva._FechaRegistro;
            if (!ldRegistro.HasValue)
            {
                _MessageBox("Es necesario indicar la fecha de registro contable.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewdateFechaRegistroContable.Focus();
                return false;
            }
            if (ldRegistro.Value.Date < _oAsientoLineaBind._DatosIva._Fecha.Date)
            {
                _MessageBox("La fecha de registro contable no puede ser anterior a la fecha de la factura.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewdateFechaRegistroContable.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Se puede cambiar el número de factura salvo que tenga previsiones de albaranes o venga de
        /// un documento transitario DUA.
        /// </summary>
        protected bool _ModificarNumeroFactura()
        {
            if (_oAsientoLinea._EsIva &&
                !((Asientos)_oAsiento)._ConsultarPrevisionesAlbaranes(_oAsientoLinea._Factura, _oAsientoLinea._DatosIva._Cuenta, false, false))
            {
                string lcMensaje = _oAsiento._Mensaje_Error + Environment.NewLine + "Si deseas modificar el número de factura debes borrar primero las previsiones relacionadas.";
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                _oAsiento._Mensaje_Error = string.Empty;
                return false;
            }
            if (_oAsiento._EsTransitarioDUA)
            {
                _MessageBox("No es posible modificar el  número de factura. Este se ha generado a partir del documento Transitario - DUA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                _oAsiento._Mensaje_Error = string.Empty;
                return false;
            }
            return true;
        }

        /// <summary>
        /// As frmAsientosIvaExento: the VAT and surcharge amounts can be changed when their rate is
        /// above zero and the dialog is editable.
        /// </summary>
        private void ModificarIVARecargo()
        {
            if (_oAsientoLineaBind == null || _oAsientoLineaBind._DatosIva == null)
                return;
            gridDesgloseIva._ModificarRecargo = _oAsientoLineaBind._DatosIva._PorcenRec > 0 && !_ReadOnly;
            gridDesgloseIva._ModificarIVA = _oAsientoLineaBind._DatosIva._PorcenIVA > 0 && !_ReadOnly;
        }

        /// <summary>Pasa el foco a la primera celda del desglose de IVA.</summary>
        protected void _PasarFocoGrid()
        {
            if (gridDesgloseIva != null && gridDesgloseIva._Grid != null && gridDesgloseIva._Grid.Rows.Count > 0)
            {
                gridDesgloseIva.Focus();
                gridDesgloseIva._Grid.CurrentCell = gridDesgloseIva._Grid.Rows[0].Cells[0];
                gridDesgloseIva._Grid.Rows[0].Cells[0].Selected = true;
            }
        }

        #endregion

        #region Eventos de controles

        private void txtCuenta__Codigo_Cambiado_Before(ref bool tlOk)
        {
            _CambioCuentaBefore();
        }

        private void txtCuenta__Codigo_Cambiado()
        {
            _CambioCuenta(txtCuenta._Codigo);
            ModificarIVARecargo();
        }

        private void txtTipoIva__Codigo_Cambiado_Before(ref bool tlOk)
        {
            _CambioTipoIvaBefore();
        }

        private void txtTipoIva__Codigo_Cambiado()
        {
            string lcTipoIva = txtTipoIva._Codigo;
            // Only a real change of code recalculates, so rebinding the same code keeps the breakdown.
            if (lcTipoIva == null || _oAsientoLineaBind == null || _oAsientoLineaBind._DatosIva == null)
                return;
            if (_oAsientoLineaBind._DatosIva._TipoIva != lcTipoIva)
            {
                _oAsientoLineaBind._DatosIva._TipoIva = lcTipoIva;
                _CambioTipoIva();
                ModificarIVARecargo();
                gridDesgloseIva.Refresh();
            }
        }

        #endregion

        #region Métodos base

        /// <summary>
        /// Once the dialog shows its line, as every sibling dialog does: the account and VAT type
        /// handlers are attached (binding the line must not run them) and the breakdown's amounts
        /// follow the rates and the dialog's read-only state.
        /// </summary>
        protected override void _VisibleChanged()
        {
            base._VisibleChanged();
            if (IsDisposed || Disposing || !Visible)
                return;
            if (_ReadOnly)
                gridDesgloseIva._ReadOnly = true;
            ModificarIVARecargo();
            // Detached first: the dialog may be shown more than once.
            txtCuenta._Codigo_Cambiado_Before -= txtCuenta__Codigo_Cambiado_Before;
            txtCuenta._Codigo_Cambiado -= txtCuenta__Codigo_Cambiado;
            txtTipoIva._Codigo_Cambiado_Before -= txtTipoIva__Codigo_Cambiado_Before;
            txtTipoIva._Codigo_Cambiado -= txtTipoIva__Codigo_Cambiado;
            txtTipoIva.Leave -= txtTipoIva_Leave;
            txtCuenta._Codigo_Cambiado_Before += txtCuenta__Codigo_Cambiado_Before;
            txtCuenta._Codigo_Cambiado += txtCuenta__Codigo_Cambiado;
            txtTipoIva._Codigo_Cambiado_Before += txtTipoIva__Codigo_Cambiado_Before;
            txtTipoIva._Codigo_Cambiado += txtTipoIva__Codigo_Cambiado;
            txtTipoIva.Leave += txtTipoIva_Leave;
        }

        protected override void _Binding()
        {
            if (_oAsientoLinea == null || _oAsientoLineaBind == null)
                return;

            base._Binding();

            if (txtCuenta.DataBindings.Count > 0)
                txtCuenta.DataBindings.RemoveAt(0);
            txtCuenta.DataBindings.Add("_Codigo", _oAsientoLineaBind._DatosIva, "_Cuenta", true);

            if (txtConcepto.DataBindings.Count > 0)
                txtConcepto.DataBindings.RemoveAt(0);
            txtConcepto.DataBindings.Add("Text", _oAsientoLineaBind, "_Definicion", true);

            if (ewdateFechaFactura.DataBindings.Count > 0)
                ewdateFechaFactura.DataBindings.RemoveAt(0);
            ewdateFechaFactura.DataBindings.Add("Text", _oAsientoLineaBind._DatosIva, "_Fecha", true);

            if (ewdateFechaRegistroContable.DataBindings.Count > 0)
                ewdateFechaRegistroContable.DataBindings.RemoveAt(0);
            ewdateFechaRegistroContable.DataBindings.Add("Text", _oAsientoLineaBind._DatosIva, "_FechaRegistro", true);

            if (txtTipoIva.DataBindings.Count > 0)
                txtTipoIva.DataBindings.RemoveAt(0);
            txtTipoIva.DataBindings.Add("_Codigo", _oAsientoLineaBind._DatosIva, "_TipoIva", true);

            gridDesgloseIva._AsientoLinea = _oAsientoLineaBind;
        }

        protected override bool _Validar()
        {
            if (!base._Validar())
                return false;

            if (string.IsNullOrWhiteSpace(txtCuenta._Codigo))
            {
                _MessageBox("Es necesario indicar la cuenta contable.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                txtCuenta.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosIva._TipoIva))
            {
                _MessageBox($"Es necesario indicar el tipo de {_cIva}.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                txtTipoIva.Focus();
                return false;
            }

            return _ValidarFecha();
        }

        protected override void _AceptarBindings()
        {
            if (_oAsientoLinea._EsIva)
                _cCuentaOld = _oAsientoLinea._DatosIva._Cuenta;

            // Compared before the data is cloned, as frmAsientosRetencion does.
            bool llIvaCambiado = _oAsientoLineaBind._DatosIva._IVA != _oAsientoLinea._DatosIva._IVA || _oAsientoLineaBind._DatosIva._Recargo != _oAsientoLinea._DatosIva._Recargo;
            base._AceptarBindings();
            _oAsientoLinea._DatosIva._Clonar(_oAsientoLineaBind._DatosIva);
            if (_oAsientoLinea._Factura.Trim() != _oAsientoLineaBind._Factura.Trim())
            {
                // As frmAsientosIvaExento: the invoice's other VAT records take the new number if
                // the user agrees, and then the old number goes back to its counter.
                bool lbRet = true;
                if (!((Asientos)_oAsiento)._ConsultarPrevisionesAlbaranes(_oAsientoLinea._Factura, _oAsientoLinea._DatosIva._Cuenta, false, false))
                {
                    lbRet = false;
                    _oAsiento._Mensaje_Error = "";
                }
                else if (!string.IsNullOrWhiteSpace(_oAsientoLinea._Factura) &&
                         _MessageBox("¿Desea actualizar todos los registros de " + _cIva + " de la factura " + _oAsientoLinea._Factura.Trim() + " con el número de factura " +
                                     _oAsientoLineaBind._Factura.Trim() + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    lbRet = ((Asientos)_oAsiento)._ActualizarFacturaIVA(_oAsientoLinea._Factura, _oAsientoLineaBind._Factura, _oAsientoLineaBind._DatosIva._Cuenta, 0, _oAsientoLinea._Linea);
                }
                if (lbRet)
                    _ActualizarContadorFactura(_eTipoAsiento);
                _oAsientoLinea._Factura = _oAsientoLineaBind._Factura;
            }
            // As the sibling dialogs: an automatic proposal's VAT and RE lines take the amounts
            // changed here.
            if (((AsientosLinea)_oAsientoLinea)._oAsiento._PropuestaAutomatica && (llIvaCambiado || !_oAsientoLinea._EsIva))
                ((AsientosLinea)_oAsientoLinea)._oAsiento._oPatrones._EjecutarPatron(eTipoPatron.PatronModificacionIvaRetencion, ((AsientosLinea)_oAsientoLinea)._oAsiento, _oAsientoLinea, eAccionAsientos.Nada);
        }

        protected override bool _Save()
        {
            bool lbRet = _oAsientoLinea._DatosIva._Save();

            // The counterpart of the entry's lines follows a change of the VAT account.
            if (lbRet && !string.IsNullOrWhiteSpace(_cCuentaOld) && _cCuentaOld != _oAsientoLineaBind._DatosIva._Cuenta)
                ((Asientos)_oAsiento)._ActualizarContrapartidaLinea(_oAsientoLinea, _cCuentaOld, _oAsientoLineaBind._DatosIva._Cuenta);

            return lbRet;
        }

        protected override void _Delete()
        {
            if (_MessageBox($"¿Seguro que desea borrar el registro de {_cIva}?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) != DialogResult.Yes)
                return;

            if (_oAsientoLinea._DatosIva._Delete())
            {
                base._Delete();
                _lDelete = true;
                btDocAceptar1.PerformClick();
            }
            else
            {
                _PresentarMensajeError();
            }
        }

        #endregion
    }
}
