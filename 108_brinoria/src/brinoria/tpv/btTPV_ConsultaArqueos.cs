/*
 * Button captioned "Consulta de arqueos" that lets ExtensionesFUNCTIONS.__Abrir_Formulario_En
 * choose how the "C_ARQUEO" listing opens: through NETVFP, or as a modal FormListado built with
 * that same key.
 */
using brinoria.functions;
using brinoria.formul.Forms;  // FormListado
using brinoria.netvfp;
using brinoria.objetos;
using System;

namespace brinoria.tpv
{
    public class btTPV_ConsultaArqueos : ewbutton
    {
        private const int _FormNet = 2;

        public btTPV_ConsultaArqueos()
        {
            this.Text = "Consulta de arqueos";
            this.Image = images.Properties.Resources.cash_count_search;
            this.Click += new EventHandler(btTPV_ConsultaArqueos_Click);
        }

        public void btTPV_ConsultaArqueos_Click(object sender, EventArgs e)
        {
            int tipo = ExtensionesFUNCTIONS.__Abrir_Formulario_En(this);
            // Results 0 and 1 open the NETVFP form and 2 opens FormListado; any other result, such
            // as -1 or 3, matches neither branch and the click does nothing.
            if (tipo >= 0 && tipo < _FormNet)
            {
                NETVFP._Abrir_Formulario_VFP("C_ARQUEO");
            }
            else if (tipo == _FormNet)
            {
                FormListado fa = new FormListado("C_ARQUEO");
                fa._ShowDialog();
            }
        }
    }
}
