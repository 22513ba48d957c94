/*
 * Button captioned "Cierre de turno" whose click opens the "C_TURNO" form through the NETVFP
 * overload taking a second argument, passed here as null.
 */
using System;
using brinoria.objetos;
using brinoria.netvfp;

namespace brinoria.tpv
{
    public class btTPV_CierreTurno : ewbutton
    {
        public btTPV_CierreTurno()
        {
            this.Text = "Cierre de turno";
            this.Click += new EventHandler(btTPV_CierreTurno_Click);
        }

        public void btTPV_CierreTurno_Click(object sender, EventArgs e)
        {
            NETVFP._Abrir_Formulario_VFP("C_TURNO", null);
        }
    }
}
