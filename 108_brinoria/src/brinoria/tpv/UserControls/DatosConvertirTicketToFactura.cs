/*
 * Collects what is needed to turn a ticket into an invoice: the series for the rectifying ticket,
 * the invoice customer, date and series, and whether to add a comment line with the source ticket
 * number. Callers preset values through the public properties, which also push them into the
 * controls. The user then edits the controls, `_Aceptar` copies the controls back into the backing
 * fields, and `_Valid` checks the customer. `_Valid` reads the backing field, so `_Aceptar` must
 * run before it or the user's edits are not seen.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace brinoria.tpv.UserControls
{
    public partial class DatosConvertirTicketToFactura : UserControl
    {
        private bool llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
        /// <summary>
        /// The company code is read from the global variables once, when the control is
        /// constructed, and is later used to filter the invoice series.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _cSerieTicket = string.Empty;
        public string _SerieTicket
        {
            get { return _cSerieTicket; }
            set
            {
                // Null or blank values are ignored, so the previous series stays in both the field
                // and the control.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _cSerieTicket = value;
                    txtSerieRectificativaTicket._Codigo = value;
                }
            }
        }

        private DateTime _dFechaTicket = DateTime.Now.Date;
        /// <summary>
        /// The ticket date and the invoice date share the one date picker, so whichever property is
        /// set last is what the user sees; `_Aceptar` copies the picker into both fields.
        /// </summary>
        public DateTime _FechaTicket
        {
            get { return _dFechaTicket; }
            set
            {
                _dFechaTicket = value;
                ewdateFechaFactura.Value = value;
            }
        }

        private string _cClientefactura = string.Empty;
        public string _ClienteFactura
        {
            get { return _cClientefactura; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _cClientefactura = value;
                    txtClienteFactura._Codigo = value;
                }
            }
        }

        private string _cSerieFactura = string.Empty;
        public string _SerieFactura
        {
            get { return _cSerieFactura; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _cSerieFactura = value;
                    txtSerieFactura._Codigo = value;
                }
            }
        }

        private DateTime _dFechaFactura = DateTime.Now.Date;
        public DateTime _FechaFactura
        {
            get { return _dFechaFactura; }
            set
            {
                _dFechaFactura = value;
                ewdateFechaFactura.Value = value;
            }
        }
        private bool _lComentario = false;
        public bool _Comentario
        {
            get { return _lComentario; }
            set
            {
                _lComentario = value;
                ewcheckboxLineaComentario.Checked = value;
            }
        }

        public DatosConvertirTicketToFactura()
        {
            InitializeComponent();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!DesignMode)
            {
                // This subquery lists the series letters registered for model '340' of the current
                // company. The invoice series browser excludes those letters, as well as any
                // series whose FACT_RECT or AUTOFACCOM value is nonzero. It is skipped in the
                // designer.
                string lctabla_letras = "SELECT letra from " + DB.SQLDatabase("MODRECTI") + " where modelo = '340' and empresa = " + DB.SQLString(_cEmpresa);
                txtSerieFactura._Browser_Condicion = "FACT_RECT = 0 AND AUTOFACCOM = 0 AND codigo NOT IN (" + lctabla_letras + ")";
                txtSerieRectificativaTicket._MostrarCodigoNombreEnDescripcion();
                txtSerieFactura._MostrarCodigoNombreEnDescripcion();
            }
        }

        protected internal void _Aceptar()
        {
            _cSerieTicket = txtSerieRectificativaTicket._Codigo;
            _dFechaTicket = ewdateFechaFactura.Value;
            _cClientefactura = txtClienteFactura._Codigo;
            _cSerieFactura = txtSerieFactura._Codigo;
            _dFechaFactura = ewdateFechaFactura.Value;
            _lComentario = ewcheckboxLineaComentario.Checked;
        }

        protected internal bool _Valid()
        {
            // Only the customer is mandatory. If it is missing, a warning is shown and focus moves
            // to the customer box so it can be entered before trying again.
            if (string.IsNullOrWhiteSpace(_ClienteFactura))
            {
                functions.FUNCTIONS._MessageBox("No se ha entrado el cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, (brinoria.formul.FormBase)null);
                txtClienteFactura.Focus();
                return false;
            }
            return true;
        }
    }
}
