/*
 * Scheduled-task contract: a settable configuration plus Load, Delete and Save, each returning an
 * IResultadoEjecucion.
 */
#region USING

#endregion USING

namespace gardenix.offline.Negocio.Interficies
{
    public interface ITareaProgramadaOffline
    {
        ITareaProgramadaOffline_DatosConfiguracion Configuracion { get; set; }

        IResultadoEjecucion Load();
        IResultadoEjecucion Delete();
        IResultadoEjecucion Save();
    }
}
