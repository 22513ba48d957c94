/*
 * Stores and reads account-code equivalences in the ISV_EQUIV table of the IMEXASI database. _Save
 * inserts one mapping row, and _Load fills the two lookup fields (import: account to equivalent,
 * export: equivalent to account), which other code reads after _Load has run. BuscarMaxISV_Equiv
 * returns the highest all-digit equivalent code, optionally limited to a prefix.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.imexasi.Negocio.Clases
{
    public class EquivalenciaCuentas
    {        
        /// <summary>
        /// _Load replaces these dictionaries rather than merging into them, and a load that finds
        /// no rows leaves the previous contents in place.
        /// </summary>
        protected  internal Dictionary<string, string> _dictCuentasEquivalentesImportacion = new Dictionary<string, string>();
        protected internal Dictionary<string, string> _dictCuentasEquivalentesExportacion = new Dictionary<string, string>();

        public EquivalenciaCuentas()
        {
        }

        /// <summary>
        /// The result is whatever DB.SQLExec reports for the insert; tnTipoImpExp uses the same
        /// codes _Load filters on, 1 for import and 2 for export.
        /// </summary>
        public bool _Save(string tcCuenta, string tcCta_Equi, string tcGuig_Exp, int tnTipo=1, int tnTipoImpExp=1) {
            // A new uppercase GUID is made on every call, so saving the same pair twice inserts
            // two rows; _Load later collapses them with Max.
            string dato = Convert.ToString(System.Guid.NewGuid()).ToUpper();
            return DB.SQLExec("Insert Into " + DB.SQLDatabase("IMEXASI", "ISV_EQUIV") 
                + " (cuenta, cta_equi, tipo, guid_exp, guid_id, t_impexp)" 
                + " Values(" + DB.SQLString(tcCuenta)
                + "," + DB.SQLString(tcCta_Equi)
                + "," + DB.SQLString(tnTipo)
                + "," + DB.SQLString(tcGuig_Exp)
                + "," + DB.SQLString(dato)
                +  "," + DB.SQLString(tnTipoImpExp) + ")");
        }

        public bool _Load(int tnTipoImpExp=1,int tnTipo=0)
        {
                       
            DataTable _tbCuentasEquivalentes = new DataTable(); string _sqlStringCmd = string.Empty;

            // The filter flips on tnTipo: 3 loads only tipo 3 rows, any other value loads every
            // row except tipo 3. Every mapping row is read, so no account or direction is merged
            // into another row.
            bool isOk = DB.SQLExec("SELECT DISTINCT cuenta, cta_equi, t_impexp " +
                " FROM " + DB.SQLDatabase("IMEXASI", "ISV_EQUIV") +
                " WHERE tipo "+(tnTipo==3?"":"!")+"=3"
               , ref _tbCuentasEquivalentes);

            if (_tbCuentasEquivalentes != null && _tbCuentasEquivalentes.Rows.Count>0) {
             // Export lookup goes from equivalent code to account, import lookup from account to
             // equivalent; only rows whose t_impexp is 2 or 1 respectively are kept. A repeated
             // key keeps the highest value.
             _dictCuentasEquivalentesExportacion= _tbCuentasEquivalentes.AsEnumerable() 
                    .Where(row => Convert.ToInt16(row["t_impexp"]) == 2)
                    .GroupBy(row => Convert.ToString(row["cta_equi"]))
                    .ToDictionary(
                        g => g.Key ,                  
                        g => g.Max(row => Convert.ToString(row ["cuenta"]))
                    )
                    ;

                _dictCuentasEquivalentesImportacion = _tbCuentasEquivalentes.AsEnumerable()
                  .Where(row => Convert.ToInt16(row["t_impexp"]) == 1)
                  .GroupBy(row => Convert.ToString(row["cuenta"]))
                  .ToDictionary(
                      g => g.Key,
                      g => g.Max(row => Convert.ToString(row["cta_equi"]))                     
                  )
                  ;
            }            
            // Disposing is safe here because ToDictionary has already copied the values out of the
            // table.
            FUNCTIONS._DisposeDatatable(_tbCuentasEquivalentes);            
            return isOk;
        }

        protected internal string BuscarMaxISV_Equiv(string tcPrefijoCuenta)
        {
            string sqlExecMax = "";
           
            DataTable tbCtas = new DataTable();

            DB.SQLExec("SELECT MAX(cta_equi) as maximo" +
                " FROM "+ DB.SQLDatabase("IMEXASI", "ISV_EQUIV") +
                 " WHERE cta_equi not like '%[^0-9]%' "+  //codigos numericos no contine letras
                    (!String.IsNullOrWhiteSpace(tcPrefijoCuenta)?
                    " AND cta_equi LIKE " + DB.SQLString(tcPrefijoCuenta.Trim() + "%"): " ")
                , ref tbCtas);

            if (tbCtas.Rows.Count > 0)
            {
                // When nothing matches, MAX still returns one row holding NULL, and
                // Convert.ToString turns that DBNull into an empty string, so callers get ""
                // rather than null.
                sqlExecMax = Convert.ToString(tbCtas.Rows[0]["maximo"]);
            }
            FUNCTIONS._DisposeDatatable(tbCtas);
            return sqlExecMax;
        }
    }
}
