/*
 * Dialog that collects free text. Aceptar copies the text box into message and disposes the form,
 * so callers read message afterwards; it stays empty unless Aceptar was clicked.
 */
using brinoria.formul.Forms;
using System;
using System.Windows.Forms;

namespace brinoria.usuario.Forms
{
    public partial class frmInput : FormDialog
    {
        public string message = "";
        public frmInput()
        {
            InitializeComponent();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {

            message = ewtbRespuesta.Text;
            Dispose();
        }

    }
}
