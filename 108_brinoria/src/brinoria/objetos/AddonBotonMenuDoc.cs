using System;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.objetos
{
    /// <summary>
    /// Written from its callers (the profile editor frmGestionPerfil, which keeps the menu text of
    /// these buttons, and FormBase, which turns every IAddonBotonMenuDoc button into an option of
    /// its drop-down menu): the button an add-on places on a document to offer its menu options.
    /// </summary>
    public class AddonBotonMenuDoc : ewbutton, IAddonBotonMenuDoc
    {
        /// <summary>Drop-down menu with the add-on's options.</summary>
        public string _Menu { get; set; } = string.Empty;

        /// <summary>Title of the drop-down menu.</summary>
        public string _TituloMenu { get; set; } = string.Empty;

        /// <summary>The current document (or maintenance) the form hands to the button.</summary>
        public object _Documento { get; set; }

        /// <summary>
        /// Written from the add-on buttons that fill it (007 services, 024 factucert): the button's
        /// own options, shown where the user clicked when the form's menu option clicks the button.
        /// </summary>
        public ContextMenuStrip _OpcionesMenu { get; } = new ContextMenuStrip();

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_OpcionesMenu.Items.Count > 0)
            {
                _OpcionesMenu.Show(Cursor.Position);
            }
        }
    }
}
