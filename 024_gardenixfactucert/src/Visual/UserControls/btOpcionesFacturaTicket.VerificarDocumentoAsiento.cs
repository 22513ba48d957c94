/*
 * Checks that the document on this menu button has a nonzero number and exactly one invoice, then
 * loads that invoice and, unless VeriFactu is the configured certification system, requires it to
 * be certified. Each failed check shows an exclamation box captioned "Datos certificación" and
 * returns false; on success the loaded invoice is stored in _oDocumentoCertifica.
 */
using brinoria.functions;
using brinoria.docsven;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{

    public partial class btOpcionesFacturaTicket : brinoria.objetos.AddonBotonMenuDoc
    {
        private bool VerificarDocumentoAsiento()
        {
            // A number of zero is treated as no document chosen.
            if (((dynamic)this._Documento)._Numero == 0)
            {
                FUNCTIONS._MessageBox("Para mostrar los datos de la certificación debe escoger un documento.", "Datos certificación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (((dynamic)this._Documento)._Facturas.Count == 0)
            {
                FUNCTIONS._MessageBox("Este asiento no tiene facturas.", "Datos certificación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }
            // Certification data belongs to a single invoice, so an entry with two or more
            // invoices is rejected.
            if (((dynamic)this._Documento)._Facturas.Count > 1)
            {
                FUNCTIONS._MessageBox("Este asiento contiene más de una factura, no se puede acceder a los datos de certificación.", "Datos certificación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }
            obveVanFRA docVentaFRA1 = new obveVanFRA();
            // The invoice is loaded from the document's company and invoice values.
            if (!docVentaFRA1._Load(((dynamic)this._Documento)._Empresa, ((dynamic)this._Documento)._Factura))
            {
                FUNCTIONS._MessageBox("No se ha podido cargar la factura " + ((dynamic)this._Documento)._factura + ".", "Datos certificación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }
            // With VeriFactu configured, the certified-invoice check is skipped.
            if (!FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu && !this.ValidFacturaCertificada(docVentaFRA1, "Factura no certificada, no se puede visualizar los datos de la certificación.", 1, false))
                return false;
            // Assigned only after every check passes, so no false return changes it.
            this._oDocumentoCertifica = docVentaFRA1;
            return true;
        }
    }
}
