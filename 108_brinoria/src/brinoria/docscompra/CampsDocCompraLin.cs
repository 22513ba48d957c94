namespace brinoria.docscompra
{
    /// <summary>
    /// Line fields of a purchase document. Values are implicit from 0, so inserting a member shifts
    /// every later one. The Doc_* and Traspasar_* members refer to the source document a line comes
    /// from and to what is carried over from an order.
    /// </summary>
    public enum CampsDocCompraLin
    {
        Articulo,
        Definicion,
        Talla,
        Color,
        Cajas,
        Peso,
        Unidades,
        Precio,
        Dto1,
        Dto2,
        Dto3,
        Dto4,
        Dto5,
        Dto6,
        Importe,
        PrecioDivisa,
        ImporteDivisa,
        Linea,
        Cuenta,
        Familia,
        TipoIva,
        Coste,
        TipoPrec,
        Doc,
        Doc_Lin,
        Doc_Num,
        Doc_Unid,
        Doc_Caja,
        Traspasar_CajasPedido,
        Traspasar_UnidadesPedido,
        Traspasar_PesoPedido,
        Escandal,
        CompraSer,
        UsaLotes,
        Proveedor,
        UnidadesConSerie,
        Cliente,
        Asi,
        Servidas,
        CajasServidas,
        Reservadas,
        Pedido,
        Lote,
        Garantia,
        Rappel,
    }
}
