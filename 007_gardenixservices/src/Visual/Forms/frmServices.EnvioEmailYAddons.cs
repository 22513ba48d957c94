/*
 * Handles part of the services document form. Changing the service type is guarded because it
 * would discard the values of the additional fields. Add-on controls are hosted as extra tabs.
 * Sending an email starts from a context menu. Both send actions check the minimal header and then
 * save the document before mailing. The customer email also asks for confirmation when the service
 * is not finished.
 */
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.interficies;
using gardenix.services.Negocio.Documentos;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : FormBaseDocumento
    {
        /// <summary>
        /// Runs before the service type code changes, and setting tlOk to false rejects the
        /// candidate value. The user is prompted only when a type is already set, the candidate
        /// differs, and the additional fields have values or pending changes.
        /// </summary>
        private void txtTiposerv__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref Boolean tlOk)
        {
            if (
                !string.IsNullOrEmpty(_Documento._TipoServicio) &&
                (tcValorCandidato != _Documento._TipoServicio) &&
                (_Documento._ListCamposAdicionales._HasChanges() || _Documento._ListCamposAdicionales._HasValues())
                )
            {
                // The default answer is No, so the additional fields are deleted only on an
                // explicit Yes.
                if (DialogResult.Yes == _MessageBox(string.Format("Si cambia el tipo de servicio se perderán los valores de la información adicional. ¿Está seguro de continuar?", Environment.NewLine), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
                {
                    _Documento._ListCamposAdicionales._Delete();
                }
                else tlOk = false;
            }
        }

        /// <summary>
        /// A control that does not implement ICustomObjectTab raises an exception instead of being
        /// silently ignored.
        /// </summary>
        public override void _AddonsAddCustomObject(Control toControl)
        {
            if (toControl is ICustomObjectTab)
            {
                System.Windows.Forms.TabPage oTabPage = new TabPage(((ICustomObjectTab)toControl).TabText);

                toControl.Location = new Point(0, 0);
                toControl.Dock = DockStyle.Fill;
                // The current tab count becomes the TabIndex, so each control takes the index of
                // the page that is about to be appended.
                toControl.TabIndex = ewTabPrincipal.TabPages.Count;

                oTabPage.Controls.Add(toControl);
                ewTabPrincipal.TabPages.Add(oTabPage);
            }
            else
                throw new Exception("Se intenta añadir un objeto que no cumple la interfaz IUserControlService");
        }

        private void ewbuttonEnviarMail_Click(object sender, EventArgs e)
        {
            Point oPoint = this.PointToScreen(ewbuttonEnviarMail.Location);
            // Adds the parent and grandparent offsets plus the button height so that the menu
            // opens just below the button.
            oPoint.Offset(ewbuttonEnviarMail.Parent.Parent.Left + ewbuttonEnviarMail.Parent.Left, ewbuttonEnviarMail.Parent.Parent.Top + ewbuttonEnviarMail.Parent.Top + ewbuttonEnviarMail.Height);

            ewcontextmenustripEnvioEmail.Show(oPoint);
        }

        private void enviarEmailAlClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!services._Cabecera_Minima(false))
            {
                FUNCTIONS._MessageBox("Es obligatorio informar el texto del problema para continuar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return;
            }

            // The email is sent only if the save succeeds, and a failed save shows no message
            // here.
            if (_Documento._Save())
            {
                // This prompt defaults to Yes, so only an explicit No cancels sending.
                if (!services._Acabado && _MessageBox("El servicio no está acabado. ¿Desea enviar el email de todas formas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No)
                    return;

                services._EnviarEmailCliente(true);
            }
        }

        private void enviarServicioAlTécnicoAvisoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!services._Cabecera_Minima(false))
            {
                FUNCTIONS._MessageBox("Es obligatorio informar el texto del problema para continuar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return;
            }

            if (_Documento._Save())
                services._EnviarEmailTecnicoAviso(true);
        }

    }
}
