/*
 * Declares the onboarding controller. It loads and saves contextual help and news for a user,
 * licence, application and environment, opens nodes and news, runs searches, fetches JSON content
 * and runs the survey. Remember-later replies travel as an INoticiaParam through the delegate and
 * event declared here. IVersion and IQuestionMessage are the small data shapes the controller
 * takes or returns.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CallaBex.Onboarding.Interfaces
{
    /// <summary>
    /// Handlers receive the news item, the screen it came from, the chosen eRememberAccion and any
    /// error text in one object.
    /// </summary>
    public delegate void _RememberLaterResult_Handler(INoticiaParam toNoticiaParam);

    public interface IOnBoardingController:IDisposable
    {
        event _RememberLaterResult_Handler _EventRememberLaterResult;
        int _Aplicacion { get; set; }
        string _Usuario { get; set; }
        string _Licencia { get; set; }
        string _Mensaje_Error { get; set; }
        string _Entorno { get; set; }
        string _Version { get; set; }
        string _Compilacion { get; set; }
        bool _PlayingVideo { get; set; }
        INPS _NPS { get; set; }
        bool _IsLoaded { get; set; }
       bool _DescargarNoticias { get; set; }

        IHttpRequestOnboarding _HttpRequest { get; set; }

        //Methods
        void _InicializarPropiedades(string tcUsuario="");
   

        List<ICategoria> _LoadAyudaContextual(string tcPantalla, IAyudaContextual toAyudaContextual);
        /// <summary>
        /// Returns success as a bool and hands the loaded data back in a dictionary keyed by
        /// TipoInformacion. The values are typed object, so callers must cast each one before use.
        /// </summary>
        bool _LoadAyudaContextual(string tcPantalla,string tcPantallaNoticias, IAyudaContextual toAyudaContextual, out Dictionary<TipoInformacion, object> tdicInf);
        void _SaveAyudaContextual(IAyudaContextual toAyudaContextual);
        bool _SaveNoticias(IAyudaContextual toAyudaContextual);
        bool _SaveNoticiasConfiguracionUsuario(IAyudaContextual toAyudaContextual);
        bool _SaveNoticiasConfiguracionPantalla(IAyudaContextual toAyudaContextual);
        bool _PresentacionAyuda();
        bool _OnClickAyudaContextualForm(INodo toNodo);
        bool _OnClickAyudaContextualURL(INodo toNodo);
        bool _OnClickAyudaContextualVideo(INodo toNodo, bool tlClose = false);
        bool _OnClickAyudaContextualColabora(string tcPantalla);
        bool _OnClickAyudaContextualQuieresSaberMas();
        bool _OnClickAyudaContextualVerAvisosYRecordatorios();


        bool _OnClickNoticiasURL(INoticia toNoticia);
        bool _OnClickNoticiasWalkthrough(INoticia toNoticia, IAyudaContextual toAyudaContextual);
        bool _OnClickRateNoticias(INoticia toNoticia, AccionNoticia toAccionNoticia);
        bool _OnClickRememberLater(INoticiaParam toNoticiaParam);
        bool _EsNoticiaRememberLater(INoticia toNoticia);

        /// <summary>
        /// Both lists are passed by ref, so the method can replace the caller's lists, not just
        /// fill them.
        /// </summary>
        bool _OpcionesServicioSoporte(ref List<ICategoria> tstCategorias, ref List<INodo> lstNodos);
        /// <summary>
        /// Both filters are optional and default to an empty title and a null tag list.
        /// </summary>
        List<INodo> _Find(string tcTitulo = "", List<string> tlstPosiblesEtiquetas = null);
        List<INoticia> _FindNoticia(IAyudaContextual toAyudaContextual, string tcTexto = "");
        List<INoticia> _FindNoticia(IAyudaContextual toAyudaContextual, int tnCategoria, bool tlFormaciones, string tcTexto = "");
        /// <summary>
        /// The defaults are an id of 0 and an empty Rectangle with all fields set to zero.
        /// </summary>
        bool _OnShowNoticiasWalkthrough(IAyudaContextual toAyudaContextual,int tnIdNoticia=0,Rectangle toRectangle=new Rectangle());
        bool _ShowConfiguracionNotificaciones(IAyudaContextual toAyudaContextual);
        List<INoticiaCategoria> _NoticiaCategorias();
        bool _Save(INodo toNodo);
        Dictionary<string, string> _DescargarJSON(DateTime tdFecha);
        void _ValidacionDescargaFicheros(string tcTipoDescarga, Dictionary<string, string> tdicFicheros);
        string _UrlBase();
        string _UrlBaseAyuda();

        /// <summary>
        /// Returns categories, nodes and versions through three ref lists, while the next overload
        /// returns its data in one dictionary keyed by TipoInformacion.
        /// </summary>
        bool _ObtenerInformacionJSON(DateTime tdFecha, ref List<ICategoria> tlstCategoria, ref List<INodo> tlstNodo, ref List<IVersion> tlstVersiones);

        bool _ObtenerInformacionJSON(DateTime tdFecha, out Dictionary<TipoInformacion, object> tdicInf);
        List<INoticia> _Noticias(IAyudaContextual toAyudaContextual, bool tlConfigPant = true);


        INoticiaCategoriasConfiguracion _NoticiasCategoriasPantalla(IAyudaContextual toAyudaContextual);

        INoticiaCategoriasConfiguracion _NoticiasCategoriasUsuario(IAyudaContextual toAyudaContextual);
        int _NumeroTotalNoticias(IAyudaContextual toAyudaContextual);
        void _Log(string tcLog);
        string _UserDataFolder();


        bool _LoadNewsPopUp();

        //Remember later

        bool _DismissRememberLater(INoticia toNoticia);


        /// <summary>
        /// Takes the same INoticiaParam as the delegate, which matches _EventRememberLaterResult.
        /// </summary>
        void _LaunchEventRememberLaterResult(INoticiaParam toNoticiaParam);

        void _RefreshNoticias();

        bool _AddonActivo(string tcAddon);

        /// <summary>
        /// Takes and returns an IQuestionMessage, whose _Result and _Checked fields hold a
        /// DialogResult and a checkbox flag.
        /// </summary>
        IQuestionMessage _QuestionMessage(IQuestionMessage toQuestion);


	}

    public interface IVersion
    {
        /// <summary>
        /// Version ids are strings here, unlike the int ids elsewhere.
        /// </summary>
        string _Id { get; set; }
        string _Nombre { get; set; }
        string _Icono { get; set; }
        string _Mensaje_Error { get; set; }

    }






    public interface IQuestionMessage

    {
        int _Id { get; set; }
        string _TextQuestion { get; set; }
        string _TextCheck { get; set; }
        string _Caption { get; set; }
        DialogResult _Result { get; set; }
        bool _Checked { get; set; }

    }
}
