/*
 * Adds an "XML datos contables" entry to the menu item passed to the constructor. The entry goes
 * under an existing "&Modelos" submenu when there is one; otherwise it goes under a new "Impuesto
 * de sociedades" submenu placed after a separator. Each click creates a new frmSociedad and calls
 * its _Show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.objetos;
using static brinoria.objetos.Menu50;

namespace gardenix.sociedad.Negocio.Clases
{
    public class MenuSociedades
    {
        private ToolStripMenuItem _MenuModelos;

        public MenuSociedades()
        {
        }


        public MenuSociedades(ToolStripMenuItem tcMenuItem)
        {
            _MenuModelos = tcMenuItem;
        }


        /// <summary>
        /// Needs _MenuModelos from the menu-item constructor; the parameterless constructor leaves
        /// it null.
        /// </summary>
        public void CargarMenuSociedades()
        {
            var LoMenuModelos = _CargarCarpetaMenu(_MenuModelos);

            var LoMenuXML = new ToolStripMenuItem();
            LoMenuXML.Text = "XML datos contables";
            LoMenuXML.TextAlign = ContentAlignment.MiddleLeft;
            LoMenuXML.Alignment = ToolStripItemAlignment.Left;
            LoMenuXML.Click += new EventHandler(LoMenuXML_Click);
            LoMenuXML.Padding = new Padding(0, 3, 0, 3);

            LoMenuModelos.DropDownItems.Add(LoMenuXML);
        }


        private void LoMenuXML_Click(object sender, EventArgs e)
        {
            new gardenix.sociedad.Visual.Forms.frmSociedad()._Show();
        }


        private ToolStripMenuItem _CargarCarpetaMenu(ToolStripMenuItem tcMenuItem)
        {
            ToolStripMenuItem _oMenuSoc;
            _oMenuSoc = new ToolStripMenuItem();
            _oMenuSoc.Text = "Impuesto de sociedades";
            _oMenuSoc.Name = "Impuesto de sociedades";
            _oMenuSoc.TextAlign = ContentAlignment.MiddleCenter;
            _oMenuSoc.Alignment = ToolStripItemAlignment.Left;

            // Matches on the item's Name key. When a match is found, the folder built above is
            // discarded and the XML entry is added to the existing submenu instead.
            if (tcMenuItem.DropDownItems.ContainsKey("&Modelos"))
            {
                return tcMenuItem.DropDownItems["&Modelos"] as ToolStripMenuItem;
            }

            var separador = new ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));
            separador.Text = "-";
            tcMenuItem.DropDownItems.Add(separador);

            tcMenuItem.DropDownItems.Add(_oMenuSoc);

            return _oMenuSoc;
        }
    }
}
