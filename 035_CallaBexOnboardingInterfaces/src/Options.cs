/*
 * Declares shared enums for news actions and states, node actions, data kinds, display choices and
 * news topics. The ComponentModel import supplies the Description attribute used for topic labels.
 */
using System.ComponentModel;

namespace CallaBex.Onboarding.Interfaces
{
    public enum AccionNoticia { Dismiss, Show, NoticiaVista, NoticiaNoVista, Like, Dislike, RememberLater, Read, NotRead, Completa, ReadMassive, ArchivarNoticia, BorrarNoticia }
    /// <summary>
    /// The values are explicit, so stored or sent numbers stay fixed even if members are reordered.
    /// </summary>
    public enum EstadoNoticia { Leido = 0, NoLeido = 1, Todas = 2, SinConfigurar=3, Activa = 4 }

    public enum eAccionNodo { ExpandirNodo, ContraerNodo, PlayVideo, OpenURL, LoadForm, NodoVisto, NodoNoVisto, Calificar, Limpiar }
    public enum TipoInformacion { Categoria, Nodo, Version, Noticia, NoticiaCategoria, NoticiaGuia, NoticiaGuiaPasos }

    //Enumerables
    public enum MostrarFormaciones { Si=0, No , Todas, SinConfigurar}

    public enum ContentVideo { AyudaContextual = 0, NPS = 1, _No = 2 }
    public enum FormatoNoticia { Notificacion = 0, Walkthrough = 1 }

    public enum TematicaNoticias
    {
        [Description("Contabilidad y gestión")]
        ContabilidadGestion=0,
        [Description("Gestión")]
        Gestion,
        [Description("Contabilidad")]
        Contabilidad,
        [Description("Nómina")]
        Nomina,
        [Description("Todas")]
        Todas,
        /// <summary>
        /// None has no Description, so code that reads the attribute needs a fallback for it.
        /// </summary>
        None

    }


}
