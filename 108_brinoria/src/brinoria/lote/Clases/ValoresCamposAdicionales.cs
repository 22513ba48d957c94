/*
 * Builds value lists for fields from the VALMULTI table. The table is read from the LOTES database
 * when the wc_modulo global is TRAZABILIDAD and from GESTION otherwise. A blank entry is put first
 * when stored values exist. Type "L" with no stored values gets blank, "Sí" and "No". Instances
 * only hold a DataTable.
 */
using System;
using System.Data;

namespace brinoria.lote.Clases
{

    public class ValoresCamposAdicionales
    {

        public DataTable dt;
        public ValoresCamposAdicionales() { }
        public ValoresCamposAdicionales(DataTable dtValores)
        {
            dt = dtValores;
        }

        public static DataTable _Valores(string lcCodigo, string lcTipoCampo)
        {
            var loRetorno = new DataTable();
            // The variable is read with an empty default, and only an exact "TRAZABILIDAD" selects
            // LOTES; any other value, including empty, selects GESTION.
            var lcModulo = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_modulo",""));
            var lcBaseDatos = string.Empty;
            if (lcModulo == "TRAZABILIDAD")
            {
                lcBaseDatos = "LOTES";
            }
            else
            {
                lcBaseDatos = "GESTION";
            }
                    brinoria.db.DB.SQLExec("SELECT valor " +
                        " FROM " + brinoria.db.DB.SQLDatabase(lcBaseDatos, "VALMULTI") +
                        " WHERE [codigo] = " + brinoria.db.DB.SQLString(lcCodigo) +
                        " ORDER BY valor", ref loRetorno);
            // For stored values A and B the result is "", A, B; AcceptChanges leaves the inserted
            // rows unmodified.
            if(loRetorno.Rows.Count > 0)
            {
                var row = loRetorno.NewRow();
                row["valor"] = string.Empty;
                loRetorno.Rows.InsertAt(row, 0);
                loRetorno.AcceptChanges();
            }
            else if(lcTipoCampo == "L")
            {
                // These inserts rely on the empty query result still having a valor column; any
                // other type with no rows returns the table empty.
                var row = loRetorno.NewRow();
                row["valor"] = string.Empty;
                loRetorno.Rows.InsertAt(row, 0);
                loRetorno.AcceptChanges();

                row = loRetorno.NewRow();
                row["valor"] = "Sí";
                loRetorno.Rows.InsertAt(row, 1);
                loRetorno.AcceptChanges();

                row = loRetorno.NewRow();
                row["valor"] = "No";
                loRetorno.Rows.InsertAt(row, 2);
                loRetorno.AcceptChanges();
            }
            return loRetorno;
        }

        public static DataTable _ValoresVacios()
        {
            // Returns a table with one string column "Valor" and no rows.
            var loRetorno = new DataTable()
            {
                Columns = {
                    {"Valor", typeof(string) }
                }

            };
            return loRetorno;

        }

    }

}
