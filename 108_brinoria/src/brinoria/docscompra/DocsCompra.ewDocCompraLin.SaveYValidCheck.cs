/*
 * Builds the key that a purchase document line uses for its valid-check field and value, and
 * routes saving of the line through the line-saving routine.
 */
namespace brinoria.docscompra
{
	using System;
	using System.Collections.Generic;
	using brinoria.functions;

	public partial class DocsCompra
	{
		public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
		{
			protected internal virtual void _CalcularValidCheckLinea(ref String tcCampoValidCheck, ref String tcValorValidCheck)
			{
				List<Tuple<String, object>> laListaLlave = new List<Tuple<String, object>>();
				laListaLlave.Add(new Tuple<String, object>("EMPRESA", this._oDocumentoRef._Empresa));
				// The supplier joins the key only when the data table, trimmed and uppercased, is
				// D_ALBCOM; other tables key on company, number and line.
				if (this._oDocumentoRef._cTablaDatos.ToUpper().Trim() == "D_ALBCOM")
					laListaLlave.Add(new Tuple<String, object>("PROVEEDOR", this._oDocumentoRef._Cabecera._Proveedor));
				laListaLlave.Add(new Tuple<String, object>("NUMERO", this._oDocumentoRef._Numero));
				laListaLlave.Add(new Tuple<String, object>("LINIA", this._Linea));
				// The caller's ref arguments are passed on, so whatever the helper sets in them
				// reaches the caller.
				FUNCTIONS._GetCampoValorInsertValidCheck("GESTION", this._oDocumentoRef._cTablaDatos, laListaLlave, ref tcCampoValidCheck, ref tcValorValidCheck);
			}
			public bool _Save()
			{
				return this._Save(false);
			}
			/// <summary>
			/// A bare `_Save()` call binds to the parameterless overload rather than this one, and
			/// that overload passes false here.
			/// </summary>
			public bool _Save(bool tlForzar = false)
			{
				return this._SaveLineas(tlForzar);
			}
		}
	}
}
