/*
 * Lists invoiced delivery-note lines for customers, one row per line with header fields, prices,
 * amounts and currency. Date, invoice, customer and currency filters go straight into the WHERE
 * clause. Article, size and color filters are gathered apart and handed to _MostrarComentarios
 * before the query runs. After execution, _FiltrarComentarios reworks the returned table.
 */
using System.Data;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Clase auxiliar para los listados de líneas de detalle de facturas a cliente
	/// Deberá heredar de VentasDetalle.
    /// </summary>
	public class FacturasClienteDetalle : VentasDetalle
	{
#region Métodos Públicos

		/// <summary>
		/// Función principal de los listados de líneas de detalle de facturas de cliente
		/// </summary>
		/// <returns></returns>
		public override DataTable _DataTable()
		{
			DataTable Data_Aux = new DataTable();
			string Sql = string.Empty, Sql_Comentario = string.Empty;
			string dbGestion = string.Empty;

			// With exercises selected, the header and line tables are named without a database,
			// while MONEDA is always read from GESTION.
			if (_Ejercicios != null && _Ejercicios.Length > 0)
				dbGestion = "";
			else
				dbGestion = "GESTION";

			string precioCol = string.Empty;
			string importeCol = string.Empty;
			string precioDivCol = string.Empty;
			string importeDivCol = string.Empty;

			// VAT-included mode swaps the price and amount columns, local and currency, for their
			// VAT-inclusive counterparts, e.g. D.PRECIOIVA instead of D.PRECIO.
			if (_AplicarIVAIncluido)
			{
				precioCol = "D.PRECIOIVA";
				importeCol = "D.IMPORTEIVA";
				precioDivCol = "D.PREDIVIVA";
				importeDivCol = "D.IMPDIVIVA";
			}
			else
			{
				precioCol = "D.PRECIO";
				importeCol = "D.IMPORTE";
				precioDivCol = "D.PRECIODIV";
				importeDivCol = "D.IMPORTEDIV";
			}

			// c.letra comes back twice, as letra and as serie, and c.numero comes back as albaran.
			Sql = "SELECT c.empresa, c.factura as documento, c.letra, c.numero as albaran, c.fecha, d.articulo, d.definicion, d.talla, c.letra as serie, d.color, " +
					"d.peso, d.codagrup, d.cajas, d.uniagrup, d.unidades, " + precioCol + " as precio, d.dto1, d.dto2, " + importeCol + " as importe, d.tipo_iva, " + precioDivCol + " as divisa_precio, " + importeDivCol + " as divisa_importe, " + Divisa._ObtenerSqlDivisa("m", "divisa") +
					" FROM " + DB.SQLDatabase(dbGestion, "C_ALBVEN") + " c " +
					" INNER JOIN " + DB.SQLDatabase(dbGestion, "D_ALBVEN") + " d " +
					" On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra " +
					" LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo " +
					"WHERE " + EW_GLOBAL._Consolida("c.Empresa") + " AND c.factura != '' ";
			Sql += this._Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
			Sql += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Factura, "c", "factura", _Operador_Condicional.And);
			Sql += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And);
			Sql += this._DivisaConfig.ObtenerFiltroDivisa("DIVISA", "c");

			// These line-level conditions are not appended directly; _MostrarComentarios receives
			// them and its result is what joins the query.
			Sql_Comentario += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And);
			Sql_Comentario += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "d", "talla", _Operador_Condicional.And);
			Sql_Comentario += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "d", "color", _Operador_Condicional.And);
			Sql += this._MostrarComentarios(Sql_Comentario); //comentario

			if (_Ejercicios != null && _Ejercicios.Length > 0)
				DB.SQLExecEjer(Sql, ref Data_Aux, _Ejercicios);
			else
				DB.SQLExec(Sql, ref Data_Aux);

			// The table returned is the output of _FiltrarComentarios, not the raw query result.
			Data_Aux = this._FiltrarComentarios(Data_Aux);

			return Data_Aux;
		}

#endregion
	}
}
