/*
 * Banner state: Vacio (0, described as no incident), Error or Incidencia.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum BannerInformativo
    {
        [Description("Sin incidencia")] Vacio,
        [Description("Error")] Error,
        [Description("Incidencia")] Incidencia
    }
}
