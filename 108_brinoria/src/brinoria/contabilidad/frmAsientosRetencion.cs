/*
 * A dialog for editing the retention data of one accounting entry line. Its controls are bound to
 * a working copy of the line (_oAsientoLineaBind), and the real line (_oAsientoLinea) only takes
 * the edited values when the entry is accepted in _AceptarBindings. While the dialog is open, the
 * Leave handlers and the retention-code handler keep the base, the percentage and the retention
 * amount consistent with each other, as long as the relation checkbox is ticked. On accept,
 * _Validar runs first, and ValidarRetencion may ask the user to copy the retention amount into the
 * line's debit or credit. _Save then persists the retention data and carries a changed account
 * over to the counterpart lines and the forecasts.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using System.ComponentModel;
using brinoria.objetos.UserControls;
using Diccionarios=brinoria.@global.Diccionarios;
#endregion

namespace brinoria.contabilidad
{
    public class frmAsientosRetencion : frmAsientosBaseTipo
    {
        #region Variables

        /// <summary>
        /// Cached retention type, created on first use by oTipoRetencion and then reused for the
        /// life of the form.
        /// </summary>
        private TipoRetencion  loTipoRet;
        /// <summary>
        /// Text added to the delete confirmation and to the missing-code message; it stays empty
        /// unless a derived form sets it.
        /// </summary>
        protected string _cRetencion = "";
        /// <summary>
        /// Set by ValidarRetencion when the user agrees to update the entry although the amounts
        /// differ; _AceptarBindings reads it to overwrite the line's debit or credit.
        /// </summary>
        public bool _ActualizarLineaAsiento;
        /// <summary>
        /// Decimal places used to round the calculated amounts; _ConfigurarFormulario replaces this
        /// 2 with the global setting.
        /// </summary>
        protected int _nDecimales = 2;
        /// <summary>
        /// Retention account as it was before the edit, captured in _AceptarBindings and compared
        /// in _Save to detect an account change.
        /// </summary>
        private string _cCuentaOld = string.Empty;

        #endregion Variables

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private IContainer components;
        public ewPanelTitulo ewPanelTituloDatosFactura;
        public ewpanel ewpanelDatosFactura;
        private ewpanel ewpanelCuenta;
        private ewlabel ewlblCuenta;
        private txtCuenta txtCuenta;
        private ewpanel ewpanelFechaAsiento;
        private ewlabel ewlblFecha;
        private ewdatetime ewdateFechaFactura;
        public ewpanel ewpanelFactura;
        public ewpanel ewpanelFacturaRetencion;
        private ewlabel ewlblFactura;
        private ewpanel ewpanelBase;
        private ewlabel ewlblBase;
        private ewpanel ewpanelCodigo_Ret;
        private ewlabel ewlblCodigo_Ret;
        public ewPanelTitulo ewPanelTituloDatosRetencion;
        private ewnumericupdown ewnumericupdownBase;
        private txtTipoRet txtCodigo_Ret;
        private ewpanel ewpanelRetencion;
        private ewlabel ewlblRetencion;
        private ewpanel ewpanelPorcenRetencion;
        private ewlabel ewlblPorcenRetencion;
        private ewnumericupdown ewnumericupdownRetencion;
        private ewlabel ewlabelPorcenTipo_Ret;
        public ewpanel ewpanelDatosRetencion;
        public ewcheckbox ewchkRelacion;
        private ewlabel ewlabelBaseDivisa;
        private ewlabel ewlabelImporteDivisa;
        private ewnumericupdown ewnumericupdownPorcenRet;

        #region Propiedades
        /// <summary>
        /// Returns the cached retention type, creating it when needed, and copies the bound line's
        /// current retention code into it on every read. Because of this, callers never see a type
        /// for a code the user has already replaced.
        /// </summary>
        private TipoRetencion oTipoRetencion
        {
            get
            {
                if (loTipoRet == null)
                {
                    loTipoRet = new TipoRetencion();
                }
                if (loTipoRet._Codigo != _oAsientoLineaBind._DatosRetencion._CodigoRetencion)
                {
                    loTipoRet._Codigo = _oAsientoLineaBind._DatosRetencion._CodigoRetencion;
                }
                return loTipoRet;
            }
        }
        #endregion Propiedades

        #region Formulario

        public frmAsientosRetencion()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                _ConfigurarFormulario();
            }
        }

        #endregion Formulario

        #region Eventos

        /// <summary>
        /// Runs when the user picks another retention code. A null code, missing retention data or
        /// an unchanged code does nothing, so re-selecting the same code keeps any percentage the
        /// user typed by hand.
        /// </summary>
        private void txtCodigo_Ret__Codigo_Cambiado()
        {
            var lcCodigo = txtCodigo_Ret._Codigo;
            if (lcCodigo != null && _oAsientoLineaBind._DatosRetencion != null && _oAsientoLineaBind._DatosRetencion._CodigoRetencion != lcCodigo)
            {
                // The old percentage is kept so the amounts are recalculated only when the new
                // code really brings a different rate.
                decimal nPorcenOld = this._oAsientoLineaBind._DatosRetencion._PorcenRetencion;
                _oAsientoLineaBind._DatosRetencion._CodigoRetencion = lcCodigo;
                // Loads the percentage that belongs to the new code into the bound data.
                _oAsientoLineaBind._DatosRetencion._PorcenRetencion = ((AsientosDatosRetencion)_oAsientoLineaBind._DatosRetencion)._PorcentajeRetencion();
                // Rebinds the percentage control so it shows the new rate without firing its
                // change check.
                BindingPorcenRetencion();
                if (nPorcenOld != this._oAsientoLineaBind._DatosRetencion._PorcenRetencion)
                {
                    // Passes true so the "base unchanged" shortcut in CalcularRetencion is
                    // skipped; otherwise a new rate would never be applied to the same base.
                    CalcularRetencion(true);
                }

            }
        }

        /// <summary>
        /// Derives the retention amount from the base and the percentage, and only does so while
        /// the relation checkbox is ticked. Example with 2 decimals: base 1234.56 at 15 % gives
        /// 1234.56 * 15 / 100 = 185.184, which is stored as 185.18.
        /// </summary>
        private void CalcularRetencion(bool tlCodigoRetencion = false)
        {
            var lmMantenerRelacion = ewchkRelacion.Checked;
            if (!lmMantenerRelacion)
            {
                return;
            }
            // Reads the control rather than the bound data because it runs on Leave, before the
            // typed base is compared with the stored one.
            var lmBase = ewnumericupdownBase.Value;
            // Si no provoca el codigo de retencion y el valor ya es igual, no debemos calcularlo para poder cambiar el campo retencion
            if (!tlCodigoRetencion && _oAsientoLineaBind._DatosRetencion._Base == lmBase)
            {
                return;
            }

            // With a positive rate the amount is calculated directly. With a zero rate, a type
            // that applies the percentage in the document, and both base and retention nonzero,
            // the rate is instead derived from the amounts and the retention amount is left as
            // typed.
            var lmPorcenRetencion = this._oAsientoLineaBind._DatosRetencion._PorcenRetencion;
            var lmRetencion = (decimal)0;
            if (lmPorcenRetencion > 0 && lmBase != 0)
            {
                // Calcular el porcentaje directamente
                lmRetencion = FUNCTIONS._Round((lmBase * lmPorcenRetencion / 100), this._nDecimales);
            }
            else if (lmPorcenRetencion == 0 && oTipoRetencion._AplicarPorcentaje && lmBase != 0 && this.ewnumericupdownRetencion.Value != 0)
            {
                // Si se cambia la retención y el tipo de retención lleva el importe tomamos la nueva la retencion dividiendola sobre la base
                lmMantenerRelacion = false;
                ((AsientosDatosRetencion)this._oAsientoLineaBind._DatosRetencion)._AsignarPorcenRetencion(this.ewnumericupdownRetencion.Value, lmBase);
            }

            // False here either because the rate was derived from the amounts, or (if neither
            // branch ran) lmRetencion stays 0 and the retention is cleared.
            if (lmMantenerRelacion)
            {
                _oAsientoLineaBind._DatosRetencion._Retencion = lmRetencion;
            }

        }

        /// <summary>
        /// Inverse of CalcularRetencion: it derives the base from the retention amount typed by the
        /// user. Example: retention 150 at 15 % gives 150 * 100 / 15 = 1000.00 as the base. The
        /// variable lmRetencion is reused to hold that base.
        /// </summary>
        private void CalcularBase()
        {
            var lmMantenerRelacion = ewchkRelacion.Checked;
            if (!lmMantenerRelacion)
            {
                return;
            }
            // If the typed retention equals the stored one, nothing is recalculated; this lets the
            // user edit the base field freely afterwards.
            var lmRetencion = ewnumericupdownRetencion.Value;
            // Si el valor ya es igual, no debemos calcularlo para poder cambiar el campo base
            if (this._oAsientoLineaBind._DatosRetencion._Retencion == lmRetencion )
            {
                return;
            }

            var lmPorcenRetencion = this._oAsientoLineaBind._DatosRetencion._PorcenRetencion;
            // Only a positive rate is used as a divisor, so a zero rate never divides by zero; the
            // zero-rate case derives the rate from both amounts instead.
            if (lmPorcenRetencion > 0)
            {
                // Calcular el porcentaje directamente
                lmRetencion = FUNCTIONS._Round((lmRetencion * 100) / lmPorcenRetencion, this._nDecimales);
            }
            else if (lmPorcenRetencion == 0 && oTipoRetencion._AplicarPorcentaje && lmRetencion != 0 && this.ewnumericupdownBase.Value != 0)
            {
                // Si se cambia la base y el tipo de retención lleva el importe tomamos la nueva la retencion dividiendola sobre la base
                lmMantenerRelacion = false;
                ((AsientosDatosRetencion)this._oAsientoLineaBind._DatosRetencion)._AsignarPorcenRetencion(lmRetencion, ewnumericupdownBase.Value);
            }

            // With a rate of 0 and no derived rate, lmRetencion is still the typed retention and
            // is written as the base unchanged.
            if (lmMantenerRelacion)
            {
                _oAsientoLineaBind._DatosRetencion._Base = lmRetencion;
            }
        }

        /// <summary>
        /// Leaving the base field recalculates the retention amount.
        /// </summary>
        private void ewnumericupdownBase_Leave(object sender, EventArgs e)
        {
            // cálculo de la base
            this.CalcularRetencion();
        }

        /// <summary>
        /// Leaving the retention field recalculates the base.
        /// </summary>
        private void ewnumericupdownRetencion_Leave(object sender, EventArgs e)
        {
            // cálculo de la retención
            this.CalcularBase();
        }

        #endregion Eventos

        #region Metodos

        /// <summary>
        /// Wires the handlers each time the form becomes visible (called from _VisibleChanged).
        /// Derived forms can override this to add their own handlers.
        /// </summary>
        protected virtual void SubscripcionEventos()
        {
            txtCodigo_Ret._Codigo_Cambiado += this.txtCodigo_Ret__Codigo_Cambiado;
            this.ewnumericupdownBase.Leave += this.ewnumericupdownBase_Leave;
            this.ewnumericupdownRetencion.Leave += this.ewnumericupdownRetencion_Leave;
            this.txtCuenta._Codigo_Cambiado_Before += this.TxtCuenta__Codigo_Cambiado_Before;
            this.txtCuenta.Validated += this.TxtCuenta_Validated;
        }

        /// <summary>
        /// Detaches the percentage check while the account code changes, so a code change during
        /// loading does not run the percentage validation.
        /// </summary>
        private void TxtCuenta__Codigo_Cambiado_Before(ref bool tlOk)
        {
            // Durante la carga inicial si acaso cambiara el código por el tab del codigo se provoca un error
            this.ewnumericupdownPorcenRet.ValueChanged -=this.EwnumericupdownPorcenRet_ValueChanged;
        }

        /// <summary>
        /// Reattaches the percentage check once the account is validated. It is removed first so
        /// the handler is never attached twice.
        /// </summary>
        private void TxtCuenta_Validated(object sender, EventArgs e)
        {
            this.ewnumericupdownPorcenRet.ValueChanged -=this.EwnumericupdownPorcenRet_ValueChanged;
            this.ewnumericupdownPorcenRet.ValueChanged +=this.EwnumericupdownPorcenRet_ValueChanged;
        }

        /// <summary>
        /// Rejects manual changes to the percentage when the retention type does not allow applying
        /// it in the document. The control is then set back to the stored rate, with the handler
        /// detached so that this reset does not show the message again.
        /// </summary>
        private void EwnumericupdownPorcenRet_ValueChanged(object sender, EventArgs e)
        {
            if (!oTipoRetencion._AplicarPorcentaje)
            {
                this._MessageBox("Para poder modificar el % de la retención debe activar la casilla de 'Aplicar % en documento' en el mantenimiento de tipos de retenciones.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                this.ewnumericupdownPorcenRet.ValueChanged -=this.EwnumericupdownPorcenRet_ValueChanged;
                ((ewnumericupdown)sender).Value = this._oAsientoLineaBind._DatosRetencion._PorcenRetencion;
                this.ewnumericupdownPorcenRet.ValueChanged +=this.EwnumericupdownPorcenRet_ValueChanged;
                return;
            }
        }

        /// <summary>
        /// Permite modificar el Binding del porcentaje de la retención, este tiene un evento en el cambio que provoca un FERT y no se puede cambiar esto
        /// directamente desde el DesignedMode.
        /// </summary>
        private void BindingPorcenRetencion()
        {
            // The handler is detached while the binding is replaced, because adding the binding
            // pushes a value into the control and would otherwise run the percentage check.
            this.ewnumericupdownPorcenRet.ValueChanged -=this.EwnumericupdownPorcenRet_ValueChanged;
            if (this.ewnumericupdownPorcenRet.DataBindings.Count > 0)
            {
                this.ewnumericupdownPorcenRet.DataBindings.RemoveAt(0);
            }
            this.ewnumericupdownPorcenRet.DataBindings.Add("Value", this._oAsientoLineaBind._DatosRetencion, "_PorcenRetencion", true);
            this.ewnumericupdownPorcenRet.ValueChanged +=this.EwnumericupdownPorcenRet_ValueChanged;
        }

        /// <summary>
        /// Compares the line's credit (repercutida retention) or debit (any other type) with the
        /// retention amount. Manual entries with a nonzero, different line amount ask the user to
        /// confirm. Example: debit 100 and retention 150 asks; answering Yes sets
        /// _ActualizarLineaAsiento, so that _AceptarBindings later writes 150 into the debit. A
        /// zero line amount and automatic proposals are accepted without asking.
        /// </summary>
        private bool ValidarRetencion()
        {
            decimal nImporteAsiento = 0;
            decimal nImporteRetencion = 0;
            if (_oAsientoLineaBind._DatosRetencion._eTipoRet == eTipoCuenta.RetencionRepercutida)
            {
                nImporteAsiento = _oAsientoLineaBind._Haber;
                nImporteRetencion = _oAsientoLineaBind._DatosRetencion._Retencion;
            }
            else
            {
                nImporteAsiento = _oAsientoLineaBind._Debe;
                nImporteRetencion = _oAsientoLineaBind._DatosRetencion._Retencion;
            }

            if (!_oAsiento._PropuestaAutomatica)
            {
                if (nImporteAsiento != 0 && nImporteAsiento != nImporteRetencion)
                {
                    var dialog = _MessageBox("El importe de retención es diferente del importe de asiento." + Environment.NewLine + Environment.NewLine +
                                             "¿Desea continuar de todas formas y actualizar el asiento?",
                                             MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.Yes);
                    if (dialog == DialogResult.No)
                    {
                        return false;
                    }
                    this._ActualizarLineaAsiento = true;
                }
            }
            return true;
        }

        /// <summary>
        /// A retention with a positive settlement value is marked in the title and the form is made
        /// read-only, hiding the accept button so it cannot be saved.
        /// </summary>
        private void Liquidado()
        {
            var lmLiquidado = this._oAsientoLineaBind._DatosRetencion._Liquidacion > 0;
            if (lmLiquidado)
            {
                this.ewPanelTituloDatosFactura._Titulo += " (Retención liquidada)";
                this.ewPanelTituloDatosFactura.Size = new Size(this.ewPanelTituloDatosFactura.Size.Width - 1, this.ewPanelTituloDatosFactura.Size.Height);
            }
            // Only applies when the form is not read-only already, so a form opened read-only
            // keeps its buttons as they were.
            if (!_ReadOnly && lmLiquidado)
            {
                _ReadOnly = true;
                this.btDocAceptar1.Visible = false;
            }
        }

        /// <summary>
        /// Takes the decimals and the range of the percentage from the percentage mask, so the
        /// control cannot take values outside that mask.
        /// </summary>
        private void ConfigurarNumericUpdownPorcen(NumericUpDown toNumericUpDown)
        {
            toNumericUpDown.DecimalPlaces = this.loMascaraPorcent._Num_Decimales;
            toNumericUpDown.Maximum = this.loMascaraPorcent._Rango_Max;
            toNumericUpDown.Minimum = this.loMascaraPorcent._Rango_Min;
            toNumericUpDown.Increment = 1;
            toNumericUpDown.ThousandsSeparator = false;
            toNumericUpDown.TextAlign = HorizontalAlignment.Right;
        }

        #endregion Metodos

        #region Métodos privados

        /// <summary>
        /// Field initializers run before the constructor body, so the mask is ready when
        /// _ConfigurarFormulario calls ConfigurarNumericUpdownPorcen.
        /// </summary>
        private ewMascara loMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

        #endregion

        #region Metodos heredados
        /// <summary>
        /// The setup below runs when the form is visible or being disposed. It shows the company
        /// currency symbol next to the amounts for multicurrency entries, and collapses the invoice
        /// row for payroll lines.
        /// </summary>
        protected override void _VisibleChanged()
        {
            if (this.IsDisposed || this.Disposing || this.Visible)
            {            
                base._VisibleChanged();
                if (_lAsientoMultidivisa)
                {
                    ewlabelBaseDivisa.Visible = true;
                    ewlabelImporteDivisa.Visible = true;
                    ewlabelBaseDivisa.Text = _cSimboloDivisaEmpresa;
                    ewlabelImporteDivisa.Text = _cSimboloDivisaEmpresa;
                }
                else
                {
                    ewlabelBaseDivisa.Visible = false;
                    ewlabelImporteDivisa.Visible = false;
                }

                if (((AsientosLinea)_oAsientoLineaBind)._EsSueldosSalarios)
                {
                    ewPanelTituloDatosFactura._Titulo = "Datos generales";
                    ewpanelFactura.Visible = false;
                    // Height 0 together with moving the base panel up closes the gap left by the
                    // hidden invoice row.
                    ewpanelFactura.Height = 0;
                    ewpanelBase.Location = new Point(ewpanelFactura.Location.X, ewpanelFactura.Location.Y + 3);
                }

                // Liquidado runs before the events are subscribed, so a settled retention is
                // locked before any handler can fire.
                Liquidado();
                SubscripcionEventos();
                _PresentarMensajeError();
                _SuscripcionEventosRetencion();
            }
        }

        /// <summary>
        /// Saves the retention data first; the account-related updates only happen if that save
        /// succeeded.
        /// </summary>
        protected override bool _Save()
        {
            bool llOK = _AsientoLinea._DatosRetencion._Save();
            // Any account change, including one from an empty previous account, updates the
            // counterpart of this line.
            if (llOK && this._cCuentaOld != this._oAsientoLineaBind._DatosRetencion._Cuenta)
            {
                ((Asientos)_oAsiento)._ActualizarContrapartidaLinea(_oAsientoLinea, _cCuentaOld, _oAsientoLineaBind._DatosRetencion._Cuenta);
            }
            // Forecasts are moved to the new account only when both accounts are set and differ,
            // the entry has at most one invoice, and forecasts with the old account exist. These
            // are the same conditions _Validar checked before allowing the change.
            if (llOK && !String.IsNullOrWhiteSpace(_cCuentaOld) && !String.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosRetencion._Cuenta) && _oAsientoLineaBind._DatosRetencion._Cuenta != this._cCuentaOld && _oAsiento._Facturas.Count <= 1 && ((Asientos)_oAsiento)._ExistenPrevisionesConCuenta(_cCuentaOld))
            {
                ((Asientos)_oAsiento)._CambioCuentaPrevisiones(_cCuentaOld, _oAsientoLineaBind._DatosRetencion._Cuenta);
            }
            return llOK;
        }

        /// <summary>
        /// Empty extension point, called last in _VisibleChanged, for derived forms to add
        /// retention-specific handlers.
        /// </summary>
        protected virtual void _SuscripcionEventosRetencion()
        {

        }

        protected bool _ModificarNumeroFactura()
        {
            // Blocks changing the invoice number of a retention line while related forecasts
            // exist. The entry's error text is included in the message and then cleared so it is
            // not shown again.
            if (_oAsientoLinea._EsRetencion && !((Asientos)_oAsiento)._ConsultarPrevisionesAlbaranes(this._oAsientoLinea._Factura, this._oAsientoLinea._DatosRetencion._Cuenta, false, false))
            {
                var nMensaje = _oAsiento._Mensaje_Error + Environment.NewLine +
                               "Si deseas modificar el número de factura debes borrar primero las previsiones relacionadas.";
                _MessageBox(nMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No);
                _oAsiento._Mensaje_Error = string.Empty;
                return false;
            }
            // Invoice numbers of entries generated from a DUA document cannot be changed.
            if (_oAsiento._EsTransitarioDUA)
            {
                var nMensaje = "No es posible modificar el  número de factura." + Environment.NewLine +
                               "Este se ha generado a partir del documento Transitario - DUA";
                _MessageBox(nMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No);
                _oAsiento._Mensaje_Error = string.Empty;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes only after the user confirms. If the retention data is removed, the base delete
        /// runs, _lDelete is flagged and the accept button is clicked to finish; otherwise the
        /// error is shown.
        /// </summary>
        protected override void _Delete()
        {
            if (_MessageBox("¿Seguro que desea borrar el registro de retención " + this._cRetencion + "?", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                if (this._oAsientoLinea._DatosRetencion._Delete(false))
                {
                    base._Delete();
                    _lDelete = true;
                    this.btDocAceptar1.PerformClick();
                }
                else
                {
                    PresentarMensajeError();
                }
            }
        }

        /// <summary>
        /// Rebinds each control to the working copy's retention data. The old binding is removed
        /// first because WinForms refuses a second binding for the same property. Without a line
        /// there is nothing to bind.
        /// </summary>
        protected override void _Binding()
        {
            if (_oAsientoLinea == null)
            {
                return;
            }
            base._Binding();
            if (ewdateFechaFactura.DataBindings.Count > 0)
            {
                ewdateFechaFactura.DataBindings.RemoveAt(0);
            }
            ewdateFechaFactura.DataBindings.Add("Text", _oAsientoLineaBind._DatosRetencion, "_Fecha", true);
            if (txtCuenta.DataBindings.Count > 0)
            {
                txtCuenta.DataBindings.RemoveAt(0);
            }
            txtCuenta.DataBindings.Add("_Codigo", _oAsientoLineaBind._DatosRetencion, "_Cuenta", true);
            if (this.txtCodigo_Ret.DataBindings.Count > 0)
            {
                this.txtCodigo_Ret.DataBindings.RemoveAt(0);
            }
            this.txtCodigo_Ret.DataBindings.Add("_Codigo", _oAsientoLineaBind._DatosRetencion, "_CodigoRetencion", true);
            if (this.ewnumericupdownBase.DataBindings.Count > 0)
            {
                this.ewnumericupdownBase.DataBindings.RemoveAt(0);
            }
            this.ewnumericupdownBase.DataBindings.Add("Value", _oAsientoLineaBind._DatosRetencion, "_Base", true);
            if (this.ewnumericupdownRetencion.DataBindings.Count > 0)
            {
                this.ewnumericupdownRetencion.DataBindings.RemoveAt(0);
            }
            this.ewnumericupdownRetencion.DataBindings.Add("Value", _oAsientoLineaBind._DatosRetencion, "_Retencion", true);
            BindingPorcenRetencion();
        }

        /// <summary>
        /// Copies the edited retention data into the real line. The old account and the two change
        /// flags are captured before base._AceptarBindings runs, while the real line still holds
        /// the previous values.
        /// </summary>
        protected override void _AceptarBindings()
        {
            if (_oAsientoLinea._EsRetencion)
            {
                this._cCuentaOld = _oAsientoLinea._DatosRetencion._Cuenta;
            }
            bool llRetencionCambiada = _oAsientoLineaBind._DatosRetencion._Retencion != _oAsientoLinea._DatosRetencion._Retencion;
            // True only in a multicurrency entry where the retention goes from 0 to a nonzero
            // amount; it triggers the imbalance warning at the end.
            var lmRetencionCambiadaDivisa = ((Asientos)_oAsiento)._Multidivisa && _oAsientoLineaBind._DatosRetencion._Retencion != 0 && _oAsientoLinea._DatosRetencion._Retencion == 0;
            base._AceptarBindings();
            if (this._ActualizarLineaAsiento)
            {
                // The retention amount, and its currency amount, replace the credit for
                // repercutida retentions and the debit for the other types, matching the side
                // ValidarRetencion compared.
                decimal nDebeHaber = _oAsientoLineaBind._DatosRetencion._Retencion;
                if (_oAsientoLineaBind._DatosRetencion._eTipoRet == eTipoCuenta.RetencionRepercutida)
                {
                    _oAsientoLinea._Haber = nDebeHaber;
                    _oAsientoLinea._HaberDiv = _oAsientoLineaBind._DatosRetencion._RetencionDiv;
                }
                else
                {
                    _oAsientoLinea._Debe = nDebeHaber;
                    _oAsientoLinea._DebeDiv = _oAsientoLineaBind._DatosRetencion._RetencionDiv;
                }
            }
            _oAsientoLinea._DatosRetencion._Clonar(_oAsientoLineaBind._DatosRetencion);
            // A changed invoice number is checked against forecasts first. When forecasts block
            // it, the number is still copied below, but the VAT records are not updated and no
            // counter is decremented.
            if (_oAsientoLinea._Factura.Trim() != _oAsientoLineaBind._Factura.Trim())
            {
                bool llActualiza = true;
                if (!((Asientos)_oAsiento)._ConsultarPrevisionesAlbaranes(_oAsientoLinea._Factura, _oAsientoLinea._DatosRetencion._Cuenta, false, false))
                {
                    llActualiza = false;
                    this._oAsiento._Mensaje_Error = "";
                }
                else if (!String.IsNullOrWhiteSpace(_oAsientoLinea._Factura) && _MessageBox("¿Desea actualizar todos los registros de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")) + " de la factura " + _oAsientoLinea._Factura.Trim() + " con el número de factura " + _oAsientoLineaBind._Factura.Trim() + "?",
                                                                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                {
                    llActualiza = ((Asientos)_oAsiento)._ActualizarFacturaIVA(_oAsientoLinea._Factura, _oAsientoLineaBind._Factura, _oAsientoLineaBind._DatosRetencion._Cuenta, 0, _oAsientoLinea._Linea);
                }
                string cFacturaOld = _oAsientoLinea._Factura;
                _oAsientoLinea._Factura = _oAsientoLineaBind._Factura;
                if (llActualiza && !String.IsNullOrWhiteSpace(cFacturaOld) && cFacturaOld != _oAsientoLinea._Factura)
                {
                    // A soportada retention decrements the sales invoice counter and a repercutida
                    // one the purchase counter. An empty old number decrements nothing.
                    if (_oAsientoLinea._TipoLinea == eTipoCuenta.RetencionSoportada)
                    {
                        CONTABILIDAD._Resta_Numero_Factura_Venta(_oAsientoLinea._Empresa, cFacturaOld);
                    }
                    else if (_oAsientoLinea._TipoLinea == eTipoCuenta.RetencionRepercutida)
                    {
                        CONTABILIDAD._Resta_Numero_Factura_Compra(_oAsientoLinea._Empresa, cFacturaOld);
                    }
                }
            }
            // In automatic proposals the pattern is re-run only if the retention amount changed or
            // the line was not a retention line before.
            if (((AsientosLinea)_oAsientoLinea)._oAsiento._PropuestaAutomatica)
            {
               if (llRetencionCambiada || !_oAsientoLinea._EsRetencion)
               {
                  ((AsientosLinea)_oAsientoLinea)._oAsiento._oPatrones._EjecutarPatron(eTipoPatron.PatronModificacionIvaRetencion, ((AsientosLinea)_oAsientoLinea)._oAsiento, _oAsientoLinea, eAccionAsientos.Nada);
               }                
            }
            // Warns only when the multicurrency totals no longer balance after the retention was
            // entered in the company currency.
            if (lmRetencionCambiadaDivisa && _oAsiento._TotalDebeDiv != _oAsiento._TotalHaberDiv)
            {
                _MessageBox($"Está entrando la gestión de la retención en la divisa ({EW_GLOBAL._Moneda._ObtenerSimboloDivisa()}).{Environment.NewLine}{Environment.NewLine}" +
                            $"Para evitar descuadres debería entrar la gestión de la retención en la divisa del asiento ({_oAsiento._oDivisa._ObtenerSimboloDivisa()}); " +
                            $"indicando los importes en el Debe ({_oAsiento._oDivisa._ObtenerSimboloDivisa()}) o Haber ({_oAsiento._oDivisa._ObtenerSimboloDivisa()}) de la partida de la retención.",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.No);
            }
        }

        /// <summary>
        /// Checks in order: account, retention code, closed month for a changed invoice date,
        /// multi-invoice restrictions, the amount check in ValidarRetencion, and finally whether
        /// the account change is allowed. The first failure shows its message and stops the
        /// validation.
        /// </summary>
        protected override bool _Validar()
        {
            if (string.IsNullOrWhiteSpace(txtCuenta._Codigo))
            {
                _MessageBox("Es necesario indicar la cuenta contable.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                txtCuenta.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(txtCodigo_Ret._Codigo))
            {
                _MessageBox("Es necesario indicar el código de retención " + _cRetencion + ".", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                txtCodigo_Ret.Focus();
                return false;
            }
            // The closed-month check applies only when the entry has invoices, the retention has
            // an invoice number and the date was actually changed.
            if (_oAsientoBind._Facturas.Count > 0 && !String.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosRetencion._Factura)
                && _oAsientoLinea._DatosRetencion._Fecha != _oAsientoLineaBind._DatosRetencion._Fecha
                && FUNCTIONS._Comprovar_Mes_Cerrado(_oAsientoLineaBind._DatosRetencion._Fecha))
            {
                _MessageBox("La fecha de factura/expedición pertenece a un mes cerrado.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No);
                ewdateFechaFactura.Focus();
                return false;
            }
            // These rules apply only when the entry holds more than one invoice.
            if (_oAsientoBind._Facturas.Count > 1)
            {
                ((AsientosLinea)_oAsientoLineaBind)._ControlAsientoMismoTipo(_oAsientoLineaBind._DatosRetencion._Cuenta);
                if (!String.IsNullOrWhiteSpace(((AsientosLinea)_oAsientoLineaBind)._cMensajeBloqueoMultifactura))
                {
                    _MessageBox(((AsientosLinea)_oAsientoLineaBind)._cMensajeBloqueoMultifactura, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                if (_oAsientoBind._Operacion != 0)
                {
                    _MessageBox("Existe una factura contabilizada con un tipo de operación." + Environment.NewLine + Environment.NewLine +
                                "Para contabilizar una nueva factura es necesario un nuevo asiento.",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No);
                    return false;
                }
                DateTime? ldFechaFacturaRectificada = null;
                if (_oAsientoBind._EsFacturaRectificativa(ref ldFechaFacturaRectificada) && ldFechaFacturaRectificada.HasValue)
                {
                    _MessageBox("No es posible introducir más de una factura en el mismo asiento si una de ellas es rectificativa.",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No);
                    return false;
                }
                if (!((Asientos)_oAsiento)._MultiFactura && ((AsientosSII)_oAsientoBind._DatosSII)._EsSII)
                {
                    _MessageBox("No es posible introducir más de una factura en el mismo asiento si se han entrado campos adicionales del SII.",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No);
                    return false;
                }
            }
            if (!ValidarRetencion())
            {
                return false;
            }
            var llPrevisionesRemesadasOAgrupadasCobrosPagos = false;
            var llCuentaValidaParaPrevisiones = false;
            var lcCuentaOriginal = _oAsientoLinea._DatosRetencion._Cuenta;
            // The same conditions _Save uses before moving forecasts, so a change that _Save would
            // carry out is refused here when forecasts are paid, remitted or grouped, or when the
            // new account cannot hold forecasts.
            if (!String.IsNullOrWhiteSpace(lcCuentaOriginal) && !String.IsNullOrWhiteSpace(_oAsientoLineaBind._DatosRetencion._Cuenta)
                && _oAsientoLineaBind._DatosRetencion._Cuenta != lcCuentaOriginal
                && _oAsiento._Facturas.Count <= 1
                && ((Asientos)_oAsiento)._ExistenPrevisionesConCuenta(lcCuentaOriginal))
            {
                llPrevisionesRemesadasOAgrupadasCobrosPagos = ((Asientos)_oAsiento)._ExistenPrevisionesCobPagConCuenta(lcCuentaOriginal);
                llCuentaValidaParaPrevisiones = ((Asientos)_oAsiento)._CuentaValidaParaPrevisiones(_oAsientoLineaBind._DatosRetencion._Cuenta);
                if (llPrevisionesRemesadasOAgrupadasCobrosPagos || !llCuentaValidaParaPrevisiones)
                {
                    var cMensajeError = string.Empty;
                    // The wording depends on whether the entry is a sales invoice (collections) or
                    // not (payments).
                    var cTipo = ((Asientos)_oAsiento)._TipoAsiento == eTipoAsiento.AsientoFacturaVenta ? "de cobro que está cobrada" : "de pago que está pagada";
                    var cCobroOPago = ((Asientos)_oAsiento)._TipoAsiento == eTipoAsiento.AsientoFacturaVenta ? "cobro" : "pago";
                    if (llPrevisionesRemesadasOAgrupadasCobrosPagos)
                    {
                        cMensajeError = "La factura tiene alguna previsión " + cTipo + ", o que está remesada o forma parte de una agrupación de previsiones o pagaré.";

                    }
                    else if (!llCuentaValidaParaPrevisiones)
                    {
                        cMensajeError = "La nueva cuenta que ha declarado '" + _oAsientoLineaBind._DatosRetencion._Cuenta + "' no es una cuenta válida para previsiones de " + cCobroOPago + ".";
                    }
                    FUNCTIONS._MessageBox(cMensajeError + Environment.NewLine + Environment.NewLine +
                                   "La cuenta no se podrá cambiar en el registro de retención ni en las previsiones de "+cCobroOPago+" de la factura, ni en apuntes ni contrapartidas.",
                                   "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Retention lines return early and leave the invoice counters untouched; other lines defer
        /// to _RestarContadorFactura.
        /// </summary>
        protected override void _RestarContadores(bool tlDelete = false)
        {
            if (_oAsientoLineaBind._EsRetencion)
            {
                return;
            }
            _RestarContadorFactura(_eTipoAsiento, tlDelete);
        }
        #endregion Metodos heredados

        /// <summary>
        /// Called from the constructor outside design mode. It reads the decimals setting, sets up
        /// the three numeric fields and ticks the relation checkbox, so the amounts are kept in
        /// step by default.
        /// </summary>
        protected virtual void _ConfigurarFormulario()
        {
            // Convert.ToInt32 throws if the setting cannot be read as a number.
            _nDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
            _ConfigurarNumericUpdown(this.ewnumericupdownBase);
            _ConfigurarNumericUpdown(this.ewnumericupdownRetencion);
            this.ConfigurarNumericUpdownPorcen(this.ewnumericupdownPorcenRet);
            this.ewchkRelacion.Checked = true;
        }
        #region Codigo generado por el Diseñador de Windows Forms

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components before the base form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two titled sections (invoice data and retention data), their labelled fields
        /// and the relation checkbox, and places the inherited buttons. The currency labels start
        /// hidden until _VisibleChanged shows them for multicurrency entries.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosRetencion));
            this.ewPanelTituloDatosFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosFactura = new brinoria.objetos.ewpanel();
            this.ewpanelCuenta = new brinoria.objetos.ewpanel();
            this.ewlblCuenta = new brinoria.objetos.ewlabel();
            this.txtCuenta = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewpanelFechaAsiento = new brinoria.objetos.ewpanel();
            this.ewlblFecha = new brinoria.objetos.ewlabel();
            this.ewdateFechaFactura = new brinoria.objetos.ewdatetime();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewpanelFacturaRetencion = new brinoria.objetos.ewpanel();
            this.ewlblFactura = new brinoria.objetos.ewlabel();
            this.ewpanelBase = new brinoria.objetos.ewpanel();
            this.ewlabelBaseDivisa = new brinoria.objetos.ewlabel();
            this.ewnumericupdownBase = new brinoria.objetos.ewnumericupdown();
            this.ewlblBase = new brinoria.objetos.ewlabel();
            this.ewpanelCodigo_Ret = new brinoria.objetos.ewpanel();
            this.txtCodigo_Ret = new brinoria.txtbox.UserControls.txtTipoRet();
            this.ewlblCodigo_Ret = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDatosRetencion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosRetencion = new brinoria.objetos.ewpanel();
            this.ewpanelPorcenRetencion = new brinoria.objetos.ewpanel();
            this.ewlabelPorcenTipo_Ret = new brinoria.objetos.ewlabel();
            this.ewlblPorcenRetencion = new brinoria.objetos.ewlabel();
            this.ewpanelRetencion = new brinoria.objetos.ewpanel();
            this.ewlabelImporteDivisa = new brinoria.objetos.ewlabel();
            this.ewnumericupdownRetencion = new brinoria.objetos.ewnumericupdown();
            this.ewlblRetencion = new brinoria.objetos.ewlabel();
            this.ewchkRelacion = new brinoria.objetos.ewcheckbox();
            this.ewnumericupdownPorcenRet = new brinoria.objetos.ewnumericupdown();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloDatosFactura.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewpanelCuenta.SuspendLayout();
            this.ewpanelFechaAsiento.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownBase)).BeginInit();
            this.ewpanelCodigo_Ret.SuspendLayout();
            this.ewPanelTituloDatosRetencion.SuspendLayout();
            this.ewpanelDatosRetencion.SuspendLayout();
            this.ewpanelPorcenRetencion.SuspendLayout();
            this.ewpanelRetencion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownRetencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownPorcenRet)).BeginInit();
            this.SuspendLayout();
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.Location = new System.Drawing.Point(7, 343);
            this.btBorrar.TabIndex = 5;
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(535, 343);
            this.btDocCancelar1.TabIndex = 4;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(565, 346);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(414, 343);
            this.btDocAceptar1.TabIndex = 3;
            // 
            // ewPanelTituloDatosFactura
            // 
            // 
            // ewPanelTituloDatosFactura._Panel
            // 
            this.ewPanelTituloDatosFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosFactura._Panel.Name = "_Panel";
            this.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(1031, 100);
            this.ewPanelTituloDatosFactura._Panel.TabIndex = 1;
            this.ewPanelTituloDatosFactura._Titulo = "Datos de la factura";
            this.ewPanelTituloDatosFactura.AllowDrop = true;
            this.ewPanelTituloDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDatosFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosFactura.Location = new System.Drawing.Point(7, 8);
            this.ewPanelTituloDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosFactura.Name = "ewPanelTituloDatosFactura";
            this.ewPanelTituloDatosFactura.Size = new System.Drawing.Size(643, 29);
            this.ewPanelTituloDatosFactura.TabIndex = 5;
            this.ewPanelTituloDatosFactura.TabStop = false;
            // 
            // ewpanelDatosFactura
            // 
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelCuenta);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFechaAsiento);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFactura);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelBase);
            this.ewpanelDatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosFactura.Location = new System.Drawing.Point(7, 42);
            this.ewpanelDatosFactura.Name = "ewpanelDatosFactura";
            this.ewpanelDatosFactura.Size = new System.Drawing.Size(646, 131);
            this.ewpanelDatosFactura.TabIndex = 0;
            // 
            // ewpanelCuenta
            // 
            this.ewpanelCuenta.Controls.Add(this.ewlblCuenta);
            this.ewpanelCuenta.Controls.Add(this.txtCuenta);
            this.ewpanelCuenta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelCuenta.Location = new System.Drawing.Point(3, 35);
            this.ewpanelCuenta.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCuenta.Name = "ewpanelCuenta";
            this.ewpanelCuenta.Size = new System.Drawing.Size(639, 30);
            this.ewpanelCuenta.TabIndex = 2;
            // 
            // ewlblCuenta
            // 
            this.ewlblCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCuenta.AutoSize = true;
            this.ewlblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCuenta.Location = new System.Drawing.Point(10, 7);
            this.ewlblCuenta.Name = "ewlblCuenta";
            this.ewlblCuenta.Size = new System.Drawing.Size(51, 17);
            this.ewlblCuenta.TabIndex = 28;
            this.ewlblCuenta.Text = "Cuenta:";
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
            this.txtCuenta._Expandir = true;
            this.txtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta._ListaTodosCodigos")));
            this.txtCuenta._Mante = "CUENTAS";
            this.txtCuenta._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCuenta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuenta._Mostrar_Mensaje = true;
            this.txtCuenta._MostrarCif = true;
            this.txtCuenta._Nombre = "NOMBRE";
            this.txtCuenta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuenta._Relleno = '0';
            this.txtCuenta._Tabla = "CUENTAS";
            this.txtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuenta._Valor_Vacio = true;
            this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta.Location = new System.Drawing.Point(113, 4);
            this.txtCuenta.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(521, 25);
            this.txtCuenta.TabIndex = 2;
            // 
            // ewpanelFechaAsiento
            // 
            this.ewpanelFechaAsiento.Controls.Add(this.ewlblFecha);
            this.ewpanelFechaAsiento.Controls.Add(this.ewdateFechaFactura);
            this.ewpanelFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaAsiento.Location = new System.Drawing.Point(3, 3);
            this.ewpanelFechaAsiento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaAsiento.Name = "ewpanelFechaAsiento";
            this.ewpanelFechaAsiento.Size = new System.Drawing.Size(638, 30);
            this.ewpanelFechaAsiento.TabIndex = 0;
            // 
            // ewlblFecha
            // 
            this.ewlblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFecha.AutoSize = true;
            this.ewlblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFecha.Location = new System.Drawing.Point(10, 6);
            this.ewlblFecha.Name = "ewlblFecha";
            this.ewlblFecha.Size = new System.Drawing.Size(44, 17);
            this.ewlblFecha.TabIndex = 13;
            this.ewlblFecha.Text = "Fecha fra./exp.:";
            // 
            // ewdateFechaFactura
            // 
            this.ewdateFechaFactura._ErrorValidation = false;
            this.ewdateFechaFactura.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaFactura.Location = new System.Drawing.Point(113, 3);
            this.ewdateFechaFactura.Name = "ewdateFechaFactura";
            this.ewdateFechaFactura.Size = new System.Drawing.Size(108, 24);
            this.ewdateFechaFactura.TabIndex = 1;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFactura.Controls.Add(this.ewpanelFacturaRetencion);
            this.ewpanelFactura.Controls.Add(this.ewlblFactura);
            this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(3, 67);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(640, 30);
            this.ewpanelFactura.TabIndex = 3;
            // 
            // ewpanelFacturaRetencion
            // 
            this.ewpanelFacturaRetencion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelFacturaRetencion.Location = new System.Drawing.Point(113, 2);
            this.ewpanelFacturaRetencion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFacturaRetencion.Name = "ewpanelFacturaRetencion";
            this.ewpanelFacturaRetencion.Size = new System.Drawing.Size(525, 27);
            this.ewpanelFacturaRetencion.TabIndex = 4;
            // 
            // ewlblFactura
            // 
            this.ewlblFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFactura.AutoSize = true;
            this.ewlblFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFactura.Location = new System.Drawing.Point(10, 7);
            this.ewlblFactura.Name = "ewlblFactura";
            this.ewlblFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlblFactura.TabIndex = 30;
            this.ewlblFactura.Text = "Factura:";
            // 
            // ewpanelBase
            // 
            this.ewpanelBase.Controls.Add(this.ewlabelBaseDivisa);
            this.ewpanelBase.Controls.Add(this.ewnumericupdownBase);
            this.ewpanelBase.Controls.Add(this.ewlblBase);
            this.ewpanelBase.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelBase.Location = new System.Drawing.Point(3, 99);
            this.ewpanelBase.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelBase.Name = "ewpanelBase";
            this.ewpanelBase.Size = new System.Drawing.Size(639, 30);
            this.ewpanelBase.TabIndex = 4;
            // 
            // ewlabelBaseDivisa
            // 
            this.ewlabelBaseDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelBaseDivisa.AutoSize = true;
            this.ewlabelBaseDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelBaseDivisa.Location = new System.Drawing.Point(238, 7);
            this.ewlabelBaseDivisa.Name = "ewlabelBaseDivisa";
            this.ewlabelBaseDivisa.Size = new System.Drawing.Size(23, 17);
            this.ewlabelBaseDivisa.TabIndex = 30;
            this.ewlabelBaseDivisa.Text = "(€)";
            this.ewlabelBaseDivisa.Visible = false;
            // 
            // ewnumericupdownBase
            // 
            this.ewnumericupdownBase._ErrorValidation = false;
            this.ewnumericupdownBase._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownBase._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownBase._ReadOnly = false;
            this.ewnumericupdownBase._SelectOnEntry = false;
            this.ewnumericupdownBase._Tooltip = "";
            this.ewnumericupdownBase.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewnumericupdownBase.Location = new System.Drawing.Point(113, 3);
            this.ewnumericupdownBase.Name = "ewnumericupdownBase";
            this.ewnumericupdownBase.Size = new System.Drawing.Size(120, 25);
            this.ewnumericupdownBase.TabIndex = 28;
            this.ewnumericupdownBase.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblBase
            // 
            this.ewlblBase._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBase.AutoSize = true;
            this.ewlblBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBase.Location = new System.Drawing.Point(10, 6);
            this.ewlblBase.Name = "ewlblBase";
            this.ewlblBase.Size = new System.Drawing.Size(57, 17);
            this.ewlblBase.TabIndex = 27;
            this.ewlblBase.Text = "Importe:";
            // 
            // ewpanelCodigo_Ret
            // 
            this.ewpanelCodigo_Ret.Controls.Add(this.txtCodigo_Ret);
            this.ewpanelCodigo_Ret.Controls.Add(this.ewlblCodigo_Ret);
            this.ewpanelCodigo_Ret.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelCodigo_Ret.Location = new System.Drawing.Point(3, 4);
            this.ewpanelCodigo_Ret.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCodigo_Ret.Name = "ewpanelCodigo_Ret";
            this.ewpanelCodigo_Ret.Size = new System.Drawing.Size(639, 30);
            this.ewpanelCodigo_Ret.TabIndex = 5;
            // 
            // txtCodigo_Ret
            // 
            this.txtCodigo_Ret._Alto_Despleg_Combo = 106;
            this.txtCodigo_Ret._Ancho_Despleg_Combo = 197;
            this.txtCodigo_Ret._AnchoCombo = 0;
            this.txtCodigo_Ret._Autoload_Mante_FirstValue = false;
            this.txtCodigo_Ret._CaracterAncho = ' ';
            this.txtCodigo_Ret._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodigo_Ret._CrearManteSiCodigoNoExiste = true;
            this.txtCodigo_Ret._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigo_Ret._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodigo_Ret._ListaTodosCodigos")));
            this.txtCodigo_Ret._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCodigo_Ret._Mostrar_Mensaje = true;
            this.txtCodigo_Ret._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCodigo_Ret._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodigo_Ret.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigo_Ret.Location = new System.Drawing.Point(112, 4);
            this.txtCodigo_Ret.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodigo_Ret.Name = "txtCodigo_Ret";
            this.txtCodigo_Ret.Size = new System.Drawing.Size(502, 25);
            this.txtCodigo_Ret.TabIndex = 9;
            // 
            // ewlblCodigo_Ret
            // 
            this.ewlblCodigo_Ret._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCodigo_Ret.AutoSize = true;
            this.ewlblCodigo_Ret.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCodigo_Ret.Location = new System.Drawing.Point(10, 8);
            this.ewlblCodigo_Ret.Name = "ewlblCodigo_Ret";
            this.ewlblCodigo_Ret.Size = new System.Drawing.Size(54, 17);
            this.ewlblCodigo_Ret.TabIndex = 5;
            this.ewlblCodigo_Ret.Text = "Código:";
            // 
            // ewPanelTituloDatosRetencion
            // 
            // 
            // ewPanelTituloDatosRetencion._Panel
            // 
            this.ewPanelTituloDatosRetencion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosRetencion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosRetencion._Panel.Name = "_Panel";
            this.ewPanelTituloDatosRetencion._Panel.Size = new System.Drawing.Size(200, 36);
            this.ewPanelTituloDatosRetencion._Panel.TabIndex = 1;
            this.ewPanelTituloDatosRetencion._Titulo = "Datos de la retención";
            this.ewPanelTituloDatosRetencion.AllowDrop = true;
            this.ewPanelTituloDatosRetencion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDatosRetencion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosRetencion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosRetencion.Location = new System.Drawing.Point(7, 180);
            this.ewPanelTituloDatosRetencion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosRetencion.Name = "ewPanelTituloDatosRetencion";
            this.ewPanelTituloDatosRetencion.Size = new System.Drawing.Size(645, 29);
            this.ewPanelTituloDatosRetencion.TabIndex = 6;
            this.ewPanelTituloDatosRetencion.TabStop = false;
            // 
            // ewpanelDatosRetencion
            // 
            this.ewpanelDatosRetencion.Controls.Add(this.ewpanelPorcenRetencion);
            this.ewpanelDatosRetencion.Controls.Add(this.ewpanelRetencion);
            this.ewpanelDatosRetencion.Controls.Add(this.ewpanelCodigo_Ret);
            this.ewpanelDatosRetencion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelDatosRetencion.Location = new System.Drawing.Point(8, 210);
            this.ewpanelDatosRetencion.Name = "ewpanelDatosRetencion";
            this.ewpanelDatosRetencion.Size = new System.Drawing.Size(646, 102);
            this.ewpanelDatosRetencion.TabIndex = 1;
            // 
            // ewpanelPorcenRetencion
            // 
            this.ewpanelPorcenRetencion.Controls.Add(this.ewnumericupdownPorcenRet);
            this.ewpanelPorcenRetencion.Controls.Add(this.ewlabelPorcenTipo_Ret);
            this.ewpanelPorcenRetencion.Controls.Add(this.ewlblPorcenRetencion);
            this.ewpanelPorcenRetencion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelPorcenRetencion.Location = new System.Drawing.Point(3, 36);
            this.ewpanelPorcenRetencion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelPorcenRetencion.Name = "ewpanelPorcenRetencion";
            this.ewpanelPorcenRetencion.Size = new System.Drawing.Size(639, 30);
            this.ewpanelPorcenRetencion.TabIndex = 6;
            // 
            // ewlabelPorcenTipo_Ret
            // 
            this.ewlabelPorcenTipo_Ret._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPorcenTipo_Ret.AutoSize = true;
            this.ewlabelPorcenTipo_Ret.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPorcenTipo_Ret.Location = new System.Drawing.Point(190, 7);
            this.ewlabelPorcenTipo_Ret.Name = "ewlabelPorcenTipo_Ret";
            this.ewlabelPorcenTipo_Ret.Size = new System.Drawing.Size(19, 17);
            this.ewlabelPorcenTipo_Ret.TabIndex = 29;
            this.ewlabelPorcenTipo_Ret.Text = "%";
            // 
            // ewlblPorcenRetencion
            // 
            this.ewlblPorcenRetencion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPorcenRetencion.AutoSize = true;
            this.ewlblPorcenRetencion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPorcenRetencion.Location = new System.Drawing.Point(10, 7);
            this.ewlblPorcenRetencion.Name = "ewlblPorcenRetencion";
            this.ewlblPorcenRetencion.Size = new System.Drawing.Size(37, 17);
            this.ewlblPorcenRetencion.TabIndex = 27;
            this.ewlblPorcenRetencion.Text = "Tipo:";
            // 
            // ewpanelRetencion
            // 
            this.ewpanelRetencion.Controls.Add(this.ewlabelImporteDivisa);
            this.ewpanelRetencion.Controls.Add(this.ewnumericupdownRetencion);
            this.ewpanelRetencion.Controls.Add(this.ewlblRetencion);
            this.ewpanelRetencion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelRetencion.Location = new System.Drawing.Point(3, 68);
            this.ewpanelRetencion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRetencion.Name = "ewpanelRetencion";
            this.ewpanelRetencion.Size = new System.Drawing.Size(639, 30);
            this.ewpanelRetencion.TabIndex = 6;
            // 
            // ewlabelImporteDivisa
            // 
            this.ewlabelImporteDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelImporteDivisa.AutoSize = true;
            this.ewlabelImporteDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelImporteDivisa.Location = new System.Drawing.Point(237, 7);
            this.ewlabelImporteDivisa.Name = "ewlabelImporteDivisa";
            this.ewlabelImporteDivisa.Size = new System.Drawing.Size(23, 17);
            this.ewlabelImporteDivisa.TabIndex = 30;
            this.ewlabelImporteDivisa.Text = "(€)";
            this.ewlabelImporteDivisa.Visible = false;
            // 
            // ewnumericupdownRetencion
            // 
            this.ewnumericupdownRetencion._ErrorValidation = false;
            this.ewnumericupdownRetencion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownRetencion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownRetencion._ReadOnly = false;
            this.ewnumericupdownRetencion._SelectOnEntry = false;
            this.ewnumericupdownRetencion._Tooltip = "";
            this.ewnumericupdownRetencion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownRetencion.Location = new System.Drawing.Point(112, 4);
            this.ewnumericupdownRetencion.Name = "ewnumericupdownRetencion";
            this.ewnumericupdownRetencion.Size = new System.Drawing.Size(120, 24);
            this.ewnumericupdownRetencion.TabIndex = 28;
            this.ewnumericupdownRetencion.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblRetencion
            // 
            this.ewlblRetencion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblRetencion.AutoSize = true;
            this.ewlblRetencion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRetencion.Location = new System.Drawing.Point(10, 7);
            this.ewlblRetencion.Name = "ewlblRetencion";
            this.ewlblRetencion.Size = new System.Drawing.Size(57, 17);
            this.ewlblRetencion.TabIndex = 7;
            this.ewlblRetencion.Text = "Importe:";
            // 
            // ewchkRelacion
            // 
            this.ewchkRelacion._GuardarEnSettings = false;
            this.ewchkRelacion._OpcionConfiguracion = "";
            this.ewchkRelacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkRelacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkRelacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchkRelacion.AutoSize = true;
            this.ewchkRelacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewchkRelacion.Location = new System.Drawing.Point(8, 317);
            this.ewchkRelacion.Name = "ewchkRelacion";
            this.ewchkRelacion.Size = new System.Drawing.Size(313, 21);
            this.ewchkRelacion.TabIndex = 2;
            this.ewchkRelacion.Text = "Mantener relación entre el importe y la retención";
            this.ewchkRelacion.UseVisualStyleBackColor = true;
            // 
            // ewnumericupdownPorcenRet
            // 
            this.ewnumericupdownPorcenRet._ErrorValidation = false;
            this.ewnumericupdownPorcenRet._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownPorcenRet._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownPorcenRet._ReadOnly = false;
            this.ewnumericupdownPorcenRet._SelectOnEntry = false;
            this.ewnumericupdownPorcenRet._Tooltip = "";
            this.ewnumericupdownPorcenRet.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownPorcenRet.Location = new System.Drawing.Point(112, 3);
            this.ewnumericupdownPorcenRet.Name = "ewnumericupdownPorcenRet";
            this.ewnumericupdownPorcenRet.Size = new System.Drawing.Size(72, 24);
            this.ewnumericupdownPorcenRet.TabIndex = 30;
            this.ewnumericupdownPorcenRet.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // frmAsientosRetencion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 393);
            this.Controls.Add(this.ewchkRelacion);
            this.Controls.Add(this.ewpanelDatosRetencion);
            this.Controls.Add(this.ewPanelTituloDatosFactura);
            this.Controls.Add(this.ewpanelDatosFactura);
            this.Controls.Add(this.ewPanelTituloDatosRetencion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmAsientosRetencion";
            this.Text = "Cuadro de retenciones";
            this.Controls.SetChildIndex(this.ewPanelTituloDatosRetencion, 0);
            this.Controls.SetChildIndex(this.ewpanelDatosFactura, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosFactura, 0);
            this.Controls.SetChildIndex(this.ewpanelDatosRetencion, 0);
            this.Controls.SetChildIndex(this.ewchkRelacion, 0);
            this.Controls.SetChildIndex(this.btBorrar, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloDatosFactura.ResumeLayout(false);
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelCuenta.ResumeLayout(false);
            this.ewpanelCuenta.PerformLayout();
            this.ewpanelFechaAsiento.ResumeLayout(false);
            this.ewpanelFechaAsiento.PerformLayout();
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelBase.ResumeLayout(false);
            this.ewpanelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownBase)).EndInit();
            this.ewpanelCodigo_Ret.ResumeLayout(false);
            this.ewpanelCodigo_Ret.PerformLayout();
            this.ewPanelTituloDatosRetencion.ResumeLayout(false);
            this.ewpanelDatosRetencion.ResumeLayout(false);
            this.ewpanelPorcenRetencion.ResumeLayout(false);
            this.ewpanelPorcenRetencion.PerformLayout();
            this.ewpanelRetencion.ResumeLayout(false);
            this.ewpanelRetencion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownRetencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownPorcenRet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
