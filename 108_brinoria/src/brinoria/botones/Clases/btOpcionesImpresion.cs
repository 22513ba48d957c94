// Written from its callers (the invoicing and fee-invoicing processes): the button that opens the
// print options of the invoices a process prints. The process hands it the options object in
// _PrintFra; the dialog fills it in place. CargarOpcionesImpresion opens that dialog, as the
// processes do when printing is ticked and as the button does when clicked.
using brinoria.docsven;
using brinoria.objetos;
using System;
using System.Drawing;

namespace brinoria.botones.Clases
{
    public class btOpcionesImpresion : ewbutton
    {
        /// <summary>
        /// The print options that the dialog shows and fills.
        /// </summary>
        public ewDocPrintFraProcesos _PrintFra;

        /// <summary>
        /// Which set of options the dialog shows (invoices by default).
        /// </summary>
        public TipoOpcionesImpresion _TipoImpresion { get; set; } = TipoOpcionesImpresion.Factura;

        /// <summary>
        /// Evento que se produce antes del Click
        /// </summary>
        /// <param name="tlOk">Establecer a false para evitar la ejecucion del código estandar.
        /// Si es false el evento Click_After no se producirá</param>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        /// <summary>
        /// Evento que se produce justo despues del Click
        /// </summary>
        /// <param name="tlOk">Indica si el evento Click_Before se ha realizado de forma correcta</param>
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        public btOpcionesImpresion()
        {
            Text = "Opciones de impresión";
            Click += btOpcionesImpresion_Click;
            Height = 24;
            Width = 200;
            Font = new Font("Segoe UI", 9.5f);
            BackColor = SystemColors.Control;
            Enabled = true;
        }

        /// <summary>
        /// Opens the print options dialog on _PrintFra. Without options there is nothing to show.
        /// </summary>
        public void CargarOpcionesImpresion()
        {
            if (_PrintFra == null)
                return;

            using (frmOpcionesImpresion loForm = new frmOpcionesImpresion(_PrintFra) { _TipoImpresion = _TipoImpresion })
            {
                loForm._ShowDialog();
            }
        }

        public void btOpcionesImpresion_Click(object sender, EventArgs e)
        {
            var lOk = true;

            _Click_Before?.Invoke(ref lOk);

            if (!lOk)
                return;

            CargarOpcionesImpresion();

            _Click_After?.Invoke(lOk);
        }
    }
}
