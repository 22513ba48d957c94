/*
 * Removes client-portal credentials and company links when a user is deleted. The Before phase
 * looks for CFG_USER matches, asks for confirmation, and stores the matching results for CFG_USER
 * and EMPCONNECT under those keys. The After phase runs a DELETE for each stored key, clears the
 * store, and reports any failed statements as one comma-joined error.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace gardenix.portalcli.Negocio.Mantes
{
    public class ExtensionUsuario : _ExtensionMante
    {
        public Usuario _Usuario { get { return _Mante as Usuario; } }
        /// <summary>
        /// Maps a table name to the query results that found rows for the user. It is cleared after
        /// each After phase, which `Dictionary.Add` requires before the same keys can be added
        /// again.
        /// </summary>
        private Dictionary<string, List<DB.ResultadoSQLExec>> _oRelacionesDelete = new Dictionary<string, List<DB.ResultadoSQLExec>>();

        public ExtensionUsuario(IMante toMante)
        {
            _Mante = toMante;
        }

        public override bool _Delete()
        {
            if (_eBeforeAfter == TipoExecute.Before)
            {
                List<DB.ResultadoSQLExec> loRelaciones = PORTALCLI._CfgPortalCli._CfgUser._GetRelacionByUsuario(_Usuario._Codigo, _Usuario._IdUsuario);
                // Counts only queries that succeeded and returned rows. A user with no such match
                // is deleted without asking.
                if (loRelaciones.Where(f => f.Resultado && f.Resultados.Rows.Count > 0).Count() > 0)
                {
                    string lcMensaje = "El usuario tiene asociadas credenciales del Portal del cliente con Sage Despachos, si elimina el usuario se eliminará esta configuración.";
                    lcMensaje += Environment.NewLine + Environment.NewLine + "¿Estás seguro que deseas eliminar el usuario?";

                    if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje, "Portal del cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        _oRelacionesDelete.Add("CFG_USER", loRelaciones.Where(f => f.Resultado && f.Resultados.Rows.Count > 0).ToList());

                        // EMPCONNECT matches are collected only after confirmation, and even when
                        // there are none an empty list is stored.
                        loRelaciones = PORTALCLI._CfgPortalCli._EmpConnect._GetRelacionByUsuario(_Usuario._Codigo, _Usuario._IdUsuario);
                        _oRelacionesDelete.Add("EMPCONNECT", loRelaciones.Where(f => f.Resultado && f.Resultados.Rows.Count > 0).ToList());
                        return true;
                    }

                    return false;
                }
            }
            else if (_eBeforeAfter == TipoExecute.After && _oRelacionesDelete.Count > 0)
            {
                // The store is cleared even when some deletes fail, so a retry does not repeat
                // them.
                List<DB.ResultadoSQLExec> loResultado = _RemoveRelaciones(_oRelacionesDelete, _Usuario._Codigo);
                _oRelacionesDelete.Clear();
                if (loResultado.Where(f => !f.Resultado).Count() > 0)
                {
                    _Error_Message = string.Join(",", loResultado.Where(f => !f.Resultado).ToList().Select(f => f.Error));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds one DELETE per table key in the add-on's `!`-qualified form, and runs it once for
        /// each distinct four-character slice of `Grupo` taken from index 4. Example: a `Grupo` of
        /// "ABCD1234" gives "1234". A `Grupo` shorter than eight characters makes `Substring`
        /// throw.
        /// </summary>
        private List<DB.ResultadoSQLExec> _RemoveRelaciones(Dictionary<string, List<DB.ResultadoSQLExec>> toRelacionesDelete, string tcUsuario)
        {
            string lcDelete;
            List<DB.ResultadoSQLExec> loResultado = new List<DB.ResultadoSQLExec>();

            foreach (var loKey in toRelacionesDelete)
            {
                lcDelete = "DELETE " + PORTALCLI._NombreAddOn + "!" + loKey.Key + " WHERE USUARIO = " + DB.SQLString(tcUsuario) + ";";
                loResultado.AddRange(DB.SQLExec(lcDelete, loKey.Value.GroupBy(f => f.Grupo.Substring(4, 4)).Select(g => g.Key).ToList()));
            }

            return loResultado;
        }
    }
}
