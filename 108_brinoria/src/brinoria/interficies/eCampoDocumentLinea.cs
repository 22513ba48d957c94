namespace brinoria.interficies
{
    /// <summary>
    /// Enumerado con los campos de linea genericos para hacer modificaciones por el motor extendido
    /// </summary>
    public enum eCampoDocumentLinea
    {
        /// <summary>
        /// No explicit values are given, so the order sets the numbers. Add new fields only at the
        /// end.
        /// </summary>
        Articulo,
        NombreArticulo,
        Cajas,
        Unidades,
        Peso,
        Talla,
        Color,
        Linea,
        Coste,
        Almacen,
        Valoracion,
        // The fields below are those the lot handlers (brinoria.lote) react to.
        Cantidad,
        Fecha,
        FechaCaducidad,
        FechaConsumo,
        Lote,
        Unidad,
        Codigo,
        FormaVenta,
        Comentario,
        TipoMov,
        Base,
        LoteWizard,
        Bulto,
        Caja,
        Palet,
        CantidadArticulo,
        Series,
        PrecioVentaFinal,
        PorcentajeDescuentoMaixmoA,
    }
}
