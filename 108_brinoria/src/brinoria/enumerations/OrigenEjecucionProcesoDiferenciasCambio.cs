/*
 * Exchange-difference run origins: Normal 0, Apertura 1, Cierre 2.
 */
namespace brinoria.enumerations
{
    public enum OrigenEjecucionProcesoDiferenciasCambio { Normal = 0, Apertura = 1, Cierre = 2 }
}
