/*
 * Declares the fields, control references and constructors of the form for legalizing accounting
 * books, and wires a LegalizacionLibros document to it. Both constructors set the screen code,
 * close the form when access is denied, and attach a document only at run time outside the
 * designer. Attaching goes through _Constructor_Base, whether called directly or through the
 * Documento setter. _Constructor_Base stores the document, links it to the form, navigation
 * buttons and base class, and hooks the IRUS box events. After that the constructors register the
 * books grid, then either load the document or bind an existing one. _Init can later load a given
 * record number.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.@global;
using System.Drawing.Printing;

using brinoria.formul;
using brinoria.objetos;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using brinoria.usuario;

using brinoria.txtbox;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using brinoria.reports;

namespace brinoria.contabilidad.Form {
    /// <summary>
    /// Nombre Clase    : frmLegalizacionLibros
    /// Objectivo       : Formulario para la legalizaci?n de libros contables
    /// Retorno: No devuelve nada
    /// </summary>
    public partial class frmLegalizacionLibros : FormBaseDocumento {

        private bool _lAnadidoRegistro = false;
        private bool _isBinding = false;

        private Timer _oTimerCargaPantalla;
        // Propiedad privada de la m?scara de n?mero de elementos
        private ewMascara _mascaraNumElementos;

        /// <summary>
        /// These initializers read the global period variables when the form object is created,
        /// before any constructor body runs. A value that Convert.ToDateTime cannot parse throws,
        /// so the form cannot be constructed.
        /// </summary>
        private DateTime _dFechaIniEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dFechaFinEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        private string _cRegTipoLibroBorrado = "";

        // Bool que se utiliza para el control de actualizaci?n provincia y ciudad seg?n c?d. postal introducido
        private bool _noActCiudadProvincia = true;

        // Menu contextual para los botones de dropdown
        private ewcontextmenustrip _oMenuCargarDatos = new ewcontextmenustrip();
        private ewcontextmenustrip _oMenuImpresion = new ewcontextmenustrip();

        // Datos de la empresa
        private Empresa _oEmpresa;
        
        // El objeto mantenimiento
        public ewMante _ewMante;

        // A?o de trabajo
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        // Nos dice si la empresa es normal (a false es que es limitada)
        private bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        
        private IContainer components;

        private ewcheckbox ewchkSolicitarRetencion;

        private txtSelDirectorio txtRutaDestinoFicheros;
        
        #region Propiedades de la clase de acceso privadas
        // Propiedad privada que guarda la clase de acceso para el documento
        private LegalizacionLibros _oLegalizacionLibros
        {
            // Typed view of Documento. It reads the same object held in _oDocumento, so it is only
            // usable after _Constructor_Base has assigned it.
            get { return (LegalizacionLibros)Documento; }
        }
        #endregion
        #region Propiedades de la clase de acceso p?blicas

        /// <summary>
        /// The document is exposed as dynamic, so calls such as _Set_GridDetalleRelacionLibros and
        /// Navegacion are resolved only at run time.
        /// </summary>
        public dynamic Documento {
            get {
                return _oDocumento;
            }
            // Assigning does not store the value directly but runs _Constructor_Base. A null
            // value, or design mode, leaves the current document untouched.
            set {
                _Constructor_Base(value);
            }
        }


        #endregion

        private ewlabel ewlblRutaDestinoFicheros;
        private ewlabel ewlabel1;
        private ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tabPage1;
        private ewlabel ewlblOtros;
        private ewlabel ewLblTipoRegistroPublico;
        private ewlabel ewLblNumHoja;
        private ewlabel ewLblNumFolio;
        private ewlabel ewlblNumSeccion;
        private ewlabel ewLblNumLibro;
        private ewlabel ewLblNumTomo;
        private ewlabel ewLblCodigoRegistro;
        private ewpanel ewpanelDatosRegistrales;
        private ewPanelTitulo ewPanelTituloDatosRegistrales;
        private System.Windows.Forms.TabPage tabPage2;
        private Mantegrid mtgLibros;
        private ewlabel ewlblEjercicio;
        private ewlabel ewLblEmail;
        private ewlabel ewlblNumL;
        private ewlabel ewLblFicherosPendiCrear;
        private ewlabel ewlblNumLibros;
        private ewlabel ewlblApellido2Empresario;
        private ewlabel ewLblApellido1Empresario;
        private ewlabel ewlblNombreEmpresario;
        private ewPanelTitulo ewPanelTituloDatosPresentador;
        private ewpanel ewpanelPresentador;
        private ewTxtCIF ewtxtCifPresentador;
        private ewlabel ewLblFaxPresentador;
        private ewlabel ewlblTelefonoPresentador;
        private ewlabel ewlblProvinciaPresentador;
        private ewlabel ewlblCiudadPresentador;
        private ewlabel ewlblCodposPresentador;
        private ewlabel ewlblDireccionPresentador;
        private ewlabel ewlblNifPresentador;
        private ewlabel ewLblApellido2Presentador;
        private ewlabel ewLbApellido1Presentador;
        private ewlabel ewLblNombrePresentador;
        private ewpanel ewpanelEmpresario;
        private ewTxtCIF ewtxtCifEmpresario;
        private ewlabel ewLblFaxEmpresario;
        private ewlabel ewlblTelefonoEmpresario;
        private ewlabel ewlblProvinciaEmpresario;
        private ewlabel ewlblCiudadEmpresario;
        private txtCodPos txtCodPosEmpresario;
        private ewlabel ewlblCodposEmpresario;
        private ewlabel ewlblDireccionEmpresario;
        private ewlabel ewlblNifEmpresario;
        private ewPanelTitulo ewPanelTituloDatosEmpresario;
        private ewtextbox ewtextboxNumero;
        private ewtextbox ewtxtFaxEmpresario;
        private ewtextbox ewtxtTelefonoEmpresario;
        private ewtextbox ewtxtDireccionEmpresario;
        private ewtextbox ewtxtProvinciaEmpresario;
        private ewtextbox ewtxtCiudadEmpresario;
        private ewtextbox ewtxtApellido2Empresario;
        private ewtextbox ewtxtApellido1Empresario;
        private ewtextbox ewtxtNombreEmpresario;
        private ewtextbox ewtxtFaxPresentador;
        private ewtextbox ewtxtTelefonoPresentador;
        private ewtextbox ewtxtDireccionPresentador;
        private ewtextbox ewtxtProvinciaPresentador;
        private ewtextbox ewtxtCiudadPresentador;
        private ewtextbox ewtxtApellido2Presentador;
        private ewtextbox ewtxtApellido1Presentador;
        private ewtextbox ewtxtNombrePresentador;
        private ewtextbox ewtxtNumHoja;
        private ewtextbox ewtxtNumFolio;
        private ewtextbox ewtxtNumSeccion;
        private ewtextbox ewtxtNumLibro;
        private ewtextbox ewtxtNumTomo;
        private ewtextboxModelos ewtxtCodigoRegistro;
        private ewtextbox ewtxtRegistroMercantil;
        private ewtextbox ewtxtRegistroOtros;
        private ewtextbox ewtxtTipoRegistro;
        private ewbutton ewbtCrearFicheros;
        private ewbutton ewbtImportarFichero;
        private ewbutton ewbtCargarDatos;
        private ewtextbox ewtxtEmailPresentador;
        private txtCodPos txtCodPosPresentador;
        private ewpanel ewpanelBotonesPaginas;
        private ewtablelayoutpanelPages ewtablelayoutpanelPaginas;
        private ewtextbox txtIRUS;
        private ewlabel lblIRUS;
        #region Metodos
        /// <summary>
        ///     Constructor de la clase
        /// </summary>
        public frmLegalizacionLibros()
        {
            // Controls must exist first, because later steps use mtgLibros, btNavegacion and
            // txtIRUS.
            InitializeComponent();

            _Pantalla = "LEGALIBR";
               
            // Close() does not end the constructor. The return skips the rest, so a denied form
            // never gets a document.
            if (_NivelAcceso == brinoria.formul._TiposAccesosPantalla.Denegado)
            {
                //	Si el formulario no tiene los permisos correspondientes se sale fuera de el
                Close();
                return;
            }
            ajustesVisualesFormulario();

            // Keeps the designer, or a non-executable context, from creating data-access objects.
            if (!this.DesignMode && EW_GLOBAL._EsEjecutable)
            {
                // Inicializamos las clases de acceso a datos para el Formulario y le asociamos los objetos de la interfaz
                // con los datos de las clases de acceso
                _Constructor_Base(new LegalizacionLibros());
                // _oDocumento is assigned inside _Constructor_Base, so the grid can only be
                // registered after that call.
                _oDocumento._Set_GridDetalleRelacionLibros(mtgLibros);

                // A new document is loaded here. The other constructor calls _Binding on the
                // document it receives.
                _CargarDocumento();
            }
        }
        /// <summary>
        /// Opens the form on an existing document. A null argument makes _Constructor_Base return
        /// early, leaving nothing for the next calls to act on.
        /// </summary>
        public frmLegalizacionLibros(LegalizacionLibros toLegalizacionLibros) {
            InitializeComponent();

            _Pantalla = "LEGALIBR";

            if (_NivelAcceso == brinoria.formul._TiposAccesosPantalla.Denegado) {
                Close();
                return;
            }
            ajustesVisualesFormulario();

            if (!this.DesignMode && EW_GLOBAL._EsEjecutable) {
                _Constructor_Base(toLegalizacionLibros);
                _oDocumento._Set_GridDetalleRelacionLibros(mtgLibros);
                _Binding();
            }
        }

        /// <summary>
        ///     M?todo que realiza la carga inicial del documento
        /// </summary>
        /// <param name="taParams">
        ///			Array con los par?metros necesarios para la carga
        /// </param>
        public override bool _Init(object[] taParams)
        {
            int lnNumReg;

            // A null or empty array loads nothing and still reports success.
            if (taParams != null && taParams.Length > 0)
            {
                string lcOrdenInit = taParams[0].ToString().ToUpper().Trim(); 
                // Only the first parameter is used, converted to an integer. A non-numeric value
                // such as "ABC" makes Convert.ToInt32 throw a FormatException.
                lnNumReg = Convert.ToInt32(taParams[0]);

                // Zero or negative numbers load nothing. For "15", the box shows 15, and then the
                // properties and the document are loaded in that order.
                if (lnNumReg > 0) {
                    ewtextboxNumero.Text = lnNumReg.ToString();
                    _Cargar_Propiedades_Documento();
                    _CargarDocumento();
                }
            }
                
            // Returns true whether or not a record was loaded.
            return true;
        }
        protected override void _Constructor_Base(object toDocumento) {

            // Repeated here so the Documento setter is also inert in the designer. The mask is
            // still rebuilt on every other call, even when the document is null.
            if (this.DesignMode || !EW_GLOBAL._EsEjecutable)
                return;

            // Creamos la m?scara de n?mero de elementos
            this._mascaraNumElementos = new ewMascara("99,999,999");

            // Cargamos la clase de acceso
            if (toDocumento == null)
                return;

            // The same object is kept twice, typed as ewMante and as dynamic. The cast throws if
            // the object is not an ewMante.
            _ewMante = (ewMante)toDocumento;
            _oDocumento = toDocumento;
            // Gives the document a reference back to this form.
            _oDocumento._Set_FormMante(this);
            // The navigation buttons take their Navegacion object from the document, so they
            // follow whichever document was attached last.
            btNavegacion._Navegacion = _oDocumento.Navegacion;
            _oEmpresa = new brinoria.empresa.Empresa();
            // The base class receives the typed view, which reads the document just assigned
            // above. This call must stay after the assignment.
            base._Constructor_Base(_oLegalizacionLibros);
            // Each call with a non-null document adds another subscription to these two events.
            this.txtIRUS.Validated += new System.EventHandler(this.txtIRUS_Validated);
            this.txtIRUS.Enter += new System.EventHandler(this.txtIRUS_Enter);
            btImprimir._Tooltip = "Imprimir documentos para presentación (CTRL+I)";
        }
        #endregion

    }
}
