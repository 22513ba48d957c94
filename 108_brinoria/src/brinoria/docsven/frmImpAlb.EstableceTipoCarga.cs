/*
 * Chooses the load mode for the print dialog from the document type, the originating screen and
 * the report type, testing cases in a fixed order so the first match wins.
 */
using System.Windows.Forms;
using brinoria.db;
using CallaBex.Controls;
using brinoria.formul.Forms;

namespace brinoria.docsven
{
	public partial class frmImpAlb : FormPrintDialog
	{
		private InternalCargaTipoFormulario _EstableceTipoCarga()
		{
			if (_Documento._TipoDocumento == eTipoDocumento.FacturaVenta)
			{
				// A sales invoice opened from posting loads in posting mode. Any other origin
				// loads as a plain invoice print.
				if ((_Documento._DocPrint as DocPrintVentaFRA)._OpenFrom == DocPrintVentaFRA.OpenFrom.Contabilizar)
				{
					return InternalCargaTipoFormulario.ContabilizacionFactura;
				}

				return InternalCargaTipoFormulario.ImpresionFactura;
			}
			else if (_oDocumento._FormDocumento != null && _oDocumento._FormDocumento._Pantalla == "albatpv"
			         && (_Documento._TipoDocumento == eTipoDocumento.Factura
			             || (_Documento._TipoDocumento == eTipoDocumento.AlbaranVenta
			                 && ((DocPrintVenta)_Documento._DocPrint)._Tipo_Report == 3)))
			{
				return InternalCargaTipoFormulario.FacturaVentaTPV;
			}

			if ((_Documento._TipoDocumento == eTipoDocumento.Factura
			     || _Documento._TipoDocumento == eTipoDocumento.AlbaranVenta)
			    && ((DocPrintVenta)_Documento._DocPrint)._Tipo_Report == 3)
			{
				return InternalCargaTipoFormulario.ContabilizacionFactura;
			}

			// This is reached only when the report type is not 3, or the document is neither
			// Factura nor AlbaranVenta.
			if (_Documento._TipoDocumento == eTipoDocumento.AlbaranVenta
			    && (_oDocumento._FormDocumento != null && _oDocumento._FormDocumento._Pantalla == "albatpv"))
			{
				return InternalCargaTipoFormulario.AlbaranVentaTPV;
			}

			// Any other combination falls back to plain delivery-note printing.
			return InternalCargaTipoFormulario.ImpresionAlbaran;
		}
	}
}
