/*
 * Prints a cancelled sales invoice by showing the frmImpFacturaAnulada form for the document held
 * by the base class.
 */
using gardenix.factucert.Visual.Forms;
using brinoria.db;
using brinoria.global;
using brinoria.interficies;
using brinoria.docsven;
using System.Windows.Forms;
using brinoria.reports;

namespace gardenix.factucert.Negocio.Clases
{
    public class DocPrintVentaAnulada : DocPrintVentaFRA
    {

        public DocPrintVentaAnulada() : base() { }
        public DocPrintVentaAnulada(IDocumentoImprimible toDocVenta) : base(toDocVenta) { }

        /// <summary>
        /// tnAbrirEn is not used, and the result is true only when the form closes with OK.
        /// </summary>
        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            frmImpFacturaAnulada loForm = new frmImpFacturaAnulada(_Documento);

            return (loForm.ShowDialog() == DialogResult.OK);
        }
    }
}
