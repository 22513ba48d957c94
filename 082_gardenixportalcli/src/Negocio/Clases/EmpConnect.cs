// Written from its callers (CfgPortalCli, EmpConnectRelacion, UserEmpresas, AsistenteConfigEmpresas,
// AsistenteConfigCredenciales, ExtensionEmpresa, ExtensionUsuario, Alvilia, ExportacionPortalcli,
// portalcli): the links between the program's companies and the firm's companies on the customer
// portal, kept in PORTALCLI!EMPCONNECT (the columns EmpConnectRelacion reads from each row).
using System;
using System.Collections.Generic;
using System.Data;
using static brinoria.db.DB;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using gardenix.portalcli.Negocio.Clases.API;

namespace gardenix.portalcli.Negocio.Clases
{
    public class EmpConnect
    {
        private CfgPortalCli _oCfgPortalCli;
        private List<AlviliaEmpresa> _lstEmpresasAlvilia;
        private List<EmpConnectRelacion> _lstEmpresasRelacion = new List<EmpConnectRelacion>();
        private string _cGrupo = string.Empty;

        /// <summary>Set while the configuration wizard runs.</summary>
        public bool _Asistente { get; set; }

        /// <summary>Group of companies the relations are loaded for; blank is the working group.</summary>
        public string _Grupo
        {
            get { return string.IsNullOrWhiteSpace(_cGrupo) ? DB.DbComunes.Substring(4, 4) : _cGrupo; }
            set { _cGrupo = value; }
        }

        public string _Error_Message { get; private set; } = string.Empty;

        /// <summary>Firm identifier of the connection settings.</summary>
        public string _IdDespacho { get { return _oCfgPortalCli._CfgConnect._IdDespacho; } }

        /// <summary>The firm's companies on the portal, downloaded on first use or by _DescargarDatos.</summary>
        public List<AlviliaEmpresa> _EmpresasAlvilia
        {
            get
            {
                if (_lstEmpresasAlvilia == null)
                    _DescargarDatos();
                return _lstEmpresasAlvilia;
            }
        }

        public List<EmpConnectRelacion> _EmpresasRelacion { get { return _lstEmpresasRelacion; } }

        /// <summary>True when some company of the user's relations has export permission on the portal.</summary>
        public bool _UsuarioPermisosExportacion
        {
            get
            {
                EmpConnectRelacion loRelacion = _GetRelacion();
                return loRelacion != null && loRelacion._PermisosExportacion;
            }
        }

        public EmpConnect(CfgPortalCli toCfgPortalCli)
        {
            _oCfgPortalCli = toCfgPortalCli;
        }

        /// <summary>Downloads the firm's companies from the portal again.</summary>
        public void _DescargarDatos()
        {
            _lstEmpresasAlvilia = _oCfgPortalCli._Alvilia._GetEmpresas() ?? new List<AlviliaEmpresa>();
        }

        /// <summary>
        /// In the wizard, loads the companies of the group with their link, for the given user (blank
        /// is the current one); each row's link to the portal is then checked against the portal's
        /// list. Outside it, loads the saved links of the group _Grupo, of every user.
        /// </summary>
        public bool _Load(string tcUsuario = "")
        {
            _Error_Message = string.Empty;
            if (!_Asistente)
            {
                DB.InfoGrupo loGrupo = DB._ObtenerInfoGrupos(new List<string> { _Grupo }).FirstOrDefault();
                DataTable ldtRelaciones = new DataTable();
                if (loGrupo == null || !DB.SQLExecParams($@"SELECT ec.empresa as codigo, e.nombre, e.cif, ec.usuario, ISNULL(u.nombre, '') as nombre_user, ec.emp_desp, ec.emp_nom,
                                                               ec.idempresa, ec.conexion, ec.cif_desp, ec.guid_id, CAST(1 AS BIT) as sel
                                                        FROM [{loGrupo.DataBase(PORTALCLI._NombreAddOn, loGrupo.EjercicioPredet)}].dbo.EMPCONNECT ec
                                                        INNER JOIN [{loGrupo.DataBase("GESTION", loGrupo.EjercicioPredet)}].dbo.EMPRESA e ON e.codigo = ec.empresa
                                                        LEFT JOIN [{loGrupo.Comunes}].dbo.USUARIOS u ON u.codigo = ec.usuario
                                                        ORDER BY ec.empresa, ec.usuario", ref ldtRelaciones, new List<QueryParams>()))
                {
                    _Error_Message = "No se han podido cargar las empresas del grupo " + _Grupo + ".";
                    return false;
                }
                _lstEmpresasRelacion = ldtRelaciones.AsEnumerable().Select(dr => new EmpConnectRelacion(this, dr)).ToList();
                return true;
            }
            string lcUsuario = string.IsNullOrWhiteSpace(tcUsuario) ? PORTALCLI._Usuario : tcUsuario;
            DataTable ldtEmpresas = new DataTable();
            string lcSql = $@"SELECT e.codigo, e.nombre, e.cif, @Usuario as usuario, ISNULL(u.nombre, '') as nombre_user,
                                     ISNULL(ec.emp_desp, '') as emp_desp, ISNULL(ec.emp_nom, '') as emp_nom, ISNULL(ec.idempresa, 0) as idempresa,
                                     ISNULL(ec.conexion, 0) as conexion, ISNULL(ec.cif_desp, '') as cif_desp, ISNULL(ec.guid_id, '') as guid_id,
                                     CAST(CASE WHEN ec.empresa IS NULL THEN 0 ELSE 1 END AS BIT) as sel
                              FROM {DB.SQLDatabase("GESTION", "EMPRESA")} e
                              LEFT JOIN {DB.SQLDatabase(PORTALCLI._NombreAddOn, "EMPCONNECT")} ec ON ec.empresa = e.codigo AND ec.usuario = @Usuario
                              LEFT JOIN {DB.SQLDatabase("COMUNES", "USUARIOS")} u ON u.codigo = @Usuario
                              ORDER BY e.codigo";

            if (!DB.SQLExecParams(lcSql, ref ldtEmpresas, new List<QueryParams> { new QueryParams("@Usuario", lcUsuario, SqlDbType.NVarChar) }))
            {
                _Error_Message = "No se han podido cargar las empresas del grupo " + _Grupo + ".";
                return false;
            }

            // A company with no link yet is offered the portal company with its CIF.
            foreach (DataRow ldrEmpresa in ldtEmpresas.Rows)
            {
                AlviliaEmpresa loEmpresa = Convert.ToBoolean(ldrEmpresa["sel"]) || string.IsNullOrWhiteSpace(Convert.ToString(ldrEmpresa["cif"])) ? null
                    : _EmpresasAlvilia.FirstOrDefault(emp => (emp._CIF ?? "").Trim() == Convert.ToString(ldrEmpresa["cif"]).Trim());
                if (loEmpresa != null)
                {
                    ldrEmpresa["emp_desp"] = loEmpresa._CodigoEmpresaERP;
                    ldrEmpresa["emp_nom"] = loEmpresa._Name;
                    ldrEmpresa["cif_desp"] = loEmpresa._CIF;
                    ldrEmpresa["idempresa"] = loEmpresa._Id;
                    ldrEmpresa["conexion"] = loEmpresa._PermisosExportacion ? 2 : 0;
                }
            }
            _lstEmpresasRelacion = ldtEmpresas.AsEnumerable().Select(dr => new EmpConnectRelacion(this, dr)).ToList();
            _lstEmpresasRelacion.ForEach(rel => rel._RevisarTipoRelacion());
            return true;
        }

        /// <summary>The working user's link of the working company (rows are kept per user, as _Load and _Save read them), or null when it has none.</summary>
        public EmpConnectRelacion _GetRelacion()
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
            return _GetRelacionByEmpresa(lcEmpresa, PORTALCLI._Usuario).FirstOrDefault();
        }

        /// <summary>The saved links of one company: the given user's, or without one whichever user made them.</summary>
        public List<EmpConnectRelacion> _GetRelacionByEmpresa(string tcEmpresa, string tcUsuario = null)
        {
            DataTable ldtRelaciones = new DataTable();
            string lcSql = $@"SELECT ec.empresa as codigo, e.nombre, e.cif, ec.usuario, '' as nombre_user, ec.emp_desp, ec.emp_nom,
                                     ec.idempresa, ec.conexion, ec.cif_desp, ec.guid_id, CAST(1 AS BIT) as sel
                              FROM {DB.SQLDatabase(PORTALCLI._NombreAddOn, "EMPCONNECT")} ec
                              INNER JOIN {DB.SQLDatabase("GESTION", "EMPRESA")} e ON e.codigo = ec.empresa
                              WHERE ec.empresa = @Empresa" + (tcUsuario == null ? "" : " AND ec.usuario = @Usuario");
            List<QueryParams> loParams = new List<QueryParams> { new QueryParams("@Empresa", tcEmpresa.Trim(), SqlDbType.NVarChar), new QueryParams("@Usuario", tcUsuario ?? "", SqlDbType.NVarChar) };

            if (!DB.SQLExecParams(lcSql, ref ldtRelaciones, loParams) || ldtRelaciones == null)
                return new List<EmpConnectRelacion>();

            return ldtRelaciones.AsEnumerable().Select(dr => new EmpConnectRelacion(this, dr)).ToList();
        }

        /// <summary>
        /// The user's links in every group, as CfgUser._GetRelacionByUsuario finds its settings, so
        /// that deleting a user removes both: one result a group, from the group's own databases as
        /// DB.SQLExec runs a statement in each group, with the values as parameters.
        /// </summary>
        public List<DB.ResultadoSQLExec> _GetRelacionByUsuario(string tcCodigoUsuario, string tcUsuarioId)
        {
            List<string> loGruposEmpresa = new List<string>();

            if (!string.IsNullOrEmpty(tcUsuarioId.Trim()))
            {
                loGruposEmpresa = GrupoempTools.ObtenerTodosLosGrupos(new GrupoEmpresa(GrupoEmpresa._CodigoGrupoActual())._CodPripal.Trim()).AsEnumerable().Select(loGrupo => Convert.ToString(loGrupo["CODIGO"])).ToList();
            }
            else
            {
                loGruposEmpresa.Add(DB.DbComunes.Trim().Substring(4, 4));
            }

            List<QueryParams> loParams = new List<QueryParams> { new QueryParams("@Usuario", tcCodigoUsuario, SqlDbType.NVarChar), new QueryParams("@IdUsuario", tcUsuarioId.Trim(), SqlDbType.NVarChar) };
            List<DB.ResultadoSQLExec> loResultados = new List<DB.ResultadoSQLExec>();
            foreach (DB.InfoGrupo loGrupo in DB._ObtenerInfoGrupos(loGruposEmpresa))
            {
                string lcJoin = string.IsNullOrEmpty(tcUsuarioId.Trim()) ? "" : $"INNER JOIN [{loGrupo.Comunes}].dbo.USUARIOS u ON u.CODIGO = ec.USUARIO AND u.IDUSUARIO = @IdUsuario ";
                string lcSql = $"SELECT ec.USUARIO, ec.GUID_ID FROM [{loGrupo.DataBase(PORTALCLI._NombreAddOn, loGrupo.EjercicioPredet)}].dbo.EMPCONNECT ec {lcJoin}WHERE ec.USUARIO = @Usuario";
                DataTable ldtRelaciones = new DataTable();
                DB.Error_Message = "";
                DB.ResultadoSQLExec loResultado = new DB.ResultadoSQLExec { Grupo = loGrupo.Comunes, Ejercicio = loGrupo.EjercicioPredet };
                loResultado.Resultado = DB.SQLExecParams(lcSql, ref ldtRelaciones, loParams);
                loResultado.Resultados = ldtRelaciones;
                loResultado.Error = loResultado.Resultado ? "" : DB.Error_Message;
                loResultados.Add(loResultado);
            }
            return loResultados;
        }

        /// <summary>Saves the selected links of the loaded companies, each under its user, replacing those users' previous ones.</summary>
        public bool _Save()
        {
            _Error_Message = string.Empty;
            List<string> loUsuarios = _lstEmpresasRelacion.Select(rel => rel._Usuario).Where(u => !string.IsNullOrWhiteSpace(u)).Distinct().DefaultIfEmpty(PORTALCLI._Usuario).ToList();

            foreach (string lcUsuario in loUsuarios)
                if (!DB.SQLExecParams($"DELETE FROM {DB.SQLDatabase(PORTALCLI._NombreAddOn, "EMPCONNECT")} WHERE usuario = @Usuario",
                                      new List<QueryParams> { new QueryParams("@Usuario", lcUsuario, SqlDbType.NVarChar) }))
                {
                    _Error_Message = "No se ha podido guardar la relación de empresas.";
                    return false;
                }

            foreach (EmpConnectRelacion loRelacion in _lstEmpresasRelacion.Where(rel => rel._Sel))
            {
                // A new link (no guid_id yet) gets its own id; an existing one keeps its id.
                string lcInsert = $@"INSERT INTO {DB.SQLDatabase(PORTALCLI._NombreAddOn, "EMPCONNECT")}
                                         (empresa, usuario, emp_desp, emp_nom, idempresa, conexion, cif_desp, guid_id)
                                     VALUES (@Empresa, @Usuario, @Emp_Desp, @Emp_Nom, @IdEmpresa, @Conexion, @Cif_Desp, COALESCE(NULLIF(@Guid_Id, ''), NEWID()))";
                List<QueryParams> loParams = new List<QueryParams>
                {
                    new QueryParams("@Empresa", loRelacion._Empresa, SqlDbType.NVarChar),
                    new QueryParams("@Usuario", string.IsNullOrWhiteSpace(loRelacion._Usuario) ? loUsuarios[0] : loRelacion._Usuario, SqlDbType.NVarChar),
                    new QueryParams("@Emp_Desp", loRelacion._Emp_Desp, SqlDbType.NVarChar),
                    new QueryParams("@Emp_Nom", loRelacion._Emp_Nom, SqlDbType.NVarChar),
                    new QueryParams("@IdEmpresa", Convert.ToString(loRelacion._IdEmpresa), SqlDbType.Int),
                    new QueryParams("@Conexion", Convert.ToString(loRelacion._Conexion), SqlDbType.Int),
                    new QueryParams("@Cif_Desp", loRelacion._CIF_Desp, SqlDbType.NVarChar),
                    new QueryParams("@Guid_Id", loRelacion._Guid_Id, SqlDbType.NVarChar)
                };
                if (!DB.SQLExecParams(lcInsert, loParams))
                {
                    _Error_Message = "No se ha podido guardar la relación de la empresa " + loRelacion._Empresa + ".";
                    return false;
                }
            }
            return true;
        }

        /// <summary>Deletes every link (the full removal of the connection, CfgPortalCli._Delete).</summary>
        public bool _Delete()
        {
            _Error_Message = string.Empty;
            bool llOk = DB.SQLExec($"DELETE FROM {DB.SQLDatabase(PORTALCLI._NombreAddOn, "EMPCONNECT")}");
            if (llOk)
                _lstEmpresasRelacion = new List<EmpConnectRelacion>();
            else
                _Error_Message = "No se ha podido borrar la relación de empresas.";
            return llOk;
        }

        /// <summary>Deletes the link of one company (the relation's user's, when it has one).</summary>
        public bool _Delete(EmpConnectRelacion toRelacion)
        {
            return toRelacion == null || _Delete(new List<EmpConnectRelacion> { toRelacion });
        }

        /// <summary>Deletes the links of the given companies.</summary>
        public bool _Delete(List<EmpConnectRelacion> toRelaciones)
        {
            _Error_Message = string.Empty;
            foreach (EmpConnectRelacion loRelacion in toRelaciones)
            {
                if (!DB.SQLExecParams($"DELETE FROM {DB.SQLDatabase(PORTALCLI._NombreAddOn, "EMPCONNECT")} WHERE empresa = @Empresa" + (string.IsNullOrWhiteSpace(loRelacion._Usuario) ? "" : " AND usuario = @Usuario"),
                                      new List<QueryParams> { new QueryParams("@Empresa", loRelacion._Empresa, SqlDbType.NVarChar), new QueryParams("@Usuario", loRelacion._Usuario, SqlDbType.NVarChar) }))
                {
                    _Error_Message = "No se ha podido borrar la relación de la empresa " + loRelacion._Empresa + ".";
                    return false;
                }
            }
            return true;
        }

        /// <summary>The firm's companies for the grid's combo: code on the portal, and "CIF - code - name".</summary>
        public Dictionary<string, string> _GetEmpresasCombo()
        {
            Dictionary<string, string> ldicEmpresas = new Dictionary<string, string>();
            foreach (AlviliaEmpresa loEmpresa in _EmpresasAlvilia.Where(emp => !string.IsNullOrWhiteSpace(emp._CodigoEmpresaERP)))
            {
                string lcCodigo = loEmpresa._CodigoEmpresaERP.Trim();
                if (!ldicEmpresas.ContainsKey(lcCodigo))
                    ldicEmpresas.Add(lcCodigo, loEmpresa._CIF.Trim() + " - " + lcCodigo + " - " + loEmpresa._Name);
            }
            return ldicEmpresas;
        }
    }
}
