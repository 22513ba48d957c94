/*
 * Declares bulk maintenance operations on the offline database: bool-returning updates, a
 * GetComunes string lookup, an articles-sending flag and two void adjustment steps.
 */
#region USING

using brinoria.interficies;

#endregion USING

namespace gardenix.offline.DataAccess
{
    public interface IOfflineDA : IBaseDA
    {
        bool UpdateMultConfCodigoTo00();

        bool UpdateOrdenCargaTo100();

        bool UpdateEjercicios();

        string GetComunes();

        bool GetActivoEnvioArticulos();

        void AjustesProcesoInstalacionNet();

        void CalcularRiesgoClienteOffline();
    }
}
