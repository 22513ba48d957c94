/*
 * Declares part of a document form for service records, built on FormBaseDocumento. It holds the
 * form's state fields, the controls the form reaches, and two lazily built lookups. Both lookups
 * read their keys from the base form's _Documento. The article lookup is rebuilt whenever the
 * document's article code no longer matches the cached one. The service-type lookup is built once
 * from the document's service type and then kept until the setter replaces it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using gardenix.services.Negocio.Documentos;

using brinoria;
using brinoria.articulo;
using brinoria.db;
using brinoria.docsven;
using brinoria.cliente;
using System.Data.SqlClient;
using brinoria.ewbase;
using brinoria.objetos;
using gardenix.services.Negocio.Mantes;
using brinoria.formul;
using gardenix.services.Visual.UserControls;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : FormBaseDocumento
    {
        /// <summary>
        /// Public, so code outside the form can read or swap the Services object the form holds;
        /// servicesNew is a second, private Services reference kept alongside it.
        /// </summary>
        public Services services;
        private Services servicesNew;
        private string _cClave;
        private string _cBrownserEstadosCondicionOri;
        /// <summary>
        /// Backing cache for _TipoServicioSeleccionado; it stays null until the getter finds a
        /// non-empty service type on the document, or until the setter assigns it.
        /// </summary>
        private TipoServicio _oTipoServicioSeleccionado;
        private bool _IsShowing;
        #region "Variables I"
        /// <summary>
        /// Backing cache for _Articulo. Its _Codigo is compared against _Documento._Articulo on
        /// every read to decide whether the cached object is stale.
        /// </summary>
        private Articulo _oArticulo;
        /// <summary>
        /// Guard flags for the ewcheckboxAcabado handling and for loading. They are plain bools
        /// with no locking, so they only coordinate work on the form's UI thread.
        /// </summary>
        private bool _EnDesaciendoCambioEn_ewcheckboxAcabado;
        private bool _bLoading;

        private bool _bEwcheckboxAcabado_CheckedChanged_EnProceso;
        #endregion
        private brinoria.txtbox.UserControls.txtCliente txtCli;

        #region "Variables II"

        /// <summary>
        /// Public and null until something assigns it, so any code that uses _ewMante must allow
        /// for the null case.
        /// </summary>
        public ewMante _ewMante = null;
        private bool EstadoDuplicando;
        private bool _bCambiandoArticulo = false;
        #endregion

        /// <summary>
        /// Controls of the form, declared as fields so the form's methods can read and set them.
        /// They include labels, text and masked hour boxes, date pickers, lookup boxes, grids, tabs
        /// and buttons.
        /// </summary>
        private ewlabel ewlabelServicio;
        private ewtextbox ewtextboxNumero;
        private brinoria.docsven.UserControls.txtClienteDocVen txtClienteDocVen1;
        private ewlabel ewlabelProblema;
        private ewtextbox ewtextboxProblema;
        private ewlabel ewlabelSolucion;
        private ewtextbox ewtextboxSolucion;
        private ewlabel ewlabelTiposerv;
        private txtTipoServ txtTiposerv;
        private ewlabel ewlabelEstadoserv;
        private txtEstServ txtEstadoserv;
        private ewlabel ewlabelGarantia;
        private txtTipoGaran txtGarantia;
        private ewlabel ewlabelTec_In;
        private txtTecnicos ewtextboxTec_In;
        private ewlabel ewlabelTec_Out;
        private txtTecnicos ewtextboxTec_Out;
        private ewlabel ewlabelFech_Garan;
        private ewdatetime ewdatetimeFech_Garan;
        private brinoria.botones.UserControls.btNavegacionOrden btNavegacionOrden1;
        private ewbutton btOpciones;
        private ewtabcontrol ewTabPrincipal;
        private TabPage ewTabPageGeneral;
        private TabPage tabPage2;
        private txtSolucion txtsolucion1;
        private txtProblema txtproblema1;
        private TabPage tabPage3;
        private ewbutton btObserva;
        private ewgrid ewgridResumenPorTipoCoste;
        private ewlabel ewlabelIngreso;
        private ewlabel ewlabelCoste;
        private ewlabel ewlabelBeneficio;
        private ewtextbox ewtextboxIngreso;
        private ewtextbox ewtextboxCoste;
        private ewtextbox ewtextboxBeneficio;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloResumenCostes;
        private GroupBox groupBox1;
        /// <summary>
        /// Public, unlike the other controls, so code outside the form can reach the materials
        /// maintenance control directly.
        /// </summary>
        public manteServiceMateriales servicesserv_mat1;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelBorder1;
        private brinoria.docsven.UserControls.txtAlbaranDoc txtAlbaranGenerado;
        private ewlabel ewlabelAlbaran;
        private ewlabel ewlabelEjercicioAlbaran;
        private ewtextbox ewtextboxEjercicioAlbaran;
        private ewbutton ewbuttonGenerar;
        private ewlabel ewlabelEuros;
        private ewlabel ewlabelCantidadTotal;
        private ewlabel ewlabelTotal;
        private brinoria.perfiles.ewRectangulo ewRectangulo1;
        private ewlabel ewlabelObra;
        private brinoria.txtbox.UserControls.txtObraVentas txtObra;
        private TabPage tabPage4;
        private ewCamposAdicionales ewCamposAdicionales1;
        private txtMontajes txtModelos1;
        private ewlabel ewlabel2;
        private brinoria.txtbox.UserControls.txtSerie txtSerie;
        private ewlabel ewlabel3;
        private ewdatetime ewFechaPrevista;
        private ewbutton ewbuttonEnviarMail;
        private ewcontextmenustrip ewcontextmenustripEnvioEmail;
        private ToolStripMenuItem enviarEmailAlClienteToolStripMenuItem;
        private ToolStripMenuItem enviarServicioAlTécnicoAvisoToolStripMenuItem;
        private ToolStripMenuItem enviarServicioAlTécnicoDestinoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private btBrowServices btBrowServices1;
        private ewbutton ewbuttonVentas;
        private ewFlowLayoutPanel ewFlowLayoutPanelCabecera;
        private TabPage tabPage5;
        private ewpanel ewpanel1;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private ewpanel ewpanel3;
        private ewbutton ewBtEtiquetas;
        private ewmaskedtextbox ewHoraPrevista;
        private ewmaskedtextbox txtHora;
        private ewmaskedtextbox ewdatetimeHora_Garan;
        private ewLine ewLine1;
        private ewcheckbox ewcheckboxAcabado;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDesgloseCostes;
        private GroupBox groupBox2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDocumento;
        private GroupBox groupBox3;
        private ewlabel ewlabel5;
        private ewlabel ewlabel7;
        private ewtablelayoutpanel ewtablelayoutpanel2;
        private ewlabel ewlabelFech_End;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo1;
        private ewlabel ewlabel1;
        private ewmaskedtextbox ewdatetimeHora_End;
        private ewdatetime ewdatetimeFech_End;
        private brinoria.txtbox.UserControls.txtSerieArt txtSerieArt1;
        private ewtablelayoutpanel ewtablelayoutpanel3;
        private ewpanel ewpanel2;
        private brinoria.txtbox.UserControls.txtRuta txtRuta1;
        private ewmaskedtextbox ewdatetimeHora_Out;
        private ewnumericupdown ewBultos;
        private ewlabel ewlabel4;
        private ewlabel ewlabelAgen_In;
        private ewdatetime ewdatetimeFech_Out;
        private ewlabel ewlabelFech_Out;
        private brinoria.txtbox.UserControls.txtAgencia txtAgen_In;
        private ewlabel ewlabelAgen_Out;
        private brinoria.txtbox.UserControls.txtAgencia txtAgen_Out;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
        private ewpanel ewpanel4;
        private txtClasificacion txtClasificacion1;
        private ewlabel ewlabel6;
        private txtSerAtTec txtSerAtTec1;
        private ewlabel ewlabel8;
        private ewpictureinfo ewpictureinfo1;
        private ewbutton ewBtPropiedad;
        private ewtablelayoutpanel ewtablelayoutpanel4;

        #region "FunctionsI"
        /// <summary>
        /// Returns the Articulo for the document's current article code and reuses the cached
        /// object while the codes still match.
        /// </summary>
        private Articulo _Articulo
        {
            get
            {
	            // The code comparison keeps the cache in step with the document. For example, if a
	            // cached "A1" is read while the document still says "A1", the same object is
	            // returned. If the document then changes to "B2", a new Articulo("B2") is built
	            // and cached. Without this check, a stale article would outlive a change of
	            // article on the document.
	            if (_oArticulo == null || _oArticulo._Codigo != _Documento._Articulo)
	            {
		            _oArticulo = new Articulo(_Documento._Articulo);
	            }

	            return _oArticulo;
            }
        }

        /// <summary>
        /// Lazily builds the TipoServicio for the document's service type.
        /// </summary>
        private TipoServicio _TipoServicioSeleccionado
        {
            get
            {
                // No object is built for a null or empty type, so the getter returns null in that
                // case. Once an object is built, later changes to _Documento._TipoServicio do not
                // rebuild it, because the null check fails.
                if (_oTipoServicioSeleccionado == null && !string.IsNullOrEmpty(_Documento._TipoServicio))
                    _oTipoServicioSeleccionado = new TipoServicio(_Documento._TipoServicio);

                return _oTipoServicioSeleccionado;
            }
            // Assigning null here clears the cache, and the next read then rebuilds the object
            // from the document's current service type. Assigning an object puts that object in
            // place of whatever was cached.
            set { _oTipoServicioSeleccionado = value; }
        }
        #endregion
    }
}
