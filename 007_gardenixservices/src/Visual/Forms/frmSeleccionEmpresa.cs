using brinoria.enumerations;
using brinoria.formul.Forms;
using brinoria.functions;
using System;
using System.Windows.Forms;

namespace gardenix.services.Visual.Forms
{
    /// <summary>
    /// Esta pantalla se utilizara para obtener la empresa destino de una actualizacion de la aplicación de servicios.
    /// </summary>
    public partial class frmSeleccionEmpresa : FormDialog
    {
        /// <summary>
        /// Always true in the code shown, so __ShowDialog always displays the dialog.
        /// </summary>
        private bool show = true;

        /// <summary>
        /// Inicializa los componentes de la pantalla de forma automatica.
        /// </summary>
        public frmSeleccionEmpresa()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Evento que se lanza al pulsar el boton Aceptar.
        /// </summary>
        /// <param name="sender">String con el nombre del evento que se lanza al pulsar sobre el boton Aceptar</param>
        /// <param name="e">Elementos del evento que se lanza cuando se pulsa sobre el botón Aceptar</param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (this.txtEmpresa1._GetComboBox().SelectedValue == null || string.IsNullOrWhiteSpace(this.txtEmpresa1._GetComboBox().SelectedValue.ToString()))
            {
                this._ControlError(this.txtEmpresa1, "Tiene que seleccionar alguna empresa", ErrorIconAlignment.MiddleLeft);
                // Resetting DialogResult to None keeps the dialog open so the user can correct the
                // choice. __ShowDialog only reads the selection when the result is OK.
                this.DialogResult = DialogResult.None;
                return;
            }
            // The target company must differ from the working company "wc_empresa". Only the
            // global value is trimmed before comparing.
            if (this.txtEmpresa1._GetComboBox().SelectedValue.ToString() == brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim())
            {
                this._ControlError(this.txtEmpresa1, "La empresa a traspasar tiene que ser distinta a la de trabajo", ErrorIconAlignment.MiddleLeft);
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        /// <summary>
        /// Método que se lanza para poner visible la pantalla.
        /// </summary>
        /// <param name="codigoEmpresa">String que se utilizara para devolver el codigo de la empresa seleccionada.</param>
        /// <returns>DialogResult con el boton pulsado para cerrar la pantalla.</returns>
        public DialogResult __ShowDialog(ref string codigoEmpresa)
        {
            DialogResult _respuesta = DialogResult.None;

            if (this.show)
            {
                _respuesta = this.ShowDialog();
                if (_respuesta == DialogResult.OK)
                {
                    // The caller's string is written only on OK. On any other result it keeps the
                    // value it had.
                    codigoEmpresa = this.txtEmpresa1._GetComboBox().SelectedValue.ToString();
                }
            }

            return _respuesta;
        }
    }
}
