/*
 * Button captioned "Ventas diarias" whose click opens the form keyed "L_CAJVEN" through
 * NETVFP._Abrir_Formulario_VFP.
 */
using brinoria.objetos;
using brinoria.netvfp;
using System;

namespace brinoria.tpv
{
    public class btLis_VenDiarCajas : ewbutton
    {
        public btLis_VenDiarCajas()
        {
            this.Text = "Ventas diarias";
            this.Click += new EventHandler(btLis_VenDiarCajas_Click);
        }

        public void btLis_VenDiarCajas_Click(object sender, EventArgs e)
        {
            NETVFP._Abrir_Formulario_VFP("L_CAJVEN");
        }
    }
}
