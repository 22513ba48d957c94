// Written from its callers (docsven/Clases/btFacturaElectronica.cs,
// docsven/Forms/frmDatosFraElectronicaDoc.cs, botones/Clases/btCCAA.cs), modelled on
// frmCentrosAdministrativosCliente beside it: the dialog that edits, in memory, the administrative
// centres of an electronic invoice, either those of a sales invoice (_ExistenCambios tells whether
// they changed; the invoice saves them with itself or when its e-invoice is made again) or the
// customer's centres kept in memory by the e-invoice data screen.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente.UserControls;
using brinoria.docsven;
using brinoria.formul.Forms;

namespace brinoria.cliente.Forms
{
	public class frmCentrosAdministrativosEFactura : FormDialog
	{
		private CentrosAdministrativosFactura _oCentrosFactura;
		private CentrosAdministrativosCliente _oCentrosCliente;
		private Cliente _oCliente;
		private List<CentroAdministrativoLineaFactura> _lstCentrosIniciales;
		private bool _lExistenCambios;

		private IContainer components;

		private PaginaCentrosAdministrativos paginaCentrosAdministrativos;

		/// <summary>
		/// True when the invoice's centres were changed in this dialog.
		/// </summary>
		public bool _ExistenCambios => _lExistenCambios;

		public frmCentrosAdministrativosEFactura()
		{
			InitializeComponent();
			ConfigurarFormulario();
		}

		/// <summary>
		/// Centres of a sales invoice (obveVanFRA).
		/// </summary>
		public frmCentrosAdministrativosEFactura(object toDocumento) : this()
		{
			obveVanFRA loFactura = (obveVanFRA)toDocumento;
			_oCentrosFactura = loFactura._CentrosAdministrativos;
			_oCliente = loFactura._Cabecera._oCliente;
			_lstCentrosIniciales = _oCentrosFactura._Duplicar()._Items.ToList();
		}

		/// <summary>
		/// Centres of a customer, edited in memory.
		/// </summary>
		public frmCentrosAdministrativosEFactura(string tcCliente, CentrosAdministrativosCliente toCentros) : this()
		{
			_oCentrosCliente = toCentros;
			_oCliente = new Cliente(tcCliente);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (_oCentrosFactura != null && _oCentrosFactura._Grid == null)
			{
				_oCentrosFactura._Grid = paginaCentrosAdministrativos._Grid;
				paginaCentrosAdministrativos._Inicializar(_oCliente, PaginaCentrosAdministrativos.Tipo.Factura);
			}
			else if (_oCentrosCliente != null && _oCentrosCliente._Grid == null)
			{
				_oCentrosCliente._Grid = paginaCentrosAdministrativos._Grid;
				paginaCentrosAdministrativos._Inicializar(_oCliente, PaginaCentrosAdministrativos.Tipo.Cliente);
			}
			_ReadOnly = false;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			cancelarSubscripcionEventos();
			// Unbinding the grid stops the centres from pointing at the grid of a closed form.
			if (_oCentrosFactura != null)
				_oCentrosFactura._Grid = null;
			if (_oCentrosCliente != null)
				_oCentrosCliente._Grid = null;
			base.OnClosing(e);
		}

		private void ConfigurarFormulario()
		{
			if (!base.DesignMode)
			{
				subscripcionEventos();
				AcceptButton = null;
				_MostrarCrearAccesoDirecto = false;
				_MostrarAccesoFavoritos = false;
				_MostrarGestionAccesos = false;
			}
		}

		private void btDocAceptar1_Click(object sender, EventArgs e)
		{
			if (_oCentrosFactura != null)
				_lExistenCambios = _oCentrosFactura._HayCambios(_lstCentrosIniciales);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btDocCancelar1_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void subscripcionEventos()
		{
			btDocAceptar1.Click += btDocAceptar1_Click;
			btDocCancelar1.Click += btDocCancelar1_Click;
		}

		private void cancelarSubscripcionEventos()
		{
			btDocAceptar1.Click -= btDocAceptar1_Click;
			btDocCancelar1.Click -= btDocCancelar1_Click;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.paginaCentrosAdministrativos = new brinoria.cliente.UserControls.PaginaCentrosAdministrativos();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.SuspendLayout();
			this.btDocCancelar1.Location = new System.Drawing.Point(877, 408);
			this.btDocCancelar1.TabIndex = 2;
			this.btSalir1.Location = new System.Drawing.Point(391, 231);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			this.btDocAceptar1.Location = new System.Drawing.Point(751, 408);
			this.btDocAceptar1.TabIndex = 1;
			this.paginaCentrosAdministrativos._CodigoCargadoVisual = "";
			this.paginaCentrosAdministrativos._CurrentCentro = null;
			this.paginaCentrosAdministrativos._ewMante = null;
			this.paginaCentrosAdministrativos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.paginaCentrosAdministrativos.Location = new System.Drawing.Point(12, 12);
			this.paginaCentrosAdministrativos.Name = "paginaCentrosAdministrativos";
			this.paginaCentrosAdministrativos.Size = new System.Drawing.Size(990, 386);
			this.paginaCentrosAdministrativos.TabIndex = 0;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1009, 461);
			this.Controls.Add(this.paginaCentrosAdministrativos);
			this.MaximizeBox = true;
			this.MinimumSize = new System.Drawing.Size(1025, 500);
			this.Name = "frmCentrosAdministrativosEFactura";
			this.Text = "Centros administrativos de la factura";
			this.Controls.SetChildIndex(this.paginaCentrosAdministrativos, 0);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
