/*
 * Button captioned "Reposiciones" whose click opens the form keyed "L_REPOSI" through
 * NETVFP._Abrir_Formulario_VFP.
 */
using brinoria.objetos;
using brinoria.netvfp;
using System;

namespace brinoria.tpv
{
    public class btLis_Reposi : ewbutton
    {
        public btLis_Reposi()
        {
            this.Text = "Reposiciones";
            this.Click += new EventHandler(btLis_Reposi_Click);
        }

        public void btLis_Reposi_Click(object sender, EventArgs e)
        {
            NETVFP._Abrir_Formulario_VFP("L_REPOSI");
        }
    }
}
