
namespace brinoria.listados.Listados
{
    public enum eFiltroTipoDocumento
    {
        /// <summary>
        /// A single space adds no condition, so every document type passes.
        /// </summary>
        [CampoFiltro(_LiteralFiltro = " ")]
        Todos,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='COMPRA' ")]
        Compra,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='VENTA' ")]
        Venta,
        /// <summary>
        /// Matches either of two DOCUMENTO values, so both count under this one choice.
        /// </summary>
        [CampoFiltro(_LiteralFiltro = " AND (HS.DOCUMENTO='DEPOSITO' OR HS.DOCUMENTO='DEPCOM') ")]
        Depósito,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='TRASPASO' ")]
        Traspaso,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='ALBAREGU' ")]
        Regularización,
        /// <summary>
        /// Also an OR of two values; the parentheses keep both bound to the preceding AND.
        /// </summary>
        [CampoFiltro(_LiteralFiltro = " AND (HS.DOCUMENTO='INVENTARIO' OR HS.DOCUMENTO='REGULARI')")]
        Inventario,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='MONTAJE' ")]
        Montaje,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='TECNICOS' ")]
        Tecnicos,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='DEVOLUCION' ")]
        Devolucion,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='PRODUCCION' ")]
        Produccion,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='MODELO' ")]
        Modelo,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='SERVICE' ")]
        Service,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='SERVICEMATERIAL' ")]
        ServiceMaterial,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='ORDEN' ")]
        Orden,
        [CampoFiltro(_LiteralFiltro = " AND HS.DOCUMENTO='ORDENES' ")]
        OrdenMaterial
    }
}
