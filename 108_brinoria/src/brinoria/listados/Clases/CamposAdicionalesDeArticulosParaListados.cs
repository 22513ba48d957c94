/*
 * Presets the base additional-fields class with lotes mode and four fixed strings, so it needs no
 * arguments.
 */
namespace brinoria.listados.Clases
{
    public sealed class CamposAdicionalesDeArticulosParaListados : CamposAdicionalesParaListados
    {
        public CamposAdicionalesDeArticulosParaListados() : base(
            ModoCampos.lotes,
            "GESTION",
            "ARTICULO",
            "CODIGO",
            "ARTICULO"
            )
        {
        }
    }
}
