// Written from its callers (the form's designer, which wires btObserva.Click): the observations
// button opens the document's observations, as the stock documents' forms do.
using System;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranProduccion
    {
        private void btObserva_Click(object sender, EventArgs e)
        {
            _Observaciones_Documento();
        }
    }
}
