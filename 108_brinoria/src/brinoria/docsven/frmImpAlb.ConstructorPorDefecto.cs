/*
 * Default constructor for the albarán print dialog form. It first fills the form's state from
 * fixed defaults, from global settings read through EW_GLOBAL._GetVariable, from the current
 * company object and from the billing configuration dictionary. It then subscribes the Load and
 * FormClosed handlers and builds the controls. The steps that only apply at runtime are skipped in
 * the designer.
 */
using System;
using brinoria.interficies.Diccionario;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using System.Xml.Serialization;
using brinoria.@global;
using brinoria.formul;
using brinoria.empresa;
using Sage.DriveManagement.Interfaces;
using brinoria.formul.Forms;
using CallaBex.Onboarding.Interfaces;
using CallaBex.SII.Interfaces;
using System.Data;
namespace brinoria.docsven
{
	public partial class frmImpAlb : brinoria.formul.Forms.FormPrintDialog
	{
        public frmImpAlb()
            : base()
        {
            _handleContabilizarFacturaCheckedChangedEvent = true;
            _oDocPrintFra = new brinoria.docsven.DocPrintVentaFRA();
            _oCargaTipo = CargaTipoFormulario.AlbaranVentaTPV;
            // This is true only when the global flavour equals AsesorContable. It is evaluated
            // once here, so a later change to the flavour is not reflected.
            _lAsesorContable = brinoria.@global.EW_GLOBAL._SaborCallevan == brinoria.@global.EW_GLOBAL.SaboresCallevan.AsesorContable;
            ejercicioActivo = string.Empty;
            ejercicioPredeterminado = string.Empty;
            _nTipoImpresion = 2;
            _lFacturable = true;
            _cFactura = "";
            // Each string setting is converted and trimmed of surrounding whitespace before it is
            // stored.
            _cUsuario = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario")).ToString().Trim();
            _cCajaTpv = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_CajaTPV")).ToString().Trim();
            _cIdiomaPred = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_idiomapred")).ToString().Trim();
            _lSeries = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_series"));
            // The direct cast throws InvalidCastException if the variable holds a different type,
            // and reading _ModuloLotes fails if the variable is null.
            _lLotes = ((brinoria.@global.LotesConfig)brinoria.@global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
            _lSerDoc = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("Wl_FactSer"));
            _lSerFac = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("Wl_SerFact"));
            _lAlbaranesCerrados = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_albaven"));
            _lImprimirCabecera = brinoria.@global.EW_GLOBAL._Empresa._ImprimirAlbaran;
            _lFacturacionAgrupada = brinoria.@global.EW_GLOBAL._Empresa._FacturaAgrupada;
            // Billing options come from the configuration dictionary by key and are converted with
            // Convert.
            _lPresentarPrevisiones = Convert.ToBoolean(((IDiccionario<string, object>)brinoria.@global.EW_GLOBAL._diccionarioCfgFact).GetValue("presprev2"));
            _lImprimirFactura = brinoria.@global.EW_GLOBAL._Empresa._ImprimirFactura;
            _lContabilizarCobro = Convert.ToBoolean(((IDiccionario<string, object>)brinoria.@global.EW_GLOBAL._diccionarioCfgFact).GetValue("contacob"));
            _lFacturacionAgrupadaFamilia = Convert.ToBoolean(((IDiccionario<string, object>)brinoria.@global.EW_GLOBAL._diccionarioCfgFact).GetValue("agrufam"));
            _lVencimFechaOper = Convert.ToBoolean(((IDiccionario<string, object>)brinoria.@global.EW_GLOBAL._diccionarioCfgFact).GetValue("fechaoper"));
            // Convert.ToInt32 throws FormatException when the stored copy count is a non-numeric
            // string.
            _nCopiasFactura = Convert.ToInt32(((IDiccionario<string, object>)brinoria.@global.EW_GLOBAL._diccionarioCfgFact).GetValue("copiasfra"));
            _nCopiasAlbaran = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetVariable("Wn_copiasalb"));
            _lTorbetro = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro"));
            _lSage50 = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50"));
            // Both flags are read through the concrete Empresa type, so this cast throws if
            // _Empresa holds another implementation.
            _llContabilizarFactura = ((brinoria.empresa.Empresa)brinoria.@global.EW_GLOBAL._Empresa)._Contave;
            _llEmpresaDatosAdicionalesFacturar = ((brinoria.empresa.Empresa)brinoria.@global.EW_GLOBAL._Empresa)._Adifactve;
            _cPDF_Email = "";
            _cPDF_File = "";
            _lPermitirImpresionFactura = true;

            // With KeyPreview set, the form receives key events before the focused control does.
            KeyPreview = true;
            Load += frmImpAlb_Load;
            FormClosed += frmImpAlb_FormClosed;

            // All fields above are already set when InitializeComponent creates the controls.
            InitializeComponent();
            // The block is skipped while the form is hosted in the designer, so _AfterConstructor,
            // the screen code and the wl_einvoice lookup run only at runtime.
            if (!this.DesignMode)
            {
                _AfterConstructor();
                _Pantalla = "IMP_ALB";
                _lSageNetwork = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_einvoice"));
            }
        }
	}
}
