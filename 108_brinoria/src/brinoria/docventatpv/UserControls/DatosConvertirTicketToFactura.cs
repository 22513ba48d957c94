/*
 * Collects the choices for turning a ticket into an invoice: the corrective ticket series, the
 * invoice customer, date and series, and whether to add a comment line. Public properties push
 * values into the child controls. When the control's handle is created, an empty series is filled
 * with the first row of that control's data table. _Aceptar copies the control values back into
 * the backing fields, so it should run before the properties are read or _Valid is called. For
 * cash-sale customers, _Contado holds the details entered through the frmContado dialog.
 */
using brinoria.cliente.DataAccess;
using brinoria.db;
using static brinoria.docsven.Docsven;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.txtbox;
using System;
using System.Windows.Forms;
using static brinoria.@global.EW_GLOBAL;
using static brinoria.functions.FUNCTIONS;

namespace brinoria.docventatpv.UserControls
{
	public partial class DatosConvertirTicketToFactura : UserControl
	{
		private bool _lComentario;

		private bool llSerFact = Convert.ToBoolean(_GetVariable("wl_Serfact"));

		public string _SerieTicket
		{
			get { return _cSerieTicket; }
			// Null or blank values are ignored, so the previous series stays in both the field and
			// the control.
			set 
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					_cSerieTicket = value;
					txtSerieRectificativaTicket._Codigo = value;
				}
			}
		}
		private string _cSerieTicket = string.Empty;

		private DateTime _dFechaTicket = DateTime.Now.Date;
        /// <summary>
        /// Writes to the same date picker as _FechaFactura, so whichever of the two is set last is
        /// the date shown.
        /// </summary>
        public DateTime _FechaTicket { get => _dFechaTicket; set { _dFechaTicket = value; ewdateFechaFactura.Value = value; } }


		public string _ClienteFactura
		{
            get{ return _cClientefactura; }
			set
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					_cClientefactura = value;
					txtClienteFactura._Codigo = value;
				}
			}
		}
		private string _cClientefactura = string.Empty;

        public string _SerieFactura
		{
            get{ return _cSerieFactura; }
			set
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					_cSerieFactura = value;
					txtSerieFactura._Codigo = value;
				}
			}
		}
		private string _cSerieFactura = string.Empty;

		private DateTime _dFechaFactura = DateTime.Now.Date;
        public DateTime _FechaFactura { get => _dFechaFactura; set { _dFechaFactura = value; ewdateFechaFactura.Value = value; } }

		public bool _Comentario { get => _lComentario; set { _lComentario = value; ewcheckboxLineaComentario.Checked = value; } }

        public ewDatosContado _Contado;
        public dynamic _Documento;

        public DatosConvertirTicketToFactura()
		{
			InitializeComponent();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Skipped in the designer, where the series data tables are not filled.
			if (!DesignMode)
			{
				txtSerieRectificativaTicket._MostrarCodigoNombreEnDescripcion();
				txtSerieFactura._MostrarCodigoNombreEnDescripcion();

				// Por si viene vacío el control indicamos la primera serie de datos.
				if (string.IsNullOrWhiteSpace(txtSerieRectificativaTicket._Codigo) && txtSerieRectificativaTicket._DataTable != null && txtSerieRectificativaTicket._DataTable.Rows.Count > 0)
				{
					// Assigned through the property so that both the field and the combo are
					// updated.
					_SerieTicket = Convert.ToString(txtSerieRectificativaTicket._DataTable.Rows[0]["codigo"]);
				}
				if (string.IsNullOrWhiteSpace(txtSerieFactura._Codigo) && txtSerieFactura._DataTable != null && txtSerieFactura._DataTable.Rows.Count > 0)
				{
					_SerieFactura = Convert.ToString(txtSerieFactura._DataTable.Rows[0]["codigo"]);
				}
			}
		}

		/// <summary>
		/// After this runs, _FechaTicket and _FechaFactura are equal, because both are read from
		/// the one date picker.
		/// </summary>
		protected internal void _Aceptar()
		{
			_cSerieTicket = txtSerieRectificativaTicket._Codigo;
            _dFechaTicket = ewdateFechaFactura.Value;
			_cClientefactura = txtClienteFactura._Codigo;
			_cSerieFactura = txtSerieFactura._Codigo;
            _dFechaFactura = ewdateFechaFactura.Value;
            _lComentario = ewcheckboxLineaComentario.Checked;

			// Clientes al contado
			// Si el cliente que vamos a usar no es de tipo cliente al contado eliminamos el objeto _Contado.
			if (!EsClienteContado(_cClientefactura))
			{
				// Drops any cash-sale data left over from a customer chosen earlier.
				_Contado = null;
			}
			else
			{
				// El cliente es al contado
				// Si no se ha informado aun el objeto _Contado lo informamos asi el usuario confirma los datos al aceptar.
				if (_Contado == null)
				{
					// Confirmamos los datos para el cliente al contado
					// Vemos si hay que abrir la ficha según la configuración del TPV.
					if (_Empresa._ConfigTPV._PresentarFichaClientesVarios)
					{
						PresentarFichaClienteContado();
					}
				}
			}
		}

		/// <summary>
		/// Checks the stored field rather than the live control, so it only sees what _Aceptar or a
		/// setter stored.
		/// </summary>
		protected internal bool _Valid()
		{
			if (string.IsNullOrWhiteSpace(_ClienteFactura))
			{
				_MessageBox("No se ha entrado el cliente.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				txtClienteFactura.Focus();
				return false;
			}
			return true;
		}

		private void ewbtnClienteContado_Click(object sender, EventArgs e)
		{
			// A blank customer code goes straight to the dialog, as does a cash-sale customer.
			if (!string.IsNullOrWhiteSpace(txtClienteFactura._Codigo) && !EsClienteContado(txtClienteFactura._Codigo))
			{
				_Documento._MessageBox("El cliente " + txtClienteFactura._Codigo + ", no es un cliente al contado.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
			}
			else
			{
				PresentarFichaClienteContado();
			}
		}

		private void PresentarFichaClienteContado()
		{
			// An existing _Contado is reused, so reopening the dialog edits the earlier entries.
			if (_Contado == null)
			{
				// Datos iniciales de la ficha contado para el ticket al contado
				_Contado = new ewDatosContado(_Documento, _Documento._TipoDoc);
			}

			// A fresh document that carries only the document type into the dialog, so its header
			// can return a chosen customer.
			obveVanTPV documento = new obveVanTPV();
			documento._TipoDoc = _Documento._TipoDoc;
			frmContado frm = new frmContado(ref _Contado, documento); frm._ShowDialog();

            // On cancel, the cash-sale data is discarded. Any customer set on the temporary header
            // is copied through the property, which ignores blank codes.
            if (frm.DialogResult == DialogResult.Cancel)
            {
                _Contado = null;
                if (!string.IsNullOrWhiteSpace(documento._Cabecera._Cliente))
                {
                    _ClienteFactura = documento._Cabecera._Cliente;
                }
            }

            frm.Close();
        }

		private bool EsClienteContado(string codigoCliente)
		{
			ClienteDA daCliente = new ClienteDA();
			// Each check makes a new ClienteDA lookup; no result is cached.
			return daCliente.esClienteContado(codigoCliente);
		}
	}
}
