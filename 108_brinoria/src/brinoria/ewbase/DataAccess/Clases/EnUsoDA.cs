using System;
using System.Data;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.objetos;
using brinoria.db;
using brinoria.global;
using brinoria.functions;
using brinoria.clientes;
using System.Diagnostics.CodeAnalysis;
using brinoria.ewbase.DataAccess;

namespace brinoria.ewbase.DataAccess.Clases
{
    /// <summary>
    /// Record locks stored in the COMUNES EN_USO table, keyed by tipo + clave.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class EnUsoDA : BaseDA, IEnUsoDA
    {


        /// <summary>
        /// Bloquea el registro en la tabla EN_USO, actualizando el ts si ya existe el bloqueo o insertándolo en caso contrario
        /// </summary>
        /// <param name="tcTipo">Indica el tipo de entidad a la que se quiere bloquear/desbloquear (tipo, nombre de tabla pero sin el prefijo del año)</param>
        /// <param name="tcClave">Indica la clave por la que se quiere bloquear/desbloquear</param>
        /// <param name="tcUsuario">Indica el usuario que quiere bloquear/desbloquear</param>
        /// <param name="tcTerminal">Indica el terminal que quiere bloquear/desbloquear</param>
        /// <param name="tcTs">Indica el ts del registro</param>
        /// <param name="tcKeyCopy">Indica la key que quiere bloquear/desbloquear</param>
        /// <returns></returns>
        public bool _CambiarBloqueo_Bloquear(string tcTipo, string tcClave, string tcUsuario, string tcTerminal, string tcTs, string tcKeyCopy)
        {
            DataTable vdtResultado = new DataTable();
            string vcSQLString = "";
            bool llResultado = false;

            // Read and write are separate statements with no transaction. Two callers can both
            // find no row and both try to insert.
            vcSQLString = "Select * From " + DB.SQLDatabase("COMUNES", "EN_USO") + " Where tipo=" + DB.SQLString(tcTipo) + " and clave= " + DB.SQLString(tcClave);
            if (DB.SQLExec(vcSQLString, ref vdtResultado))
            {
                if (vdtResultado.Rows.Count > 0)
                {
                    // An existing lock gets tcKeyCopy as its new TS. When tcTs is given, the
                    // update applies only if the stored ts still matches; otherwise it matches 0
                    // rows, and the lock is not taken.
                    vcSQLString = "UPDATE " + DB.SQLDatabase("COMUNES", "EN_USO") + " SET TS= " + DB.SQLString(tcKeyCopy) + " Where tipo=" + DB.SQLString(tcTipo) + " and clave= " + DB.SQLString(tcClave);
                    if (!string.IsNullOrWhiteSpace(tcTs))
                        vcSQLString += " AND ts = " + DB.SQLString(tcTs);
                }
                else
                {
                    // The timestamp has no year and no zero padding, for example "5/3
                    // 14:07:09.1234567". It is appended to the terminal name.
                    string vcFecha = DateTime.Now.Day.ToString() + "/" + DateTime.Now.Month.ToString() + " " + DateTime.Now.TimeOfDay.ToString();
                    vcSQLString = "Insert Into " + DB.SQLDatabase("COMUNES", "EN_USO") + " (TIPO,CLAVE,TS,USUARIO,TERMINAL)" +
                                  "  VALUES(" + DB.SQLString(tcTipo) + ", " + DB.SQLString(tcClave) + ", " + DB.SQLString(tcKeyCopy) + ", " +
                                  DB.SQLString(tcUsuario) + ", " + DB.SQLString(tcTerminal + " " + vcFecha) + ")";
                }
                int lnFilas;
                llResultado = DB.SQLExec(vcSQLString, out lnFilas);
                // The lock counts as held only if the update wrote the row.
                if (vdtResultado.Rows.Count > 0 && lnFilas == 0)
                    llResultado = false;
            }

            // The method returns false if the initial SELECT fails.
            FUNCTIONS._DisposeDatatable(vdtResultado);

            return llResultado;
        }


        /// <summary>
        /// Desbloquea el registro eliminándolo de la tabla EN_USO
        /// </summary>
        /// <param name="tcTipo">Indica el tipo de entidad a la que se quiere bloquear/desbloquear (tipo, nombre de tabla pero sin el prefijo del año)</param>
        /// <param name="tcClave">Indica la clave por la que se quiere bloquear/desbloquear</param>
        /// <param name="tcTs">Indica el ts del registro</param>
        /// <returns></returns>
        public bool _CambiarBloqueo_DesBloquear(string tcTipo, string tcClave, string tcTs)
        {
            // Desbloqueo del registro eliminando todos los bloqueos que existan para la tabla y clave
            string vcSQLString = "Delete From " + DB.SQLDatabase("COMUNES", "EN_USO") + " Where tipo=" + DB.SQLString(tcTipo) + " and clave= " + DB.SQLString(tcClave);
            // An empty tcTs deletes every lock for this tipo and clave.
            if (!string.IsNullOrWhiteSpace(tcTs))
                vcSQLString += " AND ts = " + DB.SQLString(tcTs);
            return DB.SQLExec(vcSQLString);
        }

        /// <summary>
        /// Devuelve el DataTable del registro de la tabla EN_USO identificado por el tipo y la clave
        /// </summary>
        /// <param name="tcTipo">Tipo del registro que se quiere recuperar</param>
        /// <param name="tcClave">Clave del registro que se quiere recuperar</param>
        /// <returns></returns>
        public DataTable _GetDataTableEnUso(string tcTipo, string tcClave)
        {
            DataTable vdtEn_uso = new DataTable();
            // LEFT JOIN keeps the lock row even when the user code has no match in USUARIOS;
            // nombre is then null.
            DB.SQLExec("Select e_u.ts, e_u.usuario, e_u.terminal, u.nombre " +
                       " From " + DB.SQLDatabase("COMUNES", "EN_USO") + " e_u " +
                       " LEFT JOIN " + DB.SQLDatabase("COMUNES", "USUARIOS") + " u ON u.codigo = e_u.usuario " +
                       " Where e_u.tipo=" + DB.SQLString(tcTipo) + " and e_u.clave= " + DB.SQLString(tcClave), ref vdtEn_uso);
            return vdtEn_uso;
        }
    }
}
