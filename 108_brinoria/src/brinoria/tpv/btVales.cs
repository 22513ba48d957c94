using System;
using brinoria.botones;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.tpv
{
    /// <summary>
    /// Evento que nos permite abrir la gestión de vales.
    /// </summary>
    public class btVales : ewbutton
    {
        #region Variables globales.

        private brinoria.docventatpv.obveVanTPV _oDocumento = null;
        public brinoria.docventatpv.obveVanTPV _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        private tpv.Vales loVale = new Vales();
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public btVales()
        {
            this.Text = "Gestión de vales";
            this.Image = brinoria.images.Properties.Resources.paybill;
            this.Click += new EventHandler(btVales_Click);
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Evento que se ejecuta cuando hacemos click sobre el botón.
        /// </summary>
        public void btVales_Click(object sender, EventArgs e)
        {
                // Vouchers open through the generic maintenance launcher under the GESVALES key,
                // not a screen of this assembly; the launcher button exists only to be triggered.
                btMante loMante = new btMante() { _NombreManteNet = "GESVALES" };
                // PerformClick runs the launcher's own click logic without the button ever being
                // placed on a form.
                loMante.PerformClick();
        }
        #endregion
    }
}
