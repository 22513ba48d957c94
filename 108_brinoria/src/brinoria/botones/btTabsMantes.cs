using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;


namespace brinoria.botones
{
    /// <summary>
    /// Botón mantenimiento
    /// </summary>
    public class btTabsMantes : ewbutton
    {
        /// <summary>
        /// Constructor del botón para entrar al modo mantenimiento de un documento.
        /// </summary>
        public btTabsMantes()
        {
            // No Text or DialogResult is set, so the button shows only the image and a click does
            // not close the form.
            Image = brinoria.images.Properties.Resources.general_32x32_1;
            _PropiedadesDeEstilos = new btDocsEstilosBase(this, "", "brinoria.objetos.ewbutton");
            _PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btTabsMantes");
        }
    }
}
