
/*
 * Defines the process outcome states and a contract pairing a settable outcome with free-text
 * process details.
 */
namespace gardenix.rgpd.Negocio.Interficies
{
    public enum eResultadoProceso
    {
        /// <summary>
        /// Being first, this is 0, the value any unset field of this enum holds.
        /// </summary>
        Indeterminado,
        CompletadoCorrectamente,
        CompletadoConErrores,
        Error    
    }

    public interface IRespuestaProceso
    {
        eResultadoProceso _Estado { get; set; }
        string _DetallesDelProceso { get; set; }
    }
}
