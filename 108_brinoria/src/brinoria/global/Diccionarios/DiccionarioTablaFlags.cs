namespace brinoria.@global.Diccionarios
{
    /// <summary>
    ///     Diccionario de la tabla flags
    /// </summary>
    public class DiccionarioTablaFlags : DiccionarioTabla
    {
        /// <summary>
        ///     Construye el objeto DiccionarioTablaFlags
        /// </summary>
        /// <param name="empresa">Empresa</param>
        public DiccionarioTablaFlags(string empresa)
            : base("flags", "empresa", empresa, "GESTION")
        {
        }
    }
}
