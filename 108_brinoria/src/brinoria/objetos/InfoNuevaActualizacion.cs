namespace brinoria.objetos
{
    /// <summary>
    /// Clase auxiliar con la información de la actualización.
    /// </summary>
    public class InfoNuevaActualizacion
    {
        /// <summary>
        /// Every string property starts as an empty string rather than null. Callers can read or
        /// compare them before they are filled in.
        /// </summary>
        public InfoNuevaActualizacion()
        {
        }

        /// <summary>
        /// Variable publica para la extraccion de datos
        /// </summary>
        public NuevaActualizacion.eServidorTerminalLib _ServidorTerminal { get; set; }

        /// <summary>
        /// Variable publica para la extraccion de datos
        /// </summary>
        public string _VersionServidor { get; set; } = "";

        /// <summary>
        /// Variable publica para la extraccion de datos
        /// </summary>
        public string _FechaServidor { get; set; } = "";

        /// <summary>
        /// Variable publica para la extraccion de datos
        /// </summary>
        public string _VersionTerminal { get; set; } = "";

        /// <summary>
        /// Variable publica para la extraccion de datos
        /// </summary>
        public string _FechaTerminal { get; set; } = "";

        /// <summary>
        /// Variable publica para la extraccion de datos
        /// </summary>
        public string _VersionActua { get; set; } = "";

        /// <summary>
        /// Variable publica para la extraccion de datos
        /// </summary>
        public string _FechaActua { get; set; } = "";
    }
}
