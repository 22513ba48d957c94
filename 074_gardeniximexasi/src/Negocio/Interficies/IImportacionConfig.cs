/*
 * Declares nine read-write import settings and no behavior: four boolean switches, three strings
 * and two choices typed by enums from gardenix.imexasi.Negocio.Enums.
 */
namespace gardenix.imexasi.Negocio.Interficies
{
    using gardenix.imexasi.Negocio.Enums;

    public interface IImportacionConfig
    {
        bool _CrearPrevisionesAsientosFacturas { get; set; }
        bool _ImportarAsientosPosteriores { get; set; }
        bool _MarcarPrevisionesCobradasPagadas { get; set; }
        string _DivisaAsientosSinDivisa { get; set; }
        bool _AsignarPlanesEnAsientosSinAnalitica { get; set; }
        /// <summary>
        /// These two settings are enum-typed, so each choice is limited to the members its enum
        /// declares.
        /// </summary>
        ImportarAnaliticaAsientos _ImportarAnaliticaAsientos { get; set; }
        AsignarCuentasPlanesAnaliticos _AsignarCuentasPlanesAnaliticos { get; set; }
        string _SerieAsientosFacturaVenta { get; set; }
        string _SerieRectiAsientosFacturaVenta { get; set; }
    }
}
