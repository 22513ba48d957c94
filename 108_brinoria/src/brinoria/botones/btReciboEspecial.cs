using System;
using System.Windows.Forms;

namespace brinoria.botones
{
    /// <summary>
    /// Button that opens the special receipts form.
    /// </summary>
    public class btReciboEspecial : brinoria.objetos.ewbutton
    {


        #region EVENTOS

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

        #endregion EVENTOS

        public btReciboEspecial():base()
        {

            this.Text = "Recibos especiales";
            this.Click += new System.EventHandler(btReciboEspecial_Click);

        }

        public void btReciboEspecial_Click(object sender, System.EventArgs e)
        {


            //Variables
            bool tlOk = true;

            //Before Event
            if (_Click_Before != null)
                _Click_Before(ref tlOk);

            // A false tlOk from _Click_Before skips both the form and _Click_After, so
            // _Click_After always receives true.
            if (tlOk)
            {
                //Abrimos formulario reciboe especial
                var loTmpreciboEspecial = new brinoria.cliente.ReciboEspecial();
                // The form is shown and the method continues, so _Click_After runs while it is
                // still open.
                loTmpreciboEspecial._Show();


                //After Event
                if (_Click_After != null)
                    _Click_After(tlOk);
            }

        }

    }

}
