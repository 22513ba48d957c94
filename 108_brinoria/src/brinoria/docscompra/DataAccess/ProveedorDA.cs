/*
 * Stores the autofaccom flag and sistemacer number of a ProveedorAut in the PROVEEDAUT table,
 * keyed by company and supplier. The query copies the first matching row into the passed object,
 * and the writes read its properties, so the object is both input and output. Saving is an update
 * followed by an insert: an update that affects zero rows is followed by an insert using the same
 * parameter list. The year-transfer method performs the same upsert against the database named by
 * its year argument instead of GESTION. Failed write statements are logged through
 * DB.Registrar_Error with DB.Error_Message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;

namespace brinoria.docscompra.DataAccess
{
    public class ProveedorDA : BaseDA, IProveedorDA
    {
        /// <summary>
        /// This table name is shared by every statement here. It is combined with GESTION or with
        /// the year argument to form the qualified name.
        /// </summary>
        private readonly string _cTabla = "PROVEEDAUT";

        /// <summary>
        /// Returns whether the query ran, not whether a row was found. When no row exists, the
        /// object keeps its current AutoFacCom and SistemaCer, which ProveedorAut._Load resets to
        /// false and 0 beforehand.
        /// </summary>
        public bool _ProveedorAutConsulta(ProveedorAut toProveedorAut)
        {
            bool bLResult = false;

            List<DB.QueryParams> paramsList = new List<DB.QueryParams>();
            paramsList.Add(new DB.QueryParams("@empresa", toProveedorAut._Empresa, SqlDbType.Char));
            paramsList.Add(new DB.QueryParams("@proveedor", toProveedorAut._Proveedor, SqlDbType.Char));

            string strSql = @"SELECT * from " + DB.SQLDatabase("GESTION", _cTabla) + @" 
                              WHERE empresa = @empresa and proveedor = @proveedor";

            DataTable rstResul = new DataTable();
            bLResult = DB.SQLExecParams(strSql, ref rstResul, paramsList);

            // Only the first row is read. If autofaccom or sistemacer is DBNull, Convert throws
            // InvalidCastException.
            if (rstResul != null && rstResul.Rows.Count > 0)
            {
                toProveedorAut._AutoFacCom = Convert.ToBoolean(rstResul.Rows[0]["autofaccom"]);
                toProveedorAut._SistemaCer = Convert.ToInt32(rstResul.Rows[0]["sistemacer"]);
            }
            FUNCTIONS._DisposeDatatable(rstResul);
            return bLResult;
        }

        public bool _ProveedorAutSave(ProveedorAut toProveedorAut)
        {
            bool blResult = false;

            List<DB.QueryParams> paramsList = new List<DB.QueryParams>();
            paramsList.Add(new DB.QueryParams("@empresa", toProveedorAut._Empresa, SqlDbType.Char));
            paramsList.Add(new DB.QueryParams("@proveedor", toProveedorAut._Proveedor, SqlDbType.Char));
            paramsList.Add(new DB.QueryParams("@autofaccom", Convert.ToString(toProveedorAut._AutoFacCom), SqlDbType.Bit));
            paramsList.Add(new DB.QueryParams("@sistemacer", Convert.ToString(toProveedorAut._SistemaCer), SqlDbType.Int));

            string strSql = @"update " + DB.SQLDatabase("GESTION", _cTabla) + @" 
                              set autofaccom = @autofaccom,
                                  sistemacer = @sistemacer  
                              WHERE empresa = @empresa and proveedor = @proveedor";

            int iRowsAffected = 0;
            // The out count decides the path. For a company and supplier with no row yet, the
            // update succeeds with 0 rows and the insert below creates the row. With an existing
            // row the count is nonzero, so no insert runs.
            blResult = DB.SQLExecParams(strSql, out iRowsAffected, paramsList);
            if (!blResult)
            {
                DB.Registrar_Error(new Exception(DB.Error_Message));
            }
            // A failed update skips the insert, so the method returns false after logging once.
            if (blResult && iRowsAffected == 0)
            {
                strSql = @"insert into " + DB.SQLDatabase("GESTION", _cTabla) + @" (empresa, proveedor, autofaccom, sistemacer)
                            values (@empresa, @proveedor, @autofaccom, @sistemacer)";
                // The same parameter list is reused, so the insert writes exactly the values the
                // update tried to set.
                blResult = DB.SQLExecParams(strSql, paramsList);
                if (!blResult)
                {
                    DB.Registrar_Error(new Exception(DB.Error_Message));
                }
            }

            return blResult;
        }

        public bool _ProveedorAutDelete(ProveedorAut toProveedorAut)
        {
            bool blResult = false;

            List<DB.QueryParams> paramsList = new List<DB.QueryParams>();
            paramsList.Add(new DB.QueryParams("@empresa", toProveedorAut._Empresa, SqlDbType.Char));
            paramsList.Add(new DB.QueryParams("@proveedor", toProveedorAut._Proveedor, SqlDbType.Char));

            string strSql = @"delete from " + DB.SQLDatabase("GESTION", _cTabla) + @" 
                              WHERE empresa = @empresa and proveedor = @proveedor";

            blResult = DB.SQLExecParams(strSql, paramsList);
            if (!blResult)
            {
                DB.Registrar_Error(new Exception(DB.Error_Message));
            }
            return blResult;
        }

        public bool _TraspasarSiguienteEjercicio(ProveedorAut toProveedorAut, string tcEjercicio, bool tbIsNew)
        {
            // Starts true, so an object lacking a company or supplier returns success with nothing
            // written.
            bool bLResult = true;

            List<DB.QueryParams> paramsList;


            if (!string.IsNullOrWhiteSpace(toProveedorAut._Proveedor) &&
                !string.IsNullOrWhiteSpace(toProveedorAut._Empresa))
            {
                paramsList = new List<DB.QueryParams>();
                paramsList.Add(new DB.QueryParams("@empresa", toProveedorAut._Empresa, SqlDbType.Char));
                paramsList.Add(new DB.QueryParams("@proveedor", toProveedorAut._Proveedor, SqlDbType.Char));
                paramsList.Add(new DB.QueryParams("@autofaccom", Convert.ToString(toProveedorAut._AutoFacCom), SqlDbType.Bit));
                paramsList.Add(new DB.QueryParams("@sistemacer", Convert.ToString(toProveedorAut._SistemaCer), SqlDbType.Int));

                // Compared with _ProveedorAutSave, only the target database changes. tcEjercicio
                // replaces GESTION in DB.SQLDatabase, so the row is upserted into the PROVEEDAUT
                // table of the database named by tcEjercicio.
                string strSql = @"update " + DB.SQLDatabase(tcEjercicio, _cTabla) + @" 
                              set autofaccom = @autofaccom,
                                  sistemacer = @sistemacer  
                              WHERE empresa = @empresa and proveedor = @proveedor";

                int iRowsAffected = 0;
                bLResult = DB.SQLExecParams(strSql, out iRowsAffected, paramsList);
                if (!bLResult)
                {
                    DB.Registrar_Error(new Exception(DB.Error_Message));
                }
                if (bLResult && iRowsAffected == 0)
                {
                    strSql = @"insert into " + DB.SQLDatabase(tcEjercicio, _cTabla) + @" (empresa, proveedor, autofaccom, sistemacer)
                            values (@empresa, @proveedor, @autofaccom, @sistemacer)";
                    bLResult = DB.SQLExecParams(strSql, paramsList);
                    if (!bLResult)
                    {
                        DB.Registrar_Error(new Exception(DB.Error_Message));
                    }
                }
            }

            return bLResult;
        }
    }
}
