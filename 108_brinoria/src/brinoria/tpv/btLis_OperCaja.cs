/*
 * Button captioned "Operaciones de caja" whose click opens the form keyed "L_OPCAJA" through
 * NETVFP._Abrir_Formulario_VFP.
 */
using brinoria.objetos;
using brinoria.netvfp;
using System;

namespace brinoria.tpv
{
    public class btLis_OperCaja : ewbutton
    {
        public btLis_OperCaja()
        {
            this.Text = "Operaciones de caja";
            this.Click += new EventHandler(btLis_OperCaja_Click);
        }

        public void btLis_OperCaja_Click(object sender, EventArgs e)
        {
            NETVFP._Abrir_Formulario_VFP("L_OPCAJA");
        }
    }
}
