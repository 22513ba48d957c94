/*
 * Nests the _TiposProceso enumeration in AcumulacionPuntosTarjetaFidelizacion and silences warning
 * 1591 about missing XML comments.
 */
#pragma warning disable 1591

namespace gardenix.fideliza.Negocio.Clases
{
    
    
    /// <summary>
    ///AcumulacionPuntosTarjetaFidelizacion
    ///</summary>
    public partial class AcumulacionPuntosTarjetaFidelizacion
    {
        #region Enumeraciones

        public enum _TiposProceso
        {
            /// <summary>
            /// Explicit values keep each member's number fixed even if members are reordered.
            /// </summary>
            Acumulacion = 0,
            Cancelacion = 1,
        }

        #endregion
    }
}
