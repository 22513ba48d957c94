namespace brinoria.docscompra
{
    /// <summary>
    /// Esta enumeración se utiliza para distinguir la tipología del motivo de la búsqueda de previsiones de pago.
    /// </summary>
    public enum TipoBusquedaPrevisiones
    {
        /// <summary>
        /// Busqueda is the plain search. The others identify the process the payment forecasts are
        /// looked up for.
        /// </summary>
        Busqueda,
        Asientos,
        Remesas,
        Pagares,
        Agrupaciones,
    }
}
