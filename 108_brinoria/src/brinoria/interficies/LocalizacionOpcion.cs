namespace brinoria.interficies
{
    /// <summary>
    /// Enumerado con la información de posición del destino de la ventan en pantalla
    /// </summary>
    public enum LocalizacionOpcion
    {
        /// <summary>
        /// Top and Bottom are the only values.
        /// </summary>
        Top,
        Bottom
    }
}
