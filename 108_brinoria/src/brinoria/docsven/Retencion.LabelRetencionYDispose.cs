/*
 * Part of the retention class that reports a calculated retention through out parameters, shows it
 * on a form label and releases cached query tables. The out-parameter overload runs the
 * single-argument calculation first, then returns the percentage, type and flag fields as they
 * stand after that call. Disposing clears the three cache dictionaries on the first call only.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


namespace brinoria.docsven
{
	public partial class Retencion : IDisposable
	{
	  public virtual bool _Calcular_Retencion(dynamic toDocumento, out decimal tnImporteRetencion, out decimal tnPorcentajeRetencion, out string tcTipoRetencion)
	  {
		tnImporteRetencion = this._Calcular_Retencion(toDocumento);
		tnPorcentajeRetencion = this._nRetencionPorcen;
		tcTipoRetencion = this._cRetencionTipo;
		return this._lHayRetencion;
	  }

	  public virtual void _Control_Label_Retencion(dynamic toFormPare, bool tlHayRetencion, bool tlFiscal = true, decimal tnTpc = 0)
	  {
		  this._Control_Label_Retencion(toFormPare, tlHayRetencion, null, tlFiscal, tnTpc);
	  }

	  public virtual void _Control_Label_Retencion(dynamic toFormPare, bool tlHayRetencion, bool? tlSobreBase, bool tlFiscal = true, decimal tnTpc = 0)
	  {
		Control[] loctrErrTop;
		string lcEtiqueta;
		// The search includes nested child controls; if no control is named lblRetencion, nothing
		// changes.
		loctrErrTop = toFormPare.Controls.Find("lblRetencion", true);
		if (loctrErrTop.Length > 0)
		{
		  lcEtiqueta = "";
		  if (tlFiscal)
		  {
			lcEtiqueta = "Ret.Fiscal";
		  }
		  else
		  {
			lcEtiqueta = "Ret. No Fiscal";
		  }
		  // For example, fiscal, 15 and true give "Ret.Fiscal (15% Sb)", and a null tlSobreBase
		  // drops the suffix.
		  lcEtiqueta = lcEtiqueta + " (" + tnTpc.ToString().Trim() + "%" + (tlSobreBase.HasValue ? (tlSobreBase == true ? " Sb" : " St") : "") + ")";

		  loctrErrTop[0].Visible = tlHayRetencion;
		  loctrErrTop[0].Text = lcEtiqueta;
		}

		loctrErrTop = null;
	  }

public void Dispose()
{
	Dispose(true);
	GC.SuppressFinalize(this);
}

public void _ReleaseQueryCaches()
{
	foreach (KeyValuePair<string, DataTable> _Pair in _DicRetEmpCli)
	{
		functions.FUNCTIONS._DisposeDatatable(_Pair.Value);
	}

	foreach (KeyValuePair<string, DataTable> _Pair in _DicRetSoporFact)
	{
		functions.FUNCTIONS._DisposeDatatable(_Pair.Value);
	}

	// Inner dictionaries are only cleared; their values are not disposed.
	foreach (KeyValuePair<string, Dictionary<string, object>> _Pair in _DicIvareperFact)
	{
		_Pair.Value.Clear();
	}

	_DicRetEmpCli.Clear();
	_DicRetSoporFact.Clear();
	_DicIvareperFact.Clear();
}

private void Dispose(bool disposing)
{
	if (!disposedValue)
	{
		if (disposing)
		{
			_ReleaseQueryCaches();
		}
	}

	// This is set even when disposing is false, so later calls skip releasing the caches.
	disposedValue = true;
}
}

}
