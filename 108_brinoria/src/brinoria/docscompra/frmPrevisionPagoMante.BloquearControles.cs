/*
 * Sets which controls can be edited on this maintenance form from the record's state, whether it
 * is included in a document, and the maintenance mode. Toolbar delete/edit permissions and the
 * maintenance read-only flag are set first, then the base implementation runs. Two flags derived
 * from the mode drive most fields, with extra rules for currency, amount, the RECC checkbox and
 * the bank field's layout.
 */
using Microsoft.VisualBasic;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra
{
	public partial class frmPrevisionPagoMante : FormMante
	{
		protected override void _BloquearControles()
		{
			// Locks the identifying fields (invoice, number, period, supplier); true when entering
			// new, editing or showing a record.
			bool flag = false;
			// Locks the data fields; true when waiting for a code or showing a record, so showing
			// sets both flags and any other mode leaves both false.
			bool flag2 = false;
			btToolStripMantenimientos._Permitir_borrado = _EstadoPrevision != eEstadoPrevision.Pagada && !_lIncluidaEnDocumento && !_oPrevisionPago._Validar_Solo_Lectura();
			btToolStripMantenimientos._Permitir_edicion = _EstadoPrevision != eEstadoPrevision.Pagada && !_lIncluidaEnDocumento;
			_ewMante._ReadOnly = (_EstadoPrevision == eEstadoPrevision.Pagada || _lIncluidaEnDocumento);
			base._BloquearControles();
			switch (_ewMante._Estado)
			{
			case ewMante._EstadosMantenimiento.EntrandoNuevo:
			case ewMante._EstadosMantenimiento.EditandoRegistro:
				flag = true;
				break;
			case ewMante._EstadosMantenimiento.EsperandoCodigo:
				flag2 = true;
				break;
			case ewMante._EstadosMantenimiento.MostrandoRegistro:
				flag = (flag2 = true);
				break;
			}
			txtFactura._ReadOnly = flag;
			nudNumereb.ReadOnly = flag;
			nudPeriodo.ReadOnly = flag;
			txtProveedor._ReadOnly = flag;
			chkContado.Enabled = !flag2;
			// Bank account and bank combo are also disabled while the cash checkbox is ticked.
			txtCuentaBancaria.Enabled = (!flag2 && !chkContado.Checked);
			cmbBancos.Enabled = (!flag2 && !chkContado.Checked);
			txtFormaPago._ReadOnly = flag2;
			if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
			{
				oDivisaCambio._ReadOnly = true;
				oDivisaCambio._ReadOnlyoCmbDivisa = true;
				oDivisaCambio._ReadOnlyoNudCotiza = true;
				oDivisaCambio._ReadOnlybtCotiza = true;
				oDivisaCambio.Enabled = false;
				txtImporteDiv.ReadOnly = true;
			}
			else if (contabilidad.CONTABILIDAD._EsProveedor(_ewMante._Campo("proveedor").ToString()))
			{
				oDivisaCambio._ReadOnly = flag2;
				oDivisaCambio._ReadOnlyoCmbDivisa = flag2;
				oDivisaCambio._ReadOnlyoNudCotiza = flag2;
				oDivisaCambio._ReadOnlybtCotiza = flag2;
				oDivisaCambio.Enabled = !flag2;
				txtImporteDiv.ReadOnly = flag2;
			}
			else
			{
				oDivisaCambio._ReadOnly = true;
				oDivisaCambio._ReadOnlyoCmbDivisa = true;
				oDivisaCambio._ReadOnlyoNudCotiza = true;
				oDivisaCambio._ReadOnlybtCotiza = true;
				oDivisaCambio.Enabled = false;
				txtImporteDiv.ReadOnly = true;
			}
			if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
			{
				txtImporte.ReadOnly = flag2;
				txtImporte.TabStop = true;
			}
			else
			{
				// Once the grouping detail has items (for example 2), the amount is locked and
				// skipped in tab order.
				txtImporte.ReadOnly = (flag2 || agrupacionPrevisionesPago._Detalle._Items.Count > 0);
				txtImporte.TabStop = (!flag2 && agrupacionPrevisionesPago._Detalle._Items.Count <= 0);
			}
			// When currency applies to purchases and a new or edited amount is still editable, it
			// stays editable only in the company's own currency.
			if (!txtImporte.ReadOnly && llDivisaVCompra && flag && !flag2)
			{
				txtImporte.ReadOnly = oDivisaCambio._Divisa != @global.EW_GLOBAL._Moneda._Codigo;
			}
			// Validation only runs while the amount can be typed into.
			txtImporte.CausesValidation = !txtImporte.ReadOnly;
			// The currency combo stays locked when editing or duplicating, even if other currency
			// controls are open.
			if (duplicando || _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
			{
				oDivisaCambio._ReadOnlyoCmbDivisa = true;
			}
			txtPagoGeneral.Enabled = false;
			txtEmision.Enabled = !flag2;
			txtVencimiento.Enabled = !flag2;
			txtOperacion.Enabled = !flag2;
			chkRECC.Enabled = false;
			txtCambioDivisaPago.Enabled = false;
			// The RECC option opens only for a RECC supplier, in an editing mode, when the
			// record's fiscal year equals the current one.
			if (_oPrevisionPago._oProveedor != null && !flag2 && _oPrevisionPago._oProveedor._RECC && Convert.ToInt32(db.DB.Ejercicio_EW) == _oPrevisionPago._Ejercicio)
			{
				string tabla = "C_ALBCOM";
				string[] sColumnas = new string[3]
				{
					"EMPRESA",
					"FACTURA",
					"PROVEEDOR"
				};
				object[] sValores = new string[3]
				{
					_oPrevisionPago._Empresa,
					_oPrevisionPago._Factura,
					_oPrevisionPago._Proveedor
				};
				string valor = db.DB.SQLValor(tabla, sColumnas, sValores, "FACTURA", "GESTION").ToString();
				// Enabled only when the matching C_ALBCOM row has a blank GESTION value.
				chkRECC.Enabled = string.IsNullOrWhiteSpace(valor);
			}
			txtBanco._ReadOnly = flag2;
			txtRemesa.Enabled = false;
			txtRemesaImporte.ReadOnly = true;
			txtRefundida.Enabled = false;
			txtPagare.ReadOnly = true;
			txtPagareVencim.Enabled = false;
			txtPagareImporte.ReadOnly = true;
			txtObservaciones.ReadOnly = flag2;
			// Read-only text boxes take the default grey background, editable ones white.
			txtObservaciones.BackColor = (flag2 ? Control.DefaultBackColor : Color.White);
			txtConcepto.ReadOnly = flag2;
			txtConcepto.BackColor = (flag2 ? Control.DefaultBackColor : Color.White);
			txtReferencia.ReadOnly = flag2;
			txtReferencia.BackColor = (flag2 ? Control.DefaultBackColor : Color.White);
			// For a paid record in a foreign currency, the bank field shrinks from 540 to 240 to
			// make room for the exchange-rate field.
			if (llDivisaVCompra && oDivisaCambio._Divisa != @global.EW_GLOBAL._Moneda._Codigo && _EstadoPrevision == eEstadoPrevision.Pagada)
			{
				txtBanco.Width = 240;
				ewlblCambioDivisaPago.Visible = true;
				txtCambioDivisaPago.Visible = true;
			}
			else
			{
				txtBanco.Width = 540;
				ewlblCambioDivisaPago.Visible = false;
				txtCambioDivisaPago.Visible = false;
			}
		}
	}
}
