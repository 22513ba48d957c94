using brinoria.interficies;
using brinoria.objetos.UserControls;

using gardenix.portalcli.Properties;

namespace gardenix.portalcli.Visual.UserControls
{
    /// <summary>
    /// Stamp with the sello_exportado image, hidden until Visible is set.
    /// </summary>
    public class SelloAsientoExportado : ewSello, IObjetoDocumento
    {
        private object _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public SelloAsientoExportado()
        {
            ConstructorPrivado();
        }

        /// <summary>
        /// The document is stored after the shared setup, which does not depend on it.
        /// </summary>
        public SelloAsientoExportado(object toDocumento)
        {
            ConstructorPrivado();
            _oDocumento = toDocumento;
        }

        /// <summary>
        /// En este constructor será el momento en que se añadan al control las variables que sena comunes a todos el tipo de sellos.
        /// </summary>
        private void ConstructorPrivado()
        {
            // The Name is fixed for every instance of this stamp.
            Name = "SelloContabilizadaExportada";
            Size = new System.Drawing.Size(200, 200);
            _TipoSello = ewSello.enumTipoSellos.Imagen;
            _Imagen = Resources.sello_exportado;
            Visible = false;
        }
    }
}
