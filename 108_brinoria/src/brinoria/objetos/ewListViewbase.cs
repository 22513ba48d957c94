/*
 * Gives a ListView the fore and back colours of an ewtextbox. The constructor reads them from a
 * temporary ewtextbox, or uses the ListView's own colours when that textbox's _AplicarEstilos is
 * off. It also records the ListView's default colours, and AplicarEstilos switches between the two
 * pairs.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace brinoria.objetos
{
    /// <summary>
    /// Proporciona un ListView que adopta los estilos visuales de los cuadros de texto.
    /// </summary>
    public class ewListViewbase : ListView
    {
        private Color _oForeColor;
        private Color _oBackColor;
        private Color _oewtxtboxForeColor;
        private Color _oewtxtboxBackColor;
        /// <summary>
        /// Starts true, so the constructor's call to AplicarEstilos applies the textbox colours.
        /// </summary>
        private bool _bAplicarEstilos = true;
        /// <summary>
        /// Indica si se aplican los estilos visuales al control.
        /// </summary>

        [
DefaultValue(true),
Category("Varios_Apariencia"),
Bindable(false),
Localizable(true),
Description("Indica si se aplicarán estilos visuales al control."),
DisplayName("Aplicar estilos")
        ]
        public bool _AplicarEstilos
        {
            get { return _bAplicarEstilos; }
            // The setter reapplies colours on every assignment, even when the value is unchanged.
            set { _bAplicarEstilos = value; AplicarEstilos(); }
        }

        public ewListViewbase()
        {
            using (ewtextbox _otx = new ewtextbox())
            {

                if (_otx._PropiedadesDeEstilos._AplicarEstilos == true)
                {
                    _oewtxtboxForeColor = _otx._PropiedadesDeEstilos._ColorFuente;
                    _oewtxtboxBackColor = _otx._PropiedadesDeEstilos._ColorFondo;
                }
                else
                {
                    // In this branch both colour pairs end up equal, so toggling _AplicarEstilos
                    // later changes nothing visible.
                    _oewtxtboxForeColor = this.ForeColor;
                    _oewtxtboxBackColor = this.BackColor;
                }
            }


            // Read before AplicarEstilos runs, so these hold the ListView's default colours.
            _oForeColor = this.ForeColor;
            _oBackColor = this.BackColor;

            AplicarEstilos();

        }

        private void AplicarEstilos()
        {
            if (_AplicarEstilos)
            {
                this.ForeColor = _oewtxtboxForeColor;
                this.BackColor = _oewtxtboxBackColor;
            }
            else
            {
                this.ForeColor = _oForeColor;
                this.BackColor = _oBackColor;
            }
        }
    }
}
