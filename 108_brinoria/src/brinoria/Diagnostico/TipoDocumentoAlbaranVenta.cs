/*
 * Supplies the query for this document type as a UNION of two row sets. One set holds the current
 * company's headers that have no lines, an empty FACTURA and no in-use lock younger than two days.
 * The other set holds lines whose header is missing.
 */
using System;
using brinoria.@global;
using brinoria.DiagnosticoAutomatico;
using brinoria.formul.Forms;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.ewbase.Clases;
using brinoria.db;

namespace brinoria.Diagnostico
{
	public class TipoDocumentoAlbaranVenta : TipoDocumentoVenta
	{
		public TipoDocumentoAlbaranVenta()
			: base("C_ALBVEN", "D_ALBVEN", "C_ALBVEN", "albaran")
		{}

		protected override string _GetSQLByDocument()
		{
			string lcColumnOrder = "c.LETRA, c.NUMERO";
			// Rebuilds the EN_USO key for a header in SQL: the wc_any global variable followed by
			// company, number and letter.
			string lcColumnClave = "'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_any")) + "' + c.EMPRESA + c.NUMERO + c.LETRA ";

			// Header rows get LINIA 0 and the EN_USO CLAVE when one exists. Line rows get an empty
			// CLAVE, so DeleteEnUso skips them.
			string lcSQL = @"SELECT '" + _Tipo + @"' as TIPO
		, '" + _Tabla + @"' as TABLA
		, " + lcColumnOrder + @"
		, 0 as LINIA
        , u.CLAVE
FROM " + DB.SQLDatabase("GESTION", _Tabla) + @" c 
" + Environment.NewLine + @"LEFT JOIN " + DB.SQLDatabase("GESTION", _TablaLineas) + @" l ON c.NUMERO = l.NUMERO AND c.LETRA = l.LETRA AND c.EMPRESA = l.EMPRESA 
" + Environment.NewLine + @"LEFT JOIN " + DB.SQLDatabase("COMUNES", "EN_USO") + @" u on u.tipo = '" + _Tipo + @"' AND u.CLAVE = " + lcColumnClave + @" 
" + Environment.NewLine + @"WHERE c.EMPRESA = " + DB.SQLString(EW_GLOBAL._Empresa._Codigo) + @" AND l.NUMERO is null AND RTRIM(LTRIM(FACTURA)) = '' AND ( u.CLAVE is null OR u.CREATED < " + DB.SQLString(DateTime.Now.AddDays(-2)) + @")
 " + Environment.NewLine + @"UNION 
 " + Environment.NewLine + @"SELECT '" + _Tipo + @"' as TIPO
		, '" + _TablaLineas + @"' as TABLA
		, " + lcColumnOrder + @"
		, LINIA
        , '' as CLAVE
FROM " + DB.SQLDatabase("GESTION", _TablaLineas) + @" c 
" + Environment.NewLine + @"LEFT JOIN " + DB.SQLDatabase("GESTION", _Tabla) + @" l ON c.NUMERO = l.NUMERO AND c.LETRA = l.LETRA AND c.EMPRESA = l.EMPRESA 
" + Environment.NewLine + @"WHERE c.EMPRESA = " + DB.SQLString(EW_GLOBAL._Empresa._Codigo) + @" AND l.NUMERO is null ";

			return lcSQL;
		}
	}
}
