namespace brinoria.formul.Forms
{
	using brinoria.ewbase.Clases;
	using brinoria.functions;
	using brinoria.@global;
	using brinoria.interficies;
	using brinoria.objetos;
	using brinoria.objetos.UserControls;
	using brinoria.txtbox.UserControls;
	using brinoria.usuario;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// Pantalla de giros del documento
	/// </summary>
	public partial class frmDocVenGiros : FormDialog
	{
		/// <summary>
		/// Lineas de los giros del documento tratados
		/// </summary>
		private BindingList<LineaGiro> _Giros;

		/// <summary>
		/// Documento código propiedad
		/// </summary>
		private dynamic _oDocumento;

		/// <summary>
		/// Tipo de documento (Compras/Ventas)
		/// </summary>
		private eTipoDocumentoGeneral _TipoDocumentoGeneral;

		/// <summary>
		/// Documento de código del mismo
		/// </summary>
		public dynamic _Documento
		{
			get { return _oDocumento; }
			set
			{
				_oDocumento = value;
				_TipoDocumentoGeneral = (eTipoDocumentoGeneral)_oDocumento._TipoDocumentoGeneral;
				_Refresh();
			}
		}

		/// <summary>
		/// Booleano para ver si es el cliente Torbetro o no
		/// </summary>
		private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

		/// <summary>
		/// Constructor
		/// </summary>
		public frmDocVenGiros()
		{
			InitializeComponent();

			this._Pantalla = "ALB_FPAG";

			if (!this.DesignMode)
			{
				subscripcioEventos();
			}
		}

		/// <summary>
		/// Subscribe los eventos de todos los componentes
		/// </summary>
		private void subscripcioEventos()
		{
			girosDocum._ManteGrid._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(evento_girosMante__DataSource_Row_Delete_Event);
			girosDocum._ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(evento_girosMante__DataSource_Row_New_Event);
		}

		/// <summary>
		/// Cancela la subscripción de todos los eventos de todos los componentes
		/// </summary>
		private void cancelarSubscripcioEventos()
		{
			girosDocum._ManteGrid._DataSource_Row_Delete_Event -= new Mantegrid._DataSource_Row_Delete_Event_Handler(evento_girosMante__DataSource_Row_Delete_Event);
			girosDocum._ManteGrid._DataSource_Row_New_Event -= new Mantegrid._DataSource_Row_New_Event_Handler(evento_girosMante__DataSource_Row_New_Event);
		}

		/// <summary>
		/// Evento de nuevo registro del mántenimiento de datagridview de los giros
		/// </summary>
		/// <param name="tnInsertLinea"></param>
		private void evento_girosMante__DataSource_Row_New_Event(int tnInsertLinea)
		{
			int iMaxID = 0;
			int iMaxGiro = 0;

			LineaGiro linea = null;

			if (_Giros.Count > 0)
			{
				// New instalment continues numbering and falls 30 days after the latest one, e.g.
				// days 0 and 30 give a new line at 60 with number 3. Its share starts at 0, so
				// Accept rejects it until a percentage is entered.
				iMaxID = (from query in _Giros select query._NumGiro).Max();
				iMaxGiro = (from query in _Giros select query._Giro).Max();
				linea = new LineaGiro()
				{
					_NumGiro = iMaxID + 1,
					_Giro = iMaxGiro + 30,
					_Porcentaje = 0
				};
			}
			else
			{
				// The first instalment of an empty list is due at day 0 and carries the whole
				// amount, so a single line already passes the 100% check.
				linea = new LineaGiro()
				{
					_NumGiro = 1,
					_Giro = 0,
					_Porcentaje = 100
				};
			}

			this._Giros.Add(linea);
			// The data source is reassigned after every add or remove so the grid shows the
			// current list.
			girosDocum._ManteGrid._Grid.DataSource = this._Giros;
		}

		/// <summary>
		/// Evento de borrado de un registro del mántenimiento de datagridview de los giros
		/// </summary>
		/// <param name="trRowDelete"></param>
		private void evento_girosMante__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
		{
			// The grid's current row is removed, not the row passed in; this relies on the grid
			// position matching the position in _Giros.
			if (girosDocum._ManteGrid._Grid.CurrentRow.Index >= 0)
			{
				var index = girosDocum._ManteGrid._Grid.CurrentRow.Index;

				this._Giros.RemoveAt(index);

				girosDocum._ManteGrid._Grid.DataSource = this._Giros;
			}
		}

		/// <summary>
		/// Rellena y llena los giros a tratar mediante su correspondiente interficíe.
		/// </summary>
		/// <param name="girosDocumento"></param>
		private void setGiros(BindingList<LineaGiro> girosDocumento)
		{
			int iNumGiro = 0;

			_Giros = new BindingList<LineaGiro>();

			foreach (var giro in girosDocumento)
			{
				// Instalments are renumbered 1..n in the order they come from the document,
				// whatever numbers they carried before.
				iNumGiro++;
				_Giros.Add(new LineaGiro()
				{
					_NumGiro = iNumGiro,
					_Giro = giro._Giro,
					_Porcentaje = giro._Porcentaje
				});
			}

			// The control takes a list of the interface type, so each line is copied into a new
			// BindingList<ILineaGiro>; the lines themselves are shared with _Giros.
			var lista = new BindingList<ILineaGiro>();

			foreach (ILineaGiro linea in _Giros)
			{
				lista.Add(linea);
			}

			girosDocum._LineasGiros = lista;
			this.girosDocum._ManteGrid._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			girosDocum._CheckMeses.Checked = this._Documento._Cabecera._GirosMesesCompletos;
		}

		/// <summary>
		/// Ajuste de la pantalla en el caso de compras para ocultar las cuestiones de bancos y demás
		/// </summary>
		private void ajustes_Pantalla()
		{
			if (_TipoDocumentoGeneral == eTipoDocumentoGeneral.Compras)
			{
				this.cmbBancos.Visible = false;
				this.txtCuentaBancaria.Visible = false;
				this.ewLblBanco.Visible = false;
				this.ewLblCuentaBancaria.Visible = false;
				this.girosDocum.Anchor = AnchorStyles.None;
				// For purchases the bank controls are hidden and the grid moves up to where the
				// bank label was; the form shrinks by the same height, and the grid is unanchored
				// meanwhile so it keeps its size, then anchored again.
				this.Height -= this.girosDocum.Top - this.ewLblBanco.Top;
				this.girosDocum.Top = this.ewLblBanco.Top;
				this.girosDocum.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				// The resized form is centred again on the primary screen's working area.
				this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
				this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
			}
		}

		/// <summary>
		/// Evento Load del formulario
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmDocVenGiros_Load(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			this.ajustes_Pantalla();
			// _Refresh also runs whenever _Documento is set, so loading the form fills the
			// controls again from the document.
			this._Refresh();

			// A document in use, or one already exported when wl_torbetro is on, opens read-only.
			if ((this._Documento != null && this._Documento._EnUso) || (this._lTorbetro && this._Documento._Cabecera._Exportar != null))
			{
				this._ReadOnly = true;
				this.girosDocum._ReadOnly = true;
			}

			// Sales documents also open read-only when the user has full access to the screen and
			// special option 0039 is on; the title then says so.
			if ((this._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas) && (this._NivelAcceso == _TiposAccesosPantalla.Completo) && Usuario._This._Opcesp("0039"))
			{
				this.Text += " (Sólo lectura)";
				this._ReadOnly = true;
				this.girosDocum._ReadOnly = true;
			}
		}

		/// <summary>
		/// Gestiona el cierre del formulario de Giros (borrado) cuando pulsamos Cancelar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btDocCancelar1_Click(System.Object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Gestiona el cierre del formulario de Giros (grabado) cuando pulsamos Aceptar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btDocAceptar1_Click(System.Object sender, System.EventArgs e)
		{
			BindingList<LineaGiro> listaGiros;
			BindingList<int> girosEntrega;

			// With no instalments at all, validation is skipped and an empty list is saved.
			if (this._Giros.Count > 0)
			{
				bool lError = false;
				decimal cantPorcentajeSuma = 0.0m;

				foreach (var registro in this._Giros)
				{
					// Checking stops at the first zero share, so the total is only meaningful when
					// no error was found.
					if (registro._Porcentaje == 0)
					{
						lError = true;
						break;
					}
					cantPorcentajeSuma += registro._Porcentaje;
				}

				bool lContinuar = true;
				string cMensajeEmergente = "";

				if (lError)
				{
					cMensajeEmergente = "Tiene días de giro con % reparto importe a cero. Tiene que eliminar los mismos, o asignar un porcentaje de reparto.";
					lContinuar = false;
				}
				else if (FUNCTIONS._Round(cantPorcentajeSuma, 2) != 100)
				{
					cMensajeEmergente = "La suma de los porcentajes reparto importe de cada registro no corresponde al 100%. Ajuste los % de reparto importe.";
					lContinuar = false;
				}

				if (!lContinuar)
				{
					FUNCTIONS._MessageBox(cMensajeEmergente, "Giros", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Setting DialogResult to None keeps the dialog open so the user can correct
					// the shares.
					this.DialogResult = DialogResult.None;
					return;
				}
			}

			if (this._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
			{
				int iBanco = Convert.ToInt32(this.cmbBancos.SelectedValue);
				// With no bank selected, or a selection that converts to 0, bank 1 is stored.
				this._Documento._Cabecera._Banc_Cli = (iBanco == 0) ? 1 : iBanco;
			}

			// New LineaGiro objects are built so the document does not share the lines edited in
			// the grid; _Giros receives only the instalment days, in the same order.
			listaGiros = new BindingList<LineaGiro>();
			girosEntrega = new BindingList<int>();
			foreach (var registro in this._Giros)
			{
				listaGiros.Add(new LineaGiro()
				{
					_NumGiro = registro._NumGiro,
					_Giro = registro._Giro,
					_Porcentaje = registro._Porcentaje
				});
				girosEntrega.Add(registro._Giro);
			}

			this._Documento._GirosPrc = listaGiros;
			this._Documento._Giros = girosEntrega;
			this._Documento._Cabecera._GirosMesesCompletos = this.girosDocum._CheckMeses.Checked;
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Evento del cambio de selección del combo de Bancos
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listBancos_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}
			this.txtCuentaBancaria._Banco = Convert.ToString(this.cmbBancos.SelectedValue);
		}

		/// <summary>
		/// Ajusta los códigos y datos del número de cuenta para mostrar y poder grabar en su caso el valor
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbBancos_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			this.txtCuentaBancaria._Banco = Convert.ToString(this.cmbBancos.SelectedValue);
		}

		/// <summary>
		/// Gestiona el desmontaje del formulario y con ello por los acopladores también
		/// se olvidan de los eventos que tienen suscitos los componentes.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Handlers added in the constructor are removed on closing so the grid control does
			// not keep calling this form.
			this.cancelarSubscripcioEventos();
			base.OnClosing(e);
		}

		/// <summary>
		/// Ajusta los componentes del formulario a valores
		/// </summary>
		public void _Refresh()
		{
			if (this._Documento != null)
			{
				Dictionary<string, object> dicCuentaBancaria = null;
				dynamic oCliente = null;
				string cCodigo__ERP = string.Empty;

				// For purchases the supplier takes the customer's place; with any other document
				// type oCliente stays null and the call below fails.
				switch (_TipoDocumentoGeneral)
				{

					case eTipoDocumentoGeneral.Ventas:

						this.ewLblCuenta.Text = "Cliente";

						oCliente = this._Documento._Cabecera._oCliente;

						if (this._lTorbetro)
						{
							// When wl_torbetro is on, the customer is shown with its equivalent
							// ERP code instead of its own code.
							cCodigo__ERP = new brinoria.cliente.Cliente(oCliente._Codigo)._Codigo_Equivalente_ERP();
						}
						else
						{
							cCodigo__ERP = oCliente._Codigo;
						}

						break;
					case eTipoDocumentoGeneral.Compras:

						this.ewLblCuenta.Text = "Proveedor";

						oCliente = this._Documento._Cabecera._oProveedor;

						cCodigo__ERP = oCliente._Codigo;

						break;
				}

				oCliente._Load();
				this.txtCuenta.Text = string.Format("{0} - {1}", cCodigo__ERP, oCliente._Nombre);

				this.txtCuenta.ReadOnly = true;

				this.setGiros(this._Documento._GirosPrc);

				if ((this._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas))
				{
					this.txtCuentaBancaria._Cliente = this._Documento._Cabecera._oCliente;

					this.cmbBancos.ValueMember = "CODIGO";
					this.cmbBancos.DisplayMember = "BANCO";
					this.cmbBancos.DataSource = oCliente._Bancos();

					dicCuentaBancaria = oCliente._Banco_Predeterminado();

					if (dicCuentaBancaria != null)
					{
						// A bank already stored on the document wins over the customer's default
						// bank. The combo is only preselected when the customer has a default
						// bank.
						if (this._Documento._Cabecera._Banc_Cli != 0)
						{
							this.cmbBancos.SelectedValue = this._Documento._Cabecera._Banc_Cli;
						}
						else
						{
							this.cmbBancos.SelectedValue = Convert.ToString(dicCuentaBancaria["codigo"]);
						}

						// The bank code is passed to the account box here as well, in case setting
						// SelectedValue did not raise SelectedIndexChanged.
						this.txtCuentaBancaria._Banco = Convert.ToString(this.cmbBancos.SelectedValue);
					}
				}
			}
		}
	}
}
