/*
 * Builds the purchase cost and selling price values used when serial-number records are created or
 * valued, mostly as SQL text or as numbers read from the GESTION and COMUNES databases. The
 * instance members work from the current document line in _oDocLin and its article.
 * Obtener_Coste_Linia is static: it takes a document row, sums the serial-number costs linked to
 * it and returns a per-unit cost. TengoLineaySerie reports whether both a document line and a
 * serial code are present.
 */
namespace brinoria.serie
{
	#region Imports

	using global::brinoria.db;
	using System;
	using System.Data;
	using brinoria.ewbase;
	
	using System.Runtime.CompilerServices;
	
	using Microsoft.CSharp.RuntimeBinder;
	using brinoria.interficies;
	#endregion

	public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos

	{
        #region PrecioVenta
        /// <summary>
        /// Returns a SQL value expression, not a number, so callers can embed it straight into an
        /// insert or update statement: either a quoted literal or a parenthesised subquery.
        /// </summary>
        private string ObtenerCosteParaOperacionDeAlta(string codigoArticulo)
        {
            var consulta = string.Empty;
            // A null or negative _CosteParaAlta counts as no explicit cost, so the cost is derived
            // from the document line instead of being used as given.
            if (_CosteParaAlta < 0 || !_CosteParaAlta.HasValue)
            {
                // Lines of the virtual opening-stock document take the article's COST_ULT1 column,
                // read by the database when the statement runs; a missing value becomes 0 through
                // COALESCE.
                if (_oDocLin is LineaDocStockInicialVirtual)
                    consulta = "(SELECT COALESCE(COST_ULT1,CAST (0 as numeric)) FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " WHERE CODIGO = " + DB.SQLString(codigoArticulo) + ")";
                else
                {
                    // A line cost of exactly zero is treated as unset, and the article's own
                    // _Coste() is used in its place.
                    var coste = _oDocLin._Coste == 0 ? _oDocLin._oArticulo._Coste() : _oDocLin._Coste;
                    consulta = DB.SQLString(coste);
                }                
            }
            else
            {
                consulta = DB.SQLString(_CosteParaAlta);
            }
            
            return consulta;
        }

        private decimal Obtener_PrecioVenta(string codigoArticulo)
        {
            // Stays 0.1 when no rate is configured and the price query fails or finds no row for
            // the article.
            decimal queryResult = 0.1M;
            string tarifa = ((global::brinoria.empresa.Empresa)global::brinoria.@global.EW_GLOBAL._Empresa)._TarifaPret;

            // With the company default rate, the price is the PVP for that exact article and rate
            // pair, with the code's trailing spaces trimmed.
            if (!string.IsNullOrWhiteSpace(tarifa))
                queryResult = Convert.ToDecimal(DB.SQLValor("PVP", new[] { "ARTICULO", "TARIFA" }, new[] { codigoArticulo.TrimEnd(), tarifa }, "PVP", "GESTION"));
            else
            {
                var result = new DataTable();
                // The SELECT has no ORDER BY, so its first returned row decides the price among
                // all rates the article has.
                if (DB.SQLExec("SELECT TARIFA, PVP FROM " + DB.SQLDatabase("GESTION", "PVP") + " WHERE ARTICULO = " + DB.SQLString(_oDocLin._oArticulo._Codigo), ref result) && result.Rows.Count > 0)
                    queryResult = Convert.ToDecimal(result.Rows[0]["PVP"]);
            }
            return queryResult;
        }

        private decimal Obtener_PrecioVenta()
        {
            return Obtener_PrecioVenta(_oDocLin._oArticulo._Codigo);
        }


        /// <summary>
        /// Returns the price query as text for the caller to run or embed. The COALESCE turns a
        /// null PVP into 0, and the rate filter is added only when a company default rate exists.
        /// </summary>
        private string ObtenerQuery_PrecioVenta(string codigoArticulo)
        {
            var consulta = string.Empty;
            string tarifa = ((global::brinoria.empresa.Empresa)global::brinoria.@global.EW_GLOBAL._Empresa)._TarifaPret;
            codigoArticulo = DB.SQLString(codigoArticulo.TrimEnd());

            // tarifa is quoted by SQLString only when embedded, so this test runs on the raw
            // rate.
            if (!string.IsNullOrWhiteSpace(tarifa))
            {
                consulta = "SELECT COALESCE(PVP,CAST (0 as numeric)) FROM " + DB.SQLDatabase("GESTION", "PVP") + " WHERE ARTICULO = " + codigoArticulo + " AND TARIFA = " + DB.SQLString(tarifa) + " ";
            }
            else
            {
                consulta = "SELECT COALESCE(PVP,CAST (0 as numeric)) FROM " + DB.SQLDatabase("GESTION", "PVP") + " WHERE ARTICULO = " + codigoArticulo + " ";
            }
            return consulta;
        } 
        #endregion

        #region CartellaPlantilla

        #region Funcions

        /// <summary>
        /// Returns the absolute per-unit cost of the line's serial numbers, or 0 when the row is
        /// not type 0, the article lacks the VENSERIE flag, the document type is not one of the
        /// five handled, or Unidades is zero.
        /// </summary>
        public static decimal Obtener_Coste_Linia(DataRow tdrItem)
        {
            var escollit = Convert.ToBoolean(DB.SQLValor("ARTICULO", "CODIGO", Convert.ToString(tdrItem["Articulo"]), "VENSERIE", "GESTION"));
            var _empresa = Convert.ToString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            DataTable vTaula = new DataTable();

            var tabla = string.Empty;
            var campo = string.Empty;

            var tipoDoc = Convert.ToString(tdrItem["tipodoc"]);

            decimal costeMat = 0;
            decimal costeMano = 0;
            decimal costeLinia = 0;

	        // Each document type picks its serial table and the column that holds the document
	        // number; any other type leaves tabla empty and skips the cost lookup.
	        switch (tipoDoc)
	        {
		        case "AV":
                    tabla = "VENSER";
                    campo = "ALBARAN";
                    break;
		        case "DV":
                    tabla = "DEPSER";
                    campo = "DEPOSITO"; 
                    break;
		        case "AT":
		            tabla = "TRASPSER";
                    campo = "ALBARAN";
			        break;
		        case "AR":
                    tabla = "REGUSER";
                    campo = "ALBARAN";
			        break;
		        case "AP":
                    tabla = "PRODUSER";
                    campo = "ALBARAN";
			        break;
	        }
            if (Convert.ToInt16(tdrItem["Tipo"]) == 0 && escollit && !string.IsNullOrWhiteSpace(tabla))
            {
                // Material cost sums COMPRAS.COSTE for serials with MODELO 0. Only sales delivery
                // notes (AV) and deposits (DV) are also filtered by LETRA.
                DB.SQLExec("SELECT B.COSTE FROM " + DB.SQLDatabase("GESTION", tabla) +
                           " A " +
                           " INNER JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                           " B ON A.SERIE = B.SERIE " +
                           " WHERE A.EMPRESA = " + DB.SQLString(_empresa) +
                           " AND A." + campo + " = " + DB.SQLString(tdrItem["numero"]) + (tipoDoc == "AV" || tipoDoc == "DV" ? " AND A.LETRA = " + DB.SQLString(tdrItem["letra"]) : "") +
                           " AND A.ARTICULO = " + DB.SQLString(tdrItem["articulo"]) +
                           " AND A.LINEA = " + DB.SQLString(tdrItem["linia"]) +
                           " AND A.MODELO = 0", ref vTaula);
                foreach (DataRow row in vTaula.Rows)
                {
                    costeMat = costeMat + Convert.ToDecimal(row["coste"]);
                }

                // Empties the rows of the first result before the same table is reused, so
                // material rows are not summed into the labour cost.
                vTaula.Clear();

                // Labour cost sums COMUNES.MODELO.COSTE for serials with MODELO 1, joined on the
                // serial value matching MODELO.CODIGO.
                DB.SQLExec("SELECT B.CODIGO,B.COSTE " +
                           " FROM " + DB.SQLDatabase("GESTION", tabla) +
                           " A " +
                           " INNER JOIN " + DB.SQLDatabase("COMUNES", "MODELO") +
                           " B ON A.SERIE = B.CODIGO " +
                           " WHERE A.EMPRESA = " + DB.SQLString(_empresa) +
                           " AND A." + campo + " = " + DB.SQLString(tdrItem["numero"]) + (tipoDoc == "AV" || tipoDoc == "DV" ? " AND A.LETRA = " + DB.SQLString(tdrItem["letra"]) : "") +
                           " AND A.ARTICULO = " + DB.SQLString(tdrItem["articulo"]) +
                           " AND A.LINEA = " + DB.SQLString(tdrItem["linia"]) +
                           " AND A.MODELO = 1", ref vTaula);
                foreach (DataRow row in vTaula.Rows)
                {
                    costeMano = costeMano + Convert.ToDecimal(row["coste"]);
                }

                // For example, material 30 and labour 10 over Unidades -4 give |40 / -4| = 10, so
                // return lines still yield a positive cost.
                if (Convert.ToDecimal(tdrItem["Unidades"]) != 0)
                    costeLinia = Math.Abs((costeMano + costeMat) / Convert.ToDecimal(tdrItem["Unidades"]));
            }
            return costeLinia;
        }
#endregion

        /// <summary>
        /// True when a document line is attached and _Codigo is not blank or whitespace.
        /// </summary>
        protected bool TengoLineaySerie()
        {
            return _oDocLin != null && !string.IsNullOrWhiteSpace(_Codigo);
        }
        #endregion
    }
}
