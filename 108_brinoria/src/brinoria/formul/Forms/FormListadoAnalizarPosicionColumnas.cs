// Written from its callers (FormListadoAnalizar): the position of each column of the analysis
// grid, in the order the designer adds them.
namespace brinoria.formul.Forms
{
    public enum FormListadoAnalizarPosicionColumnas
    {
        pgeCampo = 0,
        pgeCondicion = 1,
        pgeValor = 2,
        pgeOperador = 3
    }
}
