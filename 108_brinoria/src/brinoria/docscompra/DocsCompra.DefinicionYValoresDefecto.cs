/*
 * Sets a purchase-document line's description and default values. AsignarDefinicion splits a
 * multi-line or over-long description, keeps the first piece on this line and passes the rest to
 * LineasRelacionadasDefinicion. That method adds one document line per remaining piece, after this
 * line's associated lines. Cargar_Valores_Por_Defecto clears amounts, copies article data and
 * saves the line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.docscompra;

public partial class DocsCompra
{
	public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
	{
		private void AsignarDefinicion(string definicion)
		{
			List<string> list = new List<string>();
			// Newlines take priority over length splitting; for example "A\r\nB\r\n" becomes
			// ["A","B",""].
			if (definicion.Contains("\n"))
			{
				list = definicion.Replace("\r", "").Split(new char[1] { '\n' }).ToList();
			}
			else if (definicion.Trim().Length > _oDocumentoRef._nLongNomArt)
			{
				list = functions.FUNCTIONS.SplitOnLength(definicion, _oDocumentoRef._nLongNomArt);
			}
			if (list.Count > 0)
			{
				_Definicion = list[0].ToString();
				list.RemoveAt(0);
				if (list.Count > 0)
				{
					LineasRelacionadasDefinicion(list.ToArray());
				}
			}
			else
			{
				// A short single-line text is stored in the field directly, not through
				// _Definicion.
				_cDefinicion = definicion;
			}
		}

		private void LineasRelacionadasDefinicion(string[] taLineas)
		{
			int lnLineas = taLineas.Count();
			// Only one trailing blank entry is dropped, so a final newline, as in the example
			// above, adds no empty line.
			if (lnLineas > 0 && string.IsNullOrWhiteSpace(taLineas[lnLineas - 1]))
			{
				lnLineas--;
			}
			if (lnLineas > 0)
			{
				string lcEscandal = AsiAmpliacionDefinicion();
				int lnLinea = _Linea;
				for (int i = 0; i < lnLineas; i++)
				{
					dynamic loNuevaLinea = null;
					List<IDocCompraLin> lineasAsociadas = _Lineas_Asociadas();
					if (lineasAsociadas.Count > 0)
					{
						// Recomputed on each pass so each new line goes after the highest-numbered
						// associated line.
						int lnMaxLinea = lineasAsociadas.Max((IDocCompraLin lcConsulta) => lcConsulta._Linea);
						if (lnMaxLinea > lnLinea)
						{
							lnLinea = lnMaxLinea;
						}
					}
					// When appending at the end is not allowed, the line is inserted right after
					// lnLinea instead.
					if (!(bool)_oDocumentoRef._Puedo_Insertar_Linea_Final(lnLinea))
					{
						lnLinea++;
						loNuevaLinea = _oDocumentoRef._InsertLinea(lnLinea);
					}
					else
					{
						loNuevaLinea = _oDocumentoRef._AddLinea();
					}
					loNuevaLinea._Escandal = lcEscandal;
					loNuevaLinea._Definicion = taLineas[i];
					loNuevaLinea = null;
				}
			}
		}

		protected virtual void Cargar_Valores_Por_Defecto(decimal tnPeso, bool tlAsignarDefinicion)
		{
			string lcEmpresa = _oDocumentoRef._Empresa;
			DateTime ldFecha = _oDocumentoRef._Cabecera._Fecha;
			string lcAlmacen = _oDocumentoRef._Cabecera._Almacen;
			string lcProveedor = _oDocumentoRef._Cabecera._Proveedor;
			_Cuenta = string.Empty;
			if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo))
			{
				if (tlAsignarDefinicion)
				{
					_Definicion = Convert.ToString(_oArticulo._Campo("nombre"));
				}
				_Cuenta = _oArticulo._Contrapco;
			}
			_nPrecio._NewVal = 0;
			_nPrecioDivisa._NewVal = 0;
			_nImporte._NewVal = 0;
			_nImporteDivisa._NewVal = 0;
			_nCajas._NewVal = 0;
			_nUnidades._NewVal = 0;
			_ewCampoArticulo._NewVal = _oArticulo._Codigo;
			_Tipo_Iva_Linia(lcProveedor, lcEmpresa, "");
			_cTalla._NewVal = _oArticulo._Talla;
			_cColor._NewVal = _oArticulo._Color;
			_nServidas._NewVal = 0;
			_nServidas._OldVal = 0;
			// One lower than the article's tipo_pvp and never below zero: 3 gives 2, and 0 or less
			// gives 0.
			_TipoPrec = ((Convert.ToInt32(_oArticulo._Campo("tipo_pvp")) <= 0) ? 0 : (Convert.ToInt32(_oArticulo._Campo("tipo_pvp")) - 1));
			_lUsaSeries = _oArticulo._UsaSeries;
			_Cargar_Valores_Stock();
			_Calcular_Peso(tnPeso);
			_Save();
			// The description extension is only added after the line has been saved.
			if (tlAsignarDefinicion)
			{
				Ampliacion_Definicion();
			}
		}
	}
}
