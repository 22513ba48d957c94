/*
 * Sets up a dialog form, derived from FormDialog, that keeps an ewPortesCompra object and a
 * document reference held as dynamic. Both constructors go through _Init. _Init first builds the
 * designer controls. Then, only at runtime, it reads global settings from EW_GLOBAL into private
 * fields and stores whatever objects were passed in.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.botones.UserControls;
using System;
using System.ComponentModel;
using System.Data.SqlClient;

namespace brinoria.docscompra.Forms
{
    public partial class frmPortesCompra : FormDialog
    {
        #region Variables
        private bool _llDivisaCompras;
        private ewPortesCompra _oPortes;
        /// <summary>
        /// Typed as dynamic, so member access on it is resolved at runtime and is not checked by
        /// the compiler.
        /// </summary>
        private dynamic _oDocCompraRef;
        /// <summary>
        /// These start as empty strings so they are never null, even in the designer where _Init
        /// skips loading them.
        /// </summary>
        private string _lcMoneda = "";
        private string _lcTextoIva = "";
        private string _lcUsuario = "";
        /// <summary>
        /// Created in _Init from the currency code read into _lcMoneda.
        /// </summary>
        private Divisa _loDivMonedaEmpresa;
        private bool _bIsBinding;
        private bool _lChangeCond;
        #endregion

        #region Controles
        private IContainer components;
        private ewgrid ewgrid1;
        private ewPanelTitulo ewPanelTituloDatosPortes;
        private ewpanel ewPanelCabecera;
        private ewlabel ewlblPronto;
        private ewradiobutton ewRdbDespuesPronto;
        private ewcheckbox ewChkInc_Fra;
        private ewcheckbox ewChkIvaInc;
        private ewradiobutton ewRdbAntesPronto;
        private txtAgencia txtAgencia;
        private txtTipoIva txtIva;
        private ewlabel ewLblIvaAsignado;
        private ewlabel ewLabelAgencia;
        private ewlabel ewLblProveedor;
        private ewtextbox ewTxtNombreProveedor;
        private ewlabel ewLblFactura;
        private ewtextbox ewTxtFactura;
        private ewtextbox ewTxtAlbaran;
        private ewlabel ewLblAlbaran;
        private ewpanel ewPanelGrid;
        private ewgrid ewgridAlbaranes;
        private ewPanelTitulo ewPanelTituloAlbaranesFactura;
        private ewpanel ewPanelIntrastat;
        private ewnumericupdown ewTxtGastosNF;
        private ewlabel ewLblGastosNFt;
        private ewnumericupdown ewTxtKmFrontera;
        private ewnumericupdown ewTxtKmDestino;
        private ewlabel ewLblKmFrontera;
        private ewlabel ewLblKmDestino;
        private ewPanelTitulo ewPanelTituloIntrastat;
        private ewlabel ewLblCondiEntrega;
        private ewtextbox ewTxtCondEntrega;
        private ewlabel ewLblPais;
        private txtPaises txtPaises1;
        private ewpanel ewpanelImportes;
        private ewtablelayoutpanel ewtablelayoutpanelImportes;
        private ewpanel ewpanelImporte;
        private ewnumericupdown ewTxtImporte;
        private ewlabel ewLblImporte;
        private ewpanel ewpanelImporteDivisa;
        private ewnumericupdown ewTxtImporteDiv;
        private ewlabel ewLblImporteDiv;
        private ewcheckbox ewchTriangular;
        private btInfo ewbtnTriangular;
        private btInfo ewbtnGastos;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves _oPortes and _oDocCompraRef null, because _Init gets its default arguments.
        /// </summary>
        public frmPortesCompra()
        {
            this._Init();
        }

        public frmPortesCompra(ewPortesCompra toPortes, dynamic toDocCompra)
        {
            this._Init(toPortes, toDocCompra);
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Optional null defaults let both constructors share this single path.
        /// </summary>
        private void _Init(ewPortesCompra toPortes = null, dynamic toDocCompra = null)
        {
            this.InitializeComponent();

            // Settings and passed objects are loaded only outside the designer. In design mode the
            // fields keep their initial values.
            if (!DesignMode)
            {
                this._MenuOpcionesBoton = false;

                // Convert.ToString on a null object returns an empty string, so a missing variable
                // yields "" rather than null.
                this._lcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                this._lcTextoIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                this._lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

                // Convert.ToBoolean returns false for a null object but throws on a string that is
                // not a recognised boolean.
                this._llDivisaCompras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
                // Must come after _lcMoneda is read, or the Divisa would be built from the empty
                // initial value.
                this._loDivMonedaEmpresa = new Divisa(this._lcMoneda);

                this._Pantalla = "PORTESC";

                // A null argument would leave the field null anyway, so these checks only skip a
                // redundant assignment.
                if (toPortes != null)
                {
                    this._oPortes = toPortes;
                }
                if (toDocCompra != null)
                {
                    this._oDocCompraRef = toDocCompra;
                }
            }
        }
        #endregion
    }
}
