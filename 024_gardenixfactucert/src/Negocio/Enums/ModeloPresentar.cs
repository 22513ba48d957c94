/*
 * Chooses the model to present, Modelo 140 (1) or Modelo 240 (2). 0 means undefined and has an
 * empty label.
 */
using System.CodeDom;
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum ModeloPresentar
    {
        [Description("")]
        SinDefinir = 0,
        [Description("Modelo 140")]
        Modelo140 = 1,
        [Description("Modelo 240")]
        Modelo240 = 2,
    }
}
