// Written from its callers (brinoria.listados.Listados.FacturasSimplificadas): the business
// entities of a listing's query, their tables, the database each lives in and the alias each
// takes in the query, so that columns and joins are written from the entity's names.
using System;
using System.Linq;
using brinoria.db;

namespace brinoria.listados.Clases
{
    public static class EntidadNegocio
    {
        /// <summary>The company database a table lives in; EMPTY compares a column with a value.</summary>
        public enum DBWork { EMPTY, GESTION, COMUNES, TPV }

        public enum TABLA { c_albven, d_albven, contado, articulo, clientes, vendedor, moneda, operario, CAJAS, TIKETS, ENTREGAS }

        /// <summary>
        /// The columns of each entity. A column's value is its entity's number times
        /// COLUMNAS_ENTIDAD plus its place, so that the column alone gives its entity.
        /// </summary>
        public static class EWCOL
        {
            public enum TPVCAB : long { EMPRESA = 1 * COLUMNAS_ENTIDAD, NUMERO, LETRA, CAJA, EJERCICIO, NOMCLI }
            public enum GESCAB : long { EMPRESA = 2 * COLUMNAS_ENTIDAD, NUMERO, LETRA, FECHA, FACTURA, OPERARIO, VENDEDOR, CLIENTE, PRONTO, DIVISA, PEDIDO }
            public enum GESDET : long { ARTICULO = 3 * COLUMNAS_ENTIDAD, IMPORTE, IMPORTEIVA, IMPORTEDIV, IMPDIVIVA }
            public enum GESCONT : long { EMPRESA = 4 * COLUMNAS_ENTIDAD, NUMERO, LETRA, TIPO, NOMBRE }
            public enum OPERARIO : long { CODIGO = 5 * COLUMNAS_ENTIDAD, NOMBRE }
            public enum CAJA : long { CODIGO = 6 * COLUMNAS_ENTIDAD, NOMBRE }
            public enum VENDEDOR : long { CODIGO = 7 * COLUMNAS_ENTIDAD, NOMBRE }
            public enum ARTICULO : long { CODIGO = 8 * COLUMNAS_ENTIDAD }
            public enum CLIENTES : long { CODIGO = 9 * COLUMNAS_ENTIDAD, NOMBRE }
            public enum MONEDA : long { CODIGO = 10 * COLUMNAS_ENTIDAD }
            public enum TIKET : long { EJERCICIO = 11 * COLUMNAS_ENTIDAD, EMPRESA, LETRA, NUMERO, TIPO, ENTREGA, CAMBIO_E }
        }

        private const long COLUMNAS_ENTIDAD = 1000;

        // Entity number -> its enum and the alias the listing's query gives its table.
        private static readonly Type[] _aEntidades = { null, typeof(EWCOL.TPVCAB), typeof(EWCOL.GESCAB), typeof(EWCOL.GESDET), typeof(EWCOL.GESCONT), typeof(EWCOL.OPERARIO), typeof(EWCOL.CAJA), typeof(EWCOL.VENDEDOR), typeof(EWCOL.ARTICULO), typeof(EWCOL.CLIENTES), typeof(EWCOL.MONEDA), typeof(EWCOL.TIKET) };
        private static readonly string[] _aAlias = { null, "Tc", "Gc", "Gd", "con", "Toperario", "Cj", "Vd", "Ar", "Cl", "m", "Tk" };

        /// <summary>The table of a company database, as DB names it: SQLDatabase("GESTION", "c_albven").</summary>
        public static string GestSQLDatabase(DBWork toDBWork, TABLA toTabla)
        {
            return DB.SQLDatabase(toDBWork.ToString(), toTabla.ToString());
        }

        /// <summary>
        /// The column with its entity's alias ("Tc.empresa"); with tcAlias, that alias instead, and
        /// with "" the column alone.
        /// </summary>
        public static string GetQueryColumn(Int64 tnColumna, string tcAlias = null)
        {
            int lnEntidad = (int)(tnColumna / COLUMNAS_ENTIDAD);
            string lcColumna = Enum.GetName(_aEntidades[lnEntidad], Enum.ToObject(_aEntidades[lnEntidad], tnColumna)).ToLower();
            string lcAlias = tcAlias ?? _aAlias[lnEntidad];
            return lcAlias == "" ? lcColumna : lcAlias + "." + lcColumna;
        }

        /// <summary>
        /// The join condition " Gc.operario = Toperario.codigo ". With toValor, the first column is
        /// compared with that value instead (" con.tipo = 1 ").
        /// </summary>
        public static string RelacionGestionEntidadToEntidad(Enum toColumna, Enum toColumnaEntidad, DBWork toDBWork = DBWork.EMPTY, DBWork toDBWorkEntidad = DBWork.EMPTY, object toValor = null)
        {
            string lcDerecha = toValor != null ? Convert.ToString(toValor, System.Globalization.CultureInfo.InvariantCulture) : GetQueryColumn(Convert.ToInt64(toColumnaEntidad));
            return " " + GetQueryColumn(Convert.ToInt64(toColumna)) + " = " + lcDerecha + " ";
        }

        /// <summary>The column equal to any of the values: " (Tk.tipo = 1 OR Tk.tipo = 2) ".</summary>
        public static string FiltroEntidadCondicionValorMultiOR(Enum toColumna, params int[] taValores)
        {
            string lcColumna = GetQueryColumn(Convert.ToInt64(toColumna));
            return " (" + string.Join(" OR ", taValores.Select(v => lcColumna + " = " + v)) + ") ";
        }
    }
}
