/*
 * Models one record of ANUALES_IS, which ties a design record key and column to a CODIGOIS value,
 * and builds the SQL text to delete it or to insert it under its own or another design code.
 * Records take the design code and type from their owning table, and a loaded row's PB replaces
 * that type.
 */
using System;
using brinoria.db;
using System.Data;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class DisenoBalances_Anuales_IS
    {
        /// <summary>
        /// Owning table; supplies the initial design code and type.
        /// </summary>
        private readonly DisenoBalances_TablaAnuales_IS _parent;

        #region Propiedades

        public string _Fitxer { get; set; } = string.Empty;
        public string _Pb { get; set; } = string.Empty;
        public string _Clau { get; set; } = string.Empty;
        public string _Columna { get; set; } = string.Empty;
        public string _CodigoIS { get; set; } = string.Empty;

        #endregion

        #region Constructor

        private DisenoBalances_Anuales_IS() { }

        public DisenoBalances_Anuales_IS(DisenoBalances_TablaAnuales_IS parent)
        {
            _parent = parent;
            _Fitxer = _parent._Fitxer;
            _Pb = _parent._Pb;
        }

        /// <summary>
        /// Every column read here must be present; PB from the row overrides the parent's type.
        /// </summary>
        public DisenoBalances_Anuales_IS(DisenoBalances_TablaAnuales_IS parent, DataRow row)
            : this(parent)
        {
            _Clau = Convert.ToString(row["CLAU"]).TrimEnd();
            _Pb = Convert.ToString(row["PB"]).TrimEnd();
            _Columna = Convert.ToString(row["COLUMNA"]).TrimEnd();
            _CodigoIS = Convert.ToString(row["CODIGOIS"]).TrimEnd();
        }
        #endregion

        /// <summary>
        /// The key has no COLUMNA, so the statement removes the entries of every column for this
        /// record key in the design and type.
        /// </summary>
        public string GetDeleteQuery()
        {
            string query = string.Empty;
            query += " DELETE FROM " + db.DB.SQLDatabase("GESTION", "ANUALES_IS");
            query += " WHERE FITXER = " + db.DB.SQLString(_Fitxer);
            query += " AND PB = " + db.DB.SQLString(_Pb);
            query += " AND CLAU = " + db.DB.SQLString(_Clau);

            return query;
        }

        public string GetInsertQuery()
        {
            return CrearQueryParaInsert(_Fitxer);
        }

        /// <summary>
        /// A blank CodigoReemplazo falls back to the record's own code, giving the same statement
        /// as GetInsertQuery.
        /// </summary>
        public string GetDuplicarQuery(string CodigoReemplazo)
        {
            return CrearQueryParaInsert(CodigoReemplazo);
        }

        /// <summary>
        /// Column and value lists are in the same order; the statement ends with a semicolon so
        /// several can be joined in one batch.
        /// </summary>
        private string CrearQueryParaInsert(string CodigoReemplazo = "")
        {
            if (string.IsNullOrWhiteSpace(CodigoReemplazo))
            {
                CodigoReemplazo = _Fitxer;
            }
            return "INSERT INTO  " + db.DB.SQLDatabase("GESTION", "ANUALES_IS") + " "
                + "  (FITXER,PB,CLAU,COLUMNA,CODIGOIS) "
                + " VALUES "
                + "(" + db.DB.SQLString(CodigoReemplazo) + ", "
                + db.DB.SQLString(_Pb) + ", "
                + db.DB.SQLString(_Clau) + ", "
                + db.DB.SQLString(_Columna) + ", "
                + db.DB.SQLString(_CodigoIS) + "); ";
        }
    }
}
