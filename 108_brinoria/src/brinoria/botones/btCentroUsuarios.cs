/*
 * A button that opens the users screen through a Usuario object it owns. A click first raises
 * _Click_Before with a flag that starts true, so any subscriber can cancel by setting it false.
 * Only when not cancelled does it call _Show_Usuarios and then raise _Click_After.
 */
using System;
using System.Windows.Forms;

namespace brinoria.botones
{
    public class btCentroUsuarios : objetos.ewbutton
    {
        /// <summary>
        /// Created once per button and reused on every click.
        /// </summary>
        private usuario.Usuario _oUsuarioActual = new usuario.Usuario();

        public new delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler();
        public event _Click_After_Handler _Click_After;

        public btCentroUsuarios()
        {
            Image = images.Properties.Resources.user_control;
            Text = "Centro de usuarios";
            Click += new EventHandler(btCentroUsuarios_Click);
        }
	    
        private void btCentroUsuarios_Click(object sender, EventArgs e)
        {
            bool tbOk = true;

            if (_Click_Before != null)
            {
                _Click_Before(ref tbOk);
            }

            if (tbOk)
            {
                // A failure with a blank or whitespace _Error_Message shows no box.
                if (!_oUsuarioActual._Show_Usuarios())
                {
                    if (!string.IsNullOrWhiteSpace(_oUsuarioActual._Error_Message))
                    {
                        functions.FUNCTIONS._MessageBox(_oUsuarioActual._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true, "");
                    }
                }

                // Raised whether _Show_Usuarios succeeded or failed, but never after a cancel.
                if (_Click_After != null)
                {
                    _Click_After();
                }
            }

        }
    }
}
