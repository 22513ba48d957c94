using brinoria.interficies;

namespace velnetor
{
    /// <summary>
    /// Línea de documento que puede guardarse por sí misma
    /// </summary>
    public interface IDocumentLineaOperable : IDocumentLinea
    {
        /// <summary>
        /// The query methods return the SQL that _Save and _SaveNew would run.
        /// </summary>
        bool _Save();
        bool _SaveNew();
        string ObtenerQuery_Save();
        string ObtenerQuery_SaveNew();
    }
}
