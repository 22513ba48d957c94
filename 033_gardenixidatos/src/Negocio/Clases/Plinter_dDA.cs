/*
 * Runs three read queries against the IDATOS database for a guide's definition. It reads the
 * PLINTER_D columns of a guide and the default values stored in PLINTER_D1 and PLINTER_D2. Each
 * method builds its SQL by quoting the values through DB.SQLString and returns the filled
 * DataTable, which is empty when nothing matches.
 */
using gardenix.idatos.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using System.Data;
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public class Plinter_dDA : BaseDA, IPlinter_dDA
    {
        public DataTable CargarValoresPlinter_d2(string codigo, string id_rela, string id_rela_D1)
        {
            //se cargan los valores por defecto del plinter_d2
            DataTable poDataTable = new DataTable();
            // A PLINTER_D2 row must match all three keys at once: guide code, id_d and id_d1.
            DB.SQLExec("SELECT codigo, id_d, id_d1, idtabla, idcampo, val_def, guid_id FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") +
                        " WHERE codigo = " + DB.SQLString(codigo) +
                        " AND id_d = " + DB.SQLString(id_rela) +
                        " AND id_d1 = " + DB.SQLString(id_rela_D1), ref poDataTable);
            return poDataTable;
        }

        public DataTable CargarValoresPlinter_d1(string id_rela)
        {
            //se cargan los valores por defecto del plinter_d1
            DataTable poDataTable = new DataTable();
            // This query filters on id_d alone, with no guide code in the WHERE clause.
            DB.SQLExec("SELECT idtabla, idcampo, inf_adi, val_def FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") +
                        " WHERE id_d = " + DB.SQLString(id_rela), ref poDataTable);
            return poDataTable;
        }

        public DataTable LoadPlinter_d(string cCodigoGuia)
        {
            //se cargan las columnas del csv para localizarlas posteriormente a la hora de cargar los datos
            DataTable poDataTable = new DataTable();
            // ORDER BY linea returns the rows in the guide's line order, and all columns are
            // selected.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") +
                        " WHERE codigo = " + DB.SQLString(cCodigoGuia) +
                        " ORDER BY linea", ref poDataTable);

            return poDataTable;
        }
    }
}
