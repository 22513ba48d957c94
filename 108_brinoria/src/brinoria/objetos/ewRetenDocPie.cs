// Written from its caller (the document footer InfDocsPaginaPie, which shows the withholding row
// only while _EsVisible): no file held it.
namespace brinoria.objetos
{
    /// <summary>
    /// Retención del documento en el pie de los documentos.
    /// </summary>
    public class ewRetenDocPie : ewRetenDoc
    {
        /// <summary>
        /// True when a document is bound and it carries a withholding.
        /// </summary>
        public bool _EsVisible
        {
            get
            {
                dynamic loDocumento = _Documento;
                return loDocumento != null && loDocumento._Pie._RetencionDoc != 0;
            }
        }

        /// <summary>
        /// The withholding is only shown, never typed, so the flag changes nothing on screen.
        /// </summary>
        public bool _ReadOnly { get; set; }
    }
}
