/*
 * Fills the shipping-address fields of a sales-document client control and keeps the regular and
 * future client codes mutually exclusive. The integer overload of CarregaEnvCli looks up one
 * shipping line and passes its row to the DataRow overload, which writes the fields. Enter
 * handlers store the current text in the text box Tag, and Leave handlers refresh client data only
 * when the text differs. flagSelCif makes entering the CIF box with a client set skip past it
 * once, until the CIF text or the client code changes again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        private void CarregaEnvCli(DataRow toRowEnvCli)
        {
            ewtextboxDireccion.Text = toRowEnvCli["direccion"] as string;
            ewtextboxCPostal.Text = toRowEnvCli["codpos"] as string;
            ewtextboxPoblacion.Text = toRowEnvCli["poblacion"] as string;
            ewtextboxProvincia.Text = toRowEnvCli["provincia"] as string;
            // ToString is used here rather than "as string", so a DBNull phone becomes an empty
            // string and falls through to the client's default phone.
            string telEnv = toRowEnvCli["telefono"].ToString();
            if (!string.IsNullOrWhiteSpace(telEnv))
            {
                ewtextboxTelefono.Text = telEnv;
            }
            else
            {
                ewtextboxTelefono.Text = _oCliente._TelefonoPredeterminado();
            }

            // The postal code reaches the document header only when the global switch is on and
            // the document is not a client-data one; a blank code leaves the header untouched.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_SOLCODPOST")) && !(EsDocumentoDatosCliente))
            {
                string codPos = Convert.ToString(toRowEnvCli["codpos"]).Trim();
                if (!string.IsNullOrEmpty(codPos) && _oDocumento != null && _oDocumento._Cabecera != null)
                {
                    _oDocumento._Cabecera._CPostal = codPos;
                }
            }
        }

        /// <summary>
        /// Returns true only when a shipping line with this number exists for the client; otherwise
        /// the fields are left as they were.
        /// </summary>
        private bool CarregaEnvCli(int tnLinia)
        {
            string tsCodigoCliente = "";
            // In this mode the typed code is an ERP code and is translated to the equivalent code
            // before querying the shipping table.
            if (txtCliente1._Torbetro)
            {
                Cliente oCliente = new Cliente();
                oCliente._ClienteERP = txtCliente1._Codigo;
                tsCodigoCliente = oCliente._Codigo_Equivalente_EW(txtCliente1._Codigo);
            }
            else
            {
                tsCodigoCliente = txtCliente1._Codigo;
            }

            DataTable dtEnvCli = new DataTable();
            DB.SQLExec(" Select *" +
                        " From " + DB.SQLDatabase("Env_Cli") +
                        " Where Cliente=" + DB.SQLString(tsCodigoCliente) +
                        " And Linea=" + DB.SQLString(tnLinia), ref dtEnvCli);

            if (dtEnvCli != null && dtEnvCli.Rows.Count > 0)
            {
                // Only the first matching row is used if several share the client and line.
                CarregaEnvCli(dtEnvCli.Rows[0]);
                return true;
            }

            return false;
        }

        private void btTelefonos1__Click_Before(ref bool tlOk)
        {
            if (_Documento == null) { tlOk = false; }
        }

        private void txtCliente1__Codigo_Cambiado()
        {
            // Typing a regular client clears the future client, unless the control is in
            // future-client mode; for quotes the header's future-client field is cleared too.
            if (!string.IsNullOrWhiteSpace(txtCliente1._Codigo) && !EsFuturoCliente)
            {
                txtFuturoCliente1._Codigo = "";
                if (EsDocumentoPresupuesto) _oDocumento._Cabecera._Futuro_Cliente = "";
            }
        }

        private void txtFuturoCliente1__Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(txtFuturoCliente1._Codigo))
            {
                txtCliente1._Codigo = "";
            }
        }

        private bool _ValidarDocumento(ref bool tlOk)
        {
            // Only vetoes a change that is still allowed, so an earlier false is kept without a
            // second message.
            if (tlOk && (_oDocumento == null || string.IsNullOrWhiteSpace(_oDocumento._Numero)))
            {
                FUNCTIONS._MessageBox("Para poder entrar el código de cliente debe haber entrado el número de documento.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, (FormBase)FindForm());

                tlOk = false;
            }

            return tlOk;
        }

        private void txtClienteDocVen_Enter(object sender, EventArgs e)
        {
            txtCliente1._GetTextBox().Tag = txtCliente1._GetTextBox().Text;
        }

        private void txtClienteDocVen_Leave(object sender, EventArgs e)
        {
            // The Tag holds the text saved on Enter, so leaving without editing does not trigger a
            // refresh.
            if (txtCliente1._GetTextBox().Text != txtCliente1._GetTextBox().Tag.ToString())
            {
                Refrescar_Informacion_Cliente();
            }
        }

        private void txtFuturoCliente1_Enter(object sender, EventArgs e)
        {
            txtFuturoCliente1._GetTextBox().Tag = txtFuturoCliente1._GetTextBox().Text;
        }

        private void txtFuturoCliente1_Leave(object sender, EventArgs e)
        {
            if (txtFuturoCliente1._GetTextBox().Text != txtFuturoCliente1._GetTextBox().Tag.ToString())
            {
                Refrescar_Informacion_Cliente_Potencial();
            }
        }

        private void txtCliente1__Codigo_Cambiado_Before(ref bool tlOk)
        {
            // Resetting the flag lets the next entry into the CIF box skip it again for the new
            // client.
            flagSelCif = false;
            _ValidarDocumento(ref tlOk);
        }

        private void txtFuturoCliente1__Codigo_Cambiado_Before(ref bool tlOk)
        {
            flagSelCif = false;
            _ValidarDocumento(ref tlOk);
        }

        private void ewtextboxCIF_TextChanged(object sender, EventArgs e)
        {
            flagSelCif = false;
        }

        private void ewtextboxCIF_Enter(object sender, EventArgs e)
        {
            ewtextboxCIF.Tag = ewtextboxCIF.Text;
            string tsCodigoCliente = txtCliente1._Codigo;
            if(EsFuturoCliente) { tsCodigoCliente = txtFuturoCliente1._Codigo; }

            // With a client already chosen, the first entry into the CIF box tabs straight past
            // it; setting the flag lets the user return and stay in the box.
            if (!string.IsNullOrWhiteSpace(tsCodigoCliente) && !flagSelCif)
            {
                SendKeys.Send("{TAB}");
                flagSelCif = true;
            }
        }
    }
}
