/*
 * Toolbar button for quick ticket payment collection. On click it raises _Click_Before so
 * subscribers can veto the action through a by-reference flag. If the flag stays true, it opens
 * the collection screen in the way chosen by the value returned from __Abrir_Formulario_En.
 * Finally it raises _Click_After with the final flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.netvfp;
using brinoria.functions;
using brinoria.db;
using brinoria.tpv.Forms;

namespace brinoria.botones
{
    public class btCobRapTick : brinoria.objetos.ewbutton
    {
        /// <summary>
        /// Subscribers get the flag by reference and can set it to false to stop the screen from
        /// opening.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        //-------------------------------------------------------------------
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        //---------------------------------------------------------------------------- 
        public btCobRapTick()
        {
            this.Text = "Cobro rápido tickets";
            this.Image = global::brinoria.images.Properties.Resources.multiples_formas_cobro_32x32;
            this.Click += new System.EventHandler(this.btCobRapTick_Click);
        }

        //---------------------------------------------------------------------------- 
        public void btCobRapTick_Click(object sender, System.EventArgs e)
        {
            Boolean tlOk = true;

            if (this._Click_Before != null)
            {
                // With several subscribers, all of them share the same variable, so the value left
                // by the last one to write it decides.
                this._Click_Before(ref tlOk);
            }
            //--
            if (tlOk == true)
            {
                int lnAbrirEn = this.__Abrir_Formulario_En();

                // 0 and 1 both open "COBTICK" through NETVFP with no parameters and the button's
                // form as owner, 2 shows frmCobroRapidoTickets as a modal dialog, and any other
                // value opens nothing while tlOk stays true.
                switch (lnAbrirEn)
                {
                    case 0:
                    case 1:
                        {
                            object[] laPrm = new object[0];
                            NETVFP._Abrir_Formulario_VFP("COBTICK", laPrm, this.FindForm());

                            break;
                        }


                    case 2:
                        new frmCobroRapidoTickets()._ShowDialog();
                        break;
                }
            }

            //--
            if (_Click_After != null)
            {
                // Raised even when a subscriber vetoed the click, so handlers must check tlOk.
                _Click_After(tlOk);
            }
            
        }
    }
}
