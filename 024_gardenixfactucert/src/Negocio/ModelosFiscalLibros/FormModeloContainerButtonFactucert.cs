/*
 * Builds the caption for a fiscal-books model button from the model's annual filter setting and
 * the configured submission term.
 */
using CallaBex.S50.Modelos.Interficies;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.ModelosFiscalLibros
{
    public class FormModeloContainerButtonFactucert : CallaBex.S50.Modelos.FormModeloContainerButton
    {
        private string _Modelo => _oModelo?._Modelo;

        private bool _Anual => _oModelo == null ? false : _oModelo._ConfiguracionFiltros._Anual;

        /// <summary>
        /// A null model counts as non-annual; then term SII gives "Libros periódicos" and any other
        /// term gives "Libros trimestrales".
        /// </summary>
        public override string _Text => !_Anual ? "Libros " + (FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Plazo == gardenix.factucert.Negocio.Enums.PlazoEnvio.SII ? "periódicos" : "trimestrales") : "Libros anuales";
        
        public FormModeloContainerButtonFactucert(IModeloFiscalLibros toModelo) : base(toModelo)
        {
        }
    }
}
