using System;
using System.Windows.Forms;

using brinoria.empresa;
using brinoria.formul.Forms;

using brinoria.objetos;


namespace brinoria.docscompra.Forms
{
	public partial class frmFacturaCompraCalculoVencimientos : FormDialog
	{
        private dynamic _oDocumento = null;
        private int _nTipoVencimientos = 0;
        private string _cNumero = null;
        private int _nRetorno = 0;
        private string _cProveedor = null;
        private bool _lShowFactura;
        private bool _lProrrataEmpAplicar = false;          // Indica si el régimen de prorrata está activado en la empresa.
        private Empresa.ProrrataTipoRegimen _eProrrataEmpRegimen;
        private bool _llContabilizarFactura = false;
        private ewDocCompraALBARAN _oDocumentoVirtual;               // Variable que contiene todo lo necesario para la contabilización en el asiento.
        private bool _lProrrataRegEspAplicar = false; 
        private bool _lProrrataRegEspOperNoDeducible = false;

        public frmFacturaCompraCalculoVencimientos()
        {
            InitializeComponent();
        }

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        /// <summary>
        /// Sets up the currency controls and rate first, because currency conversion for this form
        /// is done here.
        /// </summary>
        private void _ConfiguraDivisa()
        {
            //Se añade esto, ya que en este formulario y por tanto en alguna de las clases utilizadas en el mismo, se realizan todas las operaciones de conversión de divisa
            divisaInicializarControles();
            this.CotizacionDocumento();
            // An empty or blank _Numero means a new invoice: only the supplier invoice date is
            // shown and the layout is left as designed.
            if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
            { // Presentar Fecha de Documento                
                ewFechaFactura.Value = _oDocumento._Cabecera._FechaFac;
                return;
            }
            _lShowFactura = false;
            // The posting date is copied only when the header has one; otherwise the control keeps
            // its designer value.
            if (_oDocumento._Cabecera._Fecha_Asi != null)
            { // Presentar Fecha de Documento
                ewFechaAsiento.Value = _oDocumento._Cabecera._Fecha_Asi;
            }
            ewpanelFactura.Visible = false;
            ewpanelContabilizar.Visible = false;
            // The posting panel moves up into the space of the hidden panels, and the form shrinks
            // by their heights, so these lines depend on both panels being hidden first.
            ewpanelAsiento.Top = ewpanelContabilizar.Top;
            ewpanelFechaAsiento.Height = ewpanelFechaAsiento.Height - ewpanelContabilizar.Height;
            this.Height = this.Height - ewpanelFactura.Height - ewpanelContabilizar.Height;
            // With the posting option hidden the user cannot change it, so posting on save is
            // forced on.
            chContabilizarFactura.Checked = true;
        }
	}
}
