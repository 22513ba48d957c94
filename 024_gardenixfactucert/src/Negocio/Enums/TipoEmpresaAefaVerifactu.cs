// Written from its caller (factucert.ModuloAddon.cs, AplazamientoVeriFactu): the kind of company the deadline
// of VERI*FACTU depends on, as 108's FunctionsExtraidasAddons._ObtenerTipoEmpresaPorCif returns it
// (1 companies, 2 self-employed).
namespace gardenix.factucert.Negocio.Enums
{
    public enum TipoEmpresaAefaVerifactu
    {
        Empresas = 1
    }
}
