using brinoria.ewbase;
using brinoria.objetos.UserControls;

namespace brinoria.interficies
{
    /// <summary>
    /// Extension that draws and runs a button over the document line grid.
    /// </summary>
    public interface IBotonExtension
    {
        /// <summary>Método que inicializa la extensiòn (comprueba si puede usarse, obtiene configuraciones, recupera datos del documento...)</summary>
        /// <param name="toDocumento">Documento de EW.Gestión</param>
        /// <param name="toLinea">Línea del documento</param>
        /// <param name="toGrid">Grid en el que se encuentra</param>
        void Configurar(object toDocumento, IDocumentoLineaExtensiones toLinea, Mantegrid toGrid);
        /// <summary>Método que ejecuta la acción que debe realizar el botón</summary>
        /// <param name="toUnidades">Campo del Grid en el que está la extensión</param>
        void EjecutarAsignacion(ewCampo toUnidades, bool tlAutomatico);
        /// <summary>Método que dibuja el botón encima del DataGridView</summary>
        void Pintar();
    }
}
