/*
 * A button that opens the standard accounts screen, choosing between two implementations from the
 * code __Abrir_Formulario_En returns for this control. Codes 0 and 1 call
 * NETVFP._Abrir_Formulario_VFP with CODCOM, owned by the form holding the button. Code 2 loads and
 * shows a new CuentasEstandar. Any other code opens nothing. _Click_Before can cancel, and
 * _Click_After runs only after an accepted click.
 */
using System;
using System.Windows.Forms;

namespace brinoria.botones
{
    /// <summary>
    /// Botón de cuentas contables estándares
    /// </summary>
    public class btCuentasContables : brinoria.objetos.ewbutton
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

        /// <summary>
        /// Raised with no arguments after the switch, including when the code matched no case and
        /// nothing opened.
        /// </summary>
        public delegate void _Click_After_Handler();

        public event _Click_After_Handler _Click_After;

        #endregion EVENTOS

        public btCuentasContables()
        {

            this.Text = "Cuentas contables estándar";
            this.Click += new System.EventHandler(this.btCuentasContables_Click);

        }



        public void btCuentasContables_Click(object sender, System.EventArgs e)
        {

            //Variables
            bool tlOk = true;
            string tcMensaje = string.Empty;

            //Before Event
            if (_Click_Before != null)
                _Click_Before(ref tlOk);

            if (tlOk)
            {

                // Named tcVisor but holds an int code. Only 0, 1 and 2 lead to a screen below.
                int tcVisor = brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this);

                switch (tcVisor)
                {
                    case 0:
                    case 1:
                        brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("CODCOM", null, this.FindForm());
                        break;
                    case 2:
                        // A fresh instance on each click, with _Load called before _Show.
                        var CtaContables = new brinoria.empresa.CuentasEstandar();
                        CtaContables._Load();
                        CtaContables._Show();
                        break;
                }

                //After Event
                if (_Click_After != null)
                    _Click_After();
            }

        }

    }

}
