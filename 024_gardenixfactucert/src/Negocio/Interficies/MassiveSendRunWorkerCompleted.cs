/*
 * Handler with no parameters and no return value, used by _MassiveSendRunWorkerCompleted.
 */
namespace gardenix.factucert.Negocio.Interficies
{
    public delegate void MassiveSendRunWorkerCompleted();
}
