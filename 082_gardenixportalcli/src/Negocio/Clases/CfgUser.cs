using System.Data;
using System.Text;
using System.Collections.Generic;
using brinoria.db;
using brinoria.formul;
using System;
using brinoria.functions;
using gardenix.portalcli.Negocio.Clases;
using System.Linq;
using brinoria.ewbase;
using brinoria.@global;

namespace gardenix.portalcli.Negocio.Clases
{
    /// <summary>
    /// Clase para gestionar los accesos de los usuarios de Sage 50 con PortalCli.
    /// Esta clase será usada para la tabla PORTALCLI!CFG_USER.
    /// </summary>
    public class CfgUser
    {
        private string _cUsuarioPortal = string.Empty;
        private string _cToken = string.Empty;
        private string _cRefreshToken = string.Empty;
        private string _cUsuario = string.Empty;

        public string _Usuario { get { return _cUsuario; } }
        public string _UsuarioPortal { get { return _cUsuarioPortal; } set { _cUsuarioPortal = value; } }
        public string _Token { get { return _cToken; } set { _cToken = value; } }
        public string _RefreshToken { get { return _cRefreshToken; } set { _cRefreshToken = value; } }

        public CfgUser()
        {
            _Load(PORTALCLI._Usuario);
        }

        /// <summary>
        /// Constructor que carga los datos del usuario solicitado.
        /// </summary>
        /// <param name="tcUsuario">Código del usuario del que quiere sacar los datos de la tabla PORTALCLI!CFG_USER</param>
        public CfgUser(string tcUsuario)
        {
            _Load(tcUsuario);
        }

        /// <summary>
        /// Función pública para cargar los datos desde el servidor.
        /// </summary>
        /// <param name="tcUsuario">Código del usuario del que quiere sacar los datos de la tabla PORTALCLI!CFG_USER</param>
        public bool _Load(string tcUsuario)
        {
            // Fields are cleared first so a failed query never leaves data from a previous user.
            DescargarDatos();
            string lcSql = @"
                           Select usuario, usr_portal, token_user, r_token 
                           From " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "CFG_USER") + @"
                           where usuario = " + DB.SQLString(tcUsuario) + @"
                            ";
            DataTable loDatos = new DataTable();
            bool lbExec = DB.SQLExec(lcSql, ref loDatos);
            if (lbExec)
            {
                if (loDatos != null && loDatos.Rows.Count > 0)
                {
                    _cUsuario = Convert.ToString(loDatos.Rows[0]["usuario"]).Trim();
                    _cUsuarioPortal = Convert.ToString(loDatos.Rows[0]["usr_portal"]).Trim();
                    _cToken = Convert.ToString(loDatos.Rows[0]["token_user"]).Trim();
                    _cRefreshToken = Convert.ToString(loDatos.Rows[0]["r_token"]).Trim();
                }
                else
                {
                    // With no stored row, only the user code is kept, so a later _Save inserts a
                    // new row for that user.
                    _cUsuario = tcUsuario;
                }
            }

            FUNCTIONS._DisposeDatatable(ref loDatos);
            return lbExec;
        }

        /// <summary>
        /// Función pública que guarda los datos en el servidor.
        /// Siempre llamar a _Load antes de usar este método para tener los datos
        /// se guardados anteriormente en la tabla.
        /// </summary>
        public bool _Save()
        {
            // Insert-or-update on the user code; only the update branch stamps the "modified"
            // column.
            bool lbExec = DB.SQLExec((@"
                    IF NOT EXISTS(Select * from " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "CFG_USER") + @" 
                                  Where usuario = " + DB.SQLString(_Usuario) + @")
                        INSERT INTO " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "CFG_USER") + @" 
                                    (usuario, usr_portal, token_user, r_token)
                        VALUES(" + DB.SQLString(_Usuario) + "," + DB.SQLString(_UsuarioPortal) + "," + DB.SQLString(_Token) + "," + DB.SQLString(_RefreshToken) + @")
                    ELSE
                        UPDATE " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "CFG_USER") + @" 
                        SET usr_portal = " + DB.SQLString(_UsuarioPortal) + ", token_user = " + DB.SQLString(_Token) + @", 
                            r_token = " + DB.SQLString(_RefreshToken) + ", modified = " + DB.SQLString(DateTime.Now) + @"
                        WHERE usuario = " + DB.SQLString(_Usuario) + @"
                    ").ToString());
            return lbExec;
        }

        /// <summary>
        /// Borra (si o si) todos los registros de la tabla PORTALCLI!CFG_USER.
        /// </summary>
        /// <returns>Del tipo  <see cref="bool"/></returns>
        public bool _Delete()
        {
            // No WHERE clause: this deletes every user's portal login and tokens.
            bool lbExec = DB.SQLExec(("DELETE FROM " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "CFG_USER")).ToString());
            return lbExec;
        }

        /// <summary>
        /// Borra (si o si) todos los datos relacionados con el usuario de Sage 50.
        /// </summary>
        /// <returns>Del tipo  <see cref="bool"/></returns>
        public bool _Delete(string tcUsuario)
        {
            bool lbExec = DB.SQLExec((@"                    
                        DELETE FROM " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "CFG_USER") + @" 
                        WHERE usuario = " + DB.SQLString(tcUsuario) + @"
                    ").ToString());
            return lbExec;
        }


        /// <summary>
        /// Query para obtener la relación entre los usuarios que sean el mismo para empconnect relacion y para cfg_user
        /// </summary>
        /// <param name="tcCodigoUsuario">Usuario de GrupoEmpresa</param>
        /// <param name="tcUsuarioId">IdUsuario de BD</param>
        public List<DB.ResultadoSQLExec> _GetRelacionByUsuario(string tcCodigoUsuario, string tcUsuarioId)
        {
            string lcGrupoEmpresaUsuario;
            string lcJoin = $"";
            List<string> loGruposEmpresa = new List<string>();
            StringBuilder loSql = new StringBuilder();

            // With a database user id, the query is joined to COMUNES!USUARIOS and run against
            // every group of the main company.
            if (!string.IsNullOrEmpty(tcUsuarioId.Trim()))
            {
                lcJoin = $"INNER JOIN COMUNES!USUARIOS u ON u.CODIGO = uc.USUARIO AND u.IDUSUARIO = {DB.SQLString(tcUsuarioId)} ";
                loGruposEmpresa = GrupoempTools.ObtenerTodosLosGrupos(new GrupoEmpresa(GrupoEmpresa._CodigoGrupoActual())._CodPripal.Trim()).AsEnumerable().Select(loGrupo => Convert.ToString(loGrupo["CODIGO"])).ToList();
            }
            else
            {
                // Otherwise the group code is taken from characters 5 to 8 of the common database
                // name; a name shorter than 8 characters throws here.
                lcGrupoEmpresaUsuario = DB.DbComunes.Trim().Substring(4, 4);
                loGruposEmpresa.Add(lcGrupoEmpresaUsuario);
            }

            loSql.Append($"SELECT uc.USUARIO, uc.GUID_ID FROM PORTALCLI!CFG_USER uc {lcJoin} " +
                         $" WHERE uc.USUARIO = {DB.SQLString(tcCodigoUsuario)} ");

            // The same query runs once per group code in the list, and each run adds its own
            // result.
            return DB.SQLExec(loSql.ToString(), loGruposEmpresa, false);
        }

        /// <summary>
        /// Revisa si el usuario de Portal solicitado está en uso por alguien más que no sea el usuario de Sage 50
        /// dsefinido en _cUsuario
        /// </summary>
        /// <param name="tcUsuarioPortal">Usuario de portal que se quiere revisar</param>
        public bool _UsuarioPortalUsado(string tcUsuarioPortal)
        {
            // Builds the condition "USUARIO != <current> AND USR_PORTAL = <portal user>"; a
            // non-blank result means another Sage 50 user already has that portal login.
            return !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor(
                                               "CFG_USER", "USUARIO != " + DB.SQLString(_cUsuario) + "AND USR_PORTAL", tcUsuarioPortal.Trim(), "USUARIO", PORTALCLI._NombreAddOn)));
        }

        #region Metodos Privados
        /// <summary>
        /// Descarga los datos de la instancia
        /// </summary>
        private void DescargarDatos()
        {
            _cUsuario = string.Empty;
            _cUsuarioPortal = string.Empty;
            _cToken = string.Empty;
            _cRefreshToken = string.Empty;
        }
        #endregion
    }
}
