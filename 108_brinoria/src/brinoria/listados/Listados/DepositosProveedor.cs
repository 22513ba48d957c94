/*
 * Builds the purchase-deposit listing. _DataTable calls _DocumentosDesglosadoLineas, which
 * assembles one SQL query joining deposit headers and lines with the article, supplier and
 * currency tables. It then appends filters read from _Filtros and _Opciones, runs the query over
 * the selected fiscal years and drops comment-only documents when asked. Only when the runtime
 * type is named DepositosProveedor or DepositosCompra is the result narrowed to a fixed column
 * list, widened with the configured discount columns. _ReportColumns reuses the base column list,
 * removes the VAT type, escandal and line columns, and rebuilds _dicDefEntidades to match whether
 * lines are shown. Field widths and company decimals come from global variables read when the
 * object is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace brinoria.listados.Listados
{
	/*
	 * 
	 * Document extends from the representation of a list.
	 * 
	 */

	public class DepositosProveedor : DocumentosProveedor
	{
		/// <summary>
		/// When true, importe and divisa_importe subtract the header's PRONTO percentage from the
		/// stored line amount. At its default of false, D.IMPORTE and D.IMPORTEDIV are returned
		/// unchanged.
		/// </summary>
		protected bool _lIncluirDescuentoProntoPago;
		/// <summary>
		/// These three lengths set the width of the blank strings that replace null family,
		/// subfamily and brand values in the query, so those columns keep a fixed width when the
		/// article join finds nothing.
		/// </summary>
		protected int lnLenFamilia = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_familia"));
		protected int lnLenSubFamilia = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_subfamilia"));
		protected int lnLenMarca = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_marcas"));
		/// <summary>
		/// Number of decimals used to round both pending amounts, including the currency one, which
		/// is not rounded to the currency's own decimals.
		/// </summary>
		protected int lnDecimalesEmpresa = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_decimales"));

		public DepositosProveedor()
			: base()
		{
			// This value becomes the key of the "Ver documento" navigation button and is parsed as
			// a Pantalla when navigating.
			_TipoDocPrefix = brinoria.docsven.eTipoDocumento.DepositoCompra;
		}

		public override String _ReportFile
		{
			get
			{
				return "list_documentos_compra_depositos.report";
			}
		}

		public override DataTable _DataTable()
		{
			DataTable ldtResult = new DataTable();
			// The empty table passed in is replaced by the one the query fills.
			ldtResult = _DocumentosDesglosadoLineas(ldtResult);

			// The comparison is by type name, so a subclass with any other name keeps every column
			// the query returns.
			if (typeof(DepositosProveedor).Name == this.GetType().Name || typeof(DepositosCompra).Name == this.GetType().Name)
			{
				String lcColumnas = "empresa,documento,fecha,proveedor,nombre_proveedor,articulo,definicion,nombre_articulo,talla,color,cajas,unidades,peso,servidas,escandal,linia,precio,dto1,dto2,importe,tipo_iva,divisa_precio,divisa_importe,divisa,importepte,divisa_importepte";
				// Inserts dto3 to dto6 after dto2, according to the configured number of discount
				// columns.
				this.ColumnasDeDescuentoSegunConfiguracion(ref lcColumnas);

				this._FilterDataTable(ref ldtResult, lcColumnas);
			}

			return ldtResult;
		}

		/*
		 * 
		 *  Columns and its order in the datatable.
		 *  
		 */

		public override List<string> _ReportColumns
		{
			get
			{
				List<string> llReportColumns = base._ReportColumns;

				// The dictionary is recreated on every read of this property, so earlier entity
				// definitions are discarded.
				_dicDefEntidades = new System.Collections.Generic.Dictionary<string, brinoria.interficies.IDefEntidad>();

				// In line mode the document and supplier keys are titulo and titulo2, which match
				// the caption keys used in _SetColumnCaptions for that mode.
				if (this._Opcion_Logico("lMostrarlineas", false) == true)
				{
					_dicDefEntidades.Add("titulo", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_DEPCOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
					_dicDefEntidades.Add("titulo2", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					_dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					_dicDefEntidades.Add("talla", new brinoria.listados.Clases.DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					_dicDefEntidades.Add("color", new brinoria.listados.Clases.DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
				}
				else
				{
					_dicDefEntidades.Add("documento", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_DEPCOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
					_dicDefEntidades.Add("proveedor", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
				}

				// These columns are requested in the SELECT but are taken out of the report
				// layout.
				if (llReportColumns.Contains("tipo_iva")) llReportColumns.Remove("tipo_iva");
				if (llReportColumns.Contains("escandal")) llReportColumns.Remove("escandal");
				if (llReportColumns.Contains("linia")) llReportColumns.Remove("linia");

				return llReportColumns;
			}
		}

		/*
		 * 
		 * DataTable for list "desglose de documentos de compras de depositos" ("Compra")
		 * 
		 */

		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		protected DataTable _DocumentosDesglosadoLineas(DataTable ldtResult)
		{
			string lcSQLQuery = string.Empty;
			object loAux = null;

			String lcQ_CajasPendientes, lcQ_Precio, lcQ_DivisaPrecio;
			String lcImporte = "D.PRECIO";
			String lcDivisaImporte = "d.preciodiv";
			// Default amount expressions. They are reassigned below depending on the early-payment
			// flag.
			String lcImporteDiv = "D.IMPORTE"; //precio*(unidades-servidas)*(1-dto1%)*(1-dto2%) o precio*(cajas-cajasserv)*(1-dto1%)*(1-dto2%) (unidades/servidas/cajas/cajaserv en signo)
			String lcDivisaImporteDiv = "d.importediv"; // preciodiv*(unidades-servidas)*(1-dto1%)*(1-dto2%) o preciodiv*(cajas-cajasserv)*(1-dto1%)*(1-dto2%)

			if (this._lIncluirDescuentoProntoPago == false)
			{
				lcImporteDiv = "D.IMPORTE";//precio*(unidades-servidas)*(1-dto1%)*(1-dto2%) o precio*(cajas-cajasserv)*(1-dto1%)*(1-dto2%) (unidades/servidas/cajas/cajaserv en signo)
				lcDivisaImporteDiv = "D.IMPORTEDIV"; // preciodiv*(unidades-servidas)*(1-dto1%)*(1-dto2%) o preciodiv*(cajas-cajasserv)*(1-dto1%)*(1-dto2%)
			}
			else
			{
				// Company amount after early payment, rounded twice to the company decimals.
				// Example: D.IMPORTE 100 and PRONTO 2 with 2 decimals gives ROUND(100 - 2.00, 2) =
				// 98.00. The currency amount on the next line uses M.DECIMALES instead, or 2 when
				// the currency row has none.
				lcImporteDiv = "ROUND(D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wn_decimales")) + "), " + Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wn_decimales")) + ")";//precio*(unidades-servidas)*(1-dto1%)*(1-dto2%) o precio*(cajas-cajasserv)*(1-dto1%)*(1-dto2%) (unidades/servidas/cajas/cajaserv en signo)
				lcDivisaImporteDiv = "ROUND(D.IMPORTEDIV- ROUND(D.IMPORTEDIV*C.PRONTO/100," + brinoria.db.DB.SQLNvl("M.DECIMALES", "2") + "), " + brinoria.db.DB.SQLNvl("M.DECIMALES", "2") + ")"; // preciodiv*(unidades-servidas)*(1-dto1%)*(1-dto2%) o preciodiv*(cajas-cajasserv)*(1-dto1%)*(1-dto2%)
			}

			String lcImportePte = string.Empty;
			String lcDivisaImportePte = string.Empty;

			int lnTipo = 0;

			// nTipo 1 restricts the query to pending lines and forces ordering by line number.
			// When the option is absent it stays 0.
			if (this._Opciones.ContainsKey("nTipo"))
			{
				lnTipo = this._Opcion_Entero("nTipo", 0);
			}
			
			/*
			 * Preparing query parameters.
			 */

			if (_lPeso)
			{
				// Pending quantity counts boxes when TipoPrec is 1 and units otherwise. With
				// weight enabled it is multiplied by the weight per unit. Example: 10 units, 4
				// served and weight 50 gives (10-4)*(50/10) = 30. Zero units or zero weight leave
				// the factor at 1.
				lcQ_CajasPendientes = brinoria.db.DB.SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas") + "*" +
									  brinoria.db.DB.SQLIif("d.Unidades!=0 and d.Peso!=0", "d.Peso/d.Unidades", "1");
			}
			else
			{
				lcQ_CajasPendientes = brinoria.db.DB.SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas");
			}

			// TipoPrec 3 means the price is per thousand, so it is divided by 1000 before being
			// multiplied by the quantity.
			lcQ_Precio = brinoria.db.DB.SQLIif("d.TipoPrec=3", lcImporte + "/1000", lcImporte);
			lcQ_DivisaPrecio = brinoria.db.DB.SQLIif("d.TipoPrec=3", lcDivisaImporte + "/1000", lcDivisaImporte);

			// Pending amount = quantity × price × (1-dto1%) × (1-dto2%). Example: 6 pending at
			// price 2 with dto1 10 and dto2 0 gives 6*2*0.9*1 = 10.8. Only the first two discounts
			// take part.
			lcImportePte = brinoria.db.DB.SQLRound("(" + lcQ_CajasPendientes + "*" + lcQ_Precio + "*(1-(d.dto1/100))*(1-(d.dto2/100)))",
					lnDecimalesEmpresa) + " ";

			lcDivisaImportePte = brinoria.db.DB.SQLRound("(" + lcQ_CajasPendientes + "*" + lcQ_DivisaPrecio + "*(1-(d.dto1/100))*(1-(d.dto2/100)))",
					lnDecimalesEmpresa) + " ";


			String lcTableC = "c_depcom";
			String lcTableD = "d_depcom";

			// The NVL defaults pad null text with spaces (50 for nombre_articulo, 15 for the
			// currency captions). pesopendi falls back to a zero literal whose digits fix the
			// numeric width when units or weight are zero.
			lcSQLQuery = "SELECT c.empresa as empresa, c.numero as documento, d.linia, c.fecha as fecha, c.obra as obra, c.traspasado as traspasado, c.empresa, cli.codigo as proveedor, "
						+ "cli.nombre as nombre_proveedor, c.operario, d.articulo, d.definicion, "
						+ brinoria.db.DB.SQLNvl("d.definicion", "'" + new String(' ', 50) + "'") + @" as nombre_articulo, "
						+ "d.talla, d.color, d.tipo_iva, d.cajas, d.unidades, d.peso, d.servidas, d.cajaserv, d.preciodiv AS divisa_precio, d.dto1, d.dto2, d.dto4 as dto3, dto5 as dto4, dto6 as dto5, dto7 as dto6, d.escandal, "
						+ brinoria.db.DB.SQLIif("d.unidades!=0 and d.peso!=0", "(d.unidades-d.servidas)*(d.Peso/d.Unidades)", "000000000000.0000") + " as pesopendi, "
						+ @"(d.cajas - d.cajaserv) as cajaspendi, (d.unidades - d.servidas) as unidpendi, "
						+ lcImporte + " AS precio, " + lcImporteDiv  + " AS importe, " + lcDivisaImporte + " AS divisa_precio, " + lcDivisaImporteDiv + " AS divisa_importe, " + lcImportePte + " As importepte, " + lcDivisaImportePte + " As divisa_importepte, "
						+ brinoria.db.DB.SQLNvl("art.familia", "'" + new String(' ', lnLenFamilia) + "'") + " as familia, "
						+ brinoria.db.DB.SQLNvl("art.subfamilia", "'" + new String(' ', lnLenSubFamilia) + "'") + " as subfamilia, "
						+ brinoria.db.DB.SQLNvl("art.marca", "'" + new String(' ', lnLenMarca) + "'") + " as marca, "
						+ brinoria.ewbase.Divisa._ObtenerSqlDivisa("m", "divisa") + ", "
						+ "m.abrev, "
						+ brinoria.db.DB.SQLNvl("m.preuventa", "'" + new String(' ', 15) + "'") + " as preuventa, "
						+ brinoria.db.DB.SQLNvl("m.grantotal", "'" + new String(' ', 15) + "'") + " as grantotal ";

			// The inner join keeps only headers that have lines. The left joins keep lines whose
			// article, supplier or currency code has no matching row, leaving those fields null.
			lcSQLQuery = lcSQLQuery + "from " + brinoria.db.DB.SQLDatabase("", lcTableC) + " c "
						+ "inner join " + brinoria.db.DB.SQLDatabase("", lcTableD) + " d on c.empresa = d.empresa and c.numero=d.numero "
						+ @"left join " + brinoria.db.DB.SQLDatabase("", "articulo") + @" art on d.articulo = art.codigo "
						+ @"left join " + brinoria.db.DB.SQLDatabase("", "proveed") + @" cli on c.proveedor = cli.codigo "
						+ @"left join " + brinoria.db.DB.SQLDatabase("", "moneda") + @" m on c.divisa = m.codigo ";

			// The company consolidation condition opens the WHERE clause, so every filter appended
			// afterwards must start with AND.
			lcSQLQuery = lcSQLQuery + "where " + brinoria.global.EW_GLOBAL._Consolida("c.empresa", false, false);

			/*
			 * Appending filters to query.
			 */

			lcSQLQuery += this._Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", brinoria.listados.Clases.Listados._Operador_Condicional.And);

			// Header-level filters on document number, supplier, operator, work, salesperson,
			// route and warehouse all apply to table c.
			lcSQLQuery += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Numero, "c", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And);

			lcSQLQuery += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Proveedor, "c", "proveedor", brinoria.listados.Clases.Listados._Operador_Condicional.And);

			lcSQLQuery += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Operario, "c", "codoper", brinoria.listados.Clases.Listados._Operador_Condicional.And);

			if (this._lObra == true)
			{
				lcSQLQuery += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Obra, "c", "obra", brinoria.listados.Clases.Listados._Operador_Condicional.And);
			}

			lcSQLQuery += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", brinoria.listados.Clases.Listados._Operador_Condicional.And);

			lcSQLQuery += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Ruta, "c", "ruta", brinoria.listados.Clases.Listados._Operador_Condicional.And);

			lcSQLQuery += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen", brinoria.listados.Clases.Listados._Operador_Condicional.And);

			// Article-level filters are collected apart from the query because _MostrarComentarios
			// decides where they go: appended directly, or inside an OR branch that lets comment
			// lines through.
			String lcSqlFiltroArticulo = string.Empty;
			lcSqlFiltroArticulo += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "art", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And);
			lcSqlFiltroArticulo += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "art", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And);
			lcSqlFiltroArticulo += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "art", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And);

			lcSqlFiltroArticulo += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo", brinoria.listados.Clases.Listados._Operador_Condicional.And);

			lcSqlFiltroArticulo += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "d", "talla", brinoria.listados.Clases.Listados._Operador_Condicional.And);

			lcSqlFiltroArticulo += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "d", "color", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            
			// Pending mode compares absolute values so that negative lines count too. It also
			// excludes blank-VAT comment lines and cancelled lines.
			if (lnTipo == 1)
			{
				//Solo mostraremos líneas pendientes (unidades>servidas)
				lcSQLQuery = lcSQLQuery + " And abs(d.Unidades) > abs(d.Servidas) and d.tipo_iva!=' ' and d.estado!='ANULADO' ";
			}

			// When lTraspasados is absent the transfer state is not filtered. When present, true
			// and false select transferred or untransferred headers.
			this._Opciones.TryGetValue("lTraspasados", out loAux);
			if (loAux != null)
			{
				bool llFlag = Convert.ToBoolean(loAux);
				loAux = null;

				if (llFlag)
				{
					lcSQLQuery = lcSQLQuery + " And c.Traspasado=" + brinoria.db.DB.SQLTrue() + " ";
				}
				else
				{
					lcSQLQuery = lcSQLQuery + " And c.Traspasado=" + brinoria.db.DB.SQLFalse() + " ";
				}
			}

			lcSQLQuery += this._MostrarComentarios(lcSqlFiltroArticulo);

			lcSQLQuery += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

			// Article ordering applies only when nTipo is 0; pending mode always orders by line.
			// _Valid rejects article ordering without lines shown.
			bool llOrdenarporarticulo = _Opciones.ContainsKey("lOrdenarporarticulo") && _Opcion_Logico("lOrdenarporarticulo", false);
			lcSQLQuery = lcSQLQuery + " ORDER BY c.numero " + (lnTipo == 0 ? (llOrdenarporarticulo ? ", d.articulo " : ", d.linia ") : ", d.linia ");

			/*
			 * Getting Result.
			 */
			brinoria.db.DB.SQLExecEjer(lcSQLQuery, ref ldtResult, this._Ejercicios);

			//Filtramos los registros que sean comentarios en caso de que nos lo hayan indicado
			ldtResult = this._FiltrarComentarios(ldtResult);

			// Comment rows belonging to documents with no priced line have already been removed
			// here when the notes options are set.
			return ldtResult;
		}
	 }
}
