using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase
    {
        /// <summary>
        /// Delegado para el refresco de un libro
        /// </summary>
        /// <param name="toLibro">El libro a refrescar</param>
        public delegate void _Refresh_Handler(ILibro toLibro);
    }
}
