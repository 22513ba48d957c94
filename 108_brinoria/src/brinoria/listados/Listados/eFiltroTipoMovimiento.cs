
namespace brinoria.listados.Listados
{
    public enum eFiltroTipoMovimiento
    {
        [CampoFiltro(_LiteralFiltro = " ")]
        Todo,
        [CampoFiltro(_LiteralFiltro = " AND HS.MOVIMIENTO='A' ")]
        Alta,
        [CampoFiltro(_LiteralFiltro = " AND HS.MOVIMIENTO='B' ")]
        Baja,
        [CampoFiltro(_LiteralFiltro = " AND HS.MOVIMIENTO='M' ")]
        Modificación
    }
}
