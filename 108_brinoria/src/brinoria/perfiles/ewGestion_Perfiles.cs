// Written from its callers (frmGestionPerfil, frmPerfil, frmPerfilCargar, frmPerfilUsuarios,
// the property sheets EWPropiedades_Perfil_* and frmInd): the queries of the profile designer on
// the profiles (COMUNES.PERFILES), their users (COMUNES.PERF_USERS) and the catalogue of nodes and
// objects that can be placed on a profile (COMUNES.NODOS, COMUNES.OBJETOS and COMUNES.PERF_OBLIG,
// keyed as the installer copies them: nodos id+modulo, objetos id+modulo, perf_oblig
// tipodoc+idobjeto+modulo).
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.global;

namespace brinoria.perfiles
{
    public class ewGestion_Perfiles
    {
        /// <summary>Profile codes from here on are the user's own ones (below are the program's).</summary>
        private const int PRIMER_PERFIL_USUARIO = 1000;

        private static string Usuario_Actual()
        {
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim();
        }

        /// <summary>
        /// At start-up (frmInd, "Seguridades"): looks up the default profile of the current user and
        /// keeps its code and document type in PROFILES.
        /// </summary>
        public static void _Buscar_Perfil_Usuario()
        {
            DataTable ldtPerfil = new DataTable();
            DB.SQLExecParams("SELECT perfil, tipodoc FROM " + DB.SQLDatabase("comunes", "perf_users") + " WHERE usuario = @usuario AND predet = 1 ORDER BY tipodoc",
                ref ldtPerfil, new List<DB.QueryParams> { new DB.QueryParams("@usuario", Usuario_Actual(), SqlDbType.VarChar) });
            if (ldtPerfil != null && ldtPerfil.Rows.Count > 0)
            {
                PROFILES._Codigo_Perfil = Convert.ToInt32(ldtPerfil.Rows[0]["perfil"]);
                PROFILES._Tipodoc_Perfil = Convert.ToInt32(ldtPerfil.Rows[0]["tipodoc"]);
            }
        }

        /// <summary>True when the user has a default profile of this document type other than tnCodigo.</summary>
        public static bool _Usuario_Tiene_Perfil_Predeterminado(string tcUsuario, int tnCodigo, int tnTipodoc)
        {
            DataTable ldtPerfil = new DataTable();
            DB.SQLExecParams("SELECT perfil FROM " + DB.SQLDatabase("comunes", "perf_users") + " WHERE usuario = @usuario AND tipodoc = @tipodoc AND perfil <> @perfil AND predet = 1",
                ref ldtPerfil, new List<DB.QueryParams>
                {
                    new DB.QueryParams("@usuario", (tcUsuario ?? string.Empty).Trim(), SqlDbType.VarChar),
                    new DB.QueryParams("@tipodoc", tnTipodoc.ToString(), SqlDbType.Int),
                    new DB.QueryParams("@perfil", tnCodigo.ToString(), SqlDbType.Int)
                });
            return ldtPerfil != null && ldtPerfil.Rows.Count > 0;
        }

        /// <summary>
        /// A profile name must not be blank nor the name of another profile (tnCodigo is the
        /// profile being named) of the same document type. Tells the user why when it is not valid.
        /// </summary>
        public bool _Nombre_perfil_Valido(int tnTipodoc, int tnCodigo, string tcNombre)
        {
            if (string.IsNullOrWhiteSpace(tcNombre))
            {
                FUNCTIONS._MessageBox("Es necesario que especifique la definición del Perfil.", "Gestión de Perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            DataTable ldtPerfil = new DataTable();
            DB.SQLExecParams("SELECT codigo FROM " + DB.SQLDatabase("comunes", "perfiles") + " WHERE tipodoc = @tipodoc AND codigo <> @codigo AND nombre = @nombre",
                ref ldtPerfil, new List<DB.QueryParams>
                {
                    new DB.QueryParams("@tipodoc", tnTipodoc.ToString(), SqlDbType.Int),
                    new DB.QueryParams("@codigo", tnCodigo.ToString(), SqlDbType.Int),
                    new DB.QueryParams("@nombre", tcNombre.Trim(), SqlDbType.VarChar)
                });
            if (ldtPerfil != null && ldtPerfil.Rows.Count > 0)
            {
                FUNCTIONS._MessageBox("Ya existe un perfil con el nombre '" + tcNombre.Trim() + "'.", "Gestión de Perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// "Tactil" or "Normal": the TipoFormulario kept in the header (CABECERA) of the stored
        /// layout of the profile, found by its code, or by its name when tnCodigo is 0.
        /// </summary>
        public string _TipoFormulario_Perfil(string tcNombre, int tnTipodoc, int tnCodigo)
        {
            DataTable ldtPerfil = new DataTable();
            DB.SQLExecParams("SELECT pantalla FROM " + DB.SQLDatabase("comunes", "perfiles") + " WHERE tipodoc = @tipodoc AND " + (tnCodigo > 0 ? "codigo = @codigo" : "nombre = @nombre"),
                ref ldtPerfil, new List<DB.QueryParams>
                {
                    new DB.QueryParams("@tipodoc", tnTipodoc.ToString(), SqlDbType.Int),
                    new DB.QueryParams("@codigo", tnCodigo.ToString(), SqlDbType.Int),
                    new DB.QueryParams("@nombre", (tcNombre ?? string.Empty).Trim(), SqlDbType.VarChar)
                });
            if (ldtPerfil == null || ldtPerfil.Rows.Count == 0)
                return "Normal";

            Match loTipo = Regex.Match(Convert.ToString(ldtPerfil.Rows[0]["pantalla"]), "<TipoFormulario>\\s*([^<]*?)\\s*</TipoFormulario>");
            return loTipo.Success && loTipo.Groups[1].Value == "Tactil" ? "Tactil" : "Normal";
        }

        /// <summary>Next free code of a user profile of the document type; 0 when it could not be read.</summary>
        public int _Buscar_Numero_Siguiente_Perfil(int tnTipodoc)
        {
            DataTable ldtCodigo = new DataTable();
            if (!DB.SQLExecParams("SELECT MAX(codigo) AS codigo FROM " + DB.SQLDatabase("comunes", "perfiles") + " WHERE tipodoc = @tipodoc AND codigo >= " + PRIMER_PERFIL_USUARIO,
                ref ldtCodigo, new List<DB.QueryParams> { new DB.QueryParams("@tipodoc", tnTipodoc.ToString(), SqlDbType.Int) }) || ldtCodigo == null)
                return 0;
            if (ldtCodigo.Rows.Count == 0 || ldtCodigo.Rows[0]["codigo"] == DBNull.Value)
                return PRIMER_PERFIL_USUARIO;
            return Convert.ToInt32(ldtCodigo.Rows[0]["codigo"]) + 1;
        }

        /// <summary>Name of the profile, empty when there is none.</summary>
        public string _NombrePerfil(int tnCodigo, int tnTipodoc)
        {
            DataTable ldtPerfil = new DataTable();
            DB.SQLExecParams("SELECT nombre FROM " + DB.SQLDatabase("comunes", "perfiles") + " WHERE tipodoc = @tipodoc AND codigo = @codigo",
                ref ldtPerfil, new List<DB.QueryParams>
                {
                    new DB.QueryParams("@tipodoc", tnTipodoc.ToString(), SqlDbType.Int),
                    new DB.QueryParams("@codigo", tnCodigo.ToString(), SqlDbType.Int)
                });
            return ldtPerfil != null && ldtPerfil.Rows.Count > 0 ? Convert.ToString(ldtPerfil.Rows[0]["nombre"]).Trim() : string.Empty;
        }

        /// <summary>
        /// True when the document type has no profile of the user's own (s50 = 0), so the screen
        /// runs on the program's base profiles (s50 = 1).
        /// </summary>
        public bool _PerfilS50(string tcModulo, int tnTipodoc)
        {
            DataTable ldtPerfil = new DataTable();
            DB.SQLExecParams("SELECT codigo FROM " + DB.SQLDatabase("comunes", "perfiles") + " WHERE tipodoc = @tipodoc AND s50 = 0",
                ref ldtPerfil, new List<DB.QueryParams> { new DB.QueryParams("@tipodoc", tnTipodoc.ToString(), SqlDbType.Int) });
            return ldtPerfil == null || ldtPerfil.Rows.Count == 0;
        }

        /// <summary>Index in the document combo (ewComboboxDocumentosPerfil) of the screen tcPantalla.</summary>
        public int _Devolver_Indice_Documento(string tcPantalla)
        {
            return ewComboboxDocumentosPerfil._Indice_Pantalla(tcPantalla);
        }

        /// <summary>
        /// True for the grid layout (it takes columns and row height), named "Cuadrícula" on the
        /// property sheets and "Grid" on the controls (ewtxtcodlabel._Tipos_Visuales) a profile
        /// loads; "Híbrido" is a standard box.
        /// </summary>
        public bool _Estilo_Cuadricula(string tcTipoVisual)
        {
            return tcTipoVisual == _Tipos_Visuales.Cuadrícula.ToString() || tcTipoVisual == brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid.ToString();
        }

        /// <summary>Nodes of the designer's tree of objects (all modules when tcModulo is empty).</summary>
        public bool _GetNodos(ref DataTable tdtNodos, string tcModulo)
        {
            if (tdtNodos == null) tdtNodos = new DataTable();
            return DB.SQLExecParams("SELECT * FROM " + DB.SQLDatabase("comunes", "nodos") +
                                    (string.IsNullOrWhiteSpace(tcModulo) ? "" : " WHERE modulo = @modulo") + " ORDER BY id",
                ref tdtNodos, new List<DB.QueryParams> { new DB.QueryParams("@modulo", (tcModulo ?? string.Empty).Trim(), SqlDbType.VarChar) });
        }

        /// <summary>
        /// Objects that can be placed on a profile; obligar tells those the document type requires
        /// (PERF_OBLIG).
        /// </summary>
        public bool _GetObjetos(ref DataTable tdtObjetos, int tnTipodoc, string tcModulo)
        {
            if (tdtObjetos == null) tdtObjetos = new DataTable();
            return DB.SQLExecParams("SELECT o.*, CASE WHEN p.idobjeto IS NULL THEN 0 ELSE 1 END AS obligar FROM " + DB.SQLDatabase("comunes", "objetos") + " o" +
                                    " LEFT JOIN " + DB.SQLDatabase("comunes", "perf_oblig") + " p ON p.idobjeto = o.id AND p.modulo = o.modulo AND p.tipodoc = @tipodoc" +
                                    (string.IsNullOrWhiteSpace(tcModulo) ? "" : " WHERE o.modulo = @modulo") + " ORDER BY o.id",
                ref tdtObjetos, new List<DB.QueryParams>
                {
                    new DB.QueryParams("@tipodoc", tnTipodoc.ToString(), SqlDbType.Int),
                    new DB.QueryParams("@modulo", (tcModulo ?? string.Empty).Trim(), SqlDbType.VarChar)
                });
        }

        /// <summary>
        /// Creates a profile of the user's own named tcNombre as a copy of the profile tnPerfilBase
        /// of the document type, and makes it the current user's default one.
        /// </summary>
        public bool _PerfilAutomatico(int tnTipodoc, int tnPerfilBase, string tcNombre)
        {
            int lnCodigo = _Buscar_Numero_Siguiente_Perfil(tnTipodoc);
            if (lnCodigo <= 0)
                return false;

            List<DB.QueryParams> loParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@tipodoc", tnTipodoc.ToString(), SqlDbType.Int),
                new DB.QueryParams("@codigo", lnCodigo.ToString(), SqlDbType.Int),
                new DB.QueryParams("@base", tnPerfilBase.ToString(), SqlDbType.Int),
                new DB.QueryParams("@nombre", tcNombre, SqlDbType.VarChar),
                new DB.QueryParams("@usuario", Usuario_Actual(), SqlDbType.VarChar)
            };
            if (!DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("comunes", "perfiles") + " (tipodoc, codigo, nombre, pantalla, resolucion, estilo)" +
                                  " SELECT tipodoc, @codigo, @nombre, pantalla, resolucion, estilo FROM " + DB.SQLDatabase("comunes", "perfiles") +
                                  " WHERE tipodoc = @tipodoc AND codigo = @base", loParams))
                return false;

            DB.SQLExecParams("UPDATE " + DB.SQLDatabase("comunes", "perf_users") + " SET predet = 0 WHERE usuario = @usuario AND tipodoc = @tipodoc", loParams);
            return DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("comunes", "perf_users") + " (perfil, usuario, tipodoc, predet) VALUES (@codigo, @usuario, @tipodoc, 1)", loParams);
        }

        /// <summary>
        /// Lets the user activate a till when none is active and returns the active one. tnAviso
        /// is set above 0 when the till dialog was shown and still no till is active, so the user
        /// has already been told.
        /// </summary>
        public string _ActivarSeleccionarCaja(ref int tnAviso)
        {
            new brinoria.tpv.ActivarCaja()._Show();
            string lcCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
            if (string.IsNullOrWhiteSpace(lcCaja))
                tnAviso++;
            return lcCaja;
        }
    }
}
