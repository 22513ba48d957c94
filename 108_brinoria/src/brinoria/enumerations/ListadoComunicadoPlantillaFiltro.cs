/*
 * Filter fields for communication template lists, explicitly numbered 0 to 2.
 */
namespace brinoria.enumerations
{
    public enum ListadoComunicadoPlantillaFiltro
    {
        TipoDestinatario = 0,
        TipoPlantilla = 1,
        Codigo = 2
    }
}
