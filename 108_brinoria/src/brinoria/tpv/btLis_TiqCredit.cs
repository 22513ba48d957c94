/*
 * Button captioned "Facturas simplificadas a crédito" whose click opens the form keyed "L_CREDIT"
 * through NETVFP._Abrir_Formulario_VFP.
 */
using brinoria.objetos;
using brinoria.netvfp;
using System;

namespace brinoria.tpv
{
    public class btLis_TiqCredit : ewbutton
    {
        public btLis_TiqCredit()
        {
            this.Text = "Facturas simplificadas a crédito";
            this.Click += new EventHandler(btLis_TiqCredit_Click);
        }

        public void btLis_TiqCredit_Click(object sender, EventArgs e)
        {
            NETVFP._Abrir_Formulario_VFP("L_CREDIT");
        }
    }
}
