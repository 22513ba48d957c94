namespace brinoria.@global.Diccionarios
{
    /// <summary>
    ///     Diccionario de la tabla modconfi
    /// </summary>
    public class DiccionarioTablaModConfi : DiccionarioTabla
    {

        /// <summary>
        ///     Construye el objeto DiccionarioTablaModConfi
        /// </summary>
        /// <param name="empresa">Empresa</param>
        public DiccionarioTablaModConfi(string empresa)
            : base("modconfi", "empresa", empresa, "GESTION")
        {
        }
    }
}
