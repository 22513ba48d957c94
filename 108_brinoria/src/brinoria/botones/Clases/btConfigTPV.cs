using System;
using System.Windows.Forms;

using brinoria.objetos;


using brinoria.interficies;
using brinoria.@global;

using brinoria.empresa;


namespace brinoria.botones.Clases
{
    /// <summary>Botón de configuración del TPV</summary>
    class btConfigTPV : ewbutton
    {

        #region eventos

        #region _Papeleo

        /// <summary>Evento de entrada al botón</summary>
        /// <param name="tlOk">propiedad bool</param>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        /// <summary>Evento de entrada al botón</summary>
        public event _Click_Before_Handler _Click_Before;

        /// <summary>Evento de salida del botón</summary>
        /// <param name="tlOk">propiedad bool</param>
        public delegate void _Click_After_Handler(bool tlOk);
        /// <summary>Evento de salida del botón</summary>
        public event _Click_After_Handler _Click_After;

        #endregion

        #endregion

        #region métodos
        /// <summary>Constructor</summary>
        public btConfigTPV()
        {
            Text = "Configuración del TPV";
            Click += new System.EventHandler(this.btConfigTPV_Click);                
        }

        /// <summary>Evento click: apertura de la configuración del TPV</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btConfigTPV_Click(object sender, System.EventArgs e)
        {
            // The click proceeds by default. A _Click_Before subscriber can set the flag to false
            // to cancel the opening of the settings.
            bool lb_Click_OK = true;
            if (_Click_Before != null)
            {
                _Click_Before(ref lb_Click_OK);
            }
            if (lb_Click_OK == true)
            {
                EW_GLOBAL._Empresa?._ShowConfig();

                // _Click_After is raised only when the click was not cancelled, and it always
                // receives true.
                if (_Click_After != null)
                {
                    _Click_After(lb_Click_OK);
                }
            }
        }
        #endregion
    }
}
