using System;
using brinoria.global;

namespace brinoria.tpv
{
    /// <summary>
    /// Evento que nos permite abrir el BackOffice del terminal.
    /// </summary>
    public class btBackOffice : objetos.ewbutton 
    {
       
        #region Constructor

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public btBackOffice()
        {
            this.Text = "BackOffice";
            this.Click += new EventHandler(BtBackOffice_Click);
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Evento que se ejecuta cuando hacemos click sobre el botón.
        /// </summary>
        private void BtBackOffice_Click(object sender, EventArgs e)
        {
            Clases.Terminal loTerminal = new Clases.Terminal();
            // A null result means there is no back office to open, and the click then does
            // nothing.
            brinoria.interficies.ICash loCash = loTerminal.Cash();

            if (loCash != null)
            {
                loCash._BackOffice();
            }
            // The terminal is disposed on both paths, whether or not a back office was opened.
            loTerminal.Dispose();
        }
        #endregion
    }
}
