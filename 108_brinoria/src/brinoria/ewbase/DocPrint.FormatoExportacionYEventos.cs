/*
 * Declares the export formats a DocPrint can produce, and the delegate signatures for its
 * export-completed and print-preview events.
 */
using brinoria.interficies;


#pragma warning disable 618

namespace brinoria.ewbase
{
    public partial class DocPrint : IDocPrint, ISageReportDataSorteable
    {
        #region "Enumeraciones"

        public enum eFormato_exportacion
        {
            Ninguno,
            Pdf,
            Excel,
            Excel_xlsx,
            Html,
            Xml,
            txt,
            CSV
        }

        #endregion

        #region "Eventos"

        /// <summary>
        /// Handler signature for the export-completed event, which carries the export result in
        /// ExportEventArgs.
        /// </summary>
        public delegate void _Evento_Exportacion_Completada(object sender, ExportEventArgs e);

        public delegate void _ImpresionVistaPreliminarEvent();
        #endregion

    }
}
