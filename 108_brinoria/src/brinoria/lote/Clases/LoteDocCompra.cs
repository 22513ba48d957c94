/*
 * Handles lot and serial bookkeeping for purchase document lines on top of the base Lote class,
 * and both constructors flag the instance as an incoming document. Grid edits arrive through
 * _Show, which opens lot assignment for field codes 2 to 6 and recalculates line cost for codes 7
 * to 13. _Operacion_Permitida rejects article, size or colour changes once the line already has a
 * value. _Consultar_Lotes_Documento loads the line's stored lots into the shared _oDataTable.
 */
using brinoria.db;
using brinoria.docscompra;
using brinoria.global;
using brinoria.interficies;
using brinoria.lote;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
	public partial class LoteDocCompra : Lote, IComprasExtendidas, ILinVenDetOperable
	{


		public LoteDocCompra()
		{
			this._lDocEntrada = true;
		}

		public LoteDocCompra(string tcLote, IDocumentLinea toDocumentoLin = null)
		{
			this._lDocEntrada = true;
		}

		public bool _Delete(IDocCompraLin toLinea, bool tlAbono)
		{
			// If a line uses both series and lots, the lot deletion result overwrites the series
			// result and decides the return value.
			bool flag = true;
			if (toLinea._UsaSeries)
			{
				flag = this._Eliminar_Series_Compra(toLinea, tlAbono);
			}
			if (toLinea._UsaLotes)
			{
				flag = this._Delete_Linial(toLinea);
			}

			return flag;
		}

		private bool _Eliminar_Series_Compra(IDocCompraLin toLinea, bool tlAbono)
		{
			bool flag = false;

			// Only a null line yields false; any other line reports success.
			if (toLinea == null)
			{
				return flag;
			}

			return true;
		}

		// Esta llamada se realiza cada vez que se borra un registro o cambia un valor; como en los demás documentos de lotes, no hay nada que actualizar aquí.
		public bool _Update(IDocCompraLin toLinea)
		{
			return true;
		}

		public bool _Obtener_Detalle(IDocCompraLin toLinea, ref DataTable tdtResultados)
		{
			return true;
		}

		public bool _Show(IDocCompraLin toLinea, CampsDocCompraLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError)
		{
			bool flag = false;
			// Codes 2 to 6 return true after starting assignment, while codes 7 to 13 and all
			// others return false.
			if ((int)teCampo >= 2 && (int)teCampo <= 6)
			{
				this._oRestricciones = toRestricciones;
				// A null value forces read-only, and _ReadOnly is never reset to false here, so it
				// stays set for later calls.
				if (toValue == null)
				{
					this._ReadOnly = true;
				}
				// For example, with code 4, a value of true and an editable state, assignment
				// starts with the extra true argument.
				if (toValue is bool && !(bool)toValue || this._ReadOnly)
				{
					this._Iniciar_Asignacion_Lotes(toLinea);
				}
				else
				{
					this._Iniciar_Asignacion_Lotes(toLinea, true);
				}
				tcMensajeError = base._Error_Message;
				flag = true;
			}
			else if ((int)teCampo >= 7 && (int)teCampo <= 13)
			{
				this._Coste_Actualizar_Linea(toLinea);
			}
			return flag;
		}



		public bool _Se_Puede_Borrar(IDocCompraLin toLinea)
		{
			return true;
		}

		public bool _Operacion_Permitida(IDocCompraLin toLinea, CampsDocCompraLin teCampo, object toValue, ref string tcMensajeRespuesta)
		{
			// Replacing an empty value is allowed, but changing an existing "A1" to "A2" is
			// rejected, using a case-sensitive string.Compare.
			if ((teCampo == CampsDocCompraLin.Articulo && !string.IsNullOrWhiteSpace(toLinea._Articulo) && string.Compare(toLinea._Articulo, (string)toValue) != 0) || (teCampo == CampsDocCompraLin.Talla && !string.IsNullOrWhiteSpace(toLinea._Talla) && string.Compare(toLinea._Talla, (string)toValue) != 0) || (teCampo == CampsDocCompraLin.Color && !string.IsNullOrWhiteSpace(toLinea._Color) && string.Compare(toLinea._Color, (string)toValue) != 0))
			{
				string text = Convert.ToString(EW_GLOBAL._GetVariable("wc_deflote"));
				tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con " + text + ". " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";

				return false;
			}

			return true;
		}

		protected override void _ComprobarBloqueos()
		{
			// Once read-only, the state stays read-only, and a read-only purchase document also
			// makes it read-only.
			this._ReadOnly = this._ReadOnly || this._oDocLin.DocCompra._Solo_Lectura;
		}


		protected override void _Consultar_Lotes_Documento()
		{
			string text = string.Empty;
			string text2 = text;
			// UNIASIG and PESASIG copy UNIDADES and PESO, SEL is true, AJENO and REGULA are false,
			// and the other added columns start empty or zero.
			string text3 = text2 + "SELECT EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,  PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,  TALLA,COLOR,ASI,   UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2,  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + "  WHERE PERIODO = " + DB.SQLString(this._cPeriodo, 0, ' ', false) + "  AND EMPRESA   = " + DB.SQLString(this._oDocLin._Empresa) + " AND NUMERO    = " + DB.SQLString(this._oDocLin._Numero) + " AND PROVEEDOR = " + DB.SQLString(this._oDocLin._Proveedor);

			// The real line number narrows the query to this line's lots.
			DB.SQLExec(text3 + " AND LINIA     = " + DB.SQLString(this._oDocLin._LineaReal), ref this._oDataTable, 0, false);

		}
	}
}
