/*
 * Adds one item for the billing record modifications screen to a sales document menu, right after
 * the "Factura" entry when there is one, and opens that screen through widget navigation when it
 * is clicked.
 */
using brinoria.objetos.Widgets;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Clases
{
    public class MenuDocVentaModifRegFact
    {
        private const string TEXTOMENU = "Modificaciones registros facturación";


        public ToolStripMenuItem _MenuListados;
        public MenuDocVentaModifRegFact() { }
        public MenuDocVentaModifRegFact(ToolStripMenuItem tcMenuItem) { _MenuListados = tcMenuItem; }


        public void _CargarMenuDocVentaModifRegFact()
        {
            // Nothing is added without a parent menu, or when an item whose Name equals the menu
            // text is already there.
            if (_MenuListados == null)
                return;
            if (_MenuListados.DropDownItems.ContainsKey(TEXTOMENU))
                return;

            ToolStripMenuItem loListados = new ToolStripMenuItem() { Text = TEXTOMENU, TextAlign = ContentAlignment.MiddleCenter, Alignment = ToolStripItemAlignment.Left};
            loListados.Click += new EventHandler(MenuDocVentaModifRegFact_Click);

            loListados.Padding = new Padding(0, 3, 0, 3);


            // For example, "Factura" at index 2 puts the new item at 3. A missing "Factura", or
            // one at index 0, leaves the index at 0, so the item is appended at the end.
            int li_IndiceFactura = 0;
            if (_MenuListados.DropDownItems.ContainsKey("Factura"))
                li_IndiceFactura = _MenuListados.DropDownItems.IndexOfKey("Factura");
            if(li_IndiceFactura > 0)
                _MenuListados.DropDownItems.Insert(li_IndiceFactura + 1, loListados);
            else
                _MenuListados.DropDownItems.Add(loListados);
        }
        private void MenuDocVentaModifRegFact_Click(object sender, EventArgs e)
        {
            string labelWidget = "REGFRAMODVERIFACTU";
            WidgetsNavigateClass loNavigate = new WidgetsNavigateClass();

            loNavigate._Navigate(labelWidget);
        }

    }
}
