/*
 * Button captioned "Consolidación de arqueos" that asks ExtensionesFUNCTIONS.__Abrir_Formulario_En
 * which kind of form to use, then opens either a pre-filled ArqueoTpvConsolidacion or the
 * "ARQUEO_TPV" form through NETVFP.
 */
using brinoria.functions;
using brinoria.@global;
using brinoria.netvfp;
using brinoria.objetos;
using System;

namespace brinoria.tpv
{
    public class btTPV_ConsolidaArqueos : ewbutton
    {
        private const int _FormNet = 2;

        public btTPV_ConsolidaArqueos()
        {
            this.Text = "Consolidación de arqueos";
            this.Image = images.Properties.Resources.cash_count_union;
            this.Click += new EventHandler(btTPV_ConsolidaArqueos_Click);
        }

        public void btTPV_ConsolidaArqueos_Click(object sender, EventArgs e)
        {
            // Only a result equal to _FormNet (2) takes the ArqueoTpvConsolidacion path; any other
            // value opens the NETVFP form.
            if (ExtensionesFUNCTIONS.__Abrir_Formulario_En(this) == _FormNet)
            {
                // Both ends of the till range read the same global variable wc_cajatpv and both
                // dates are today, so the form starts scoped to one till on one day, e.g. till 3
                // from today to today.
                ArqueoTpvConsolidacion fa = new ArqueoTpvConsolidacion()
                {
                    _CajaDesde = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")),
                    _CajaHasta = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")),
                    _FechaDesde = DateTime.Today,
                    _FechaHasta = DateTime.Today
                };
                fa._Show();
            }
            else
            {
                NETVFP._Abrir_Formulario_VFP("ARQUEO_TPV");
            }
        }
    }
}
