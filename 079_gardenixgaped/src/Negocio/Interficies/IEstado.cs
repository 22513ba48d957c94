using gardenix.gaped.Negocio.Clases;

namespace gardenix.gaped.Negocio.Interficies
{
    /// <summary>
    /// A sales line state; each transition returns a result rather than throwing.
    /// </summary>
    public interface IEstado : System.IEquatable<IEstado>
    {
        /// <summary>
        /// Código del estado
        /// </summary>
        string Codigo { get; }
        /// <summary>
        /// Nombre del estado
        /// </summary>
        string Nombre { get; }

        /// <summary>
        /// Cambio de unidades.
        /// </summary>
        /// <param name="linea">Extensión</param>
        /// <param name="unidadesDiferencia">Unidades a  comprobar</param>
        IResultadoCambioEstado _CambiarUnidades(_Extension_Lin_PV linea, decimal unidadesDiferencia);
        /// <summary>
        /// Cambio de artículo.
        /// </summary>
        /// <param name="linea">Extensión</param>
        /// <param name="nuevoArticulo">Código del artículo a utilizar</param>
        IResultadoCambioEstado _CambiarArticulo(_Extension_Lin_PV linea, string nuevoArticulo);
        /// <summary>
        /// Al cambiar de artículo.
        /// </summary>
        IResultadoCambioEstado _PuedoCambiarArticulo();
        /// <summary>
        /// Dependiendo del estado, cambiar a Servida
        /// </summary>
        IResultadoCambioEstado _CambiarEstadoA_Servida();
        /// <summary>
        /// Cambiar a sin estado
        /// </summary>
        IResultadoCambioEstado _CambiarEstadoA_SinEstado();
        /// <summary>
        /// Dependiendo del estado, cambiar a anulada
        /// </summary>
        /// <param name="linea">Extensión</param>
        IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea);
        /// <summary>
        /// Dependiendo del estado, cambiar a Stock disponible
        /// </summary>
        IResultadoCambioEstado _CambiarEstadoA_StockDisponible();
        /// <summary>
        /// Dependiendo del estado, cambiar a Stock disponible
        /// </summary>
        /// <param name="linea">Extensión</param>
        IResultadoCambioEstado _CambiarEstadoA_StockDisponible(_Extension_Lin_PV linea);
        /// <summary>
        /// Moves the line into the state linked to a purchase order.
        /// </summary>
        IResultadoCambioEstado _CambiarEstadoA_RelacionadoConPedidoDeCompra(_Extension_Lin_PV linea);

        /// <summary>
        /// Moves the line to pending delivery.
        /// </summary>
        IResultadoCambioEstado _CambiarEstadoA_PendienteDeEntrega();
    }
}
