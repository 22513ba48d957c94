/*
 * Button captioned "Listado de facturas simplificadas" whose click opens the form keyed
 * "CREDIT_TPV" through NETVFP._Abrir_Formulario_VFP.
 */
using brinoria.objetos;
using brinoria.netvfp;
using System;

namespace brinoria.tpv
{
    public class btLis_Credito : ewbutton
    {
        public btLis_Credito()
        {
            this.Text = "Listado de facturas simplificadas";
            this.Click += new EventHandler(btLis_Credito_Click);
        }

        public void btLis_Credito_Click(object sender, EventArgs e)
        {
            NETVFP._Abrir_Formulario_VFP("CREDIT_TPV");
        }
    }
}
