// Written from its callers: the enumerations the document-management control's pieces use
// (usercontrolGestDoc.TipoListView, .EstiloVista, ... as the widget and the pieces name them).
namespace gardenix.gestdoc.Visual.UserControls
{
    public partial class usercontrolGestDoc
    {
        /// <summary>The control's two list views: the folder's documents and the filter results.</summary>
        public enum TipoListView
        {
            Documentos,
            Filtros
        }

        /// <summary>What an item of a list view stands for.</summary>
        public enum TipoItemListView
        {
            NoDeclarado,
            Carpeta,
            Documento
        }

        /// <summary>View style of a list view (ListView.View and the icon size it shows).</summary>
        public enum EstiloVista
        {
            Detalles,
            Mosaico,
            IconosPequenos,
            IconosMedianos,
            IconosGrandes,
            IconosMuyGrandes,
            Lista
        }

        /// <summary>How the view toolbars show their buttons.</summary>
        public enum FormatoToolbarVista
        {
            Texto,
            TextoImagen,
            Imagen
        }

        /// <summary>Which navigation buttons (back, forward) are enabled.</summary>
        public enum EstadoToolBarNavegacion
        {
            Nada,
            Atras,
            Adelante,
            AtrasAdelante
        }

        /// <summary>Where files dragged from Windows are dropped.</summary>
        public enum TipoDragAndDrop
        {
            WindowsANodoArbol,
            WindowsAItemCarpetaListView,
            WindowsAZonaVaciaListView
        }

        /// <summary>Operation on a document or folder.</summary>
        public enum OperacionDocCarp
        {
            Abrir,
            GuardarCambios,
            GuardarCopiaLocal
        }
    }
}
