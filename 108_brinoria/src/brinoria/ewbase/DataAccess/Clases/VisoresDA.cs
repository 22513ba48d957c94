/*
 * Maintains the VISORES table of a given common database. CargarVisoresTabla removes the Babel row
 * and returns the rows that remain. ActualizarInformacionVisor writes a viewer's name, version and
 * update date, and inserts the row when none exists. Errors go to the DB error log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.db;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.functions;
using sage._50;
using brinoria.empresa;

namespace brinoria.ewbase.DataAccess.Clases
{
    public class VisoresDA : BaseDA, IVisoresDA
    {
        /// <summary>
        /// Elimina los Visores de la bdegder "Babel" y carga de nuevo los Visores de Sage 50
        /// </summary>
        /// <param name="tcComunes">Nombre de la Base de Datos "Comunes"</param>
        public DataTable CargarVisoresTabla(string tcComunes)
        {
            // Declaraciones
            var tdtListVisores = new DataTable();

            string lcComunes = string.Empty;

            // The DELETE runs first, so the SELECT that follows returns the table without the
            // 'Babel' row.
            DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal(tcComunes, "VISORES") + " WHERE ID='Babel'", ref tdtListVisores);

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(tcComunes, "VISORES"), ref tdtListVisores);
            return tdtListVisores;

        }
        public bool ActualizarInformacionVisor(string tcComunes, VisorId toVisorActua, string tcVersionFtp, DateTime tdFechaActualizacion, ref string tcMsgError)
        {
            // One parameter list serves both statements. @idupd is the lower-cased id, so the
            // update matches the stored id in any letter case. The insert uses @id as given and
            // leaves modified unset.
            var toParams = new List<IQueryParams>
                    {
                        new QueryParams("@idupd", toVisorActua.Id.ToLower(), System.Data.SqlDbType.Char),
                        new QueryParams("@id", toVisorActua.Id, System.Data.SqlDbType.Char),
                        new QueryParams("@nombre", toVisorActua.Nombre, System.Data.SqlDbType.Char),
                        new QueryParams("@version", tcVersionFtp, System.Data.SqlDbType.Char),
                        new QueryParams("@fechault", Convert.ToString(tdFechaActualizacion), System.Data.SqlDbType.DateTime),
                        new QueryParams("@modified", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), System.Data.SqlDbType.DateTime)
                    };

            int lnRows = 0;
            string vcSql = @"
                           update " + DB.SQLDatabaseReal(tcComunes, "VISORES") + @" SET 
                           nombre = @nombre,
                           version  = @version,
                           fechault = @fechault,
                           modified = @modified
                           where lower(id) = @idupd";

            // If the update fails, the message gets DB.Error_Message appended and false is
            // returned without trying the insert.
            if (!this.SQLExecParams(vcSql, out lnRows, toParams))
            {
                tcMsgError = "Se ha producido un error al actualizar la información del visor " + DB.Error_Message;
                return false;
            }
                      
            // Zero updated rows means no row has this id yet, so the viewer is inserted instead.
            if (lnRows == 0)
            {

                vcSql = @"
                        insert into " + DB.SQLDatabaseReal(tcComunes, "VISORES") + @" (id, nombre, fechault, version) 
                        values (
                                @id,
                                @nombre, 
                                @fechault,
                                 @version)";
                if (!this.SQLExecParams(vcSql, out lnRows, toParams))
                {
                    tcMsgError = "Se ha producido un error al actualizar la información del visor " + DB.Error_Message;
                    return false;
                }
            }

            // True covers both an updated row and an inserted row.
            return true;
        }
        /// <summary>
        /// Registra el error del visor en la tabla error
        /// </summary>
        /// <param name="loEx">EXception con el error.</param>
        public void RegistrarErrorVisor(Exception loEx)
        {
            // Hands the exception to DB.Registrar_Error for logging.
            DB.Registrar_Error(loEx); 
        }
    }
}
