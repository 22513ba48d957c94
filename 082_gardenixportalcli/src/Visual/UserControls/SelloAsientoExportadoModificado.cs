using brinoria.interficies;
using brinoria.objetos.UserControls;

using gardenix.portalcli.Properties;

namespace gardenix.portalcli.Visual.UserControls
{
    /// <summary>
    /// Responde a un sello ponerlo en los asientos exportados modificados.
    /// </summary>
    public class SelloAsientoExportadoModificado : ewSello, IObjetoDocumento
    {
        private object _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        /// <summary>
        /// Starts hidden at 200x200 with a custom image. Visible must be set for the stamp to
        /// appear.
        /// </summary>
        public SelloAsientoExportadoModificado()
        {
            ConstructorPrivado();
        }

        /// <summary>
        /// The document is stored after the shared setup, which does not depend on it.
        /// </summary>
        public SelloAsientoExportadoModificado(object toDocumento)
        {
            ConstructorPrivado();
            _oDocumento = toDocumento;
        }

        /// <summary>
        /// En este constructor será el momento en que se añadan al control las variables que sena comunes a todos el tipo de sellos.
        /// </summary>
        private void ConstructorPrivado()
        {
            // The stamp for exported journal entries that were then modified.
            Name = "SelloAsientoExportadoModificado";
            Size = new System.Drawing.Size(200, 200);
            _TipoSello = ewSello.enumTipoSellos.Imagen;
            _Imagen = Resources.sello_exportado_modificado;
            Visible = false;
        }
    }
}
