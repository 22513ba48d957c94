/*
 * Adds a "Documentos certificados pendientes de envío" item, with a separator above it, to the
 * billing menu ahead of "Emisión de recibos", and shows the pending certified documents when it is
 * clicked.
 */
using static brinoria.objetos.Menu50;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Clases
{
    public class MenuDocsCertifPtes
    {
        private ToolStripMenuItem _MenuFacturacion;
        public MenuDocsCertifPtes() { }
        public MenuDocsCertifPtes(ToolStripMenuItem tcMenuItem) { _MenuFacturacion = tcMenuItem; }


        public void _CargarMenuDocsCertifPtes()
        {
            // Without a parent menu nothing is added.
            if (_MenuFacturacion == null)
                return;
            if (_MenuFacturacion.DropDownItems.ContainsKey("Documentos certificados pendientes de envío"))
                return;

            int li_IndiceEmisionDeRecibos = 0;
            if (_MenuFacturacion.DropDownItems.ContainsKey("Emisión de recibos"))
                li_IndiceEmisionDeRecibos = _MenuFacturacion.DropDownItems.IndexOfKey("Emisión de recibos");

            // Nothing is added if "Emisión de recibos" is absent or first. Both inserts use the
            // same index, so the separator lands above the item. With A, B and Emisión at 0 to 2,
            // the result is A, separator, new item, B, Emisión.
            if (li_IndiceEmisionDeRecibos > 0)
            {
                ToolStripMenuItem loListados = new ToolStripMenuItem() { Text = "Documentos certificados pendientes de envío", TextAlign = ContentAlignment.MiddleCenter, Alignment = ToolStripItemAlignment.Left };
                loListados.Click += new EventHandler(loMenuDocsCertif_Click);
                loListados.Padding = new Padding(0, 3, 0, 3);
                _MenuFacturacion.DropDownItems.Insert(li_IndiceEmisionDeRecibos - 1, loListados);


                Color clrSeparatorColor = Color.FromArgb(203, 203, 201);
                ToolStripItem titem = new ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), clrSeparatorColor) { Text = "-" };
                _MenuFacturacion.DropDownItems.Insert(li_IndiceEmisionDeRecibos - 1, titem);
            }
        }

        private void loMenuDocsCertif_Click(object sender, EventArgs e)
        {
            FunctionsFactuCert._MostrarDocumentosCertificadosPendientesEnvio();
        }
    }
}
