/*
 * Modal dialog that collects the data needed to create an invoice from a ticket, handing every
 * field to an embedded DatosConvertirTicketToFactura control. Its public properties forward reads
 * and writes to that control. The accept click validates the entered data and records any failure
 * in _lAceptar. The FormClosing handler checks that flag to veto the close and then resets it, so
 * each close attempt after accepting is judged by the latest validation. An optional document
 * date, given through the second constructor, sets the earliest allowed invoice date.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.docsven;
using brinoria.formul.Forms;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDatosConvertirTicketToFactura : brinoria.formul.Forms.FormDialog
    {
        #region Variables globales
        /// <summary>
        /// Lower bound for the invoice date; null turns the date check off.
        /// </summary>
        System.DateTime? _dFechaDocumento = null;
        public dynamic _Documento
        {
            set
            {
                // Null is ignored, so the control keeps its previous document.
                if (value != null)
                {
                    datosConvertirTicketToFactura._Documento = value;
                }
            }
            get
            {
                return datosConvertirTicketToFactura._Documento;
            }
        }

        public brinoria.docsven.Docsven.ewDatosContado _Contado
        {
            set
            {
                if (value != null)
                {
                    datosConvertirTicketToFactura._Contado = value;
                }
            }
            get
            {
                return datosConvertirTicketToFactura._Contado;
            }
        }

        public string _SerieTicket
        {
            set
            {
                // Null, empty or whitespace values are ignored and the control keeps its current
                // series; the designer starts it as an empty string.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    datosConvertirTicketToFactura._SerieTicket = value;
                }
            }
            get
            {
                return datosConvertirTicketToFactura._SerieTicket;
            }
        }

        public System.DateTime _FechaTicket
        {
            set
            {
                // Dates and the comment flag are forwarded without any check.
                datosConvertirTicketToFactura._FechaTicket = value;
            }
            get
            {
                return datosConvertirTicketToFactura._FechaTicket;
            }
        }

        public string _ClienteFactura
        {
            set
            {
                if (!String.IsNullOrWhiteSpace(value))
                {
                    datosConvertirTicketToFactura._ClienteFactura = value;
                }
            }
            get
            {
                return datosConvertirTicketToFactura._ClienteFactura;
            }
        }

        public string _SerieFactura
        {
            set
            {
                if (!String.IsNullOrWhiteSpace(value))
                {
                    datosConvertirTicketToFactura._SerieFactura = value;
                }
            }
            get
            {
                return datosConvertirTicketToFactura._SerieFactura;
            }
        }

        public System.DateTime _FechaFactura
        {
            set
            {
                datosConvertirTicketToFactura._FechaFactura = value;
            }
            get
            {
                return datosConvertirTicketToFactura._FechaFactura;
            }
        }

        public bool _Comentario
        {
            set
            {
                datosConvertirTicketToFactura._Comentario = value;
            }
            get
            {
                return datosConvertirTicketToFactura._Comentario;
            }
        }

        /// <summary>
        /// Starts true. The accept handler clears it on any failed check, and the closing handler
        /// sets it back after cancelling one close.
        /// </summary>
        private bool _lAceptar = true;
        #endregion

        #region Constructor genérico.
        public frmDatosConvertirTicketToFactura()
        {
            ConstructorPrivado();
        }

        public frmDatosConvertirTicketToFactura(DateTime? tdFechaDocumento)
        {
            _dFechaDocumento = tdFechaDocumento;

            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            //
            // Necesario para admitir el Diseñador de Windows Forms
            //
            InitializeComponent();

            //----------------------------------------------------------
            if (this.DesignMode == false)
            {
                // The setup below is skipped when the form is hosted in the designer.
                this.Text = "Crear factura anulando ticket";

                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                this._MostrarAccesoFavoritos = false;
                this._MostrarCrearAccesoDirecto = false;
                this._MostrarGestionAccesos = false;

                // With no accept button, Enter does not trigger the accept click, so validation
                // runs only from an explicit click.
                this.AcceptButton = null;

                this.btDocAceptar1.Click += new System.EventHandler(btDocAceptar1_Click);

                this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(FrmDatosConvertirTicketToFactura_FormClosing);

                
            }
        }
        #endregion

        #region _CancelarSuscripcionEventos
        private void CancelarSuscripcionEventos()
        {

            if (btDocAceptar1 != null)
            {
                btDocAceptar1.Click -= new System.EventHandler(btDocAceptar1_Click);
            }

            // Removing a new delegate works because delegates compare by target and method, so
            // this detaches the handler added in ConstructorPrivado.
            this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(FrmDatosConvertirTicketToFactura_FormClosing);

           
        }
        #endregion

        #region FrmDatosConvertirTicketToFactura_FormClosing

        private void FrmDatosConvertirTicketToFactura_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is reset as soon as the close is cancelled, so the next close goes through
            // unless the accept handler fails again.
            if(!_lAceptar)
            {
                e.Cancel = true;
                _lAceptar = true;
            }
        }
        #endregion FrmDatosConvertirTicketToFactura_FormClosing

        #region btDocAceptar1_Click

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // The control's accept step runs before any check reads its values.
            datosConvertirTicketToFactura._Aceptar();

            // The comparison is strict: a ticket dated the 10th rejects an invoice dated the 9th
            // but accepts one dated the 10th.
            if(_dFechaDocumento != null && _dFechaDocumento > _FechaFactura)
            {
                FUNCTIONS._MessageBox("La fecha no puede ser anterior a la fecha del Ticket.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                _lAceptar = false;
            }    

            // Neither this check nor the date check is gated on _lAceptar, so one click can show
            // both warnings.
            if (string.IsNullOrWhiteSpace(datosConvertirTicketToFactura._ClienteFactura))
            {
                FUNCTIONS._MessageBox("No ha declarado el código de cliente para la factura.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                _lAceptar = false;
            }

            // Gated on _lAceptar, so a Cliente is built only when a customer code is present. The
            // invoice is refused only when both the ticket header and that customer lack a payment
            // method.
            if (_lAceptar && string.IsNullOrWhiteSpace(datosConvertirTicketToFactura._Documento._Cabecera._FormaPago) && string.IsNullOrWhiteSpace(new brinoria.cliente.Cliente(datosConvertirTicketToFactura._ClienteFactura)._FormaPago))
            {
                FUNCTIONS._MessageBox("No es posible generar la factura porque no está informada la forma de pago en el ticket o en el cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                _lAceptar = false;
            }

            // The control's own validation runs last, and only after every check above has passed.
            if (_lAceptar && !datosConvertirTicketToFactura._Valid())
            {
                _lAceptar = false;
            }
        }
        #endregion

        /// <summary>
        /// Runs the control's accept step without any of the checks in the click handler.
        /// </summary>
        public void _Aceptar()
        {
            datosConvertirTicketToFactura._Aceptar();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Event handlers are detached before the components are released.
                CancelarSuscripcionEventos();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
