/*
 * Adjusts this print dialog to the kind of document that was loaded. AfterTipoCarga chooses which
 * document the electronic-invoice control works on. OcultarTab removes the accounting and
 * rectifying-invoice tabs, and for self-invoices it also hides invoice controls and relabels the
 * action caption. Controls are looked up by name, and a name that matches nothing is skipped.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.docsven
{
	public partial class frmImpAlb : FormPrintDialog
	{
		private void AfterTipoCarga()
		{
			// ImpresionAlbaran and TPV loads leave the electronic-invoice control unset; every
			// other load assigns it below.
			if (_oCargaTipoDocumento != InternalCargaTipoFormulario.ImpresionAlbaran && _oCargaTipoDocumento != InternalCargaTipoFormulario.AlbaranVentaTPV)
			{
				// dynamic lets the header's invoice number be read without knowing the document's
				// concrete type.
				dynamic loDocumento = _oDocumento;
				if (_oDocumento is obveVanFRA || string.IsNullOrEmpty(loDocumento._Cabecera._Factura.Trim()))
				{
					chFacturaElectronicaDoc._Documento = _oDocumento;
				}
				else if (!string.IsNullOrEmpty(loDocumento._Cabecera._Factura.Trim()) && _Factura._Load(loDocumento._Empresa, loDocumento._Cabecera._Factura))
				{
					chFacturaElectronicaDoc._Documento = _Factura;
				}
				else
				{
					chFacturaElectronicaDoc._Documento = _oDocumento;
				}
			}
		}

		private void OcultarTab()
		{
			if (_oDocumento is obveVanFraAutoFactura)
			{
				ewTabImpr.TabPages.Remove(ewTabDatosContabilizacion);
				ewTabImpr.TabPages.Remove(ewTabDatosRectificativas);
				_OcultarBotones(new List<string> { "ewpanelFechaOperacion", "ewPanelFechaFactura", "_oPanelCotizacion", "ewPanelRepetir", "chContabilizarFactura", "chRectificativa", "chPresentaPrevis", "chContabilizarCobro", "chSolicitarFactura", "chVencimPorOperacion", "chSolicitarFactura", "ewPanelTituloTipoImpresion" });
				_ChangeText("ewAccionImpresion", "Acción a realizar:");
			}

			if (_oCargaTipoDocumento == InternalCargaTipoFormulario.ImpresionAlbaran || _oCargaTipoDocumento == InternalCargaTipoFormulario.AlbaranVentaTPV)
			{
				ewTabImpr.TabPages.Remove(ewTabDatosContabilizacion);
				ewTabImpr.TabPages.Remove(ewTabDatosRectificativas);
			}
		}

		private void _OcultarBotones(List<string> toList)
		{
			ewtablelayoutpanel ltlpFactura = _FindControl("tlpFactura") as ewtablelayoutpanel;
			for (int i = 0; i < ltlpFactura.RowStyles.Count; i++)
			{
				// AutoSize rows let the rows of hidden controls collapse instead of keeping their
				// space.
				ltlpFactura.RowStyles[i].SizeType = SizeType.AutoSize;
			}

			toList.ForEach(f =>
			{
				_OcultarBotones(f);
			});
		}

		private void _OcultarBotones(string tcControlName)
		{
			Control oControl = this._FindControl(tcControlName);
			if (oControl != null)
			{
				oControl.Visible = false;
			}
		}

		private void _ChangeText(string tcControlName, string tcText)
		{
			Control oControl = this._FindControl(tcControlName);
			if (oControl != null)
			{
				oControl.Text = tcText;
			}
		}
	}
}
