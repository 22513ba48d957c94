/*
 * Defines three guide modes (import, import plus update, update), each with a Spanish Description.
 */
using System.ComponentModel;

namespace gardenix.idatos.Negocio.Clases
{
    public enum ModoPlantilla
    {
        [Description("Importación")]
        Importacion,
        [Description("Importación y actualización")]
        ImportActualiz,
        [Description("Actualización")]
        Actualizacion
    }
}
