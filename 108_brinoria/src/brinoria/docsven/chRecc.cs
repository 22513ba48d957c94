/*
 * Shows and handles a checkbox for the "RECC" flag of the document that is attached through
 * _Documento. The constructor sets visibility once, from a global variable or profile-editing
 * mode. _Refresh must run after a document is attached: it binds Checked to the document header's
 * _Recc and decides whether the box can be edited. On each click, a chain of checks and
 * confirmations either keeps the user's new state or puts the box back as it was.
 */
namespace brinoria.docsven
{
    using System;
    using System.Runtime.CompilerServices;
    using brinoria.global;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.usuario;
    using System.Windows.Forms;

    public class chRecc : ewcheckbox, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// The document is dynamic, so its members (_Cabecera, _Numero, _MessageBox and the rest)
        /// are resolved at run time, and a missing member fails only when it is reached.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }

        public chRecc()
        {
            // The box is visible when WL_RECC converts to true or profiles are being edited; this
            // is checked only once, at construction.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC")) || EW_GLOBAL._EdicionPerfiles)
            {
                this.Visible = true;
            }
            else
            {
                this.Visible = false;
            }

            this.Text = "RECC";
            this.AutoSize = true;
            this.Click += chRecc_Click;
        }

        public void _Refresh()
        {
            if (_oDocumento != null)
            {
                // Clearing first lets _Refresh run again, because adding a second binding to
                // "Checked" would throw.
                DataBindings.Clear();
                DataBindings.Add("Checked", _oDocumento._Cabecera, "_Recc", true);
            }

            // With no document the short-circuit leaves the box disabled; otherwise it needs a
            // number, no read-only flag and an empty _Asi.
            Enabled = _oDocumento != null && !string.IsNullOrWhiteSpace(_oDocumento._Numero) && !_oDocumento._Solo_Lectura && string.IsNullOrWhiteSpace(_oDocumento._Asi);
        }

        public void chRecc_Click(object sender, EventArgs e)
        {
            if (_Documento == null)
                return;

            if (string.IsNullOrWhiteSpace(_Documento._Numero) || string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
            {
                _Documento._MessageBox("Para modificar el criterio de caja debe haber un documento cargado.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                Checked = false;
                return;
            }

            // Click fires after the checkbox has toggled, so Checked already holds the state the
            // user asked for.
            bool _bMarcado = Checked;

            //Si la divisa no es la de la empresa
            if (_bMarcado && _Documento._Multidivisa)
            {
                Checked = false; //vuelvo a dejarlo como estaba.
                _Documento._MessageBox("El criterio de caja no se puede modificar ya que el documento tiene una divisa diferente a la de la empresa.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return;
            }

            if (Usuario._This._Opcesp("0085"))//SI NO TIENE PERMISO PARA MODIFICARLO
            {
                // Restores the state from before the click, whichever way it was toggled.
                Checked = !_bMarcado;
                _Documento._MessageBox("No tiene permisos para modificar el estado del criterio de caja.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return;
            }

            if (_bMarcado)
            {
                int idPais = _Documento._Cabecera._oCliente._Campo("comunitari");
                // Only values 2 and 3 ask for confirmation; for any other value marking goes
                // ahead.
                if (idPais == 2 || idPais == 3)//si el cliente es comunitario o extracomunitario se avisa al pulsar
                {
                    if (_Documento._MessageBox("Este cliente es " + (idPais == 2 ? "comunitario" : "extracomunitario") + ".\n¿Está seguro de acoger esta operación al Régimen Especial de Criterio de Caja?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.No)
                    {
                        Checked = false;
                        return;
                    }
                }
            }

            // Applies when the header has an invoice reference and the document is not a sales
            // invoice; answering No puts the previous state back, Yes keeps the new one.
            if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura) && _Documento._TipoDocumento != eTipoDocumento.FacturaVenta)
            {
                bool _EsFactura = !string.IsNullOrWhiteSpace(_Documento._Asi);

                if (_Documento._MessageBox("El albarán de venta está facturado.\n¿Desea cambiar el estado del albarán de venta en cuanto al criterio de caja? .\nRecuerde que si cambia el estado del criterio de caja se cambiará a todos los albaranes que forman la factura" + (_EsFactura ? " y deberá repetir la factura." : "."), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.No)
                {
                    Checked = !_bMarcado;
                }
            }
        }
    }
}
