/*
 * Button captioned "Abonos" whose click opens the form keyed "L_ABONOS" through
 * NETVFP._Abrir_Formulario_VFP.
 */
using brinoria.objetos;
using brinoria.netvfp;
using System;

namespace brinoria.tpv
{
    public class btLis_Abonos : ewbutton
    {
        public btLis_Abonos()
        {
            this.Text = "Abonos";
            this.Click += new EventHandler(btLis_Abonos_Click);
        }

        public void btLis_Abonos_Click(object sender, EventArgs e)
        {
            NETVFP._Abrir_Formulario_VFP("L_ABONOS");
        }
    }
}
