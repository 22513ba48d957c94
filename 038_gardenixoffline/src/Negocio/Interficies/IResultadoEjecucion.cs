/*
 * Reports whether an execution succeeded and its error text, both read-only.
 */
#region USING

#endregion USING

namespace gardenix.offline.Negocio.Interficies
{
    public interface IResultadoEjecucion
    {
        bool EjecucionCorrecta { get; }
        string Error { get; }
    }
}
