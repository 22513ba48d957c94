using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.enumerations;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para la impresión de documentos.
    /// </summary>
    public interface IDocPrint : ISageReportDataSorteable
    {
        /// <summary>
        /// Printing options: VAT breakdown, valued or not, preview, and number of copies.
        /// </summary>
        bool _IVA_Desglosado { get; set; }

        bool _Valorado { get; set; }

        bool _Vista_Preliminar { get; set; }

        int _Numero_Copias { get; set; }

        string _ErrorMessage { get; set; }

        /// <summary>
        /// Print options and filters offered in the print dialog.
        /// </summary>
        List<OpcionesImpresion> _Opciones_Impresion { get; set; }

        ImpresionNormalMultiple _ImpresionNormalMultiple { get; set; }

        /// <summary>
        /// Extra control embedded in the print dialog.
        /// </summary>
        UserControl _UserControlAdicional { get; set; }

        List<FiltroImpresion> _FiltrosDocumentosImpresion { get; set; }

        /// <summary>
        /// Prints directly; on failure _ErrorMessage holds the reason.
        /// </summary>
        bool _Print();

        /// <summary>
        /// Muestra el diálogo de impresión.
        /// </summary>
        /// <param name="tnAbrirEn">Indica dónde se abre la impresión.</param>
        /// <returns></returns>
        bool _Show_Print(int tnAbrirEn = 1);

        /// <summary>
        /// Fills the given dictionary with the filters to be used for printing.
        /// </summary>
        void _ConfigurarObtencionFiltros(ref Dictionary<string, object> toDiccionario);

        /// <summary>
        /// Loads the configuration used for multiple printing.
        /// </summary>
        void _ObtenerConfigurarionOpcionesImpresionMultiple();

        /// <summary>
        /// Checks that printing can go ahead before _Print is called.
        /// </summary>
        bool _ValidatePrinting();
    }
}
