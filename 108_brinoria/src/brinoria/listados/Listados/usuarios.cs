/*
 * Builds the data table for a user listing report by choosing one of three SQL queries with
 * TipoDeDatos, then runs it through DB.SQLExec. The table names come from two helpers, which use
 * the explicit DatabaseGestion or DatabaseComunes name when one is set and otherwise the logical
 * GESTION or COMUNES database. Assigning _Empresa sets the company filter fields that the first
 * query reads, so both database properties should be set before _Empresa. Column captions and the
 * report file name are fixed.
 */
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.listados.Listados
{
    public class usuarios : brinoria.listados.Clases.Listados
    {

        /// <summary>
        /// Obtiene o establece la base de datos 
        /// </summary>
        public string DatabaseGestion
        {
            get
            {
                return this.databaseGestion;
            }
            set
            {
                this.databaseGestion = value;
            }
        }

        private string databaseGestion = "";

        /// <summary>
        /// Obtiene o establece la base de datos 
        /// </summary>
        public string DatabaseComunes
        {
            get
            {
                return this.databaseComunes;
            }
            set
            {
                this.databaseComunes = value;
            }
        }

        private string databaseComunes = "";

        /// <summary>
        /// Selects the query in _DataTable: 0, 1 or 2; any other value makes _DataTable throw
        /// NotSupportedException.
        /// </summary>
        public int TipoDeDatos { get; set; }

        /// <summary>
        /// Read from the global wc_empresa variable, but this initializer does not set the filter
        /// flag, so query 0 returns no rows until _Empresa is assigned.
        /// </summary>
        private string _cEmpresa = (string)EW_GLOBAL._GetVariable("wc_empresa", "");
        /// <summary>
        /// Obtiene o establece el código de la empresa seleccionada
        /// </summary>
        public string _Empresa
        {
            get { return _cEmpresa; }
            set
            {
                _cEmpresa = value;
                // A non-blank code becomes the literal filter value and turns on the company
                // filter.
                if (!string.IsNullOrWhiteSpace(_cEmpresa))
                {
                    _cFiltroEmpresa = value;
                    _lFiltroEspecialEmpresa = true;
                }
                else
                {
                    // With no code given and DatabaseComunes set, the first CODIGO of the empresa
                    // table is taken, trimmed at the end; if the query fails or finds no rows,
                    // every field keeps its previous value.
                    if (!string.IsNullOrWhiteSpace(DatabaseComunes))
                    {
                        DataTable dt = new System.Data.DataTable();
                        string qry = "SELECT TOP(1) CODIGO FROM " + GetDataBaseGestion("empresa");
                        if (DB.SQLExec(qry, ref dt))
                        {
                            if (dt.Rows.Count > 0)
                            {
                                _cEmpresa = _cFiltroEmpresa = Convert.ToString(dt.Rows[0]["CODIGO"]).TrimEnd();
                                _lFiltroEspecialEmpresa = true;
                            }
                        }
                    }
                    else
                    {
                        // With no code and no DatabaseComunes, the filter goes back to its default
                        // and the flag is cleared, so query 0 matches nothing.
                        _cFiltroEmpresa = _cFiltroEmpresaDefault;
                        _lFiltroEspecialEmpresa = false;
                    }
                }
            }
        }

        private string _cNombre_empresa = string.Empty;
        /// <summary>
        /// Obtiene el nombre de la empresa seleccionada
        /// </summary>
        public string _Nombre_Empresa
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_cEmpresa))
                    return "";

                // Without an explicit database the name is looked up through DB.SQLValor in
                // GESTION; otherwise an explicit query is run, and a failed query or no match
                // gives "".
                if (String.IsNullOrWhiteSpace(DatabaseGestion))
                    return DB.SQLValor("EMPRESA", "CODIGO", _cEmpresa, "NOMBRE", "GESTION").ToString();
                else
                {
                    string qry = "Select nombre From " + GetDataBaseGestion("empresa") + " Where CODIGO = " + DB.SQLString(_cEmpresa);
                    DataTable dt = new System.Data.DataTable();
                    if (DB.SQLExec(qry, ref dt))
                        if (dt.Rows.Count > 0)
                            return dt.Rows[0]["nombre"].ToString();
                    return "";
                }
            }
        }

        private string _cCodigoGrupo = string.Empty;
        /// <summary>
        /// Obtiene o establece el código de grupo seleccionado
        /// </summary>
        public string _CodigoGrupo
        {
            get { return _cCodigoGrupo; }
            set { _cCodigoGrupo = value; }
        }

        /// <summary>
        /// Obtiene el nombre del grupo seleccionado
        /// </summary>
        public string _NombreGrupo
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_cCodigoGrupo))
                    return "";

                // The name is read from a GrupoEmpresa built for the code, which is disposed right
                // after.
                using (GrupoEmpresa _grupoEmpresa = new GrupoEmpresa(_cCodigoGrupo))
                    return _grupoEmpresa._Nombre;
            }
        }

        private string _cFiltroEmpresa = "a.empresa";
        private string _cFiltroEmpresaDefault = "a.empresa";
        /// <summary>
        /// When false, query 0 gets WHERE 1 = 2, so _cFiltroEmpresa is not used.
        /// </summary>
        private bool _lFiltroEspecialEmpresa = false;

        [ExcludeFromCodeCoverage]
        public override DataTable _DataTable()
        {
            DataTable dt = new DataTable();
            string qry = string.Empty;

            // The boolean returned by DB.SQLExec is not read; dt is returned however that call
            // left it.
            switch (TipoDeDatos)
            {
                case 0:
                    qry = "SELECT u.codigo as nombre, u.ult_fecha as conexion, u.terminal, u.entrada " + Environment.NewLine +
                        "FROM " + GetDataBaseComunes("USUARIOS") + " u " + Environment.NewLine +
                        "LEFT JOIN " + GetDataBaseGestion("ACCESOS") + " a ON a.usuario = u.codigo " + Environment.NewLine;
                    if (_lFiltroEspecialEmpresa)
                    {
                        qry += " WHERE a.empresa = " + DB.SQLString(_cFiltroEmpresa);
                    }
                    else
                    {
                        qry += " WHERE 1 = 2 ";
                    }
                    // Appended in both branches, so the query stays valid SQL after WHERE 1 = 2.
                    qry += " AND  a.MODULO = " + DB.SQLString("SEL_EMP") + " AND a.NIVEL > 0 ";
                    qry += " AND U.VISIBLE   = " + DB.SQLTrue() + "";
                    break;
                case 1:
                    // nombre becomes the trimmed name, " - " and the trimmed email when the email
                    // is not blank, and otherwise the plain name; a NULL entrada is returned as
                    // bit 0.
                    qry = "SELECT u.codigo as codigo , " +
                        "COALESCE(  CASE " +
                        "WHEN NULLIF(LTRIM(RTRIM(uni.email)), '') IS NOT NULL " +
                        "THEN LTRIM(RTRIM(u.nombre)) + ' - ' + LTRIM(RTRIM(uni.email)) " +
                        "ELSE u.nombre END, " +
                        "u.nombre) AS nombre, COALESCE(u.entrada, CAST(0 as Bit)) as entrada " + Environment.NewLine;
                    qry += "FROM " + GetDataBaseComunes("USUARIOS") + " u " + Environment.NewLine;
                    qry += "LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON u.idusuario = uni.idusuario ";
                    qry += "WHERE U.VISIBLE = " + DB.SQLTrue();

                    // A blank group code adds 1 = 2, so the listing is empty until a group is
                    // chosen.
                    if (String.IsNullOrWhiteSpace(_cCodigoGrupo))
                    {
                        qry += " AND 1 = 2 ";
                    }

                    break;
                case 2:
                    qry = "SELECT u.codigo as codigo , " +
                        "COALESCE(  CASE " +
                        "WHEN NULLIF(LTRIM(RTRIM(uni.email)), '') IS NOT NULL " +
                        "THEN LTRIM(RTRIM(u.nombre)) + ' - ' + LTRIM(RTRIM(uni.email)) " +
                        "ELSE u.nombre END, " +
                        "u.nombre) AS nombre, u.ult_fecha as conexion, u.terminal, " +
                        "COALESCE(u.entrada, CAST(0 as Bit)) as entrada " +
                        Environment.NewLine;
                    qry += "FROM " + GetDataBaseComunes("USUARIOS") + " u " + Environment.NewLine;
                    qry += "LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON u.idusuario = uni.idusuario ";
                    // Unlike query 1, only visible users with a last connection date are listed.
                    qry += "WHERE U.ULT_FECHA is not null AND U.VISIBLE = " + DB.SQLTrue() + Environment.NewLine;
                    break;
                default:
                    // For example, TipoDeDatos = 3 throws with the message "Tipo de datos 3 no
                    // definido".
                    throw new NotSupportedException(string.Format("Tipo de datos {0} no definido", TipoDeDatos));
            }
            DB.SQLExec(qry, ref dt);
            return dt;
        }

        public override string _ReportFile
        {
            get { return "list_usuarios.report"; }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Any dictionary passed in is replaced by these fixed captions before the base class
            // applies them.
            tldTranslate = new Dictionary<string, string>
            {
                { "nombre", "Usuario" },
                { "conexion", "Última conexión" },
                { "terminal", "Terminal" },
                { "entrada", "Permitir entrada" }
            };

            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// For example, with DatabaseGestion empty, GetDataBaseGestion("empresa") returns
        /// DB.SQLDatabase("GESTION", "empresa"); with a name set, that name goes to
        /// DB.SQLDatabaseReal instead.
        /// </summary>
        private string GetDataBaseGestion(string tableName)
        {
            string database = "";
            if (!string.IsNullOrWhiteSpace(DatabaseGestion))
            {
                database = DB.SQLDatabaseReal(DatabaseGestion, tableName);
            }
            else
            {
                database = DB.SQLDatabase("GESTION", tableName);
            }
            return database;
        }

        /// <summary>
        /// Mirrors GetDataBaseGestion for the COMUNES side, using DatabaseComunes when it is not
        /// blank.
        /// </summary>
        private string GetDataBaseComunes(string tableName)
        {
            string database = "";
            if (!string.IsNullOrWhiteSpace(DatabaseComunes))
            {
                database = DB.SQLDatabaseReal(DatabaseComunes, tableName);
            }
            else
            {
                database = DB.SQLDatabase("COMUNES", tableName);
            }
            return database;
        }
    }
}
