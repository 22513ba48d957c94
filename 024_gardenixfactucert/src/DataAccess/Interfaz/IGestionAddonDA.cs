/*
 * Internal contract that clears an add-on table by system filter; Dispose here is an ordinary
 * method, not IDisposable.
 */
namespace gardenix.factucert.DataAccess.Interfaz
{
    interface IGestionAddonDA
    {
        void LimpiarTablaCfgAddon(string filtroSistema);
        void Dispose();
    }
}
