/*
 * Button that opens the frmMensajes form modally on click; while EW_GLOBAL._EdicionPerfiles is
 * set, this click handler is not attached.
 */
using brinoria.@global;
using brinoria.objetos;

namespace brinoria.botones.Clases
{
    class btMensajes : ewbutton
    {
        public btMensajes()
            : base()
        {
            this.Text = "Configuración de mensajes para los informes de ventas";
            if (!EW_GLOBAL._EdicionPerfiles)
            {
                this.Click += new System.EventHandler(btMensajes_Click);
            }
        }
        public void btMensajes_Click(object sender, System.EventArgs e)
        {
            new brinoria.formul.Forms.frmMensajes()._ShowDialog();
        }
    }
}
