using brinoria;
using CallaBex.S50.NuevoEjercicio.Interficies;

namespace brinoria.interficies
{
    /// <summary>
    /// Objeto para guardar los Detalles de los Documentos, que se mostrarán pero no se podrán seleccionar 
    /// por diferentes razones: que esté fuera de fechas o porque tienen alguna incidencia.
    /// </summary>
    public interface IAperturaDocSeleccionar : IDocDetalle
    {
        /// <summary>
        /// Lines for documents that are shown but may be held back; when _PermitirSeleccionar is
        /// false, _MensajeSeleccionar gives the reason.
        /// </summary>
        string _Addon { get; set; }
        bool _PermitirSeleccionar { get; set; }

        string _MensajeSeleccionar { get; set; }
        string _TextoDocumento { get; set; }
    }
}
