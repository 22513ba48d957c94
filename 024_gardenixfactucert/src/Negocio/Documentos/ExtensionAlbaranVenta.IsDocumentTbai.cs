/*
 * Picks the SQL table from the document type and treats only ticket documents as TBAI.
 */
using brinoria.docsven;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {

        #region "Métodos Privados"

        new private string TablaSql()
        {
            // Tickets use FCTICKETS; every other document type uses FCFACTUVEN.
            return _Documento._TipoDocumento == eTipoDocumento.Ticket ? ("FCTICKETS") : ("FCFACTUVEN");
        }

        #endregion

        protected override bool _IsDocumentTBAI()
        {
            // A null document yields false, because null never equals Ticket.
            return _Documento?._TipoDocumento == eTipoDocumento.Ticket;
        }
    }
}
