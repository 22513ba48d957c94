/*
 * Models one record of BALSIGNO, a value stored per design record key and column, and builds the
 * SQL text to delete or insert it under its own or another design code. Columns map as _Fitxer to
 * FICHERO, _Clau to CLAVEFIL and _Columna to CLAVECOL. Code and type come from the owning table,
 * and a loaded row's PB replaces that type.
 */
using System;
using brinoria.db;
using System.Data;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class DisenoBalances_Signo
    {
        private readonly DisenoBalances_TablaBalSigno _parent;

        public string _Fitxer { get; set; } = string.Empty;
        public string _Pb { get; set; } = string.Empty;
        public string _Clau { get; set; } = string.Empty;
        public string _Columna { get; set; } = string.Empty;
        public string _Valor { get; set; } = string.Empty;
        /// <summary>
        /// Filled only from a loaded row's DEFINICIO column; the INSERT built below does not
        /// include it.
        /// </summary>
        public string _DefColumna { get; set; } = string.Empty;

        private DisenoBalances_Signo() { }

        public DisenoBalances_Signo(DisenoBalances_TablaBalSigno parent)
        {
            _parent = parent;
            _Fitxer = _parent._Fitxer;
            _Pb = _parent._Pb;
        }

        /// <summary>
        /// Every column read must be present; PB from the row overrides the parent's type.
        /// </summary>
        public DisenoBalances_Signo(DisenoBalances_TablaBalSigno parent, DataRow row)
            : this(parent)
        {
            _Clau = Convert.ToString(row["CLAVEFIL"]).TrimEnd();
            _Pb = Convert.ToString(row["PB"]).TrimEnd();
            _Columna = Convert.ToString(row["CLAVECOL"]).TrimEnd();
            _Valor = Convert.ToString(row["VALOR"]).TrimEnd();
            _DefColumna = Convert.ToString(row["DEFINICIO"]).TrimEnd();
        }

        /// <summary>
        /// The key has no CLAVECOL, so the statement removes the values of every column for this
        /// record key in the design and type.
        /// </summary>
        public string GetDeleteQuery()
        {
            string query = string.Empty;
            query += " DELETE FROM " + db.DB.SQLDatabase("GESTION", "BALSIGNO");
            query += " WHERE FICHERO = " + db.DB.SQLString(_Fitxer);
            query += " AND PB = " + db.DB.SQLString(_Pb);
            query += " AND CLAVEFIL = " + db.DB.SQLString(_Clau);

            return query;
        }

        public string GetInsertQuery()
        {
            return this.CrearQueryParaInsert(_Fitxer);
        }

        public string GetDuplicarQuery(string CodigoReemplazo)
        {
            return this.CrearQueryParaInsert(CodigoReemplazo);
        }

        /// <summary>
        /// A blank CodigoReemplazo falls back to _Fitxer, making the duplicate statement identical
        /// to the plain insert.
        /// </summary>
        private string CrearQueryParaInsert(string CodigoReemplazo = "")
        {
            if (string.IsNullOrWhiteSpace(CodigoReemplazo))
            {
                CodigoReemplazo = _Fitxer;
            }
            return "INSERT INTO  " + db.DB.SQLDatabase("GESTION", "BALSIGNO") + " "
                + "  (FICHERO,PB,CLAVEFIL,CLAVECOL,VALOR) "
                + " VALUES "
                + "(" + db.DB.SQLString(CodigoReemplazo) + ", "
                + db.DB.SQLString(_Pb) + ", "
                + db.DB.SQLString(_Clau) + ", "
                + db.DB.SQLString(_Columna) + ", "
                + db.DB.SQLString(_Valor) + "); ";
        }
    }
}
