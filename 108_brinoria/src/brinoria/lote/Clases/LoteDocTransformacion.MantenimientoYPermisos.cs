using brinoria.@global;
using brinoria.db;
using brinoria.db.Clases;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
	public partial class LoteDocTransformacion : Lote, IFabricacionExtendidas
	{
		#region "Override Methoods"

		/// <summary>
		/// Procedimiento que actualiza los costes concurrentes
		/// </summary>
		/// <param name="lcAsi"></param>
		protected override void _Coste_Actualizar_Lote(string lcAsi)
		{
			// Only rows whose Asi is still empty get the new value, so lots that already have a
			// cost entry keep their original link.
			DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTDTRAN") + " Set Asi = " + DB.SQLString(lcAsi) + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " AND LINIA = " + DB.SQLString(Math.Abs(_oDocLin._LineaReal)) + " And asi = '' ");
		}

		/// <summary>
		/// Preparar update silent Unidades
		/// </summary>
		/// <param name="tnValor"></param>
		/// <param name="toDic"></param>
		protected override void _Preparar_UpdateSilent_Unidades(Decimal tnValor, ref Dictionary<string, object> toDic)
		{
			// The key is the name of the transformation line's private field that the silent
			// update sets. Add throws if the key is already in the dictionary.
			toDic.Add("_privateUnidades", tnValor);
		}

		/// <summary>
		/// Preparar update silent Peso
		/// </summary>
		/// <param name="tnValor"></param>
		/// <param name="toDic"></param>
		protected override void _Preparar_UpdateSilent_Peso(Decimal tnValor, ref Dictionary<string, object> toDic)
		{
			toDic.Add("_privatePeso", tnValor);
		}

		/// <summary>
		/// Preparar update silent Cajas
		/// </summary>
		/// <param name="tnValor"></param>
		/// <param name="toDic"></param>
		protected override void _Preparar_UpdateSilent_Cajas(Decimal tnValor, ref Dictionary<string, object> toDic)
		{ }

		/// <summary>
		/// Indica si el documento es de entrada o no.
		/// </summary>
		/// <returns></returns>
		protected override bool _Es_Documento_Entrada()
		{
			return _lDocEntrada;
		}
		#endregion
		#region "Interface - IFabricacionExtendida"

		/// <summary>
		/// Borra un lote
		/// </summary>
		/// <param name="toLinea"></param>
		/// <returns></returns>
		public bool _Delete(IDocLineaFabricacion toLinea)
		{
			DataTable dt = new DataTable();

			// LTDTRAN stores the line number as a positive value, so a negative _LineaReal is
			// turned positive for the lookup; for example, -3 reads the rows of line 3.
			int lnLinea = toLinea._LineaReal < 0 ? toLinea._LineaReal * -1 : toLinea._LineaReal;

			// The lots are read before the delete below, because their ASI, item, warehouse, size
			// and colour are still needed afterwards to remove costs and refresh stock.
			if (!DB.SQLExec("SELECT DISTINCT ASI, ARTICULO, ALMACEN, TALLA, COLOR, LOTE, LINIA  FROM " + DB.SQLDatabase("LOTES", "LTDTRAN") + "   WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(toLinea._Empresa) + "  AND LINIA = " + DB.SQLString(lnLinea) + " AND NUMERO = " + DB.SQLString(toLinea._Numero), ref dt))
			{
				return false;
			}


			// The delete filters on the same positive line number as the select above.
			if (!DB.SQLExec("Delete From " + DB.SQLDatabase("LOTES", "LTDTRAN") + " Where empresa = " + DB.SQLString(toLinea._Empresa) + " And numero = " + DB.SQLString(toLinea._Numero) + " And linia = " + DB.SQLString(lnLinea) + " And periodo = " + DB.SQLString(_cPeriodo)))
			{
				return false;
			}

			//Borramos el asi
			string lcArticulo = string.Empty;
			string lcAlmacen = string.Empty;
			string lcTalla = string.Empty;
			string lcColor = string.Empty;
			if (dt.Rows.Count > 0)
			{
				foreach (DataRow loRow in dt.Rows)
				{
					lcArticulo = loRow["ARTICULO"].ToString().Trim();
					lcAlmacen = loRow["ALMACEN"].ToString().Trim();
					lcTalla = loRow["TALLA"].ToString().Trim();
					lcColor = loRow["COLOR"].ToString().Trim();
					if (_oLotesConfig._Coste_Lote)
					{
						// Cost rows are removed only when the stored LINIA is the line's own
						// positive line number.
						if (Convert.ToInt32(loRow["LINIA"]) == lnLinea)
						{
							DB.SQLExec("DELETE " + DB.SQLDatabase("LOTES", "COSTELOT") + " WHERE ASI = " + DB.SQLString(loRow["asi"]) + " ");
						}
					}
					//Actualizar el valor en el articulo
					_Refrescar_Stocks(lcArticulo, lcAlmacen, lcTalla, lcColor);
				}
			}

			// After the loop, lcArticulo and the others hold the values of the last row read, or
			// are empty when no rows were found. The line's own item is then refreshed only if it
			// differs, so it is never refreshed twice.
			if (lcArticulo != toLinea._Articulo.Trim() || lcAlmacen != toLinea._Almacen.Trim() || lcTalla != toLinea._Talla.Trim() || lcColor != toLinea._Color.Trim())
			{
				_Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color);
			}

			return true;
		}

		/// <summary>
		/// Borra un lote
		/// </summary>
		/// <param name="tcLote"></param>
		/// <param name="toLinea"></param>
		/// <returns></returns>
		public bool _Delete(string tcLote, IDocumentLinea toLinea)
		{
			return true;
		}

		/// <summary>
		/// Muestra la documentación de este lote
		/// </summary>
		/// <param name="toPadre"></param>
		/// <param name="toLinea"></param>
		/// <param name="tlReadOnly"></param>
		/// <returns></returns>
		public bool _Show(object toPadre, IDocumentLinea toLinea, bool tlReadOnly = false)
		{
			return true;
		}

		/// <summary>
		/// Gestiona la asignación de lotes o el coste al modificar un campo de la línea
		/// </summary>
		/// <param name="toLinea"></param>
		/// <param name="teCampo"></param>
		/// <param name="toValue"></param>
		/// <param name="tcMensajeError"></param>
		/// <returns></returns>
		public bool _Show(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
		{
			bool lnResultado = false;

			switch (teCampo)
			{
				//Cantidad
				case eCampoDocumentLinea.Cantidad:
				case eCampoDocumentLinea.Bulto:
				case eCampoDocumentLinea.Caja:
				case eCampoDocumentLinea.Palet:
				case eCampoDocumentLinea.Peso:
					if (toValue == null)
					{
						// A null value switches the instance to read-only, and that setting stays
						// in place for later calls.
						_ReadOnly = true;
					}
					// A false bool value, or read-only mode, starts the assignment with false
					// passed; any other value starts it with the default.
					if ((toValue is bool && !(bool)toValue) || _ReadOnly)
					{
						_Iniciar_Asignacion_Lotes(toLinea, false);
					}
					else
					{
						_Iniciar_Asignacion_Lotes(toLinea);
					}

					// The assignment's error text is copied back even when it is empty, and true
					// is returned for quantity fields whatever the error text says.
					tcMensajeError = _Error_Message;
					lnResultado = true;
					break;
				case eCampoDocumentLinea.Coste:
					// Cost changes return false, since lnResultado is set only in the quantity
					// branch.
					_Coste_Actualizar_Linea(toLinea);
					break;

			}

			return lnResultado;
		}

		/// <summary>
		/// Actualiza el lote
		/// </summary>
		/// <param name="toLinea"></param>
		/// <returns></returns>
		public bool _Update(IDocLineaFabricacion toLinea)
		{
			// The new date is applied to every lot row of the line, and stock is refreshed even if
			// the update fails.
			int lnLinea = toLinea._LineaReal < 0 ? toLinea._LineaReal * -1 : toLinea._LineaReal;
			//Ponemos la fecha del albarán p.ej
			DB.SQLExec("Update " + DB.SQLDatabase("LOTES", "LTDTRAN") + " Set fecha = " + DB.SQLString(toLinea._Fecha) + " Where empresa = " + DB.SQLString(toLinea._Empresa) + " And numero = " + DB.SQLString(toLinea._Numero) + " And linia = " + DB.SQLString(lnLinea) + " And periodo = " + DB.SQLString(_cPeriodo));

			//Actualizar el valor en el articulo
			_Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color);

			return true;
		}

		/// <summary>
		/// Obtiene el detalle de lote.
		/// </summary>
		/// <param name="toLinea"></param>
		/// <param name="tdtResultados"></param>
		/// <returns></returns>
		public bool _Obtener_Detalle(IDocLineaFabricacion toLinea, ref DataTable tdtResultados)
		{
			// The absolute line number is used for the same reason as in _Delete; lot codes are
			// returned as CODIGO together with their units and weight.
			int lnLinea = toLinea._LineaReal < 0 ? toLinea._LineaReal * -1 : toLinea._LineaReal;
			return DB.SQLExec("SELECT LOTE AS CODIGO, UNIDADES, PESO FROM " + DB.SQLDatabase("LOTES", "LTDTRAN") + " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) + " AND NUMERO  = " + DB.SQLString(toLinea._Numero) + " AND LINIA    = " + DB.SQLString(lnLinea) + " AND PERIODO = " + DB.SQLString(_cPeriodo), ref tdtResultados);
		}

		/// <summary>
		/// Comprueba si un campo del documento se puede modificar
		/// </summary>
		/// <param name="toLinea"></param>
		/// <param name="teCampo"></param>
		/// <param name="toValue"></param>
		/// <param name="tcMensajeRespuesta"></param>
		/// <returns></returns>
		public bool _Operacion_Permitida(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
		{
			// Item, size or colour may be set when the current value is blank, but once it has a
			// value it cannot be changed to a different one. The comparison is case-sensitive and
			// does not trim.
			if ((teCampo == eCampoDocumentLinea.Articulo && !string.IsNullOrWhiteSpace(toLinea._Articulo) && string.Compare(toLinea._Articulo, (string)toValue) != 0)
				|| (teCampo == eCampoDocumentLinea.Talla && !string.IsNullOrWhiteSpace(toLinea._Talla) && string.Compare(toLinea._Talla, (string)toValue) != 0)
				|| (teCampo == eCampoDocumentLinea.Color && !string.IsNullOrWhiteSpace(toLinea._Color) && string.Compare(toLinea._Color, (string)toValue) != 0))
			{
				// The wc_deflote global variable supplies the word shown in the message for the
				// kind of traceability in use.
				var lcTipoTrabajoLote = Convert.ToString(EW_GLOBAL._GetVariable("wc_deflote"));
				tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con " + lcTipoTrabajoLote + ". " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
				return false;
			}

			return true;

		}

		/// <summary>
		/// Indica si la trazabilidad se puede borrar o no
		/// </summary>
		/// <param name="toLinea"></param>
		/// <returns></returns>
		public bool _Se_Puede_Borrar(IDocLineaFabricacion toLinea)
		{
			return true;
		}

		/// <summary>
		/// Indica si los datos de trazabilidad se pueden abrir o no.
		/// </summary>
		/// <param name="toLinea"></param>
		/// <param name="hayFormulario"></param>
		/// <returns></returns>
		public bool _SePuedeAbrir(IDocLineaFabricacion toLinea, bool hayFormulario = false)
		{
			return true;
		}
		#endregion
	}
}
