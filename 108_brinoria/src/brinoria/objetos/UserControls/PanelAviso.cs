using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.functions;

namespace brinoria.objetos.UserControls
{
    public partial class PanelAviso : UserControl
    {
        /// <summary>
        /// Panel with a warning icon and a message text.
        /// </summary>
        public PanelAviso()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            // Si no estamos en designmode
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                // Muestra la imagen de aviso
                pictureBoxAviso.Image = brinoria.images.Properties.Resources.warning_black_on_solid_white_90x90;

                // Si es visualización en web muestra el mensaje como texto
                string cMensajeWeb = string.Empty;
                // The label text is replaced only when _MensajeWebView returns false; otherwise
                // the design-time text stays.
                if (!FUNCTIONS._MensajeWebView(ref cMensajeWeb))
                {
                    labelAviso.Text = cMensajeWeb;
                }
            }
        }

        /// <summary>
        /// Libera los recursos utilizados por el control.
        /// </summary>
        /// <param name="disposing">True si se deben liberar los recursos administrados</param>
        protected override void Dispose(bool disposing)
        {
            // Si estamos llamando al método Dispose
            if (disposing && (components != null))
            {
                // Desechamos los componentes.
                components.Dispose();
            }
            // Llamada al método Dispose que sobreescribimos
            base.Dispose(disposing);
        }
    }
}
