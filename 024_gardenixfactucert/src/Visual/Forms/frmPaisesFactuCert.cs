using brinoria.cliente.Forms;
using brinoria.interficies;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// En esta clase podemos sobrecargar todos o algunos de los métodos de la clase
    /// de la dll a la que estamos pasando las llamadas de su nombre
    /// </summary>
    public class frmPaisesFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// Cached typed reference to the hosted countries form, set in _Init.
        /// </summary>
        private frmPaises _oFormMiClase;

        public frmPaisesFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {
        }

        /// <summary>
        /// The cast throws if the hosted form is not a frmPaises.
        /// </summary>
        public override void _Init()
        {
            _oFormMiClase = (frmPaises)_oForm;
        }
    }
}
