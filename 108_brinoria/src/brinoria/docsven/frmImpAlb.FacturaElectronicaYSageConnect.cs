/*
 * Handles three inputs on a sales-invoice print dialog: the choice of sending the invoice to
 * "Automatizar cobros", the electronic-invoice check box, and a change of invoice series. The send
 * handler acts only when _lSageNetwork is set. It compares the active fiscal year, read from a
 * global variable, with the default year, read from SageNetworkEmpresaDA. It then warns, asks for
 * confirmation or checks preconditions, and calls inicializarComboSageConnect to undo a refused
 * choice. The other two handlers can veto the check through a ref flag and reconfigure the
 * rectifying-invoice tab.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.functions;
using brinoria.db;
using CallaBex.S50.SageNetwork.DataAccess;

namespace brinoria.docsven
{
    public partial class frmImpAlb : brinoria.formul.Forms.FormPrintDialog
    {
        private void EwcmbEnvioSageConnect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewcombobox _EwcmbEnvioSageConnect = (ewcombobox)sender;
            
            if (_lSageNetwork)
            {
                // Both years are stored in fields of the form, so their values stay available to
                // the rest of the class after this handler returns.
                ejercicioActivo = EW_GLOBAL._GetVariable("wc_any").ToString();
                using (var SageNetworkEmpresaDA = new SageNetworkEmpresaDA())
                {
                    ejercicioPredeterminado = SageNetworkEmpresaDA.GetEjercicioPredeterminado();
                }
                if (ejercicioActivo != ejercicioPredeterminado)
                {
                    // For a year that is not the default, index 0 is refused outright, while index
                    // 1 is allowed only after the user confirms.
                    if (_EwcmbEnvioSageConnect.SelectedIndex == 0)
                    {
                        FUNCTIONS._MessageBox(
                            "No se puede enviar la factura con el proceso automático de sincronización, solo se realiza sincronización automática de datos desde el ejercicio predeterminado (" +
                            ejercicioPredeterminado + ")","Automatizar cobros", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1, null);
                        inicializarComboSageConnect(_EwcmbEnvioSageConnect);
                        return;
                    }
                    if (_EwcmbEnvioSageConnect.SelectedIndex == 1)
                    {
                        DialogResult dr = FUNCTIONS._MessageBox(
                            "Va a enviar una factura de venta a Automatizar cobros de un ejercicio que no es el predeterminado (" +
                            ejercicioPredeterminado + ")." + Environment.NewLine +
                            "¿Está seguro que quiere continuar y enviar la factura?","Automatizar cobros", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2, null);
                        // Any answer other than Yes resets the combo, including closing the box;
                        // No is the default button.
                        if (dr != DialogResult.Yes)
                        {
                            inicializarComboSageConnect(_EwcmbEnvioSageConnect);
                            return;
                        }
                    }
                }
                else
                {
                    // In the default year only index 1 is checked, first for connectivity and then
                    // for posting.
                    if (_EwcmbEnvioSageConnect.SelectedIndex == 1)
                    {
                        if (!FUNCTIONS.InternetOk())
                        {
                            FUNCTIONS._MessageBox("No se puede sincronizar datos con Automatizar cobros en este momento porque no hay conexión a internet o hay alguna incidencia técnica.",
                                "Automatizar cobros",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1, null);
                            // Unlike the other refusals, this return leaves the combo on the
                            // chosen index.
                            return;
                        }
                        // When neither chContabilizarFactura nor ewCkRepetir is checked, the
                        // invoice must already have a non-blank number in _cFactura and
                        // _bContabilizada set.
                        if (!chContabilizarFactura.Checked && !ewCkRepetir.Checked)
                        {
                            if (string.IsNullOrWhiteSpace(_cFactura) || !_bContabilizada)
                            {
                                FUNCTIONS._MessageBox("Para poder enviar factura a Automatizar cobros debe contabilizar la factura.",
                                    "Automatizar cobros",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1, null);
                                inicializarComboSageConnect(_EwcmbEnvioSageConnect);
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the selection based on the item count: with three or more items it moves to index
        /// 2, and with two or fewer it moves to index 0.
        /// </summary>
        private static void inicializarComboSageConnect(ewcombobox locmbEnviarSageConnect)
        {
            if (locmbEnviarSageConnect.Items.Count > 2)
            {
                locmbEnviarSageConnect.SelectedIndex = 2;
            }
            else
            {
                locmbEnviarSageConnect.SelectedIndex = 0;
            }
        }
        #region Factura Electrónica

        /// <summary>
        /// tbChecked is passed by ref, so setting it to false cancels the check. The client rule is
        /// tested only when _Documento is not null; otherwise CargaAcciones receives the value
        /// unchanged, unchecking included.
        /// </summary>
        private void ChFacturaElectronicaDoc__OnCreateChecked(ref bool tbChecked)
        {
            if (_Documento != null && tbChecked && !_Documento._Cabecera._oCliente._ImprimirFacturaElectronica)
            {
                tbChecked = false;
                FUNCTIONS._MessageBox("Imposible crear factura electrónica." + Environment.NewLine +
                    "No se pueden crear facturas electrónicas para el cliente del documento revise la configuración de factura electrónica del cliente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
            }
            else
            {
                //Llamar a cargar acciones
                CargaAcciones(tbChecked);
            }
        }
        #endregion
        

        private void TxtSerie__Codigo_Cambiado()
        {
            bool lFacturaRectificativa = false;
            // The trimmed code is padded to two characters, so "A" becomes "A ". A blank code
            // becomes two spaces, which IsNullOrWhiteSpace still rejects, so the tab is configured
            // as non-rectifying.
            string lcSerie = txtSerie._Codigo.Trim().PadRight(2);
            if (!String.IsNullOrWhiteSpace(lcSerie))
            {
                // Looks up the fact_rect column of the letras row whose codigo equals the padded
                // series, passing "COMUNES" as the final argument.
                lFacturaRectificativa = Convert.ToBoolean(DB.SQLValor("letras", "codigo", lcSerie, "fact_rect", "COMUNES"));
            }

            ConfigurarTabRectificativa(lFacturaRectificativa);
        }
    }
}
