/*
 * Shows the VAT breakdown grid for a sales document. On refresh it has the document's footer
 * compute the tax lines, binds the returned rows to the grid, and sets the grid's number format
 * from the document currency's total mask or a default mask. Disposal releases the bound table.
 */
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.ewbase;
using brinoria.functions;
using System;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls;

public class gridIvaDocVenta : brinoria.objetos.UserControls.gridIvaDocBase
{
	private bool disposed;

	public gridIvaDocVenta()
	{
	}

	protected override void Dispose(bool disposing)
	{
		// Repeated calls return early, so the bound table is released only once.
		if (disposed)
		{
			return;
		}
		if (disposing)
		{
			FUNCTIONS._DisposeDatatable(((brinoria.objetos.ewgrid)_Grid).DataSource as System.Data.DataTable);
			((brinoria.objetos.ewgrid)_Grid).DataSource = null;
		}
		disposed = true;
		base.Dispose(disposing);
	}

	public override void _Refresh()
	{
		base._Refresh();
		// _Calcular_Iva fills these by reference, and the grid binds to the rows it returns.
		decimal Imp = 0m;
		decimal Imp_Reca = 0m;
		decimal Imp_RetFiscal = 0m;
		decimal Imp_RetVAT = 0m;
		decimal Cambio = 0m;
		decimal Cambio_Pie = 0m;
		decimal Total = 0m;
		TipoRetencionVentas tipoRetencionVentas = TipoRetencionVentas.Fiscal;
		((brinoria.objetos.ewgrid)_Grid).DataSource = ((dynamic)_oDocumento)._Pie._Calcular_Iva(ref Imp, ref Imp_Reca, ref Imp_RetFiscal, ref Imp_RetVAT, ref Cambio, ref Cambio_Pie, ref tipoRetencionVentas, ref Total);
		string text;
		// A currency with a non-blank code supplies its GRANTOTAL field as the mask. Otherwise,
		// for example when no currency is set, the fixed two-decimal mask is used.
		if (((dynamic)_oDocumento)._Cabecera._oDivisa != null && !string.IsNullOrWhiteSpace(((dynamic)_oDocumento)._Cabecera._oDivisa._Codigo))
		{
			text = Convert.ToString(((dynamic)_oDocumento)._Cabecera._oDivisa._Campo("GRANTOTAL")).Trim();
		}
		else
		{
			text = "999,999,999.99";
		}
		ewMascara val = new ewMascara(text);
		((brinoria.objetos.ewgrid)_Grid).DefaultCellStyle.Format = val._Mascara_Net;
		val = null;
		// The ColPrcRec column gets its own mask from the dictionary key, which overrides the
		// grid-wide format.
		ewMascara val2 = new ewMascara(KeyDiccionarioMascara.wc_tpcrec);
		((brinoria.objetos.ewgrid)_Grid).Columns["ColPrcRec"].DefaultCellStyle.Format = val2._Mascara_Net;
	}
}
