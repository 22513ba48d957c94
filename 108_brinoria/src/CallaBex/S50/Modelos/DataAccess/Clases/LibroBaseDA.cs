/*
 * Holds the query helpers shared by the tax-book screens. Two lookups, MODTIPO and SIIAUTORIZ, are
 * scoped to the company held in the global variable wc_empresa. A history query combines one
 * SELECT per history table into a single UNION statement. Two further methods simply run SQL that
 * the caller has built, filling a table or executing a command.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Data.OleDb;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.Forms;
using CallaBex.S50.Modelos.DataAccess.Interfaz;
using System.Linq;
using System.Text;

namespace CallaBex.S50.Modelos.DataAccess.Clases
{
    public class LibroBaseDA : BaseDA, ILibroBaseDA, IBaseDA
    {

        public DataTable _Obtener_dtModTipo()
        {
            DataTable dtModTipo = new System.Data.DataTable();
            // The company comes from the global session variable, not from a parameter, so the
            // result follows whichever company is currently active.
            DB.SQLExec("SELECT modelo, tipo_iva, tipo, linea FROM " + DB.SQLDatabase("MODTIPO") + " WHERE empresa = " + DB.SQLString(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"))), ref dtModTipo, 0, false);
            return dtModTipo;
        }
        /// <summary>
        /// Runs the caller's SQL without checking it and fills the table the caller passes in.
        /// </summary>
        public bool _Obtener_dtModTipo_Load(string tcConsulta, ref DataTable ldtModTipo)
        {
            return DB.SQLExec(tcConsulta, ref ldtModTipo, 0, false);
        }
        public DataTable _Obtener_dtAutorizaciones()
        {
            DataTable ldtAutorizaciones = new System.Data.DataTable();
            DB.SQLExec("SELECT a.codigo, a.predet, a.territorio " +
                               " FROM " + DB.SQLDatabase("COMUNES", "SIIAUTORIZ") + " a" +
                               " WHERE a.empresa = " + DB.SQLString(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"))), ref ldtAutorizaciones, 0, false);
            return ldtAutorizaciones;
        }
        /// <summary>
        /// With two tables, the SQL becomes "SELECT … FROM first … UNION SELECT … FROM second …",
        /// all filtered by the same company, invoice and account from toFila.
        /// </summary>
        public DataTable _Obtener_dtGetHistorial(List<ILibroTabla> tlstTablasHistorial, IDatosIVA toFila)
        {
            DataTable dtHistorial = new System.Data.DataTable();
            StringBuilder lcSQL = new StringBuilder();

            foreach (ILibroTabla loTabla in tlstTablasHistorial)
            {
                // A UNION keyword is added only before the second and later SELECTs, because the
                // builder is empty only on the first pass.
                if (!string.IsNullOrWhiteSpace(lcSQL.ToString()))
                {
                    lcSQL.Append(" UNION ");
                }

                lcSQL.Append($@"
                         SELECT {DB.SQLAlltrim("factura")} as factura, fecha, tipoenvio, estado, ' ' as tipoenvdesc, ' ' as estadodesc, fichero
                         FROM {DB.SQLDatabase(loTabla._BD, loTabla._Tabla)}                            
                         WHERE empresa = {DB.SQLString(toFila._Empresa)}  
                            and factura = {DB.SQLString(toFila._Factura, 75, ' ', true)} 
                            and cuenta = {DB.SQLString(toFila._Codigo)}                          
                         ");
            }

            DB.SQLExec(lcSQL.ToString(), ref dtHistorial, 0, false);

            return dtHistorial;
        }
        public bool _EjecutarConsulta(StringBuilder tcConsulta)
        {
            bool llRetorno = true;

            // A null or empty builder runs nothing and reports success.
            if (tcConsulta?.Length > 0)
            {
                llRetorno = DB.SQLExec(tcConsulta.ToString());
            }
            return llRetorno;
        }
    }

}
