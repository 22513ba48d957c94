/*
 * Returns the first row's "numero" from the albarán table queried through a purchase-invoice
 * document built from the given company, supplier and invoice number.
 */
using brinoria.docscompra;
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace brinoria.txtbox.UserControls
{
    public partial class txtProveed : ewtxtcodlabel, brinoria.interficies.IObjetoDocumento
    {
        private string Obtener_NumAlbFacturaCompra(string tcEmpresa, string tcProveedor, string tcFactura = "")
        {
            string NumAlbaran = "";
            System.Data.DataTable dt = new System.Data.DataTable();

            ewDocCompraFACTURA Documento = new ewDocCompraFACTURA()
            {
                _Empresa = tcEmpresa,
                _Numero = tcFactura,
                _Cabecera = { _Proveedor = tcProveedor }
            };

            dt = Documento._Albaranes_Factura();

            // With no rows the method returns an empty string.
            if (dt.Rows.Count > 0)
            {
                // Only the first row is used, and a DBNull value also becomes an empty string.
                NumAlbaran = Convert.ToString(dt.Rows[0]["numero"]);

            }
            return NumAlbaran;
        }
    }
}
