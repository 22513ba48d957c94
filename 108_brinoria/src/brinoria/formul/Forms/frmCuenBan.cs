/*
 * Dialog that shows a read-only account name and amount supplied by the caller and asks for a date
 * and a cash/bank account code. The caller sets _NombreCuenta, _Importe, _Banco and, optionally,
 * _TextoPanelTitulo before showing the dialog, and OnLoad copies them into the controls. Accept
 * stores the date, and stores the bank code only when one is filled in. With no code it sets
 * DialogResult to None, so the dialog stays open. Cancel clears both results.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Windows.Forms;

using brinoria.db;
using brinoria.ewbase;

namespace brinoria.formul.Forms
{
	public partial class frmCuenBan : FormDialog
	{
		#region Variables globales
		private Divisa _oDivisaMonedaEmpresa = null;
		/// <summary>
		/// Runs as a field initializer, before the constructor, which builds the company currency
		/// from this code.
		/// </summary>
		string _cMonedaEmpresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_moneda"));
		ewMascara _oMascaraMonedaEmpresa = new ewMascara();
		#endregion

		#region Constructores

		public frmCuenBan()
		{
			InitializeComponent();
			// In the designer the default empty mask is kept instead of the currency's one.
			if (!DesignMode)
			{
				_oDivisaMonedaEmpresa = new Divisa(this._cMonedaEmpresa);
				_oMascaraMonedaEmpresa = _oDivisaMonedaEmpresa._MascaraImporte;
			}
		}

		#endregion

		#region Propiedades
		public string _NombreCuenta { get; set; }
		public decimal _Importe { get; set; }
		[DefaultValue(null)]
		public DateTime? _Fecha { get; set; }
		public string _Banco { get; set; }
		public string _TextoPanelTitulo { get; set; }
		#endregion

		#region Métodos de eventos

		#region Evento click botón aceptar
		private void btDocAceptar1_Click(object sender, EventArgs e)
		{
			// Parsed from the picker text before the bank check, so _Fecha is set even when the
			// dialog is rejected.
			_Fecha = Convert.ToDateTime(txtFecha.Text);
			if (string.IsNullOrWhiteSpace(txtBanco._Codigo))
			{
				this._MessageBox("Debe declarar obligatoriamente una cuenta de caja/banco.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				DialogResult = DialogResult.None;
			}
			else
			{
				_Banco = txtBanco._Codigo;
				DialogResult = DialogResult.OK;
			}
		}

		#endregion

		#region Evento click en cancelar
		private void btDocCancelar1_Click(object sender, EventArgs e)
		{
			_Fecha = null;
			_Banco = "";
		}
		#endregion

		#endregion
		#region Evento on load
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ewtxtCuenta.ReadOnly = true;
			ewtxtImporte.ReadOnly = true;
			ewtxtImporte.Value = 0;
			// The amount takes the currency's decimal places before _Importe is shown in it.
			ewtxtImporte.DecimalPlaces = _oMascaraMonedaEmpresa._Num_Decimales;
			ewtxtCuenta.Text = _NombreCuenta;
			ewtxtImporte.Value = _Importe;
			txtBanco._Codigo = _Banco;
			if (!string.IsNullOrWhiteSpace(_TextoPanelTitulo))
				ewPanelTituloPetiDatos._Titulo = _TextoPanelTitulo;
			else
				ewPanelTituloPetiDatos._Titulo = "Introducción de fecha y cuenta de tesorería.";
		}
		#endregion
	}
}
