/*
 * Deletes the rows in the gestion database's alb_fpag table that match a given number and letter,
 * limited to the company of the referenced sales document.
 */
using System;
using System.Data.SqlClient;

using System.Windows.Forms;

using System.Linq;

using brinoria.interficies; // interfaces;
using brinoria.db;
using brinoria.docsven;
using brinoria.clientes;
using brinoria.docscompra;

using static brinoria.docsven.Docsven;

namespace brinoria.docventatpv {
    public partial class obveVanCabTPV : obveVanCab, IMarcaFacturable {
        protected internal bool _Borrar_Giros(string tcNumero, string tcLetra) {
            bool lbSQLOk = true;

            // A blank or whitespace-only number skips the delete and returns true, so the caller
            // sees success with nothing removed.
            if ( !String.IsNullOrWhiteSpace(tcNumero) ) {
                // The return value is the result of DB.SQLExec.
                lbSQLOk = DB.SQLExec("delete from " + DB.SQLDatabase("gestion", "alb_fpag") + " Where empresa=" + DB.SQLString(_oDocVentaRef._Empresa) + " and numero=" + DB.SQLString(tcNumero, 0, ' ') + " and letra=" + DB.SQLString(tcLetra));
            }

            return lbSQLOk;
        }
    }
}
