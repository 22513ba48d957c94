using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones
{
    /// <summary>
    /// Button that opens the comparative charts form as a modal dialog.
    /// </summary>
    public class btGraficasComparativas : brinoria.objetos.ewbutton
    {
        public btGraficasComparativas()
        {

            this.Text = "Gráficas";
            this.Image = brinoria.images.Properties.Resources.mant_graph;
            this.Click += new System.EventHandler(btGraficasComparativas_Click);

        }



        //Eventos
        /// <summary>
        /// Delegate que define los parametros del evento _Click_Before
        /// </summary>
        /// <param name="tlOk">Bool VarReferencia</param>
        public delegate void _Click_Before_Handler(ref bool tlOk);

        /// <summary>
        /// Evento que salta antes de ejecutar el _Click
        /// </summary>
        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler(bool tlOk);

        public event _Click_After_Handler _Click_After;

        private void btGraficasComparativas_Click(object sender, System.EventArgs e)
        {

            //Variables
            bool tlOk = true;

            //Before Event
            if (_Click_Before != null)
                _Click_Before(ref tlOk);

            // A false tlOk from _Click_Before skips both the dialog and _Click_After, so
            // _Click_After always receives true.
            if (tlOk)
            {
                var MtGraficas = new brinoria.formul.Forms.frmGraficasComparativas();
                // Modal, so _Click_After runs only once the dialog has been closed.
                MtGraficas._ShowDialog();


                //After Event
                if (_Click_After != null)
                    _Click_After(tlOk);
            }


        }

    }

}
