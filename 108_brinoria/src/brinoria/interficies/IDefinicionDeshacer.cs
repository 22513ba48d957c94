using brinoria.contabilidad;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para las definiciones de deshacer.
    /// </summary>
    public interface IDefinicionDeshacer
    {
        /// <summary>
        /// Code identifying the undo definition; _Orden sets its place among the others and
        /// _Visible whether it is offered.
        /// </summary>
        int _Codigo { get; set; }

        string _Descripcion { get; set; }

        int _Orden { get; set; }

        bool _Visible { get; set; }
    }

    /// <summary>
    /// Definición de deshacer por tipo de movimiento de asiento.
    /// </summary>
    public interface IDefinicionTipoAsientoDeshacer : IDefinicionDeshacer
    {
        /// <summary>
        /// Movement type of the accounting entry this undo definition applies to; read-only, fixed
        /// by the implementation.
        /// </summary>
        eTipoMovimientoAsiento _Tipo { get; }
    }

    /// <summary>
    /// Definición de deshacer por tipo de movimiento de asiento.
    /// </summary>
    public interface IDefinicionTipoMovAsientoDeshacer : IDefinicionDeshacer
    {
        /// <summary>
        /// Same contract as the previous interface, but keyed by an AsientoTipoMov value instead of
        /// eTipoMovimientoAsiento.
        /// </summary>
        AsientoTipoMov _Tipo { get; }
    }
}
