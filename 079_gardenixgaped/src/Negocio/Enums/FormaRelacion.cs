/*
 * Whether a relation is made manually or automatically, with display labels.
 */
using System.ComponentModel;
namespace gardenix.gaped.Negocio.Enums
{
    public enum FormaRelacion
    {
        [Description("Manualmente")]
        Manual = 1,

        [Description("Automáticamente")]
        Automatica = 2
    }
}
