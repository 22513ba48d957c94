namespace brinoria.interficies
{
    /// <summary>
    /// Enumerado que indica el tipo de incremento en inventario de caja
    /// </summary>
    public enum TipoIncremento
    {
        /// <summary>
        /// 0 is the default. With PorCiento, a value of 10 on a total of 200 adds 20.
        /// </summary>
        PorCiento=0, //Indica que el incremento es un porcentaje sobre el importe global
        Importe //Indica que el incremento es un importe 
    }
}
