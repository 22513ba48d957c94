using brinoria.interficies;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.serie.Clases
{
    /// <summary>
    /// Esta clase se usa para crear areas de series para validar y pintar las series en las rejillas.
    /// Se implementa el patrón factory method.
    /// </summary>
    public abstract class SeriesFactory
    {
        /// <summary>
        /// Always returns null; concrete instances come from SeriesFactory&lt;T&gt;.
        /// </summary>
        public static SeriesFactory GetFactory(IDocumentLinea linea)
        {
            return null;
        }
    }
    [SuppressMessage("Design", "CA1000:Do not declare static members on generic types", Justification = "Métodos implementados en las agregaciones")]
    [SuppressMessage("Maintainability", "CA1515:Consider making public types internal", Justification = "Referenciado por la factoría")]
    public class SeriesFactory<T> : SeriesFactory where T : Serie, new()
    {
        public T New()
        {

            return new T();
        }

        /// <summary>
        /// Creates a serial with its code and the document line it belongs to.
        /// </summary>
        public T New(string codigo, IDocumentLinea linea)
        {
            var toSerie = new T();
            toSerie._Codigo = codigo;
            toSerie._oDocLin = linea;
            return toSerie;
        }
    }
}
