using brinoria.interficies;
using brinoria.objetos.UserControls;

using gardenix.portalcli.Properties;

namespace gardenix.portalcli.Visual.UserControls
{
    /// <summary>
    /// Stamp with the sello_ContabilizadaModificada image, hidden until Visible is set.
    /// </summary>
    public class SelloContabilizadaModificada : ewSello, IObjetoDocumento
    {
        private object _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public SelloContabilizadaModificada()
        {
            ConstructorPrivado();
        }

        /// <summary>
        /// The document is stored after the shared setup, which does not depend on it.
        /// </summary>
        public SelloContabilizadaModificada(object toDocumento)
        {
            ConstructorPrivado();
            _oDocumento = toDocumento;
        }

        /// <summary>
        /// En este constructor será el momento en que se añadan al control las variables que sena comunes a todos el tipo de sellos.
        /// </summary>
        private void ConstructorPrivado()
        {
            // The Name is fixed for every instance, and the size is 200x200.
            Name = "SelloContabilizadaModificada";
            Size = new System.Drawing.Size(200, 200);
            _TipoSello = ewSello.enumTipoSellos.Imagen;
            _Imagen = Resources.sello_ContabilizadaModificada;
            Visible = false;
        }
    }
}
