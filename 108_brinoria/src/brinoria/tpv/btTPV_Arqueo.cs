/*
 * Button captioned "Arqueo de caja" that asks ExtensionesFUNCTIONS.__Abrir_Formulario_En which
 * kind of form to use, then opens either ArqueoTpv or the "ARQUEO" form through NETVFP.
 */
using brinoria.functions;
using brinoria.objetos;
using brinoria.netvfp;
using System;

namespace brinoria.tpv
{
    public class btTPV_Arqueo : ewbutton
    {
        private const int _FormNet = 2;

        public btTPV_Arqueo()
        {
            this.Image = images.Properties.Resources.cash_count;
            this.Text = "Arqueo de caja";
            this.Click += new EventHandler(btTPV_Arqueo_Click);
        }

        public void btTPV_Arqueo_Click(object sender, EventArgs e)
        {
            // Only a result equal to _FormNet (2) shows ArqueoTpv; every other value, including
            // negatives, falls through to the NETVFP form.
            if (ExtensionesFUNCTIONS.__Abrir_Formulario_En(this) == _FormNet)
            {
                ArqueoTpv frm = new ArqueoTpv();
                frm._Show();
            }
            else
            {
                NETVFP._Abrir_Formulario_VFP("ARQUEO");
            }
        }
    }
}
