using CallaBex.Onboarding.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.Onboarding.Clases
{
    /// <summary>
    /// Help and news state of one screen, loaded and saved through the onboarding controller.
    /// </summary>
    public class AyudaContextual : IAyudaContextual
    {
        private IOnBoardingController _oOnBoardingController;
        private List<ICategoria> _lstCategorias = new List<ICategoria>();
        private List<INoticia> _lstNoticias = new List<INoticia>();

        public AyudaContextual(IOnBoardingController toOnBoardingController)
        {
            _oOnBoardingController = toOnBoardingController;
        }

        public string _Pantalla { get; set; } = string.Empty;
        public string _PantallaNoticias { get; set; } = string.Empty;
        public Presentacion _PresentacionAyuda { get; set; }
        public int _Top { get; set; }
        public int _Left { get; set; }
        public int _Height { get; set; }
        public DateTime? _FechaNoVolverMostrar { get; set; }
        public List<ICategoria> _Categorias { get { return _lstCategorias; } }
        public List<INoticia> _Noticias { get { return _lstNoticias; } }
        public INoticiaCategoriasConfiguracion _NoticiaCategoriasPorPantalla { get; set; } = new NoticiaCategoriasConfiguracion();
        public INoticiaCategoriasConfiguracion _NoticiaCategoriasUsuario { get; set; } = new NoticiaCategoriasConfiguracion();

        public int _NoticiasPendientesLeer
        {
            get { return _lstNoticias.Count(n => !n._FechaLeida.HasValue); }
        }

        public int _NoticiasNuevasPendientesLeer
        {
            get
            {
                // The controller reads it while _Load runs, before the list is filled: the list is
                // then filled through the controller, which holds the screen's news by then.
                if (_lstNoticias.Count == 0)
                    CargarNoticias();
                return _lstNoticias.Count(n => n._Nueva && !n._FechaLeida.HasValue);
            }
        }

        public int _NumeroTotalNoticias
        {
            get { return _oOnBoardingController._NumeroTotalNoticias(this); }
        }

        public MostrarFormaciones _MostrarFormaciones { get; set; }
        public eConfiguracionAyuda _ConfiguracionAyuda { get; set; }

        public void _Load(string tcPantalla)
        {
            _Load(tcPantalla, tcPantalla);
        }

        public void _Load(string tcPantalla, string tcPantallaNoticias)
        {
            _Pantalla = tcPantalla;
            _PantallaNoticias = tcPantallaNoticias;
            _lstCategorias.Clear();
            _lstNoticias.Clear();

            Dictionary<TipoInformacion, object> ldicInf;
            if (!_oOnBoardingController._LoadAyudaContextual(tcPantalla, tcPantallaNoticias, this, out ldicInf))
                return;

            if (ldicInf.ContainsKey(TipoInformacion.Categoria))
                _lstCategorias.AddRange((List<ICategoria>)ldicInf[TipoInformacion.Categoria]);

            CargarNoticias();
        }

        /// <summary>The screen's news and the user's and screen's news settings, from the controller.</summary>
        private void CargarNoticias()
        {
            _NoticiaCategoriasUsuario = _oOnBoardingController._NoticiasCategoriasUsuario(this) ?? _NoticiaCategoriasUsuario;
            _NoticiaCategoriasPorPantalla = _oOnBoardingController._NoticiasCategoriasPantalla(this) ?? _NoticiaCategoriasPorPantalla;

            _lstNoticias.Clear();
            List<INoticia> llstNoticias = _oOnBoardingController._Noticias(this);
            if (llstNoticias != null)
                _lstNoticias.AddRange(llstNoticias);
        }

        public void _Save()
        {
            _oOnBoardingController._SaveAyudaContextual(this);
        }

        public void Dispose()
        {
            _lstCategorias.Clear();
            _lstNoticias.Clear();
        }
    }
}
