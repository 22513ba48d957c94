/*
 * Adds a 'Factura anulada' entry to a listings dropdown that navigates to the FRAANULADAVENTA tab
 * when clicked. The menu must be passed to the constructor before
 * _CargarMenuDocVentaFraAnuladaTBAI is called. The parameterless constructor leaves it null, and
 * loading then does nothing.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Clase para crear los menús de impresión de la factura rectificativa del ADDON Certificación de facturación TBAI
    /// </summary>
    public class MenuDocVentaFraAnulada
    {

        #region Variables
        /// <summary>
        /// Used both as the displayed text and as the key looked up in DropDownItems.
        /// </summary>
        private const string TEXTFACTURAVENTANULADA = "Factura anulada";
        private ToolStripMenuItem _MenuListados;
        #endregion

        #region Constructores
        public MenuDocVentaFraAnulada()
        {

        }

        public MenuDocVentaFraAnulada(ToolStripMenuItem tcMenuItem)
        {
            _MenuListados = tcMenuItem;
        }
        #endregion

        #region Métodos
        public void _CargarMenuDocVentaFraAnuladaTBAI()
        {
            //Si no se ha pasado menú de listados el proceso termina
            if (_MenuListados == null)
            {
                return;
            }
            if (_MenuListados.DropDownItems.ContainsKey(TEXTFACTURAVENTANULADA))
            {
                return;
            }

            ToolStripMenuItem loMenu = new ToolStripMenuItem()
            {
                Text = TEXTFACTURAVENTANULADA,
                TextAlign = ContentAlignment.MiddleCenter,
                Alignment = ToolStripItemAlignment.Left,
                Padding = new Padding(0, 3, 0, 3)
            }; ;

            loMenu.Click += MenuDocVentaFraAnulada_Click;
            // Position defaults to 0. If 'Factura' is found at index 3, the new entry is inserted
            // at 4, right after it. If 'Factura' is missing or sits at index 0, the entry is
            // appended at the end.
            int liPosicion = 0;

            if (_MenuListados.DropDownItems.ContainsKey("Factura"))
            {
                liPosicion = _MenuListados.DropDownItems.IndexOfKey("Factura");
            }

            if (liPosicion > 0)
            {
                _MenuListados.DropDownItems.Insert(liPosicion + 1, loMenu);
            }
            else
            {
                //Lo añadimos al final
                _MenuListados.DropDownItems.Add(loMenu);
            }
        }

        private void MenuDocVentaFraAnulada_Click(object sender, EventArgs e)
        {
            string tcTab = "FRAANULADAVENTA";
            brinoria.objetos.Widgets.WidgetsNavigateClass loWidget = new brinoria.objetos.Widgets.WidgetsNavigateClass();
            bool lbForwardNavigation = true;
            // lbForwardNavigation is negated, so _Navigate receives false as its second argument.
            loWidget._Navigate(tcTab, !lbForwardNavigation);
        }
        #endregion
    }
}
