// Written from its callers (frmGestionPerfil, frmPerfilUsuarios): the users of a profile
// (COMUNES.PERF_USERS: perfil, usuario, tipodoc, predet). Built with "Guardar_Perfil" it writes to
// the database what changed between the stored users and the edited ones; built by a screen it
// brings the first table in line with the second one (the edited list) and tells whether they
// differed (_Modificados).
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.global;

namespace brinoria.perfiles
{
    public class UsuariosPerfil
    {
        /// <summary>True when the edited users differ from the ones held before.</summary>
        public bool _Modificados { get; private set; }

        public UsuariosPerfil()
        {
        }

        public UsuariosPerfil(string tcTipo, DataTable tdtUsuarios, DataTable tdtUsuariosEditados)
            : this(tcTipo, tdtUsuarios, tdtUsuariosEditados, PROFILES._Tipodoc, PROFILES._Codigo)
        {
        }

        public UsuariosPerfil(string tcTipo, DataTable tdtUsuarios, DataTable tdtUsuariosEditados, int tnTipodoc, int tnCodigo)
        {
            if (tdtUsuarios == null || tdtUsuariosEditados == null)
                return;
            if (tcTipo == "Guardar_Perfil")
                Guardar(tdtUsuarios, tdtUsuariosEditados, tnTipodoc, tnCodigo);
            else
                Copiar(tdtUsuarios, tdtUsuariosEditados);
        }

        /// <summary>
        /// A new profile that nobody uses yet gets the current user, not as the default one.
        /// </summary>
        public bool NuevoPerfil(int tnTipodoc, int tnCodigo)
        {
            return DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("comunes", "perf_users") + " (perfil, usuario, tipodoc, predet) VALUES (@perfil, @usuario, @tipodoc, 0)",
                Parametros(tnCodigo, Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim(), tnTipodoc));
        }

        private static List<DB.QueryParams> Parametros(int tnCodigo, string tcUsuario, int tnTipodoc)
        {
            return new List<DB.QueryParams>
            {
                new DB.QueryParams("@perfil", tnCodigo.ToString(), SqlDbType.Int),
                new DB.QueryParams("@usuario", tcUsuario, SqlDbType.VarChar),
                new DB.QueryParams("@tipodoc", tnTipodoc.ToString(), SqlDbType.Int)
            };
        }

        private static string Usuario(DataRow toRow)
        {
            return Convert.ToString(toRow["usuario"]).Trim();
        }

        private static bool Predet(DataRow toRow)
        {
            return toRow.Table.Columns.Contains("predet") && toRow["predet"] != DBNull.Value && Convert.ToBoolean(toRow["predet"]);
        }

        private static Dictionary<string, bool> Usuarios(DataTable tdtUsuarios)
        {
            Dictionary<string, bool> loUsuarios = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow loRow in tdtUsuarios.Rows)
            {
                if (loRow.RowState == DataRowState.Deleted || string.IsNullOrWhiteSpace(Usuario(loRow)))
                    continue;
                loUsuarios[Usuario(loRow)] = Predet(loRow);
            }
            return loUsuarios;
        }

        private void Guardar(DataTable tdtGuardados, DataTable tdtEditados, int tnTipodoc, int tnCodigo)
        {
            Dictionary<string, bool> loGuardados = Usuarios(tdtGuardados);
            Dictionary<string, bool> loEditados = Usuarios(tdtEditados);
            string lcTabla = DB.SQLDatabase("comunes", "perf_users");

            foreach (string lcUsuario in loGuardados.Keys)
            {
                if (!loEditados.ContainsKey(lcUsuario))
                {
                    DB.SQLExecParams("DELETE FROM " + lcTabla + " WHERE perfil = @perfil AND usuario = @usuario AND tipodoc = @tipodoc", Parametros(tnCodigo, lcUsuario, tnTipodoc));
                    _Modificados = true;
                }
            }

            foreach (KeyValuePair<string, bool> loEditado in loEditados)
            {
                bool llGuardado;
                bool llExiste = loGuardados.TryGetValue(loEditado.Key, out llGuardado);
                if (llExiste && llGuardado == loEditado.Value)
                    continue;

                List<DB.QueryParams> loParams = Parametros(tnCodigo, loEditado.Key, tnTipodoc);
                loParams.Add(new DB.QueryParams("@predet", loEditado.Value ? "1" : "0", SqlDbType.Bit));
                // A user has one default profile for a document type: taking this one drops the other.
                if (loEditado.Value)
                    DB.SQLExecParams("UPDATE " + lcTabla + " SET predet = 0 WHERE usuario = @usuario AND tipodoc = @tipodoc AND perfil <> @perfil", loParams);
                DB.SQLExecParams(llExiste ?
                    "UPDATE " + lcTabla + " SET predet = @predet WHERE perfil = @perfil AND usuario = @usuario AND tipodoc = @tipodoc" :
                    "INSERT INTO " + lcTabla + " (perfil, usuario, tipodoc, predet) VALUES (@perfil, @usuario, @tipodoc, @predet)", loParams);
                _Modificados = true;
            }
        }

        private void Copiar(DataTable tdtUsuarios, DataTable tdtEditados)
        {
            Dictionary<string, bool> loAntes = Usuarios(tdtUsuarios);
            Dictionary<string, bool> loDespues = Usuarios(tdtEditados);
            _Modificados = loAntes.Count != loDespues.Count;
            foreach (KeyValuePair<string, bool> loUsuario in loDespues)
            {
                bool llPredet;
                if (!loAntes.TryGetValue(loUsuario.Key, out llPredet) || llPredet != loUsuario.Value)
                    _Modificados = true;
            }
            if (!_Modificados)
                return;

            tdtUsuarios.Rows.Clear();
            if (tdtUsuarios.Columns.Count == 0)
                foreach (DataColumn loColumna in tdtEditados.Columns)
                    tdtUsuarios.Columns.Add(loColumna.ColumnName, loColumna.DataType);
            foreach (DataRow loEditado in tdtEditados.Rows)
            {
                if (loEditado.RowState == DataRowState.Deleted)
                    continue;
                DataRow loRow = tdtUsuarios.NewRow();
                foreach (DataColumn loColumna in tdtEditados.Columns)
                {
                    if (tdtUsuarios.Columns.Contains(loColumna.ColumnName))
                        loRow[loColumna.ColumnName] = loEditado[loColumna];
                }
                tdtUsuarios.Rows.Add(loRow);
            }
        }
    }
}
