using brinoria.contabilidad;
using brinoria.interficies;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Receivables variant of the grouped-forecast print document; all printing behaviour comes
    /// from DocPrintAgrupacionPrevisiones.
    /// </summary>
    public class DocPrintAgrupacionPrevisionesCobro : DocPrintAgrupacionPrevisiones
    {
        public DocPrintAgrupacionPrevisionesCobro(IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible)
        {
            // Runs after the base constructor, so any settings placed here can override the base
            // defaults.
            configuracionInicialImpAgruPrevCobro();
        }

        /// <summary>
        /// Función que pone la configuracion inicial de la aplicacion
        /// </summary>
        private void configuracionInicialImpAgruPrevCobro()
        {
        }
    }
}
