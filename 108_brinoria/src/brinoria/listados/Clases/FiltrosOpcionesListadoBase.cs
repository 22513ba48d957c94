using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Clase Base o template para la definición de Filtros y Opciones en el recuperador de un listado
    /// </summary>
    public abstract class FiltrosOpcionesListadoBase : FiltrosOpcionesBase, IFiltrosOpcionesListados
    {
        private IListados _oListado;
        /// <summary>
        /// Propiedad que almacena el listado al que pertence el recuperador de filtros/opciones
        /// </summary>
        public IListados _Listado { get => _oListado; set => _oListado = value; }

        /// <summary>
        /// Activar proceso de limpiado de Memoria
        /// </summary>
        public override void Dispose()
        {
            // Disposing the filters also disposes the owned listado, so it must not be used
            // afterwards.
            base.Dispose();
            _oListado?.Dispose();
            _oListado = null;
        }
    }
}
