using System;
using brinoria.objetos;

namespace brinoria.docsven
{
    /// <summary>
    /// Botón de pedidos
    /// </summary>
    public class btPedidosInternos : ewbutton
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public btPedidosInternos() : base()
        {
            // The handler is attached once per instance here. Attaching it again elsewhere would
            // open two windows on each click.
            this.Click += new EventHandler(this.btPedidosInternos_Click);
            this.Text = "Solicitud de material";
        }

        /// <summary>
        /// Evento click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btPedidosInternos_Click(object sender, System.EventArgs e)
        {
            // A new DocPedInt is created on every click, so repeated clicks open separate
            // instances rather than reusing one.
            DocPedInt _DocPedInt = new DocPedInt();
            _DocPedInt._Show();
        }
    }
}
