/*
 * Builds a 'Batuz' submenu under a listings dropdown that holds 'Modelo 140' and 'Modelo 240'
 * entries. Unless the company works as an offline branch, each entry opens a FormModeloContainer
 * modally. The container has two buttons wrapping ModeloFiscal140 or ModeloFiscal240 instances
 * created with false and with true. The dropdown must be passed to the constructor; with the
 * parameterless one, _CargarMenuModelosTBAI does nothing.
 */
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using gardenix.factucert.Negocio.ModelosFiscalLibros._140;
using gardenix.factucert.Negocio.ModelosFiscalLibros._240;
using brinoria.@global;
using brinoria.botones;
using brinoria.functions;
using static brinoria.objetos.Menu50;
using CallaBex.S50.Modelos.Forms;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Clases
{
    public class MenuModelosFactucert
    {
        #region CONSTRUCTORES
        public MenuModelosFactucert()
        {

        }

        public MenuModelosFactucert(ToolStripMenuItem tcMenuItem)
        {
            _MenuListados = tcMenuItem;

        }
        #endregion CONSTRUCTORES

        #region Clases Internas
        /// <summary>
        /// Shared styling so the Batuz parent and its children look alike: centred text, left
        /// alignment and 3-pixel top and bottom padding.
        /// </summary>
        private class ToolStripMenuItemModelo : ToolStripMenuItem
        {
            public ToolStripMenuItemModelo(string tcText)
            {
                this.TextAlign = ContentAlignment.MiddleCenter;
                this.Alignment = ToolStripItemAlignment.Left;
                this.Padding = new Padding(0, 3, 0, 3);
                this.Text = tcText;
            }
        }
        #endregion Clases Internas

        #region VARIABLES
        private ToolStripMenuItem _MenuListados;
        #endregion VARIABLES

        #region METODOS
        public void _CargarMenuModelosTBAI()
        {
            //Si no se ha pasado menú de listados el proceso termina
            if (_MenuListados == null)
            {
                return;
            }

            // If an item keyed 'Batuz' is already found, returns before the separator is added.
            if (_MenuListados.DropDownItems.ContainsKey("Batuz"))
            {
                return;
            }

            Color lcBackColor = Color.FromArgb(203, 203, 201);
            ToolStripItem loSeparator = new ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), lcBackColor);
            loSeparator.Text = "-";
            _MenuListados.DropDownItems.Add(loSeparator);

            // The children are attached to loMenuBatuz before it goes into the dropdown, and only
            // the children get click handlers.
            ToolStripMenuItemModelo loMenuBatuz = new ToolStripMenuItemModelo("Batuz");

            ToolStripMenuItemModelo loMenu140 = new ToolStripMenuItemModelo("Modelo 140");
            loMenu140.Click += MenuModelo140_Click;
            loMenuBatuz.DropDownItems.Add(loMenu140);

            ToolStripMenuItemModelo loMenu240 = new ToolStripMenuItemModelo("Modelo 240");
            loMenu240.Click += MenuModelo240_Click;
            loMenuBatuz.DropDownItems.Add(loMenu240);


            _MenuListados.DropDownItems.Add(loMenuBatuz);
        }

        [ExcludeFromCodeCoverage]
        private void MenuModelo140_Click(object sender, EventArgs e)
        {
            // Blocks access when the OFFLINE module is active, wl_ComunicaOffline is true and
            // wl_TipoOffline is false; the message sends the user to the central office.
            if (EW_GLOBAL._ModuloActivo("OFFLINE") && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ComunicaOffline")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TipoOffline")))
            {
                FUNCTIONS._MessageBox("La empresa está configurada como sucursal. Si desea acceder al Modelo 140 tendrá que hacerlo desde la central.", "Acceso a menú", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The using block disposes the form once the modal dialog closes.
            using (FormModeloContainer loFormModelo = new FormModeloContainer())
            {
                loFormModelo._Pantalla = "MODEL140";
                // Any existing buttons are cleared so the container shows exactly the two added
                // here, in this order: the false variant, then the true variant.
                loFormModelo._ButtonForms.Clear();
                loFormModelo._ButtonForms.Add(new FormModeloContainerButtonFactucert(new ModeloFiscal140(false)));
                loFormModelo._ButtonForms.Add(new FormModeloContainerButtonFactucert(new ModeloFiscal140(true)));
                loFormModelo._ShowDialog();
            }
        }

        [ExcludeFromCodeCoverage]
        private void MenuModelo240_Click(object sender, EventArgs e)
        {
            // Same branch-office check as in the Modelo 140 handler.
            if (EW_GLOBAL._ModuloActivo("OFFLINE") && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ComunicaOffline")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TipoOffline")))
            {
                FUNCTIONS._MessageBox("La empresa está configurada como sucursal. Si desea acceder al Modelo 240 tendrá que hacerlo desde la central.", "Acceso a menú", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (FormModeloContainer loFormModelo = new FormModeloContainer())
            {
                // Same flow as the 140 handler, with screen MODEL240 and ModeloFiscal240.
                loFormModelo._Pantalla = "MODEL240";
                loFormModelo._ButtonForms.Clear();
                loFormModelo._ButtonForms.Add(new FormModeloContainerButtonFactucert(new ModeloFiscal240(false)));
                loFormModelo._ButtonForms.Add(new FormModeloContainerButtonFactucert(new ModeloFiscal240(true)));
                loFormModelo._ShowDialog();
            }
        }

        private void MenuModelo140Anual_Click(object sender, EventArgs e)
        {
            using (ModeloFiscal140 loModelo140 = new ModeloFiscal140(true)) { loModelo140._ShowDialog(); }
        }

        private void MenuModelo240Anual_Click(object sender, EventArgs e)
        {
            using (ModeloFiscal240 loModelo240 = new ModeloFiscal240(true)) { loModelo240._ShowDialog(); }
        }

        #endregion METODOS
    }
}
