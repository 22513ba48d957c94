namespace brinoria.@global.Diccionarios
{
    /// <summary>
    ///     Diccionario de la tabla moneda
    /// </summary>
    public class DiccionarioTablaMoneda : DiccionarioTabla
    {
        /// <summary>
        ///     Construye el objeto DiccionarioTablaMoneda
        /// </summary>
        /// <param name="moneda">Moneda del sistema</param>
        public DiccionarioTablaMoneda(string moneda)
            : base("moneda", "codigo", moneda, "GESTION")
        {
        }
    }
}
