// Written from its callers (the user centre's access trees, CentroUsuarios, Usuario, NuevoUsuarioBU,
// the automatic diagnostics and the Expenses/Network menus): a company group read from its common
// database (COMUxxxx), with its fiscal years, its companies and its users.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;

namespace brinoria.usuario.Clases
{
    /// <summary>
    /// Company group named by its common database ("COMU" + group code).
    /// </summary>
    public class GrupoEmpresaItem
    {
        /// <summary>Common database of the group (COMUxxxx).</summary>
        public string BaseDeDatos { get; private set; }

        /// <summary>Group code: the common database name without its "COMU" prefix.</summary>
        public string Codigo { get; private set; }

        public string Nombre { get; private set; }

        /// <summary>Fiscal years of the group, read from its EJERCICI table.</summary>
        public List<EjercicioItem> Ejercicios { get; private set; } = new List<EjercicioItem>();

        /// <summary>Database of the default fiscal year (the first one when none is marked).</summary>
        public string BaseDeDatosGestion
        {
            get
            {
                EjercicioItem loEjercicio = Ejercicios.FirstOrDefault(e => e.Predeterminado) ?? Ejercicios.FirstOrDefault();
                return loEjercicio == null ? string.Empty : loEjercicio.Conexion;
            }
        }

        public List<EmpresaItem> Empresas => ObtenerEmpresas().ToList();

        public List<UsuarioItem> Usuarios => ObtenerUsuarios().ToList();

        public GrupoEmpresaItem(string tcBaseDeDatos)
        {
            BaseDeDatos = Convert.ToString(tcBaseDeDatos).Trim();
            Codigo = BaseDeDatos.Length > 4 ? BaseDeDatos.Substring(4).Trim() : BaseDeDatos;
            Nombre = Convert.ToString(DB.SQLValor("gruposemp", "codigo", Codigo, "nombre", "zallaviasys")).Trim();

            DataTable ldtEjercicios = new DataTable();
            if (DB.SQLExec("SELECT [any] AS anyo, conexion, predet FROM " + DB.SQLDatabaseReal(BaseDeDatos, "EJERCICI") + " ORDER BY [any] DESC", ref ldtEjercicios))
            {
                foreach (DataRow loRow in ldtEjercicios.Rows)
                    Ejercicios.Add(new EjercicioItem(Convert.ToString(loRow["anyo"]).Trim(), Convert.ToString(loRow["conexion"]).Trim(), loRow["predet"] != DBNull.Value && Convert.ToBoolean(loRow["predet"])));
            }
        }

        /// <summary>Companies of the group, as the default fiscal year holds them.</summary>
        public IEnumerable<EmpresaItem> ObtenerEmpresas()
        {
            EjercicioItem loEjercicio = Ejercicios.FirstOrDefault(e => e.Predeterminado) ?? Ejercicios.FirstOrDefault();
            return loEjercicio == null ? new List<EmpresaItem>() : loEjercicio.ObtenerEmpresas();
        }

        public IEnumerable<EmpresaItem> ObtenerEmpresasConAcceso(string tcCodigoUsuario)
        {
            return ObtenerEmpresas().Where(e => ObtenerNivelAcceso(e.Codigo, tcCodigoUsuario) > 0).ToList();
        }

        public IEnumerable<EmpresaItem> ObtenerEmpresasSinAcceso(string tcCodigoUsuario)
        {
            return ObtenerEmpresas().Where(e => ObtenerNivelAcceso(e.Codigo, tcCodigoUsuario) <= 0).ToList();
        }

        /// <summary>
        /// Access level of a user to a company: the SEL_EMP row of ACCESOS in the default fiscal
        /// year (0, no access, when there is none).
        /// </summary>
        public int ObtenerNivelAcceso(string tcCodigoEmpresa, string tcCodigoUsuario)
        {
            if (string.IsNullOrWhiteSpace(BaseDeDatosGestion))
                return 0;

            DataTable ldtNivel = new DataTable();
            if (DB.SQLExecParams("SELECT NIVEL FROM " + DB.SQLDatabaseReal(BaseDeDatosGestion, "ACCESOS") + " WHERE EMPRESA = @empresa AND USUARIO = @usuario AND MODULO = 'SEL_EMP'", ref ldtNivel,
                    new List<DB.QueryParams> { new DB.QueryParams("@empresa", tcCodigoEmpresa, SqlDbType.NVarChar), new DB.QueryParams("@usuario", tcCodigoUsuario, SqlDbType.NVarChar) })
                && ldtNivel.Rows.Count > 0 && ldtNivel.Rows[0]["NIVEL"] != DBNull.Value)
                return Convert.ToInt32(ldtNivel.Rows[0]["NIVEL"]);
            return 0;
        }

        /// <summary>
        /// Visible users of the group, one item per user and company of the default fiscal year,
        /// each with its access level to that company (a user of a group without companies comes
        /// once, without company).
        /// </summary>
        public IEnumerable<UsuarioItem> ObtenerUsuarios()
        {
            List<UsuarioItem> loUsuarios = new List<UsuarioItem>();
            string lcGestion = BaseDeDatosGestion;
            string lcSql = "SELECT U.*, COALESCE(UU.EMAIL, '') AS EMAIL_UNIUSERS, " +
                           (string.IsNullOrWhiteSpace(lcGestion) ? "'' AS EMPRESA_ITEM, 0 AS NIVEL_ITEM " : "COALESCE(E.CODIGO, '') AS EMPRESA_ITEM, COALESCE(A.NIVEL, 0) AS NIVEL_ITEM ") +
                           "FROM " + DB.SQLDatabaseReal(BaseDeDatos, "USUARIOS") + " U " +
                           "LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " UU ON UU.IDUSUARIO = U.IDUSUARIO " +
                           (string.IsNullOrWhiteSpace(lcGestion) ? "" :
                           "LEFT JOIN " + DB.SQLDatabaseReal(lcGestion, "EMPRESA") + " E ON 1 = 1 " +
                           "LEFT JOIN " + DB.SQLDatabaseReal(lcGestion, "ACCESOS") + " A ON A.EMPRESA = E.CODIGO AND A.USUARIO = U.CODIGO AND A.MODULO = 'SEL_EMP' ") +
                           "WHERE U.VISIBLE = 1";
            DataTable ldtUsuarios = new DataTable();
            if (!DB.SQLExec(lcSql, ref ldtUsuarios))
                return loUsuarios;

            foreach (DataRow loRow in ldtUsuarios.Rows)
            {
                loUsuarios.Add(new UsuarioItem()
                {
                    Grupo = Codigo,
                    Codigo = Campo(loRow, "CODIGO"),
                    Nombre = Campo(loRow, "NOMBRE"),
                    IdUsuario = Campo(loRow, "IDUSUARIO"),
                    Email = Campo(loRow, "EMAIL_UNIUSERS"),
                    CloudId = CampoBool(loRow, "CLOUDID", false),
                    SinCuenta = CampoBool(loRow, "SINCUENTA", false),
                    Dashboard = CampoBool(loRow, "DASHBOARD", true),
                    FechaUltimaConexion = ldtUsuarios.Columns.Contains("ULT_FECHA") && loRow["ULT_FECHA"] != DBNull.Value ? Convert.ToDateTime(loRow["ULT_FECHA"]) : null,
                    Empresa = Campo(loRow, "EMPRESA_ITEM"),
                    Nivel = Convert.ToInt32(loRow["NIVEL_ITEM"])
                });
            }
            return loUsuarios;
        }

        public IEnumerable<UsuarioItem> ObtenerUsuariosPorEmpresa(string tcCodigoEmpresa)
        {
            return ObtenerUsuarios().Where(u => u.Empresa.Equals(Convert.ToString(tcCodigoEmpresa).Trim())).ToList();
        }

        public IEnumerable<UsuarioItem> ObtenerUsuariosPorGrupo(string tcCodigoGrupo)
        {
            return ObtenerUsuarios().Where(u => u.Grupo.Equals(Convert.ToString(tcCodigoGrupo).Trim())).ToList();
        }

        /// <summary>The user has a row in the group's USUARIOS table.</summary>
        public bool UsuarioPerteneceAlGrupo(string tcCodigoUsuario)
        {
            DataTable ldtUsuario = new DataTable();
            return DB.SQLExecParams("SELECT TOP(1) CODIGO FROM " + DB.SQLDatabaseReal(BaseDeDatos, "USUARIOS") + " WHERE CODIGO = @usuario", ref ldtUsuario,
                       new List<DB.QueryParams> { new DB.QueryParams("@usuario", tcCodigoUsuario, SqlDbType.NVarChar) })
                   && ldtUsuario.Rows.Count > 0;
        }

        /// <summary>The user's SEL_GRUPO row of ZALLAVIASYS..ACCESOGRUP for this group grants access.</summary>
        public bool UsuarioConAccesoAlGrupo(string tcCodigoUsuario)
        {
            DataTable ldtAcceso = new DataTable();
            return DB.SQLExecParams("SELECT TOP(1) NIVEL FROM " + DB.SQLDatabase("ZALLAVIASYS", "ACCESOGRUP") + " WHERE GRUPO = @grupo AND USUARIO = @usuario AND MODULO = 'SEL_GRUPO' AND NIVEL > 0", ref ldtAcceso,
                       new List<DB.QueryParams> { new DB.QueryParams("@grupo", Codigo, SqlDbType.NVarChar), new DB.QueryParams("@usuario", tcCodigoUsuario, SqlDbType.NVarChar) })
                   && ldtAcceso.Rows.Count > 0;
        }

        /// <summary>Shown as "code - name", as the group lists of the user screens show it.</summary>
        public override string ToString()
        {
            return Codigo + " - " + Nombre;
        }

        private static string Campo(DataRow toRow, string tcColumna)
        {
            return toRow.Table.Columns.Contains(tcColumna) && toRow[tcColumna] != DBNull.Value ? Convert.ToString(toRow[tcColumna]).Trim() : string.Empty;
        }

        private static bool CampoBool(DataRow toRow, string tcColumna, bool tlDefecto)
        {
            return toRow.Table.Columns.Contains(tcColumna) && toRow[tcColumna] != DBNull.Value ? Convert.ToBoolean(toRow[tcColumna]) : tlDefecto;
        }
    }

    /// <summary>
    /// Fiscal year of a company group: its year and its database (conexion).
    /// </summary>
    public class EjercicioItem
    {
        public string Anyo { get; private set; }
        public string Conexion { get; private set; }
        public bool Predeterminado { get; private set; }

        public EjercicioItem(string tcAnyo, string tcConexion, bool tlPredeterminado)
        {
            Anyo = tcAnyo;
            Conexion = tcConexion;
            Predeterminado = tlPredeterminado;
        }

        /// <summary>Companies held in this fiscal year's EMPRESA table.</summary>
        public IEnumerable<EmpresaItem> ObtenerEmpresas()
        {
            List<EmpresaItem> loEmpresas = new List<EmpresaItem>();
            DataTable ldtEmpresas = new DataTable();
            if (DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabaseReal(Conexion, "EMPRESA") + " ORDER BY codigo", ref ldtEmpresas))
            {
                foreach (DataRow loRow in ldtEmpresas.Rows)
                    loEmpresas.Add(new EmpresaItem() { Codigo = Convert.ToString(loRow["codigo"]).Trim(), Nombre = Convert.ToString(loRow["nombre"]).Trim() });
            }
            return loEmpresas;
        }

        public override string ToString()
        {
            return Anyo;
        }
    }

    /// <summary>
    /// Company of a group.
    /// </summary>
    public class EmpresaItem
    {
        public string Codigo { get; set; } = string.Empty;
        public string Nombre { get; set; } = string.Empty;

        public override string ToString()
        {
            return Codigo + " - " + Nombre;
        }
    }

    /// <summary>
    /// User of a group, for one company of it (Empresa) with its access level to it (Nivel).
    /// </summary>
    public class UsuarioItem
    {
        public string Grupo { get; set; } = string.Empty;
        public string Codigo { get; set; } = string.Empty;
        public string Nombre { get; set; } = string.Empty;
        public string IdUsuario { get; set; } = string.Empty;
        public string Empresa { get; set; } = string.Empty;
        public int Nivel { get; set; }
        public bool Dashboard { get; set; } = true;
        public bool CloudId { get; set; }
        public bool SinCuenta { get; set; }
        public string Email { get; set; } = string.Empty;
        public DateTime? FechaUltimaConexion { get; set; }

        /// <summary>A user is unified once it is linked to an account (IDUSUARIO filled in).</summary>
        public bool EstaUnificado()
        {
            return !string.IsNullOrWhiteSpace(IdUsuario);
        }

        public override string ToString()
        {
            return Nombre;
        }
    }
}
