using brinoria.interficies;
using brinoria.contabilidad;
using brinoria.objetos;

using CallaBex.S50.Addons;

namespace gardenix.portalcli.Visual.UserControls
{
    /// <summary>
    /// En la búsqueda avanzada de la visualización de asientos aparece una raya para separar las opciones que se añaden
    /// </summary>
    public partial class LineaSeparacionPortalCli : ewbutton, IAddonBotonMenuDoc
    {
        /// <summary>
        /// A button acting as a separator between the add-on's options in the advanced search of
        /// journal entries.
        /// </summary>
        public LineaSeparacionPortalCli()
        {
            InitializeComponent();
            Name = "LineaSeparacionPortalCli";
        }

        #region IAddonBotonMenuDoc
        /// <summary>
        /// Esta propiedad indica en que menú se ejecutará el addon.
        /// </summary>
        public string _Menu {get;set;}
        /// <summary>
        /// Titulo del menú
        /// </summary>
        public string _TituloMenu {
            // Always "-". The setter discards values, so the host cannot change this title.
            get { return "-"; }
            set { }
        }
        /// <summary>
        /// Documento actual, dato que nos da el arranque.
        /// </summary>
        public object _Documento {get;set;}            
        #endregion
    }
}
