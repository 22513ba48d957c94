/*
 * Represents one CLITARJFID row: a customer, a card, and the main card it belongs to, which is
 * blank when the row is the main card itself. _Load fills the fields straight from a DataRow.
 * _Save inserts or updates the row by customer and card, and _Delete removes it. Both switch to
 * the "zallavia" connection, call Cliente._ExportarNullStatic for the customer and restore the
 * previous alias. The _Cliente setter accepts only codes found in GESTION's CLIENTES table.
 */
using System;
using System.Collections.Generic;
using brinoria.db;
using System.Data;
using gardenix.fideliza;
using brinoria.objetos;

namespace gardenix.fideliza.Negocio.Clases
{
    public class TarjetasClienteLinea
    {
        /// <summary>
        /// Only the _Cliente setter sets this, when a code is not found. Nothing here clears it
        /// afterwards.
        /// </summary>
        public string _Error_Message;
        private string _cCliente = string.Empty;
        private string _cTarjeta = string.Empty;
        private string _cTarjetaPrincipal = string.Empty;
        private string _cPuntos = string.Empty;

        public string _Cliente
        {
            get { return _cCliente; }
            // On a failed lookup the previous value is kept. The lookup runs on whatever
            // connection is current when the property is assigned.
            set 
            {
                if (_Existen_Registros("GESTION",
                    new List<string>
                    {
                        "CLIENTES"
                    }, "CODIGO", value))
                {
                    _cCliente = value;
                    return;
                }
                _Error_Message = "No existe el código del cliente";
            }
        }
        public string _Tarjeta
        {
            get { return _cTarjeta; }
            set { _cTarjeta = value; }
        }
        public string _TarjetaPrincipal
        {
            get { return _cTarjetaPrincipal; }
            set { _cTarjetaPrincipal = value; }
        }
        public string _Puntos
        {
            get { return _cPuntos; }
            set { _cPuntos = value; }
        }

        public bool _Load(DataRow tdRowTarjetas)
        {
            // This writes the backing fields rather than the properties, so loading skips the
            // customer existence check. Convert.ToString turns DBNull into an empty string.
            this._cCliente = Convert.ToString(tdRowTarjetas["CLIENTE"]);
            this._cTarjeta = Convert.ToString(tdRowTarjetas["TARJETA"]);
            this._cTarjetaPrincipal = Convert.ToString(tdRowTarjetas["TPRINCIPAL"]);
            return true;
        }

        public bool _Save()
        {
            string where;
            DataTable tcTablaTarjetaCliente = new DataTable();
            bool lOk = true;
            string curDB = DB.CurrentAlias;
            // Work is done on the "zallavia" connection, and the previous alias is restored
            // afterwards.
            DB.SQLChangeConnection("zallavia", false);
            // Both customer and card are required. If either is blank, nothing is written and the
            // method returns true.
            if (!String.IsNullOrWhiteSpace(this._Cliente) && !String.IsNullOrWhiteSpace(this._Tarjeta))
            {
                where = string.Format(" SELECT * FROM {0} ", DB.SQLDatabase("TUEFID", "CLITARJFID"));
                where += " WHERE CLIENTE = " + DB.SQLString(_Cliente) + " ";
                where += " AND TARJETA = " + DB.SQLString(this._Tarjeta) + " ";
                DB.SQLExec(where, ref tcTablaTarjetaCliente);
                // An existing customer-and-card pair only has its TPRINCIPAL updated; otherwise a
                // new row is inserted with all three columns.
                if (tcTablaTarjetaCliente.Rows.Count > 0)
                {
                    where = string.Format(" UPDATE {0} SET ", DB.SQLDatabase("TUEFID", "CLITARJFID"));
                    where += string.Format("TPRINCIPAL = {0} ", DB.SQLString(this._TarjetaPrincipal));
                    where += " WHERE CLIENTE = " + DB.SQLString(_Cliente) + " ";
                    where += " AND TARJETA = " + DB.SQLString(this._Tarjeta) + " ";
                }
                else
                {
                    where = string.Format("INSERT INTO {0} (CLIENTE,TARJETA,TPRINCIPAL", DB.SQLDatabase("TUEFID", "CLITARJFID"));
                    where += ") VALUES ( ";
                    where += string.Format(" {0}, ", DB.SQLString(this._Cliente));
                    where += string.Format(" {0}, ", DB.SQLString(this._Tarjeta));
                    where += string.Format(" {0} ", DB.SQLString(_TarjetaPrincipal));
                    where += ");";
                }
                lOk = DB.SQLExec(where);
                // The export call runs after every write attempt, whether or not the statement
                // succeeded.
                brinoria.cliente.Cliente._ExportarNullStatic(this._Cliente);
            }
            // The alias saved at the start is restored, so the caller's connection is unchanged
            // afterwards.
            DB.SQLChangeConnection(curDB, false);
            return lOk;
        }
        public bool _Delete()
        {
            string curDB = DB.CurrentAlias;
            DB.SQLChangeConnection("zallavia", false);
            // The delete is keyed on the customer-and-card pair, so other cards of the same
            // customer stay.
            bool lOk = DB.SQLExec(
String.Format(@"DELETE FROM {0} ", DB.SQLDatabase("TUEFID", "CLITARJFID"))
+ " WHERE CLIENTE = " + DB.SQLString(_Cliente) + " "
+ " AND TARJETA = " + DB.SQLString(this._Tarjeta) + " ");
            brinoria.cliente.Cliente._ExportarNullStatic(this._Cliente);

            DB.SQLChangeConnection(curDB, false);
            return lOk;
        }
        /// <summary>
        /// This builds one SELECT per table, joined with UNION, and reports whether any row
        /// matched. For example, GESTION, ["CLIENTES"], "CODIGO", "C1" gives a single SELECT CODIGO
        /// on that table with CODIGO equal to the quoted "C1". The field name is inserted unquoted;
        /// only the value passes through DB.SQLString.
        /// </summary>
        protected virtual bool _Existen_Registros(string tcDB,List<string> toList, string tcCampo, string tcValor)
        {
            DataTable tdRegistros = new DataTable();
            string tcQuery = "";
            foreach (string cTabla in toList)
            {
                if (!String.IsNullOrEmpty(tcQuery))
                {
                    tcQuery += " UNION ";
                }
                tcQuery += string.Format("SELECT {0} FROM {1} WHERE {2} = {3}", tcCampo, DB.SQLDatabase(tcDB, cTabla), tcCampo, DB.SQLString(tcValor));
            }
            DB.SQLExec(tcQuery, ref tdRegistros);
            return tdRegistros.Rows.Count>0;
        }
    }
}
