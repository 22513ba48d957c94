/*
 * Button captioned "Retiros" whose click opens the form keyed "L_RETIROS" through
 * NETVFP._Abrir_Formulario_VFP.
 */
using brinoria.objetos;
using brinoria.netvfp;
using System;

namespace brinoria.tpv
{
    public class btLis_Retiros : ewbutton
    {
        public btLis_Retiros()
        {
            this.Text = "Retiros";
            this.Click += new EventHandler(btLis_Retiros_Click);
        }

        public void btLis_Retiros_Click(object sender, EventArgs e)
        {
            NETVFP._Abrir_Formulario_VFP("L_RETIROS");
        }
    }
}
