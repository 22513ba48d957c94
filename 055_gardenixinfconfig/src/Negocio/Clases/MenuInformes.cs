/*
 * Adds a configurable-reports folder with one entry to a given tool menu.
 * CargarMenuInformesConfigurables needs the menu item passed to the second constructor. It gets
 * the folder from _CargarCarpetaMenu and appends a "Listado de programaciones" entry whose click
 * opens the configurable reports execution window.
 */
using System;
using System.Windows.Forms;
using static brinoria.objetos.Menu50;

namespace gardenix.infconfig.Negocio.Clases
{
    public class MenuInformes
    {
        private ToolStripMenuItem _MenuHerramientas;

        #region constructores
        public MenuInformes()
        {
        }

        public MenuInformes(ToolStripMenuItem tcMenuItem)
        {
            _MenuHerramientas = tcMenuItem;
        }
        #endregion

        #region métodos        
        public void CargarMenuInformesConfigurables()
        {
            //Cargar la carpeta y localizarla
            ToolStripMenuItem lMenuItemInformes = _CargarCarpetaMenu(_MenuHerramientas);

            //Cargar los menús por opción de mantenimiento           
            ToolStripMenuItem lMenuListadoProgramaciones = new ToolStripMenuItem();
            lMenuListadoProgramaciones.Text = "Listado de programaciones";
            lMenuListadoProgramaciones.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lMenuListadoProgramaciones.Alignment = ToolStripItemAlignment.Left;
            lMenuListadoProgramaciones.Click += new EventHandler(LoMenuListadoProgramaciones_Click);
            lMenuListadoProgramaciones.Padding = new Padding(0, 3, 0, 3);
            lMenuItemInformes.DropDownItems.Add(lMenuListadoProgramaciones);
        }

        private void LoMenuListadoProgramaciones_Click(object sender, EventArgs e)
        {
            // Each click creates and shows a new window.
            Menu50EjecucionInformesConfigurables loMenu50Ejecuciones = new Menu50EjecucionInformesConfigurables();
            loMenu50Ejecuciones._Show();
        }

        /// <summary>
        /// When the given item already has a child keyed "&amp;Herramientas", that child is
        /// returned and nothing is added. Otherwise a light separator and a new "Informes
        /// configurables" folder are appended and the folder is returned. Since the new folder's
        /// key differs from the one checked, each such call appends another separator and folder.
        /// </summary>
        private ToolStripMenuItem _CargarCarpetaMenu(ToolStripMenuItem tcMenuItem)
        {
            ToolStripMenuItem lReturn = new ToolStripMenuItem();
            lReturn.Text = "Informes configurables";
            lReturn.Name = "Informes configurables";
            lReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lReturn.Alignment = ToolStripItemAlignment.Left;
            if (tcMenuItem.DropDownItems.ContainsKey("&Herramientas"))
                return tcMenuItem.DropDownItems["&Herramientas"] as ToolStripMenuItem;
            System.Drawing.Color lColor = System.Drawing.Color.FromArgb(203, 203, 201);
            ToolStripItem lTool = new ExtendedToolStripSeparator(System.Drawing.Color.FromArgb(255, 255, 255), lColor);
            lTool.Text = "-";
            tcMenuItem.DropDownItems.Add(lTool);
            tcMenuItem.DropDownItems.Add(lReturn);

            return lReturn;
        }

       
        #endregion
    }
}
