/*
 * Returns an entity's property statuses as a BindingList, suited to data binding.
 */
using System.ComponentModel;

namespace gardenix.rgpd.Negocio.Interficies
{
    internal interface IResumenTratamientoEntidad
    {
        BindingList<IPropiedadTratamientoEntidad> _GetStatus();
    }
}
