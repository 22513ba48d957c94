using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.usuario.Clases;
using brinoria.usuario.interficies;
using System;
using System.Windows.Forms;

namespace brinoria.usuario.UserControls
{
    /// <summary>
    /// Clase específica para el wizard de la creación del nuevo usuario.
    /// </summary>
    public partial class AsistenteNuevoUsuarioConfiguracionNuevoUC : ewbase.UserControls.MultiPagesWizard, interficies.INuevoUsuarioUC
    {
         #region Variables miembro
        /// <summary>
        /// This is shared with both step controls through the _Negocio setter.
        /// </summary>
        private NuevoUsuarioBU _oNegocio;
        private objetos.ewErrorProvider _oErrorProvider;
        #endregion

        #region Interficie pública

        #region l Propiedades

        /// <summary>
        /// Establecer o recuperar el Negocio de la pantalla 
        /// </summary>
        public NuevoUsuarioBU _Negocio 
        {
            get { return _oNegocio; }
            set 
            {
                // The step controls are found as Controls[0] of their tab pages. This relies on
                // LoadPaginas having run in the constructor and on each step being the first
                // control added to its page.
                _oNegocio = value;
                ((AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC)ewtabcontrolNoBorder1.TabPages["tpDatosPersonales"].Controls[0])._Negocio = _oNegocio;
                ((AsistenteNuevoUsuarioConfiguracionNuevoPaso3UC)ewtabcontrolNoBorder1.TabPages["tpAccesosUsuario"].Controls[0])._Negocio = _oNegocio;
            }
        }

        /// <summary>
        /// Establecer o recuperar el mensaje de error
        /// </summary>
        public string _Error_Message { get; set; }

        /// <summary>
        /// Establecer o recuperar el objeto para validaciones
        /// </summary>
        public objetos.ewErrorProvider _ErrorProvider
        {
            get { return _oErrorProvider; }
            set 
            {
                _oErrorProvider = value;
                if (ConfiguracionGeneral != null)
                {
                    ConfiguracionGeneral._ErrorProvider = value;
                }
            }
        }

        #endregion

        #endregion
        public AsistenteNuevoUsuarioConfiguracionNuevoUC()
        {
            InitializeComponent();

            LoadPaginas();
        }
        /// <summary>
        /// Only the personal-data step needs explicit loading. The access step does its own setup
        /// in OnLoad.
        /// </summary>
        public void _Load()
        {
            ((AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC)ewtabcontrolNoBorder1.TabPages["tpDatosPersonales"].Controls[0])._Load();
        }

        public bool _IsValid(Action<string> callback)
        {
            // Only the personal-data page validates. Any other active page, including the access
            // step, always passes. The page's control must implement INuevoUsuarioUC, or the cast
            // fails.
            if (_ActivePage._NombrePagina == "tpDatosPersonales") return ((INuevoUsuarioUC)ewtabcontrolNoBorder1.TabPages[_ActivePage._NombrePagina].Controls[0])._IsValid(callback);
                return true;
        }

        /// <summary>
        /// Realiza la carga de los controles de tipo página.
        /// </summary>
        private void LoadPaginas()
        {
            // Each step control is added to its tab page before _AddPage, so the Controls[0]
            // lookups find it. The order of the _AddPage calls sets the order of the steps.
            DatosPersonales = new AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC();
            PaginaPasoWizard oPagina = new PaginaPasoWizard()
            {
                _NombrePagina = tpDatosPersonales.Name,
                _DescripcionPaso = "Datos personales",
                _ControlPagina = DatosPersonales,
                _FinalizarEnabled = false
            };
            tpDatosPersonales.Controls.Add(DatosPersonales);
            _AddPage(oPagina);

            AccesosUsuario = new AsistenteNuevoUsuarioConfiguracionNuevoPaso3UC();
            oPagina = new PaginaPasoWizard()
            {
                _NombrePagina = tpAccesosUsuario.Name,
                _DescripcionPaso = "Accesos del usuario",
                _ControlPagina = AccesosUsuario,
                _FinalizarEnabled = true
            };
            tpAccesosUsuario.Controls.Add(AccesosUsuario);
            _AddPage(oPagina);

            tpDatosPersonales.BackColor = System.Drawing.Color.White;
            tpAccesosUsuario.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Posiciona la página correspondiente
        /// </summary>
        /// <param name="pagina">Página a posicionar</param>
        private void LoadPage(string pagina)
        {
            ewtabcontrolNoBorder1.SelectedTab = ewtabcontrolNoBorder1.TabPages[pagina];
        }

        /// <summary>
        /// En caso de que el proceso de validación de la página devuelva un valor negativo en la navegación por las páginas del wizard
        /// este método hace de nuevo el posicionamiento sobre la página actual, evitando que se avance en el wizard
        /// </summary>
        /// <param name="lOk">True si el proceso de validación de la página se ha realizado posicionamiento negativo, false en caso negativo</param>
        public override void _AfterBefore(bool lOk)
        {
            // On a failed validation, the tab of the active page is selected again. This undoes
            // the tab change so the user stays on the page that failed.
            if (!lOk)
            {
                LoadPage(_ActivePage._NombrePagina);
            }
        }

        /// <summary>
        /// En caso de que el proceso de validación de la página devuelva un valor negativo en la navegación por las páginas del wizard
        /// este método hace de nuevo el posicionamiento sobre la página actual, evitando que se avance en el wizard
        /// </summary>
        /// <param name="lOk">True si el proceso de validación de la página se ha realizado posicionamiento negativo, false en caso negativo</param>
        public override void _AfterNext(bool lOk)
        {
            if (!lOk)
            {
                LoadPage(_ActivePage._NombrePagina);
            }
        }
    }
}
