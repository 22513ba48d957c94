/*
 * Reads formula data for the traceability add-on: an article's name, the lines of a formula costed
 * against each article's last cost, and whether a column exists. Each method checks its inputs and
 * then hands the query to a BaseDA helper. Connection handling and database naming therefore stay
 * in the base class.
 */
using gardenix.trazabilidad.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;

namespace gardenix.trazabilidad.DataAccess.Classes
{
    public class FormulaDA : BaseDA, IFormulaDA
    {

        /// <summary>
        /// A null or blank code returns an empty string without touching the database. Otherwise
        /// the name comes back with its trailing padding trimmed. A null lookup result also ends as
        /// an empty string through Convert.ToString.
        /// </summary>
        public string ObtenerNombreArticulo(string codigoArticulo)
        {
            if (string.IsNullOrWhiteSpace(codigoArticulo))
            {
                return string.Empty;
            }

            return Convert.ToString(SQLValor
                (
                       "ARTICULO", "CODIGO", codigoArticulo,
                       "NOMBRE", "GESTION"))
                .TrimEnd();
        }

        public DataTable ObtenerDetalleFormula(string codigoEmpresa,string codigoFormula)
        {
            DataTable tDatos = new DataTable();

            // If either key is blank, the method returns a table with no columns and no rows, so
            // callers get no result schema on this path.
            if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoFormula))
            {
                return tDatos;
            }

            // IMPORTE depends on TIPO. With '*', the quantity is in units: 3 units at cost 8 give
            // 24. Otherwise it is a percentage: 25 at cost 8 gives 0.25 × 8 = 2. The inner join
            // drops formula lines whose article is not in ARTICULO.
            string consulta = @"SELECT D.EMPRESA, D.FORMULA, D.ARTICULO, RTRIM(LTRIM(D.NOMBRE)) AS NOMBRE, (CASE D.TIPO WHEN '*' THEN 'Unidades' ELSE 'Porcentaje' END) AS TIPO, D.CANTIDAD, (CASE D.TIPO WHEN '*' THEN D.CANTIDAD * A.COST_ULT1 ELSE (D.CANTIDAD / 100) * A.COST_ULT1 END) AS IMPORTE, A.COST_ULT1 FROM " + base.SQLDatabase("LOTES", "D_FORMUL") + " D INNER JOIN " + base.SQLDatabase("GESTION", "ARTICULO") + @" A ON D.ARTICULO = A.CODIGO WHERE D.EMPRESA = @Empresa AND D.FORMULA = @Formula";

            List<IQueryParams> parametros = new List<IQueryParams>()
            {
                new QueryParams("@Empresa",codigoEmpresa, SqlDbType.NVarChar),
                new QueryParams("@Formula",codigoFormula, SqlDbType.NVarChar)
            };


            // The query is filled into tDatos by reference, with the two keys passed as NVarChar
            // parameters instead of being pasted into the SQL text.
            base.SQLExecParams(consulta,
                                     ref tDatos,
                                parametros);

            return tDatos;
        }

        /// <summary>
        /// Passes straight through to the BaseDA column check.
        /// </summary>
        public bool ExisteCampoEnTabla(string nombreModulo, string nombreTabla, string nombreCampo)
        {
            return base.SQLExisteCampo(nombreModulo, nombreTabla, nombreCampo);
        }
    }
}
