namespace CallaBex.S50.Modelos.Clases
{
    using System.ComponentModel;

    /// <summary>
    /// Enumerado del tipo de presentación del libro.
    /// </summary>
    public enum TipoPresentacionLibro
    {
        /// <summary>
        /// Diario is 0, so a book with an unset presentation type defaults to daily.
        /// </summary>
        [Description("Diario")]
        Diario = 0,
        [Description("Trimestral")]
        Trimestral = 1,
        [Description("Anual")]
        Anual = 2,
        // Written from their callers in 024 (Negocio/ModelosFiscalLibros/LibroFactucertBase.cs)
        Dinamico,
        DatosDeclaracion,
        Mensual
    }
}
