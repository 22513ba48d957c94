/*
 * Adds an options-menu button for sales quotes. It clears the inherited menu items and adds a
 * single "Generar / Ver servicio" entry, titled with the services addon's second name. Clicking
 * the entry looks up the services extension attached to the current document under the addon name.
 * It then asks that extension to generate the service.
 */
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using gardenix.services;

namespace gardenix.services.Visual.UserControls
{
    /// <summary>
    /// Botó d'opcions del pressupost per generar o veure el servei.
    /// </summary>
    public class btOpcionesPresupuestoGenerarServicio : AddonBotonMenuDoc
    {
        public btOpcionesPresupuestoGenerarServicio()
            : base()
        {
            this._Menu = "ewBotonOpciones1";
            // The menu title comes from the _Nombre2 of the addon registered under "SERVICES" in
            // the addons manager.
            this._TituloMenu = ((brinoria.interficies.IModulo)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(SERVICES._NombreAddOn))._Nombre2;

            base.Name = "btOpcionesPresupuestoGenerarServicio";
            // Fem un clear i a partir d'aquí afegim els nostres items.
            this._OpcionesMenu.Items.Clear();
            ToolStripItem MenuItem01 = this._OpcionesMenu.Items.Add("Generar / Ver servicio");
            MenuItem01.Name = "ewtoolstripGenerarServicio";
            MenuItem01.BackColor = SystemColors.Menu;
            MenuItem01.Enabled = true;
            MenuItem01.Click += this.ewtoolstripGenerarServicio_Click;
            this._OpcionesMenu.Items.Add(MenuItem01);
        }

        private void ewtoolstripGenerarServicio_Click(object sender, System.EventArgs e)
        {
            ((Negocio.Documentos.ExtensionPresupuestoVenta)((dynamic)this._Documento)._Addons[SERVICES._NombreAddOn])._GenerarServicio();
        }
    }
}
