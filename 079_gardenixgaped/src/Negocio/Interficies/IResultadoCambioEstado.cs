/*
 * Outcome of a state change: a success flag, a reason text and a result object.
 */
namespace gardenix.gaped.Negocio.Interficies
{
    public interface IResultadoCambioEstado
    {
        bool Resultado { get; }
        string Motivo { get; }
        object ObjetoResultado { get; }
    }
}
