/*
 * Handles the accept button of the generation dialog. It checks the mandatory codes typed into the
 * form and the client's credit risk, then asks the shared servicio object to generate or update a
 * sales document whose kind depends on loTipoDocumento. When the relate-by combo is on its second
 * entry, verifying and linking an origin document replaces that whole flow. On each validation
 * failure the handler flags the control and sets DialogResult to None so the dialog stays open.
 * The result is reported with FUNCTIONS._MessageBox, and the document can be shown afterwards if
 * the view checkbox is ticked.
 */
using brinoria.docsven;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;

using System;
using System.Windows.Forms;

namespace gardenix.services.Visual.Forms
{
    public partial class frmGenerarAlbaran : FormDialog
    {
        #region Funciones

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Every branch uses today's date, read once here and passed unchanged to
            // _Generar_Documento.
            DateTime loFecha = DateTime.Today;
            string lcAlbaran = "";
            // The selected indices of the action and price-basis combos go straight to
            // _Generar_Documento as integers, so reordering those combo items changes what is
            // requested.
            int v_tipo = ewcomboboxAccion.SelectedIndex;
            int v_precio_segun = ewcomboboxPrecioSegun.SelectedIndex;
            string lcErrorMsg = "";
            // label is a verb stem, and the messages below append "do" or "r". An empty
            // servicio._Albaran gives "genera" and any other value gives "actualiza", so
            // "actualiza" + "do" reads "actualizado" and "genera" + "r" reads "generar".
            string label = string.IsNullOrWhiteSpace(servicio._Albaran) ? "genera" : "actualiza";

            // Comprobacion de errores de información obligatoria
            if (ewcomboboxRelacionarPor.SelectedIndex == 1) // Relacionar producto por doc.origen
            {
                // If verification fails the dialog stays open. If it succeeds the origin document
                // is linked and the handler ends without running any field check, risk check or
                // generation below.
                if (_VerificaDocumento() == false)
                {
                    // Setting DialogResult back to None cancels the close that the accept button
                    // would otherwise cause, leaving the dialog open for correction.
                    DialogResult = DialogResult.None;
                    return;
                }

                _VincularDocumento();
                return;
            }
            // end documentos origen

            if (string.IsNullOrWhiteSpace(txtSerie._Codigo))
            {
                // Each check returns at its first failure, so only one error is flagged at a time,
                // in the order serie, cliente, forma de pago, operario, then vendedor and almacén.
                _ControlError(txtSerie, "La serie no puede quedar vacía", ErrorIconAlignment.MiddleLeft);

                DialogResult = DialogResult.None;
                return;
            }

            if (string.IsNullOrWhiteSpace(txtClienteDefecto._Codigo))
            {
                _ControlError(txtClienteDefecto, "El cliente no puede quedar vacío", ErrorIconAlignment.MiddleLeft);

                DialogResult = DialogResult.None;
                return;
            }

            if (string.IsNullOrWhiteSpace(txtFormaPagoVentas._Codigo))
            {
                _ControlError(txtFormaPagoVentas, "Es obligatorio declarar código de forma de pago", ErrorIconAlignment.MiddleLeft);

                DialogResult = DialogResult.None;
                return;
            }

            // The operator is mandatory only while its field is visible. A hidden, empty field
            // passes and its code is still sent to generation.
            if (txtOperario1.Visible &&
                string.IsNullOrWhiteSpace(txtOperario1._Codigo))
            {
                _ControlError(txtOperario1, "El operario no puede quedar vacío", ErrorIconAlignment.MiddleLeft);

                DialogResult = DialogResult.None;
                return;
            }

            // Comprobar si el cliente está bloqueado por riesgo
            if (loTipoDocumento != eTipoDocumento.PresupuestoVenta)
            {
                // For every type other than a quote, the full risk routine runs with a starting
                // risk of zero and returns the limit difference through lnLimiteDiferencia by
                // reference.
                decimal lnLimiteDiferencia = decimal.Zero, lnRiesgoCliente = decimal.Zero;
                if (cliente._Riesgo_Cliente(lnRiesgoCliente, ref lnLimiteDiferencia, true))
                {
                    // Todo va bien
                }
            }
            else // Pedido
            {
                bool lbBloqueadoRiesgo = false;
                decimal labs_diferencia = 0;
                // The global variable wl_riscli3 chooses between the exhaustive risk routine and a
                // simpler test that only looks at whether the total risk is negative.
                bool lbRiesgoCliSpecialOption = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_riscli3"));
                if (!lbRiesgoCliSpecialOption)
                {
                    // Utilizamos el método exhaustivo de riesgo.
                    lbBloqueadoRiesgo = cliente._Riesgo_Cliente(0, ref labs_diferencia, true);
                }
                else
                {
                    // realizamos una comprobación más sencilla y solo verificamos el total del riesgo.
                    lbBloqueadoRiesgo = (cliente._Total_Riesgo() < 0);
                }

                // Si tiene algún riesgo, se bloquea para Pedidos
                if (lbBloqueadoRiesgo)
                {
                    // When _Bloq_Credito returns true, the handler ends before generation, with
                    // the client's message left in lcErrorMsg. Otherwise the message is kept and
                    // enters _Generar_Documento through the same reference.
                    if (cliente._Bloq_Credito("Ventas bloqueadas", "PRESUVEN", true))
                    {
                        lcErrorMsg = cliente._Error_Message;
                        return;
                    }
                    lcErrorMsg = cliente._Error_Message;
                }
            }

            // Quotes skip the seller and warehouse checks, while every other document type needs
            // both codes.
            if (loTipoDocumento != eTipoDocumento.PresupuestoVenta)
            {
                if (string.IsNullOrWhiteSpace(txtVendedorDefecto._Codigo))
                {
                    _ControlError(txtVendedorDefecto, "El vendedor no puede quedar vacio", ErrorIconAlignment.MiddleLeft);
                    DialogResult = DialogResult.None;

                    return;
                }

                if (string.IsNullOrWhiteSpace(txtAlmacen._Codigo))
                {
                    _ControlError(txtAlmacen, "El almacén no puede quedar vacio", ErrorIconAlignment.MiddleLeft);

                    DialogResult = DialogResult.None;
                    return;
                }
            }
            // end transformación

            servicio._lComprobarFacturadoAlGenerar = false;

            // servicio._lComprobarFacturadoAlGenerar is off for the whole switch and turned back
            // on after it; the early returns above leave it unchanged. The first argument of each
            // call selects the kind: 1 ticket, 2 albarán, 3 factura, 4 or 5 presupuesto.
            switch (loTipoDocumento)
            {
                case eTipoDocumento.AlbaranVenta:

                    // Arguments in order are serie, cliente, vendedor, almacén, obra, the date,
                    // servicio._Env_cli, forma de pago and operario, then the error message by
                    // reference. The closing flags and v_tipo, v_precio_segun follow.
                    lcAlbaran = servicio._Generar_Documento(
                            2,
                            txtSerie._Codigo,
                            txtClienteDefecto._Codigo,
                            txtVendedorDefecto._Codigo,
                            txtAlmacen._Codigo,
                            txtObra._Codigo,
                            loFecha,
                            servicio._Env_cli,    // Desde wv_enga.envios_cli,
                            txtFormaPagoVentas._Codigo,
                            txtOperario1._Codigo,
                            ref lcErrorMsg,
                            null,
                            false,  // Entregado
                            v_tipo, // 4 Almacen
                            false,
                            v_precio_segun);

                    // Success needs both a returned number and a blank error message. A number
                    // that comes back together with any message text is reported as a failure.
                    if (!string.IsNullOrWhiteSpace(lcAlbaran) && string.IsNullOrWhiteSpace(lcErrorMsg))
                    {
                        FUNCTIONS._MessageBox("Se ha " + label +
                                                "do el albarán nº " + lcAlbaran,
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (checkBoxVisualizarDocumento.Checked)
                        {
                            // Mostrar documento una vez generado
                            servicio._Documento_show();
                        }
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("El Albarán no se ha podido " + label + "r. " +
                                            lcErrorMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    break;

                case eTipoDocumento.Factura:
                    // Invoices differ from delivery notes in two ways: they pass true for the flag
                    // the other branches mark as delivered, and they pass the Contabilizar
                    // checkbox. Only this branch can request posting.
                    lcAlbaran = servicio._Generar_Documento(
                        3,
                        txtSerie._Codigo,
                        txtClienteDefecto._Codigo,
                        txtVendedorDefecto._Codigo,
                        txtAlmacen._Codigo,
                        txtObra._Codigo,
                        loFecha,
                        servicio._Env_cli,    // Desde wv_enga.envios_cli,
                        txtFormaPagoVentas._Codigo,
                        txtOperario1._Codigo,
                        ref lcErrorMsg,
                        null,
                        true,
                        v_tipo, // 4 Almacen
                        ewcheckboxContabilizar.Checked,
                        // Contabilizar Albaran
                        v_precio_segun);

                    if (!string.IsNullOrWhiteSpace(lcAlbaran) && string.IsNullOrWhiteSpace(lcErrorMsg))
                    {
                        FUNCTIONS._MessageBox("Se ha " + label +
                                "do la factura nº " + lcAlbaran + " ",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (checkBoxVisualizarDocumento.Checked)
                        {
                            // Mostrar documento una vez generado
                            servicio._Documento_show();
                        }
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("La factura no se ha podido " + label + "r. " + lcErrorMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    break;
                case eTipoDocumento.Ticket:

                    // Tickets use kind 1 with the same arguments and flags as the delivery-note
                    // branch.
                    lcAlbaran = servicio._Generar_Documento(
                                1,
                                txtSerie._Codigo,
                                txtClienteDefecto._Codigo,
                                txtVendedorDefecto._Codigo,
                                txtAlmacen._Codigo,
                                txtObra._Codigo,
                                loFecha,
                                servicio._Env_cli,    // Desde wv_enga.envios_cli,
                                txtFormaPagoVentas._Codigo,
                                txtOperario1._Codigo,
                                ref lcErrorMsg,
                                null,
                                false,  // Entregado
                                v_tipo, // 4 Almacen
                                false,
                                v_precio_segun);

                    if (!string.IsNullOrWhiteSpace(lcAlbaran) && string.IsNullOrWhiteSpace(lcErrorMsg))
                    {
                        FUNCTIONS._MessageBox("Se ha " + label +
                                                "do el ticket nº " + lcAlbaran,
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (checkBoxVisualizarDocumento.Checked)
                        {
                            // Mostrar documento una vez generado
                            servicio._Documento_show();
                        }

                    }
                    else
                    {
                        FUNCTIONS._MessageBox("El Ticket no se ha podido " + label + "r. " +
                                            lcErrorMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    break;

                case eTipoDocumento.PresupuestoVenta:

                    // documentoDesglosado selects kind 5 instead of 4, and it also changes how the
                    // number is shown in the success message.
                    lcAlbaran = servicio._Generar_Documento(
                                                               (documentoDesglosado) ? 5 : 4,
                                                               txtSerie._Codigo,
                                                               txtClienteDefecto._Codigo,
                                                               txtVendedorDefecto._Codigo,
                                                               txtAlmacen._Codigo,
                                                               txtObra._Codigo,
                                                               loFecha,
                                                               servicio._Env_cli,     // Desde wv_enga.envios_cli
                                                               txtFormaPagoVentas._Codigo,
                                                               txtOperario1._Codigo,
                                                               ref lcErrorMsg,
                                                            null,
                                                               false,
                                                               v_tipo, // 4 Almacen
                                                               false,
                                                               v_precio_segun);

                    if (!string.IsNullOrWhiteSpace(lcAlbaran) && string.IsNullOrWhiteSpace(lcErrorMsg))
                    {
                        // When documentoDesglosado is false, the trimmed series is put in front of
                        // the returned number. For example, series "P " and number "00042" show as
                        // "P00042", while a true flag shows "00042" alone.
                        FUNCTIONS._MessageBox("Se ha " + label +
                                    "do el presupuesto nº " +
                                    ((documentoDesglosado) ? "" : txtSerie._Codigo.Trim()) + lcAlbaran,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Quotes are shown through _Presuven_Show instead of the _Documento_show
                        // call used by the other three branches.
                        if (checkBoxVisualizarDocumento.Checked)
                        {
                            // Mostrar documento una vez generado
                            servicio._Presuven_Show();
                        }

                    }
                    else
                    {
                        FUNCTIONS._MessageBox("El presupuesto no se ha podido " + label + "r. " + lcErrorMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }

            // Restores the check turned off before the switch. A loTipoDocumento value that
            // matches no case reaches this line without generating anything or showing any
            // message.
            servicio._lComprobarFacturadoAlGenerar = true;
        }

        #endregion
    }
}
