using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Clase Base o template para la definición de Filtros y Opciones en el recuperador de un proceso
    /// </summary>
    public abstract class FiltrosOpcionesProcesoBase : FiltrosOpcionesBase, IFiltrosOpcionesProcesos
    {
        private IProcesos _oListado;
        /// <summary>
        /// Propiedad que almacena el proceso al que pertence el recuperador de filtros/opciones
        /// </summary>
        public IProcesos _Listado { get => _oListado; set => _oListado = value; }

        /// <summary>
        /// Activar proceso de limpiado de Memoria
        /// </summary>
        public override void Dispose()
        {
            // Disposing the filters also disposes the owned process, so it must not be used
            // afterwards.
            base.Dispose();
            _oListado?.Dispose();
            _oListado = null;
        }
    }
}
