/*
 * Rebuilds the PORTALCLI._Descripcion entry inside a menu item passed to the constructor, giving
 * it an export item, a portal item, a separator and an export-log item. _CargarMenuPortalCli
 * replaces the existing entry with a new one whose items are wired to private click handlers. The
 * export and log handlers launch named processes or listings through button objects. The portal
 * handler reloads the desktop's Menu50 widget for this module and then switches to the add-on
 * desktop.
 */
using gardenix.portalcli.Negocio.Clases;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.portalcli.Negocio.Clases
{
    /// <summary>
    /// Clase para cargar los datos del menú de PORTALCLI
    /// </summary>
    public class MenuPortalCli
    {
        /// <summary>
        /// Menú Main de Sage 50
        /// </summary>
        private ToolStripMenuItem _MenuEnlaceAsesorias = null;

        public MenuPortalCli()
        {
        }

        public MenuPortalCli(ToolStripMenuItem tcMenuItem)
        {
            _MenuEnlaceAsesorias = tcMenuItem;
        }

        /// <summary>
        /// Función que gestiona la carga de los datos del menú de PORTALCLI
        /// </summary>
        public void _CargarMenuPortalCli()
        {
            // With the parameterless constructor this field stays null, so loading the menu does
            // nothing.
            if (_MenuEnlaceAsesorias == null)
            {
                return;
            }

            string lcClave = PORTALCLI._Descripcion;

            // These lookups go by item key (Name). Nothing is built unless the parent already
            // holds an entry under the description key, and building stops if that entry already
            // has a child under the export key.
            if (!_MenuEnlaceAsesorias.DropDownItems.ContainsKey(lcClave))
            {
                return;
            }

            if (((ToolStripMenuItem)_MenuEnlaceAsesorias.DropDownItems[lcClave]).DropDownItems.ContainsKey("Exportación de Datos"))
            { 
                return;
            }

            // The original entry is removed and a new one is inserted at index 0, so the module's
            // entry ends up first in the parent's drop-down.
            _MenuEnlaceAsesorias.DropDownItems.RemoveByKey(lcClave);
            ToolStripMenuItem lmiPortalCli = new ToolStripMenuItemModelo(lcClave);
            _MenuEnlaceAsesorias.DropDownItems.Insert(0, lmiPortalCli);
            ToolStripMenuItem lmiExpotacion = new ToolStripMenuItemModelo("Exportación de datos");
            lmiExpotacion.Click += new EventHandler(ExportacionDatos_Click);
            lmiPortalCli.DropDownItems.Add(lmiExpotacion);
            ToolStripMenuItem lmiPortalDespachos = new ToolStripMenuItemModelo(PORTALCLI._DescripcionPortalSageDespachos);
            lmiPortalDespachos.Click += new EventHandler(PortalCliente_Click);
            lmiPortalCli.DropDownItems.Add(lmiPortalDespachos);

            // The separator divides the export and portal items from the export-log item that
            // follows.
            FunctionsPortalCli._AddSepatatorDropDownItem(ref lmiPortalCli);

            ToolStripMenuItem lmiLogExportacion = new ToolStripMenuItemModelo("Registro de exportación");
            lmiLogExportacion.Click += new EventHandler(RegistroExportacion_Click);
            lmiPortalCli.DropDownItems.Add(lmiLogExportacion);
        }

        /// <summary>
        /// Evento de la lanzadera de datos de exportación
        /// </summary>
        private void ExportacionDatos_Click(object sender, EventArgs e)
        {
            // Calling PerformClick on a process button whose _NombreListado is EXP_PORTALCLI
            // launches that named process.
            btProcesos oProceso = new btProcesos();
            oProceso._NombreListado = "EXP_PORTALCLI";
            oProceso.PerformClick();
        }

        private void PortalCliente_Click(object sender, EventArgs e)
        {
            // The desktop controller comes from a global variable. When it is absent, the click
            // has no effect.
            ControladorDesktop loControladorDesktop = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            if (loControladorDesktop != null)
            {
                // Obtiene los controles Grandes, Pequeños y Texto.
                List<Control> loDatos = loControladorDesktop._GetWidgets().AsEnumerable().Where(c => (c.GetType() == typeof(Menu50))).ToList();
                // Only the first Menu50 widget found is reconfigured. When there is none, neither
                // the menu nor the desktop changes.
                if (loDatos.Count > 0)
                {
                    Menu50 loMenu = (Menu50)loDatos[0];

                    // Le asignamos valores al menú
                    var dValores = new Dictionary<string, string> { { "_Modulo", PORTALCLI._Descripcion } };
                    loMenu._Loading(dValores);

                    loMenu._OnRefresh();

                    LoadDesktopPortal();
                }
            }
        }

        private void LoadDesktopPortal()
        {
            ControladorDesktop loControladorDesktop = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            if (loControladorDesktop != null)
            {
                // The add-on desktop is loaded only when the current desktop id is not 3, so
                // repeated clicks while it is already shown do not reload it.
                if(loControladorDesktop._GetIdDesktop() != 3)
                {
                    // The parameters name the add-on by its description, set MENU50 to true and
                    // request desktop id 3, the same id checked above.
                    Dictionary<string, object> loParametrosDesktop = new Dictionary<string, object>();
                    loParametrosDesktop.Add("ADDON", PORTALCLI._Descripcion);
                    loParametrosDesktop.Add("MENU50", true);
                    loParametrosDesktop.Add("IDDESKTOP", 3);
                    loControladorDesktop._LoadDesktopAddon(loParametrosDesktop);
                }
            }
        }

        /// <summary>
        /// Evento del listado de los registros de exportación
        /// </summary>
        private void RegistroExportacion_Click(object sender, EventArgs e)
        {
            // Follows the same pattern as the export item, but uses btListados with the
            // LISTADOREGISTROEXP_PORTALCLI name.
            btListados oProceso = new btListados();
            oProceso._NombreListado = "LISTADOREGISTROEXP_PORTALCLI";
            oProceso.PerformClick();
        }

        /// <summary>
        /// Clase para personalizar el color del texto del elemento del apartado Portalcli
        /// </summary>
        private class ToolStripMenuItemModelo : ToolStripMenuItem
        {
            /// <summary>
            /// Items are centred, placed on the left of the strip and given 3 px of vertical
            /// padding. Only Text is set; Name is not assigned here.
            /// </summary>
            public ToolStripMenuItemModelo(string tcText)
            {
                TextAlign = ContentAlignment.MiddleCenter;
                Alignment = ToolStripItemAlignment.Left;
                Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
                Text = tcText;
            }
        }
    }
}
