/*
 * Models one record of BALOBSV, a warning and observation text attached to a design record key,
 * and builds the SQL text to delete it or insert it under its own or another design code. Property
 * names differ from the columns: _Fitxer is FICHERO, _Clau is CLAVEFIL and _Observaciones is
 * OBSERVA. The design code and type come from the owning table, and a loaded row's PB replaces
 * that type.
 */
using System;
using brinoria.db;
using System.Data;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class DisenoBalances_Observaciones
    {
        /// <summary>
        /// Owning table; its code and type seed _Fitxer and _Pb.
        /// </summary>
        private readonly DisenoBalances_TablaBalObsv _parent;

        public string _Fitxer { get; set; } = string.Empty;
        public string _Pb { get; set; } = string.Empty;
        public string _Clau { get; set; } = string.Empty;
        public string _Aviso { get; set; } = string.Empty;
        public string _Observaciones { get; set; } = string.Empty;

        private DisenoBalances_Observaciones() { }

        public DisenoBalances_Observaciones(DisenoBalances_TablaBalObsv parent)
        {
            _parent = parent;
            _Fitxer = _parent._Fitxer;
            _Pb = _parent._Pb;
        }

        /// <summary>
        /// Every column read must be present; PB from the row overrides the parent's type.
        /// </summary>
        public DisenoBalances_Observaciones(DisenoBalances_TablaBalObsv parent, DataRow row)
            : this(parent)
        {
            _Clau = Convert.ToString(row["CLAVEFIL"]).TrimEnd();
            _Pb = Convert.ToString(row["PB"]).TrimEnd();
            _Aviso = Convert.ToString(row["AVISO"]).TrimEnd();
            _Observaciones = Convert.ToString(row["OBSERVA"]).TrimEnd();
        }

        /// <summary>
        /// Removes the record matching design code, type and record key, using the current property
        /// values.
        /// </summary>
        public string GetDeleteQuery()
        {
            string query = string.Empty;
            query += " DELETE FROM " + db.DB.SQLDatabase("GESTION", "BALOBSV");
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
        /// A blank CodigoReemplazo falls back to _Fitxer; the column and value lists must keep the
        /// same order.
        /// </summary>
        private string CrearQueryParaInsert(string CodigoReemplazo = "")
        {
            if (string.IsNullOrWhiteSpace(CodigoReemplazo))
            {
                CodigoReemplazo = _Fitxer;
            }
            return "INSERT INTO  " + db.DB.SQLDatabase("GESTION", "BALOBSV") + " "
                + "  (FICHERO,PB,CLAVEFIL,AVISO,OBSERVA) "
                + " VALUES "
                + "(" + db.DB.SQLString(CodigoReemplazo) + ", "
                + db.DB.SQLString(this._Pb) + ", "
                + db.DB.SQLString(this._Clau) + ", "
                + db.DB.SQLString(this._Aviso) + ", "
                + db.DB.SQLString(this._Observaciones) + "); ";
        }
    }
}
