namespace brinoria.@global.Diccionarios
{
    /// <summary>
    ///     Diccionario de la tabla terminal
    /// </summary>
    public class DiccionarioTablaTerminal : DiccionarioTabla
    {
        /// <summary>
        ///     Construye el objeto DiccionarioTablaTerminal
        /// </summary>
        /// <param name="terminal">Nombre del equipo</param>
        public DiccionarioTablaTerminal(string terminal)
            : base("terminal", "codigo", terminal, "COMUNES")
        {
        }
    }
}
