/*
 * Lists the exemption causes for subject-and-exempt operations, each with a display text that
 * begins with an E code and an article.
 */
using System.ComponentModel;

namespace CallaBex.S50.Modelos.Clases
{
    public enum CausaOperacionSujetaExentaModelos
    {
        [Description("")]
        Nada,
        [Description("E1-Art.20. Exenciones en operaciones interiores")]
        ExencionesOperacionesInteriores,
        [Description("E2-Art.21. Exenciones en las exportaciones de bienes")]
        ExencionesExportacionesBienes,
        [Description("E3-Art.22. Exenciones en las operaciones asimiladas a las exportaciones")]
        ExencionesOperacionesAsimiladasExportaciones,
        [Description("E4-Art.23. Exenciones relativas a las zonas francas, depósitos francos y otros")]
        ExencionesRelativasZonasFrancas,
        /// <summary>
        /// The E code in the text does not follow the numeric value: this member is 5 but reads E4,
        /// like ExencionesRelativasZonasFrancas at 4, and ExencionesOtros is 7 but reads E6.
        /// </summary>
        [Description("E4-Art.24. Exenciones relativas a regímenes aduaneros y fiscales")]
        ExencionesRelativasRegimenes,
        [Description("E5-Art.25.Exenciones en las entregas de bienes a otro estado miembro")]
        ExencionesEntregasBienes,
        [Description("E6-Exenciones por otros")]
        ExencionesOtros
    }
}
