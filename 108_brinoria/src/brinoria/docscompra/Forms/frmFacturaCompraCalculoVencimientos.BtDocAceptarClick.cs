/*
 * Runs when the dialog's accept control is clicked, and checks and prepares a purchase invoice
 * built from the dialog's document before the dialog closes. It checks the self-invoice options
 * first. When the invoice section is shown, it also checks the invoice number and existing
 * records, then loads or creates the invoice and adds the purchase to it. Posting date, closed
 * period, prorrata and currency checks follow, and any failure sets DialogResult to None so the
 * dialog stays open. A failure also shows and clears the document's _Mensaje_Error and deletes an
 * invoice created during this click. Last, it records the due-date type and the self-invoice
 * settings, or resets those settings when the result is not OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.docsven;
using brinoria.empresa;
using brinoria.interficies;
using brinoria.contabilidad;
using brinoria.@global;

namespace brinoria.docscompra.Forms
{
    /// <summary>
    /// Pour Documentos en formularios de Diálogo
    /// </summary>
    public partial class frmFacturaCompraCalculoVencimientos : FormDialog
    {
        #region "Métodos"

        #region "Contol formulario"

        /// <summary>
        /// Early exits set DialogResult to None and return at once, which keeps the form open in
        /// Windows Forms. Later checks only clear isValid, so they reach the shared error block
        /// near the end instead.
        /// </summary>
        private void btDocAceptar1_Click(object sender, System.EventArgs e)
        {
            // The validators fill iRetorno through ref. The user's answers then change it to 6 or
            // 7, and it is copied to _Retorno.
            bool isValid = true;
            int iRetorno = 0;
            DataTable objDTD = new DataTable();
            bool bExisteFactura = false;

            // The header dates are saved so they can be put back when _AddCompra fails or the
            // posting date is rejected after being overwritten.
            DateTime? fechaCabecera = _oDocumento._Cabecera._FechaFac;
            DateTime? fechaCabeceraAsiento = _oDocumento._Cabecera._Fecha_Asi;
            ((IDivisaOperable)_oDocumento)._Cambio = divisaDocumentos._Cambio;

            #region "Control autofactura"
            Letras oseriefactura;

            // A self-invoice needs the invoice to be posted. Answering No returns to the dialog,
            // and answering Yes unticks the self-invoice option and carries on without it.
            if (ewchkCrearAutofactura.Checked && !chContabilizarFactura.Checked)
            {
                if (_MessageBox("Para poder crear una autofactura es necesario contabilizar la factura." + Environment.NewLine
                        + Environment.NewLine
                        + "¿Desea generar la factura sin crear la autofactura?",
                    "Autofactura",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    DialogResult = DialogResult.None;
                    return;
                }
                else
                {
                    ewchkCrearAutofactura.Checked = false;
                }
            }

            if (ewchkCrearAutofactura.Checked)
            {
                // A blank or whitespace-only series stops acceptance whenever a self-invoice is
                // requested.
                if (string.IsNullOrWhiteSpace(txtSerieAutoFactura._Codigo))
                {
                    _MessageBox("Es necesario informar una serie para autofacturas desde facturas de compra.",
                        "Autofactura",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);

                    DialogResult = DialogResult.None;
                    return;
                }
                else oseriefactura = new Letras();

                oseriefactura._Codigo = txtSerieAutoFactura._Codigo;  // Código Serie de factura
            }
            #endregion

            // Only this branch enters the invoice number, loads or creates the invoice and adds
            // the purchase. Without it, only the self-invoice warning is checked.
            if (_lShowFactura)
            {
                //Control Numero
                if (string.IsNullOrWhiteSpace(txtNumFacCompra._Factura))
                {
                    _MessageBox("Es necesario entrar un número de factura.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    DialogResult = DialogResult.None;

                    txtNumFacCompra.Focus();
                    return;
                }

                // avisoAutoFactura returning false cancels acceptance and keeps the dialog open.
                if (ewchkCrearAutofactura.Checked && !avisoAutoFactura())
                {
                    DialogResult = DialogResult.None;
                    return;
                }

                _oDocumento._Numero = txtNumFacCompra._Factura;
                //Contabilizar factura
                _oDocumento._ContabilizarFactura = chContabilizarFactura.Checked;

                // If this check fails, Yes sets iRetorno to 7 and marks bExisteFactura, so the
                // invoice is not deleted by the cleanup below. No keeps the dialog open.
                if (!_oDocumento._ValidContabilizarExisteAlbaranFacturado(ref iRetorno, ref objDTD))
                {
                    DialogResult dres = (DialogResult)_MessageBox(_oDocumento._Mensaje_Error,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1,
                            DialogResult.OK);

                    // The message is cleared here so the final error block does not show it a
                    // second time.
                    _oDocumento._Mensaje_Error = string.Empty;

                    if (dres == DialogResult.Yes)
                    {
                        iRetorno = 7;
                    }
                    else
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }
                    _Retorno = iRetorno;
                    bExisteFactura = true;
                }

                //Control Tipos Vencimientos
                if (iRetorno == 0 && isValid && !_Documento._ValidContabilizarExiste_Factucom(ref iRetorno))
                {

                    DialogResult dres = (DialogResult)_MessageBox(_oDocumento._Mensaje_Error,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1,
                            DialogResult.OK);

                    if (dres == DialogResult.Yes)
                    {
                        iRetorno = 6;
                    }
                    else
                    {
                        iRetorno = 7;
                    }
                    _Retorno = iRetorno;

                    _oDocumento._Mensaje_Error = string.Empty;
                }

                string sEmp = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                string sNumero = txtNumFacCompra._Factura;

                #region "Control Tasas de Cambio"
                _oDocumento._Cabecera._ActualizarCambioFecha = false;

                // The invoice is looked up by company, number and supplier. If it is not found, a
                // new one is created with the chosen invoice date. If it is found, bExisteFactura
                // is set so the failure cleanup leaves it in place.
                if (((ewDocCompraFACTURA)_oDocumento)._Load(sEmp, sNumero, _Proveedor, "GESTION") == false)
                {
                    if (!((ewDocCompraFACTURA)_oDocumento)._New(sEmp, sNumero, _Proveedor))
                    {
                        if (!string.IsNullOrWhiteSpace(_oDocumento._Mensaje_Error))
                            _MessageBox(_oDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        // When creation fails, DescargarDatosFacturaCompra runs before the dialog
                        // stays open, and the same happens when _AddCompra fails below.
                        DescargarDatosFacturaCompra();
                        DialogResult = DialogResult.None;
                        return;
                    }
                    else
                    {
                        _oDocumento._Cabecera._FechaFac = ewFechaFactura.Value;
                    }
                }
                else
                {
                    bExisteFactura = true;
                }

                // If adding the purchase fails, the invoice date is set back to the value saved
                // before it was overwritten.
                if (((ewDocCompraFACTURA)_oDocumento)._AddCompra(_cNumero, false, true) == false)
                {
                    _oDocumento._Cabecera._FechaFac = fechaCabecera;
                    if (string.IsNullOrWhiteSpace(_oDocumento._Mensaje_Error) == false)
                        _MessageBox(_oDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    DescargarDatosFacturaCompra();
                    DialogResult = DialogResult.None;
                    return;
                }
                #endregion
            }
            else if (ewchkCrearAutofactura.Checked && !avisoAutoFactura())
            {
                DialogResult = DialogResult.None;
                return;
            }

            // The time part of the picker value is dropped. The header is set before the
            // validators below because they read the posting date from it.
            _oDocumento._Cabecera._Fecha_Asi = ewFechaAsiento.Value.Date;
            //Control Crear asiento y fecha del asiento
            if (chContabilizarFactura.Checked && !_oDocumento._ValidContabilizarFechaAsientoLiquidado())
            {
                // A failed posting-date check can only be overridden with Yes when the invoice
                // section is shown. Otherwise the saved posting date is restored, focus moves to
                // the date field and acceptance is marked invalid.
                if (!(_lShowFactura &&
                    _MessageBox(_oDocumento._Mensaje_Error,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK) == DialogResult.Yes))
                {
                    _oDocumento._Cabecera._Fecha_Asi = fechaCabeceraAsiento;
                    ewFechaAsiento.Focus();
                    isValid = false;
                }

                _oDocumento._Mensaje_Error = string.Empty;
            }

            // The closed-period check uses the header posting date set above, and only runs when
            // the invoice is being posted.
            if (isValid && chContabilizarFactura.Checked && !_oDocumento._ValidContabilizarCerrado(Convert.ToDateTime(_oDocumento._Cabecera._Fecha_Asi)))
            {
                _oDocumento._Cabecera._Fecha_Asi = fechaCabeceraAsiento;
                ewFechaAsiento.Focus();
                isValid = false;
            }

            // Both prorrata flags are cleared on the form and on the document first, so they stay
            // false unless every condition below is met.
            _ProrrataRegEspAplicar = false;
            _ProrrataRegEspOperNoDeducible = false;
            _oDocumento._ProrrataRegEspAplicar = false;
            _oDocumento._ProrrataRegEspOperNoDeducible = false;

            // The flags are considered only when the company applies prorrata under the special
            // regime and at least one of the two boxes is ticked.
            if (_lProrrataEmpAplicar && _eProrrataEmpRegimen==Empresa.ProrrataTipoRegimen.Especial)
            {
                if (ewchPrtEspAplicar.Checked || ewchPrtEspOperNoDeduc.Checked)
                {
                    // Si cambia regimen de prorrata en la fecha de asiento, contra mostramos aviso
                    bool bProrrataEspAplicar = CONTABILIDAD._ProrrataAplicar(ewFechaAsiento.Value);
                    // When posting and the rule is not active on the posting date, acceptance
                    // fails. Otherwise both boxes are copied to the form and the document,
                    // including when the invoice is not being posted.
                    if (chContabilizarFactura.Checked && !bProrrataEspAplicar)
                    {
                        _MessageBox("Atención, la regla de prorrata no está activa para la fecha de asiento seleccionada " + ewFechaAsiento.Value.ToString(EW_GLOBAL._CustomFormatDate) + ".",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        isValid = false;
                    }
                    else
                    {
                        _ProrrataRegEspAplicar = ewchPrtEspAplicar.Checked;
                        _ProrrataRegEspOperNoDeducible = ewchPrtEspOperNoDeduc.Checked;
                        _oDocumento._ProrrataRegEspAplicar = ewchPrtEspAplicar.Checked;
                        _oDocumento._ProrrataRegEspOperNoDeducible = ewchPrtEspOperNoDeduc.Checked;
                    }
                }
            }

            //Control prorrata y recargo de equivalencia
            if (isValid && chContabilizarFactura.Checked && !_oDocumento._ValidContabilizarProrrataRecEquiv(_Numero, _Proveedor))
            {
                isValid = false;
                DialogResult = DialogResult.None;
            }

            //Control Validacion Multidivisa y Tasas Cambio
            if (isValid && !_oDocumento._ValidContabilizarMultidivisaTasaCambio())
            {
                divisaDocumentos.Focus();
                isValid = false;
            }

            if (isValid)
            {
                // Example: with rbAsiento checked, _TipoVencimientos becomes 2. If none of the
                // three is checked, it keeps its previous value.
                if (rbFactura.Checked) //Vencimientos de la Factura
                {
                    _TipoVencimientos = 1;
                }
                else if (rbAsiento.Checked) //Vencimientos del Asiento Contable
                {
                    _TipoVencimientos = 2;
                }
                else if (rbOperacion.Checked) //Vencimientos de la Operación
                {
                    _TipoVencimientos = 3;
                }
            }
            else
            {
                DialogResult = DialogResult.None;
                // The message is not shown when the document's _LinkForm is set, but it is cleared
                // in both cases.
                if (!_oDocumento._LinkForm && !string.IsNullOrWhiteSpace(_oDocumento._Mensaje_Error))
                    _MessageBox(_oDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                //Limpieza control
                _oDocumento._Mensaje_Error = string.Empty;

                //Eliminar ewDocCompraFACTURA 
                if (_lShowFactura && !bExisteFactura)
                    ((ewDocCompraFACTURA)_oDocumento)._Delete(true);
            }
            #region "Mejoras evolutivas"
            // The check is on DialogResult itself, so any earlier step that set None, including
            // the prorrata check, leads to the reset branch.
            if (DialogResult.Equals(DialogResult.OK))
            {
      
                _CrearAutoFactura = ewchkCrearAutofactura.Checked;
                // When no self-invoice is requested, the series is stored as two spaces rather
                // than an empty string.
                _SerieAutoFactura = (_CrearAutoFactura) ? txtSerieAutoFactura._Codigo : new string(' ', 2);
                // Enum.ToObject maps the combo's SelectedIndex to the enum member with that
                // underlying value, so index 2 becomes the member whose value is 2.
                if (_CrearAutoFactura) _SistemaCertificacionProveedorAutoFactura = (Proveedor.SistemaCertificacionProveedor)Enum.ToObject(typeof(Proveedor.SistemaCertificacionProveedor), ewcmbSistemaCertificacionProveedor.SelectedIndex);
                else _SistemaCertificacionProveedorAutoFactura = Proveedor.SistemaCertificacionProveedor.NoDeclarado;
                
            }
            else
            {
                // Any result other than OK clears all three self-invoice settings, so settings
                // from an earlier attempt are not kept.
                _CrearAutoFactura = false;
                _SerieAutoFactura = new string(' ', 2);
                _SistemaCertificacionProveedorAutoFactura = Proveedor.SistemaCertificacionProveedor.NoDeclarado;
            }

            #endregion
        }
        #endregion
        #endregion
    }
}
