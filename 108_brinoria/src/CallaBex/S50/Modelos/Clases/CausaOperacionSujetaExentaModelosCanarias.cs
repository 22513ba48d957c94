/*
 * This is the Canary Islands counterpart of CausaOperacionSujetaExentaModelos, with the same
 * member names and values, so an int converts between the two, though the texts differ.
 */
using System.ComponentModel;

namespace CallaBex.S50.Modelos.Clases
{
    public enum CausaOperacionSujetaExentaModelosCanarias
    {
        [Description("")]
        Nada,
        [Description("E1-Art.50. Exenciones en operaciones interiores")]
        ExencionesOperacionesInteriores,
        [Description("E2-Art.11. Exenciones en las exportaciones de bienes")]
        ExencionesExportacionesBienes,
        [Description("E3-Art.22. Exenciones en las operaciones asimiladas a las exportaciones")]
        ExencionesOperacionesAsimiladasExportaciones,
        [Description("E4-Art.13. Exenciones relativas a las zonas francas, depósitos francos y regímenes arancelarios no sujetos")]
        ExencionesRelativasZonasFrancas,
        [Description("E5-Art.25. Exenciones por incentivos a la inversión")]
        ExencionesRelativasRegimenes,
        /// <summary>
        /// Value 6, ExencionesEntregasBienes, reads E6-Art.47 here but E5-Art.25 in the other enum,
        /// and ExencionesOtros at 7 jumps to E8.
        /// </summary>
        [Description(@"E6-Art.47. Exenciones en el IGIC (Entidades Zona Especial Canaria – ZEC)")]
        ExencionesEntregasBienes,
        [Description("E8-Exenciones por otros")]
        ExencionesOtros
    }
}
