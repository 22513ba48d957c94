// Written from its caller (factucert._BindListasPreviasDocumentos, for TicketBAI in Álava and
// Gipuzkoa): the entry the add-on puts in the options of the sales-invoice and ticket list
// previews. It is the entry the invoice and ticket screens offer under the same condition
// (btOpcionesFacturaTicket): the certified documents still to be sent.
using System.Drawing;
using System.Windows.Forms;
using brinoria.interficies;
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Visual.UserControls
{
    public class ListaPreviaFacturaTicket_ext
    {
        public ListaPreviaFacturaTicket_ext(IListasPreviasDocumento toListaPrevia)
        {
            ToolStripMenuItem loDocPendientesEnvio = new ToolStripMenuItem("Documentos certificados pendientes de envío");
            loDocPendientesEnvio.Name = "ewtoolstripDocCertificadosPendientesEnvio";
            loDocPendientesEnvio.BackColor = SystemColors.Menu;
            loDocPendientesEnvio.Click += (sender, e) => FunctionsFactuCert._MostrarDocumentosCertificadosPendientesEnvio(null, true);
            toListaPrevia._InsertarObjetoAddon(loDocPendientesEnvio);
        }
    }
}
