/*
 * Button captioned "Ventas por caja" whose click opens the form keyed "L_CAJAS" through
 * NETVFP._Abrir_Formulario_VFP.
 */
using brinoria.objetos;
using brinoria.netvfp;
using System;

namespace brinoria.tpv
{
    public class btLis_VenCajas : ewbutton
    {
        public btLis_VenCajas()
        {
            this.Text = "Ventas por caja";
            this.Click += new EventHandler(btLis_VenCajas_Click);
        }

        public void btLis_VenCajas_Click(object sender, EventArgs e)
        {
            NETVFP._Abrir_Formulario_VFP("L_CAJAS");
        }
    }
}
