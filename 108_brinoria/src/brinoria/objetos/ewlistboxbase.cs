/*
 * List box that takes its background and text colours from the style properties of a private text
 * box instance. It falls back to the system window colours when styling is off either here or on
 * that text box. Styles are applied at construction and again whenever _AplicarEstilos is set to
 * true, while setting it to false only stores the flag without recolouring.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class ewlistboxbase : ListBox
    {
        /// <summary>
        /// Aplicar o no los estilos definidos 
        /// </summary> 
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Indica si se aplicarán estilos visulaes al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _bAplicarEstilos; }
            set
            {
                _bAplicarEstilos = value;
                if (value == true)
                { _AplicarEstilo(); }
                return;
            }
        }
        /// <summary>
        /// Used only as a source of style properties.
        /// </summary>
        private ewtextbox _oewtextbox = new ewtextbox();
        private bool _bAplicarEstilos = true;
        public ewlistboxbase()
        {
            _AplicarEstilo();
        }
        public void _AplicarEstilo()
        {
            // Skipped entirely while a profile is loading or when not running as the executable,
            // so the colours keep their current values.
            if (FUNCIONESESTILOS._CargandoPerfil) { return; }
            if (!brinoria.global.EW_GLOBAL._EsEjecutable) { return; }
            if (_AplicarEstilos && _oewtextbox._PropiedadesDeEstilos._AplicarEstilos)
            {
                this.BackColor = _oewtextbox._PropiedadesDeEstilos._ColorFondo;
                this.ForeColor = _oewtextbox._PropiedadesDeEstilos._ColorFuente;
            }
            else
            {
                this.BackColor = System.Drawing.SystemColors.Window;
                this.ForeColor = System.Drawing.SystemColors.WindowText;
            }
            return;
        }
    }
}
