// Written from its callers (TabDocAddonVenta, frmDocVentaTpvFactuCert.EventosFechaYEnvios.cs, and 108's FormBase, which
// adds an IAddonTabDoc control as a page of the document's tabs): the base of the add-on's document
// tab, the tab-page counterpart of brinoria.objetos.AddonBotonMenuDoc.
using System.Windows.Forms;
using brinoria.interficies;

namespace gardenix.factucert.Visual.UserControls
{
    public class AddonTabDoc : UserControl, IAddonTabDoc
    {
        /// <summary>The current document the form hands to the tab.</summary>
        public dynamic _Documento { get; set; }

        /// <summary>A principal tab is moved to the front of the document's tabs.</summary>
        public bool _Principal { get; set; }

        /// <summary>Text of the tab page.</summary>
        public string _TituloPagina { get; set; } = string.Empty;

        /// <summary>Whether the tab follows the size of its page.</summary>
        public bool _Resizable { get; set; }

        /// <summary>Runs before the tab is shown; the add-on's tab refreshes its fields here.</summary>
        public virtual void _Refresh()
        {
        }
    }
}
