/*
 * Sales-document footer totals are computed by passing the footer's total fields by reference to
 * the owning document's VAT routine, which can update them and returns the VAT table; unloading
 * zeroes those totals and releases the shipping and retention helpers.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.cliente;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanPie : IDocVentaPie, ISageReportsFilterProvider, IGetPropiedades
		{
			public void _Calcular_Total()
			{
				// The fields are passed by ref, so one call lets the callee update all footer
				// totals in place while its returned table goes to _dtIva.
				_dtIva = _Calcular_Iva(ref _nTotalBase, ref _nTotalDocumento, ref _nTotalPP, ref _nTotalRecFinan, ref _nRetencionDoc, ref _nTotalPuntoVerde, ref _eTipoRetFiscNoFisc, ref _nRetencionDocPorcen);
			}

			public DataTable _Calcular_Iva(ref decimal tnTotalSinIva, ref decimal tnTotalConIva, ref decimal tnTotalPronto, ref decimal tnTotalRecFinan, ref decimal tnRetencionDoc, ref decimal tnTotalPuntoVerde, ref TipoRetencionVentas teTipoRefFiscNoFisc, ref decimal tnRetencionDocPorcen)
			{
				// Resolved at runtime via dynamic, so a referenced document without a matching
				// signature throws here rather than failing to compile.
				return ((dynamic)_oDocVentaRef)._Calcular_Iva(ref tnTotalSinIva, ref tnTotalConIva, ref tnTotalPronto, ref tnTotalRecFinan, ref tnRetencionDoc, ref tnTotalPuntoVerde, ref teTipoRefFiscNoFisc, ref tnRetencionDocPorcen);
			}

			public bool _DescargarDatos()
			{
				_RecFinan = 0m;
				_nDtoPP._NewVal = (_nDtoPP._OldVal = 0);
				_Iva = null;
				// Requires a non-null _oPortes; its back reference is cleared before the field is
				// dropped.
				_oPortes._DocumentoRef = null;
				_oPortes = null;
				_nTotalDocumento = 0m;
				_nTotalBase = 0m;
				_nTotalPP = 0m;
				_nRetencionDoc = 0m;
				_nRetencionDocPorcen = 0m;
				_cRetencionDocTipo = "";
				_nTotalPuntoVerde = 0m;
				_nRetencionPorcen = 0.0M;
				_nRetencionModo = Cliente.TipoRetencion.SinRetencion;
				_oRetencion._ReleaseQueryCaches();
				return true;
			}

			public Dictionary<string, object> _GetPropiedades()
			{
				List<string> _asPropiedades = new List<string> { "_oPortes", "_oRetencion" };
				return FUNCTIONS._GetPropiedades(this, _asPropiedades, (dynamic)_oDocVentaRef);
			}

		}
	}
}
