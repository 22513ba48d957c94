/*
 * Button captioned "Ventas por operario" whose click opens the form keyed "VENTASOPER" through
 * NETVFP._Abrir_Formulario_VFP.
 */
using brinoria.objetos;
using brinoria.netvfp;
using System;

namespace brinoria.tpv
{
    public class btLis_VenOper : ewbutton
    {
        public btLis_VenOper()
        {
            this.Text = "Ventas por operario";
            this.Click += new EventHandler(btLis_VenOper_Click);
        }

        public void btLis_VenOper_Click(object sender, EventArgs e)
        {
            NETVFP._Abrir_Formulario_VFP("VENTASOPER");
        }
    }
}
