/*
 * Works out which controls of the collection-forecast maintenance form can be edited, from the
 * forecast's state, whether it is included in a document, and the current maintenance mode. The
 * toolbar edit and delete permissions are set first and are overridden under _Torbetro, and then
 * the base form runs its own locking. After that, two local flags derived from _ewMante._Estado
 * drive most of the per-control settings. A few later steps override earlier ones: the currency
 * settings in display mode, the amount lock for foreign currency, and the currency combo lock when
 * duplicating or editing.
 */
using System;
using System.Drawing;
using brinoria.formul.Forms;
using brinoria.botones.UserControls;
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.objetos;

namespace brinoria.cliente.Forms
{
    public partial class frmPrevisionCobroMante : FormMante
    {
        #region privados

         /// <summary>
         /// Called by the maintenance framework each time controls need re-locking; every
         /// assignment here is recomputed from current state, so calling it again is harmless.
         /// </summary>
         override protected void _BloquearControles()
        {
            bool bCambioSensible = false;
            bool bInnerMantenimiento3 = false;

            // Deletion needs everything editing needs, plus _Validar_Solo_Lectura on the forecast
            // returning false; a collected forecast, or one already included in a document, can be
            // neither edited nor deleted.
            btToolStripMantenimientos._Permitir_borrado = _EstadoPrevision != eEstadoPrevision.Cobrada && !_lIncluidaEnDocumento && !_oPrevisionCobro._Validar_Solo_Lectura();
            btToolStripMantenimientos._Permitir_edicion = _EstadoPrevision != eEstadoPrevision.Cobrada && !_lIncluidaEnDocumento;
            // Read-only mode is exactly the negation of the edit permission computed on the line
            // above.
            _ewMante._ReadOnly = _EstadoPrevision == eEstadoPrevision.Cobrada || _lIncluidaEnDocumento;

            //[Hecho en SOLD000000064435,SOLD08949 -> Soluci?n en cola SSCC-12501]
            if(_Torbetro)
            {
                // Under _Torbetro, editing and deletion are switched off and read-only is avoided,
                // whatever state was computed above. The menu flags are set alongside the toolbar.
                btToolStripMantenimientos._Evitar_ReadOnly = _Evitar_ReadOnly_Menu = true;
                btToolStripMantenimientos._Permitir_edicion = _Permitir_edicion_Menu = false;
                btToolStripMantenimientos._Permitir_borrado = _Permitir_borrado_Menu = false;
            }
            //[Hecho en SOLD000000064435 -> LIBPT-5154] Aqu? todav?a hay algunos controles para la versi?n de SPX/PYM que no se han rehecho a?n y por tanto tienen "bInnerMantenimiento3" y "bCambioSensible" como necesario para poder tocarse en la pantalla
            //Si FormMantePadre se rehiciera con el nuevo patr?n, quedaria obsoleto y ya no seria necesario hacerlo. Mientras tanto, queda as?.
            base._BloquearControles();

            // Any state not listed leaves both flags false, so every control governed by them
            // stays editable.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    // bCambioSensible locks the invoice, order and period fields; those key fields
                    // are editable only while waiting for a code or in an unlisted state.
                    bCambioSensible = true;
                    bInnerMantenimiento3 = false;
                    break;

                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    bCambioSensible = false;
                    // bInnerMantenimiento3 locks the general data fields, which are editable only
                    // while entering a new record or editing one.
                    bInnerMantenimiento3 = true;
                    break;

                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    bCambioSensible = true;
                    bInnerMantenimiento3 = true;
                    break;
            }

            txtFactura._ReadOnly = bCambioSensible;
            nudOrden.ReadOnly = bCambioSensible;
            nudPeriodo.ReadOnly = bCambioSensible;

            // The customer is also locked whenever _CodigoCliente is preset, even during entry or
            // editing.
            txtCliente._ReadOnly = bInnerMantenimiento3 || !string.IsNullOrWhiteSpace(_CodigoCliente);
            //[Hecho en SOLD000000064435 -> LIBPT-5154]
            if (_Torbetro)
            {
                // The length comes from the ERP setting "longclipro"; Convert.ToInt32 throws if
                // that setting is not numeric text.
                txtCliente._Len = txtCliente._LongCliPro = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetConfigERP("longclipro"));
                txtCliente._Clave = "CLIENTEERP";
                    txtCliente._Browser_Clave = "CLIENTEERP";
                    txtCliente._Browser_Campos = "CLIENTEERP,NOMBRE";
            }

            chkContado.Enabled = !bInnerMantenimiento3;
            // Bank account and bank list stay disabled when the cash checkbox is ticked.
            txtCuentaBancaria.Enabled = !bInnerMantenimiento3 && !chkContado.Checked;
            cmbBancos.Enabled = !bInnerMantenimiento3 && !chkContado.Checked;

            txtMandatos.Enabled = !bInnerMantenimiento3;
            txtFormaPago._ReadOnly = bInnerMantenimiento3;            
            

            txtVendedor._ReadOnly = bInnerMantenimiento3;

            txtCobrador._ReadOnly = bInnerMantenimiento3;
            // Amounts cannot be typed while the grouping panel has any detail rows.
            txtImporte.ReadOnly = bInnerMantenimiento3 || agrupacionPrevisionesCobro._Detalle._Items.Count > 0;
            txtImporteDiv._ReadOnly = bInnerMantenimiento3 || agrupacionPrevisionesCobro._Detalle._Items.Count > 0;
            txtCobroGeneral.Enabled = false;
            txtEmision.Enabled = !bInnerMantenimiento3;
            txtVencimiento.Enabled = !bInnerMantenimiento3;
            txtOperacion.Enabled = !bInnerMantenimiento3;
            chkRECC.Enabled = false;
            // RECC can be toggled only for an editable forecast whose customer is under RECC and
            // whose fiscal year equals the current one; it is then enabled only if the invoice's
            // GESTION value in C_ALBVEN is blank.
            if (_oPrevisionCobro._oCliente != null && !bInnerMantenimiento3 && _oPrevisionCobro._oCliente._RECC && Convert.ToInt32(DB.Ejercicio_EW) == _oPrevisionCobro._Ejercicio)
            {
                string sEstadoRECC = DB.SQLValor("C_ALBVEN", new string[] { "EMPRESA", "FACTURA" }, new string[] { _oPrevisionCobro._Empresa, _oPrevisionCobro._Factura }, "FACTURA", "GESTION").ToString();
                chkRECC.Enabled = string.IsNullOrWhiteSpace(sEstadoRECC);
            }
            txtDescuento.Enabled = false;
            // A ticked RECC box also locks the bank field.
            txtBanco._ReadOnly = bInnerMantenimiento3 || chkRECC.Checked;
            txtBancoPrevisto._ReadOnly = bInnerMantenimiento3;
            txtRemesa.Enabled = false;
            txtRemesaImporte.ReadOnly = true;
            txtRefundida.Enabled = false; 
            txtPagare.ReadOnly = true;
            txtPagareVencim.Enabled = false;
            txtPagareImporte.ReadOnly = true;
            txtCambioDivisaCobro.Enabled = false;
            // These three buttons are the inverse of the edit fields: enabled only while
            // displaying a record or waiting for a code.
            btMantePagare.Enabled = bInnerMantenimiento3;
            btManteRemesa.Enabled = bInnerMantenimiento3;
            btManteRefundida.Enabled = bInnerMantenimiento3;
            // The bank label and field are hidden whenever the refundida field holds text.
            ewlblBanco.Visible = string.IsNullOrWhiteSpace(txtRefundida.Text);
            txtBanco.Visible = string.IsNullOrWhiteSpace(txtRefundida.Text);
            previsionCobroImpagos._Enabled = false;

            txtObservaciones.ReadOnly = bInnerMantenimiento3;
            // Locked text boxes get the default grey background and editable ones white, as a
            // visual cue.
            txtObservaciones.BackColor = bInnerMantenimiento3 ? System.Windows.Forms.Control.DefaultBackColor : Color.White;
            txtConcepto.ReadOnly = bInnerMantenimiento3;
            txtConcepto.BackColor = bInnerMantenimiento3 ? System.Windows.Forms.Control.DefaultBackColor : Color.White;
            txtReferencia.ReadOnly = bInnerMantenimiento3;
            txtReferencia.BackColor = bInnerMantenimiento3 ? System.Windows.Forms.Control.DefaultBackColor : Color.White;
            txtFraExpedicion.ReadOnly = bInnerMantenimiento3;
            txtFraExpedicion.BackColor = bInnerMantenimiento3 ? System.Windows.Forms.Control.DefaultBackColor : Color.White;

            // In display mode the currency controls and the foreign amount are locked outright,
            // replacing the grouping-based setting made earlier.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                oDivisaCambio._ReadOnly = true;
                oDivisaCambio._ReadOnlyoCmbDivisa = true;
                oDivisaCambio._ReadOnlyoNudCotiza = true;
                oDivisaCambio._ReadOnlybtCotiza = true;
                oDivisaCambio.Enabled = false;
                txtImporteDiv._ReadOnly = true;
            }
            else
            {
                oDivisaCambio._ReadOnly = bInnerMantenimiento3;
                oDivisaCambio._ReadOnlyoCmbDivisa = bInnerMantenimiento3;
                oDivisaCambio._ReadOnlyoNudCotiza = bInnerMantenimiento3;
                oDivisaCambio._ReadOnlybtCotiza = bInnerMantenimiento3;
                oDivisaCambio.Enabled = !bInnerMantenimiento3;
                txtImporteDiv._ReadOnly = bInnerMantenimiento3 || agrupacionPrevisionesCobro._Detalle._Items.Count > 0;
            }

            //Se mira si hay agrupaci?n de importe porque hay un error en las im?genes
            txtImporte._ReadOnly = bInnerMantenimiento3 || agrupacionPrevisionesCobro._Detalle._Items.Count > 0;
            // The amount is skipped by Tab whenever the flag or the grouping locks it.
            txtImporte.TabStop = !bInnerMantenimiento3 && agrupacionPrevisionesCobro._Detalle._Items.Count <= 0;

            // While entering or editing, with llDivisaVVentas set, the amount is locked if the
            // chosen currency differs from the company currency; for example, a foreign currency
            // leaves only the foreign amount editable.
            if (!txtImporte._ReadOnly && llDivisaVVentas)
            {
                if (bCambioSensible && !bInnerMantenimiento3)
                {
                    txtImporte._ReadOnly = oDivisaCambio._Divisa != brinoria.@global.EW_GLOBAL._Moneda._Codigo;
                }
            }

            // A read-only amount is not validated when focus leaves it.
            txtImporte.CausesValidation = !txtImporte._ReadOnly;

            // Runs after the state branches, so when duplicating or editing, the currency can
            // never be changed even though its other parts may be editable.
            if (duplicando || _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                oDivisaCambio._ReadOnlyoCmbDivisa = true;
            }

            // A collected foreign-currency forecast shows the collection exchange rate; the
            // expected-bank field narrows from 540 to 260 to make room for it.
            if (llDivisaVVentas && oDivisaCambio._Divisa != brinoria.@global.EW_GLOBAL._Moneda._Codigo && _EstadoPrevision == eEstadoPrevision.Cobrada)
            {
                txtBancoPrevisto.Width = 260;
                ewlblCambioDivisaCobro.Visible = true;
                txtCambioDivisaCobro.Visible = true;
            }
            else
            {
                txtBancoPrevisto.Width = 540;
                ewlblCambioDivisaCobro.Visible = false;
                txtCambioDivisaCobro.Visible = false;
            }
        }
        #endregion
    }
}
