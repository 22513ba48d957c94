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
    }
}
