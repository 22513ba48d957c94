using brinoria.ewbase;
using brinoria.interficies;

namespace velnetor
{
    /// <summary>
    /// Clase para actualizar artículos en las líneas dentro del maestro.
    /// </summary>
    public class SaveArticuloStockOp<T> : IOperacion, IQueryOperacion where T : IDocumentLineaOperable
    {
        /// <summary>
        /// The wrapped line; every operation simply delegates to it.
        /// </summary>
        private T _oNegocio;

        /// <summary>
        /// Constructor privado, no se puede acceder.
        /// </summary>
        private SaveArticuloStockOp()
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SaveArticuloStockOp(T linea)
        {
            _oNegocio = linea;
        }

        /// <summary>
        /// Método para actualizar la línea de artículo.
        /// </summary>
        public bool _Execute()
        {
            // Success is whatever the line's own save returns.
            return _oNegocio._Save();
        }

        /// <summary>
        /// Método para obtener la query de actualización.
        /// </summary>
        public string _GetQuery()
        {
            return _oNegocio.ObtenerQuery_Save();
        }
    }

    /// <summary>
    /// Clase para actualizar artículos en las líneas dentro del maestro.
    /// </summary>
    public class SaveNewArticuloStockOp<T> : IOperacion, IQueryOperacion where T : IDocumentLineaOperable
    {
        private T _oNegocio;

        /// <summary>
        /// Constructor privado, no se puede acceder.
        /// </summary>
        private SaveNewArticuloStockOp()
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SaveNewArticuloStockOp(T linea)
        {
            _oNegocio = linea;
        }

        /// <summary>
        /// Método para actualizar la línea de artículo.
        /// </summary>
        public bool _Execute()
        {
            // Uses the insert path of the line, unlike SaveArticuloStockOp, which uses the update
            // path.
            return _oNegocio._SaveNew();
        }

        /// <summary>
        /// Método para obtener la query de actualización.
        /// </summary>
        public string _GetQuery()
        {
            // Returns the insert query so it can be batched instead of executed directly.
            return _oNegocio.ObtenerQuery_SaveNew();
        }
    }
}
