using System;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using System.Data;
using brinoria.empresa;
using System.Collections.Generic;
using brinoria.formul;
using brinoria.interficies;
using brinoria.contabilidad;
using System.Linq;
using brinoria.usuario.Forms;
using brinoria.usuario.Clases;
using brinoria.usuario.DataAccess;
using brinoria.usuario.interficies;

namespace brinoria.usuario
{
    public partial class Usuario : ewMante, IManteEntidadComunicados, IUsuario
    {
        /// <summary>
        /// Datos de acceso multigrupo. Obtenidos a partir de la fabrica
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay, nq}")]
        public class AccesoMultigrupo : IAccesoMultigrupo, ICloneable
        {
            public string CodigoGrupo { get; set; }
            public string CodigoEmpresa { get; set; }
            public string CodigoUsuario { get; set; }
            public string BaseDeDatosComunes { get; set; }
            public string BaseDeDatosGestion { get; set; }
            private string DebuggerDisplay
            {
                get
                {
                    return "Grupo:" + this.CodigoGrupo + " Empresa:" + this.CodigoEmpresa + " Usuario:" + this.CodigoUsuario + " Comunes:" + this.BaseDeDatosComunes + " Gestion:" + this.BaseDeDatosGestion;
                }
            }
            public object Clone()
            {
                return new AccesoMultigrupo
                {
                    CodigoGrupo = this.CodigoGrupo,
                    CodigoEmpresa = this.CodigoEmpresa,
                    CodigoUsuario = this.CodigoUsuario,
                    BaseDeDatosComunes = this.BaseDeDatosComunes,
                    BaseDeDatosGestion = this.BaseDeDatosGestion
                };
            }
        }

        public static Usuario _This = CreateInstance();
        private static Usuario _oSuperUser = null;

        /// <summary>
        /// Método que hace los permisos a Si/No de los Indicadores
        /// ACTUALIZACION
        /// </summary>
        /// <param name="tcIndicador"></param>
        /// <param name="tnTipoAcceso">Acceso</param>
        /// <returns></returns>
        public bool _Acceso_Indicadores(string tcIndicador, _TiposAccesosPantalla tnTipoAcceso, string tcEmpresa = "")
        {
            string lcSql;
            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }

            // Only an existing row is updated. A new indicator first gets a row for this user and
            // company. An empty or whitespace company falls back to the session company
            // wc_empresa.
            if (!_ExistIndicador(tcIndicador, tcEmpresa))
            {
                //En caso de que el indicador sea nuevo, y no exista en el usuario
                //Insertamos el indicador
                lcSql = string.Format("INSERT INTO {0} " +
                                      "(EMPRESA, USUARIO, OPCINDICA, ACCESO) " +
                                      "VALUES " +
                                      "({1},{2},{3},{4}) ",
                                      DB.SQLDatabase("COMUNES", "OPCINDUSER"),
                                      DB.SQLString(tcEmpresa), DB.SQLString(_Codigo), DB.SQLString(tcIndicador), Convert.ToInt16(tnTipoAcceso));
            }
            else
            {
                // Placeholders are numbered out of order here: {3} is the access value and {4} the
                // company. The arguments below must stay in that order.
                lcSql = string.Format("UPDATE {0} " +
                                      "SET ACCESO = {3} " +
                                      "WHERE USUARIO = {1} " +
                                      "AND OPCINDICA = {2} " +
                                      "AND EMPRESA = {4}",
                                      DB.SQLDatabase("COMUNES", "OPCINDUSER"),
                                      DB.SQLString(_Codigo), DB.SQLString(tcIndicador), Convert.ToInt16(tnTipoAcceso), DB.SQLString(tcEmpresa));
            }

            return DB.SQLExec(lcSql);
        }

        /// <summary>
        /// Muestra la pantalla de Indicadores
        /// </summary>
        public virtual void _Show_UsuarioIndicadores(string tcEmpresa = "")
        {
            // An empty or whitespace company shows the indicators of the session company. The
            // company is loaded before the dialog opens, so the form gets a loaded instance.
            string lcEmpresa = "";
            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }
            else
            {
                lcEmpresa = tcEmpresa;
            }

            Empresa _oEmpresa = new Empresa(lcEmpresa);
            _oEmpresa._Load();
            frmUsuarioIndicadores _frmUsuarioIndicadores = new frmUsuarioIndicadores(this, _oEmpresa);
            _frmUsuarioIndicadores._ShowDialog();
        }

        /// <summary>
        /// Método que obtiene los Módulos de los Indicadores que estan activos.
        /// </summary>
        /// <returns>DataTable.</returns>
        public DataTable _GetModulosIndicadores()
        {
            string lcSqlExec = string.Empty;
            DataTable ldtModulosIndicadores = new DataTable();
            string lcCampoNombre = "Nombre";
            // Module names come from MODULOS, but a module stored there as SERVEIS is matched
            // against indicators as SERVICIOS. Both key and value are already quoted as SQL
            // strings.
            Dictionary<string, string> CasesContenedor = new Dictionary<string, string>
                {
                    { DB.SQLString("SERVEIS"), DB.SQLString("SERVICIOS") }
                };
            string lcCampoOrderBy = "UPPER(Nombre)";

            // With _Torbetro false, rows with standard = 0 are excluded. With _Torbetro true, rows with
            // standard = 1 are excluded and only torbetro = 1 rows are kept.
            lcSqlExec = "SELECT UPPER(IND.MODULO) AS CONTENEDOR "
                + "FROM " + DB.SQLDatabase("COMUNES", "OPCINDICA") + " IND "
                + "WHERE IND.modulo!='' " +
                "AND IND.nombre!='' " +
                " And  IND.standard!=" + (!_Torbetro ? "0" : "1") + " ";

            if (_Torbetro)
            {
                lcSqlExec += "AND IND.torbetro = 1 ";
            }

            // COMPRAS, VENTAS and CONTABILIDAD are accepted even when they have no row in MODULOS.
            // Indicators of those areas are always listed.
            lcSqlExec += "AND UPPER(IND.MODULO) IN "
                + "(SELECT "
                + DB.SQLCase(lcCampoNombre, CasesContenedor, lcCampoOrderBy)
                + "AS CONTENEDOR FROM "
                + DB.SQLDatabase("COMUNES", "MODULOS") + " "
                + "UNION SELECT 'COMPRAS' UNION SELECT 'VENTAS' UNION SELECT 'CONTABILIDAD') ";

            // Grouping returns one row per module even when it has many indicators. The
            // upper-cased name is the only column returned.
            lcSqlExec += "GROUP BY IND.MODULO ";

            DB.SQLExec(lcSqlExec, ref ldtModulosIndicadores);

            return ldtModulosIndicadores;
        }

        /// <summary>
        /// Obtiene los módulos generales
        /// </summary>
        /// <returns></returns>
        public DataTable _GetModulosGenerales(IAccesoMultigrupo datosAcceso)
        {
            // A null access object means the current group, company and user. The same rule
            // applies in ObtenerMenusUsuario and ObtenerUsuariosUnificados.
            if (datosAcceso == null)
            {
                datosAcceso = GetDatosAccesoPorDefecto();
            }
            DataTable ldtModulos = new DataTable();
            bool lbWhereCondicionRelacionadoTorbetro = false;

            string lcSqlExec = "select " +
                "EXE as CONTENEDOR " +
                "from " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "MODULOS");

            if (_Torbetro)
            {
                lcSqlExec += " where TORBETRO = 1 ";
                lbWhereCondicionRelacionadoTorbetro = true;
            }

            // The solution filter is joined with AND when the TORBETRO condition already opened the
            // WHERE clause, and with WHERE otherwise.
            lcSqlExec += string.Concat(lbWhereCondicionRelacionadoTorbetro ? " AND " : " WHERE ", getFiltroWhereSolucion(""));
            lcSqlExec += " group by EXE order by EXE";

            DB.SQLExec(lcSqlExec, ref ldtModulos);

            return ldtModulos;
        }

        /// <summary>
        /// Obtiene la lista de Menus de Usuario por Empresa
        /// </summary>
        /// <returns>DataTable.</returns>
        public DataTable ObtenerMenusUsuario(IAccesoMultigrupo datosAcceso, string codigoEmpresa)
        {
            if (datosAcceso == null)
            {
                datosAcceso = GetDatosAccesoPorDefecto();
            }

            DataTable ldtMenusUsuario = new DataTable();
            DataTable ldtMenuTareas = new DataTable();

            // Module names are trimmed and upper-cased so they match the PROGRAMS names below. The
            // primary key merge relies on that match.
            DB.SQLExec("SELECT"
                + " UPPER(RTRIM(LTRIM(MENUS.MODULO))) as MODULO,"
                + " cast(MENUS.ACCESO as int) as ACCESO,"
                + " cast(MENUS.ACCESO as int) as ACCESOINI"
                + " FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "MENUS") + " as MENUS "
                + " WHERE MENUS.USUARIO = " + DB.SQLString(datosAcceso.CodigoUsuario)
                + " AND MENUS.EMPRESA = " + DB.SQLString(codigoEmpresa)
                , ref ldtMenusUsuario);

            // Column 0 (MODULO) is the key in both tables so that Merge matches rows by module
            // name.
            ldtMenusUsuario.PrimaryKey = new DataColumn[] { ldtMenusUsuario.Columns[0] };

            DB.SQLExec("SELECT DISTINCT"
                + " UPPER(RTRIM(LTRIM(PROGRAMS.NOMBRE))) as MODULO, "
                + " cast(0 as int) as ACCESO, "
                + " cast(0 as int) as ACCESOINI"
                + " FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "PROGRAMS") + " as PROGRAMS "
                + " WHERE " + getFiltroWhereSolucion("PROGRAMS") + " GROUP BY PROGRAMS.NOMBRE "
                , ref ldtMenuTareas);

            ldtMenuTareas.PrimaryKey = new DataColumn[] { ldtMenuTareas.Columns[0] };


            // The result starts from every program with ACCESO 0. Merging the user's MENUS rows
            // overwrites the matching keys with the stored access. For example, PROGRAMS giving
            // VENTAS and COMPRAS plus a MENUS row VENTAS = 1 yields VENTAS 1 and COMPRAS 0. A
            // MENUS row with no matching program is added as a new row.
            DataTable ldtResultado = ldtMenuTareas.Copy();
            ldtResultado.Merge(ldtMenusUsuario);

            return ldtResultado;
        }

        /// <summary>
        /// Obtiene la lista de escritorios y sus nombres, de un usuario
        /// </summary>
        /// <returns>DataTable.</returns>
        public DataTable _GetEscritoriosUsuario()
        {

            DataTable ldtEscritorios = new DataTable();
            // The LEFT JOIN keeps desktops that have no USRDESKTOP row, with a null name. Only an
            // empty name is replaced by '(sin nombre)'.
            DB.SQLExec("SELECT da.desktop, CASE WHEN d.nombre = '' THEN '(sin nombre)' ELSE d.nombre END AS nombre " +
                        " FROM " + DB.SQLDatabase("COMUNES", "USRDESKACC") + " AS da " +
                        " LEFT JOIN " + DB.SQLDatabase("COMUNES", "USRDESKTOP") + " AS d ON da.desktop = d.id " +
                        " WHERE da.usuario = " + DB.SQLString(_Codigo)
                        , ref ldtEscritorios);
            return ldtEscritorios;
        }

        /// <summary>
        /// Retorna el número de terminales conectados hoy
        /// </summary>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public int _UsuariosHoy()
        {
            //Consultar la(s) multigrupo para sumar los usuarios todal de cada una.
            int lnUsuario = 0;
            List<string> vaGrupos = new List<string>();
            string lcCodigoGrupo = null, lcExeCambioDatos1 = null;
            // vaGrupos receives the groups to query. The same SELECT then runs once per group and
            // yields one result per group.
            GrupoempTools._Obtener_Numero_Grupos(out lcCodigoGrupo, out lcExeCambioDatos1, out vaGrupos, true);

            foreach (DB.ResultadoSQLExec odbRes in DB.SQLExec("SELECT ult_fecha FROM COMUNES!USUARIOS " +
                        "WHERE codigo != 'SAGESYSTEM' and ult_fecha != null", vaGrupos, false))
            {
                if (odbRes.Resultado && odbRes.Resultados != null && odbRes.Resultados.Rows.Count > 0)
                {
                    // Users whose last access date is today are counted and summed across groups.
                    // SAGESYSTEM and rows with no date are excluded in the query.
                    lnUsuario = lnUsuario + odbRes.Resultados.AsEnumerable().Where(u => u.Field<DateTime>("ult_fecha").Date == DateTime.Now.Date).Count();
                }
            }

            return lnUsuario;
        }

        /// <summary>
        /// Número de usuarios conectados eliminando = HOY
        /// </summary>
        /// <returns></returns>
        public int _UsuariosConectados()
        {
            string lcGrupoEmpresa = "";
            bool lbParaLicencia = true;
            return _UsuariosConectados(lcGrupoEmpresa, lbParaLicencia);
        }

        /// <summary>
        /// Número de usuarios conectados eliminando = HOY (multigrupo)
        /// </summary>
        /// <returns></returns>
        public int _UsuariosConectados(string tcGrupoEmpresa = "", bool tbParaLicencia = true)
        {
            int lnUsuario = 0;
            DataTable ldtUsuarios = new DataTable();
            DateTime ldHoy = DateTime.Today;
            // The window runs from 00:00:00 to 23:59:59 of the local day. A connection logged in
            // the last second before midnight falls outside it.
            DateTime ldHoy2359 = new DateTime(ldHoy.Year, ldHoy.Month, ldHoy.Day, 23, 59, 59);
            string lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal_server"));
            string lcCliname = System.Environment.UserName.ToUpper();
            DB.SQLExec("SELECT terminal,cliname,hora FROM " + _cTablaConnect +
                        " WHERE hora >= " + DB.SQLString(ldHoy) +
                        " and hora <= " + DB.SQLString(ldHoy2359) +
                        (string.IsNullOrWhiteSpace(tcGrupoEmpresa) ? "" : " AND grupo = " + DB.SQLString(tcGrupoEmpresa))
                , ref ldtUsuarios);
            // No connections today means 0. The current terminal is not added in that case, even
            // for licensing.
            if (ldtUsuarios != null && ldtUsuarios.Rows.Count > 0)
            {
                if (tbParaLicencia)
                {
                    // For licensing, each terminal and client-user pair counts once, keeping its
                    // earliest row of the day. For example, three rows from the same pair count as
                    // 1.
                    ldtUsuarios = ldtUsuarios.AsEnumerable().
                        GroupBy(r => new { Name1 = r["terminal"], Name2 = r["cliname"] }).
                        Select(g => g.OrderBy(r => r["hora"]).First()).
                        CopyToDataTable();
                    //Al tener una única fila por terminal, si se está accediendo desde uno que no esté contabilizado aún, los conectados son el número de filas + 1.
                }
            }
            else
            {
                return 0;
            }
            lnUsuario = ldtUsuarios.Rows.Count;

            if (tbParaLicencia)
            {
                // The variable is true when this terminal and Windows user are not yet among
                // today's rows. That session is then added, so a first login counts itself. Quotes
                // are doubled so that DataTable.Select parses names that contain an apostrophe.
                bool lbEsAccesoDesdeMismaTerminal = ldtUsuarios.Select("terminal = '" + lcTerminal.Replace("'", "''") + "' and cliname = '" + lcCliname.Replace("'", "''") + "' ").Length == 0;
                if (lbEsAccesoDesdeMismaTerminal)
                {
                    lnUsuario++;
                }
            }

            return lnUsuario;
        }

        public string ObtenerCuentaSage()
        {
            return ObtenerCuentaSage(_IdUsuario);
        }

        public string ObtenerCuentaSage(string tcIdUsuario)
        {
            return this.DataAccess.ObtenerCuentaSage(tcIdUsuario);
        }

        public string ObtenerUsuarioCuentaSage(string email)
        {
            DataTable usuario = this.DataAccess.GetUsuarioByCuentaSage(email);
            // An unknown account returns an empty string, not null. Only the first matching row is
            // used.
            return usuario.Rows.Count > 0 ? usuario.Rows[0]["codigo"].ToString() : "";
        }

        public bool ExisteRegistroUniusers(string tcIdUsuario)
        {
            DataTable idUsuario = new DataTable();
            DB.SQLExec($"SELECT idusuario FROM {DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS")} WHERE idusuario = { DB.SQLString(tcIdUsuario) }", ref idUsuario);
            return idUsuario.Rows.Count > 0;
        }

        public bool ObtenerRolUsuario()
        {
            DataTable rolUsuario = new DataTable();
            DB.SQLExec($"SELECT rol FROM {DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS")} WHERE idusuario = {DB.SQLString(_IdUsuario)}", ref rolUsuario);
            // _Rol is changed only when a UNIUSERS row exists. Otherwise the previous value stays
            // and the method returns false.
            if (rolUsuario.Rows.Count > 0)
            {
                _Rol = Convert.ToInt32(rolUsuario.Rows[0]["rol"]);
                return true;
            }
            return false;
        }

        #region Métodos privados
        /// <summary>
        /// Devuelve la lista de usuarios de diferentes grupos empresa seleccionable
        /// </summary>
        /// <param name="datosAcceso"></param>
        /// <param name="excluirActual">Excluye el usuario en curso</param>
        /// <returns></returns>
        private IEnumerable<UsuarioSeleccionableDTO> ObtenerUsuariosUnificados(IAccesoMultigrupo datosAcceso, bool excluirActual = false)
        {
            if (datosAcceso == null)
            {
                datosAcceso = GetDatosAccesoPorDefecto();
            }
            List<UsuarioSeleccionableDTO> usuarios = new List<UsuarioSeleccionableDTO>();
            DataTable usuariosUnificadosDt = new DataTable();
            var idSage50 = this.ObtenerIdSage50();
            // Users are linked when their UNIUSERS row has the same IDSAGE50 as this user. SEL
            // starts as false for every row so a grid can mark the selection.
            string query = $"SELECT CAST(0 AS BIT) AS SEL, USUARIOS.CODIGO AS USUARIO, USUARIOS.NOMBRE, USUARIOS.IDUSUARIO, UNIUSERS.IDSAGE50, UNIUSERS.EMAIL FROM {DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes,"USUARIOS")} USUARIOS INNER JOIN {DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS")} UNIUSERS ON UNIUSERS.IDUSUARIO = USUARIOS.IDUSUARIO WHERE UNIUSERS.IDSAGE50 = {DB.SQLString(idSage50)} ";
            if (excluirActual)
            {
                query += $" AND USUARIOS.CODIGO != {DB.SQLString(datosAcceso.CodigoUsuario)} ";
            }
            if (DB.SQLExec(query, ref usuariosUnificadosDt) && usuariosUnificadosDt.Rows.Count > 0)
            {
                usuariosUnificadosDt.AsEnumerable().Cast<DataRow>().ToList().ForEach(r => {
                    usuarios.Add(new UsuarioSeleccionableDTO(r));
                });
            }

            return usuarios;

        }

         #endregion

        /// <summary>
        /// Favorito de un usuario y modulo
        /// </summary>
        public class Favorito
        {
            public int _iId;
            /// <summary>
            /// Identificador del padre. Esto es si el favorito es una carpeta, 
            /// el _iIdParent siempre debe ser 0 y los pantalla colgaran de la carpeta directamente
            /// por lo que su iIdParent sera el Id de la carpeta en concreto
            /// </summary>
            public int _iIdParent;
            public string _cNombre;
            public string _cPantalla;
            public string _cModulo;
            public string _cFormul;
            public string _cAccion;
            public string _cGrafico;
            public string _cUsuario;
            public Usuario.Favorito.TipoFavorito _oTipo;
            public List<Favorito> _oFavoritos;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="tiIdParent">Posicion  al que pertenece, NO ID de la tabla </param>
            /// <param name="tcUsuario"></param>
            /// <param name="tcModulo"></param>
            public Favorito(int tiIdParent, string tcUsuario, string tcModulo)
            {
                // tiIdParent is the parent's position, not a table ID. The ID is taken as MAX + 1
                // for this user and module at construction time. Two favourites built before
                // either is saved get the same ID.
                this._IdParent = tiIdParent;
                this._Usuario = tcUsuario;
                this._Modulo = tcModulo;

                int idActualizado = this._getNextId(tcUsuario, tcModulo);
                this._Id = idActualizado;

            }

            public Favorito(DataRow ldrRow)
            {
                this._Id = Convert.ToInt32(ldrRow["ID"]);
                this._IdParent = Convert.ToInt32(ldrRow["IDPARENT"]);

                this._Nombre = Convert.ToString(ldrRow["NOMBRE"]).Trim();
                this._Modulo = Convert.ToString(ldrRow["MODULO"]).Trim();
                this._Formul = Convert.ToString(ldrRow["FORMUL"]).Trim();
                this._Grafico = Convert.ToString(ldrRow["GRAFICO"]);
                this._Usuario = Convert.ToString(ldrRow["USUARIO"]).Trim();
                this._Accion = Convert.ToString(ldrRow["ACCION"]).Trim();
                // A TIPO value outside the enum is read as Pantalla, so unknown rows still load as
                // screens.
                this._Tipo = (Usuario.Favorito.TipoFavorito)(Enum.IsDefined(typeof(Usuario.Favorito.TipoFavorito), Convert.ToInt32(ldrRow["TIPO"])) ? Convert.ToInt32(ldrRow["TIPO"]) : (int)Usuario.Favorito.TipoFavorito.Pantalla);
            }

            public int _Id
            {
                get
                {
                    return _iId;
                }
                set
                {
                    _iId = value;
                }
            }

            public int _IdParent
            {
                get
                {
                    return _iIdParent;
                }
                set
                {
                    _iIdParent = value;
                }
            }

            public string _Grafico
            {
                get
                {
                    return _cGrafico;
                }
                set
                {
                    _cGrafico = value;
                }
            }

            public string _Usuario
            {
                get
                {
                    return _cUsuario;
                }
                set
                {
                    _cUsuario = value;
                }
            }

            public string _Accion
            {
                get
                {
                    return _cAccion;
                }
                set
                {
                    _cAccion = value;
                }
            }

            public string _Formul
            {
                get
                {
                    return _cFormul;
                }
                set
                {
                    _cFormul = value;
                }
            }

            public string _Nombre
            {
                get
                {
                    return _cNombre;
                }
                set
                {
                    _cNombre = value;
                }
            }

            public string _Pantalla
            {
                get
                {
                    return _cPantalla;
                }
                set
                {
                    _cPantalla = value;
                }
            }

            public string _Modulo
            {
                get
                {
                    return _cModulo;
                }
                set
                {
                    _cModulo = value;
                }
            }

            public Usuario.Favorito.TipoFavorito _Tipo
            {
                get
                {
                    return _oTipo;
                }
                set
                {
                    _oTipo = value;
                }
            }

            public List<Favorito> _Favoritos
            {
                get
                {
                    // Children load lazily on first access and are cached. Setting the list
                    // replaces them without a read. _Save and _Delete both walk this list, so they
                    // load it from the database when it has not been loaded.
                    if (this._oFavoritos == null)
                    {
                        _CargaFavoritos();
                    }
                    return this._oFavoritos;
                }
                set
                {
                    this._oFavoritos = value;
                }
            }

            private bool _CargaFavoritos()
            {
                string lcSql;
                string lcViewExtra = string.Empty;
                string lcColumnasExtra = string.Empty;
                bool lbRet = true;
                DataTable ldtResultado = new DataTable();
                int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                //Si se trata de Asesor Contable o Si se trata de la solucion Pyme solo se muestran los favoritos pyme
                if (EW_GLOBAL._Solucion == 1 || lnAsesorContable > 0)
                {
                    //Comprobaremos para favoritos de la solución Pyme, que el formulario también sea Pyme
                    //Asimismo, en el caso de Asesorcontable también la validamos.
                    lcViewExtra = string.Format(" LEFT JOIN {0} m ON m.pantalla = f.formul AND f.tipo = 2 AND m.modulo = 'CONTABILIDAD' ",
                            DB.SQLDatabase("COMUNES", "MENU50"));
                    lcColumnasExtra = ",COALESCE(m.solucion, 0) As solucion, COALESCE(m.smallprof, 0) As smallprof ";
                }
                lcSql = string.Format(
                          "SELECT f.*" + lcColumnasExtra +
                          " FROM {0} f "
                          + lcViewExtra +
                          " WHERE f.IDPARENT = {1} " +
                          " AND f.MODULO = {2} " +
                          " AND f.USUARIO = {3} " +
                          " ORDER BY f.IDPARENT, f.ID ",
                    DB.SQLDatabase("COMUNES", "FAVORITOS"),
                    this._Id,
                    DB.SQLString(this._Modulo),
                    DB.SQLString(this._Usuario)
                );
                DB.SQLExec(lcSql, ref ldtResultado);


                this._oFavoritos = new List<Favorito>();
                //Si se trata de la solución PYME o asesor contable filtraremos los favoritos para que se muestren solo los correspondientes
                //a dicha solución
                if (EW_GLOBAL._Solucion == 1 || lnAsesorContable > 0)
                {
                    DataTable ldtResults = new DataTable();
                    DB.SQLExec(lcSql, ref ldtResults);
                    // Folders (tipo 1) are always kept. Screens (tipo 2) are kept when smallprof
                    // is at most the advisor level or, for Pyme, when solucion = 1. For example,
                    // with advisor level 2, screens with smallprof 0, 1 or 2 stay and 3 is
                    // dropped.
                    var ldtRes = ldtResults.AsEnumerable().Where(myRow =>
                      myRow.Field<int>("tipo") == 1 ||   // Todas las carpetas de nivel 0
                      (myRow.Field<int>("tipo") == 2 &&   // solo los favoritos de tipo pantalla
                        (lnAsesorContable > 0 ? myRow.Field<int>("smallprof") <= lnAsesorContable : myRow.Field<int>("solucion") == 1) // que sean de la misma sulución que el usuario
                      )); //filtra todos los elementos de nivel 0, o los elementos de nivel distinto de 0 que pertenecen a la solución en curso.
                    if (ldtRes != null)
                    {
                        foreach (DataRow ldrRow in ldtRes)
                        {
                            this._oFavoritos.Add(new Favorito(ldrRow));
                        }
                    }
                }
                else
                {
                    foreach (DataRow ldrRow in ldtResultado.Rows)
                    {
                        this._oFavoritos.Add(new Favorito(ldrRow));
                    }
                }
                return lbRet;
            }

            public bool _Save()
            {
                string lcSql;
                bool lbRetGlobal = true;

                //El problema es que si no existe el ID todo peta por lo que necesitamos saber de alguna manera si
                //existe o no. Para comprobar si existe hacemos un select para comprobar que exista..
                //Muchas SqlExec
                //Pero den la pantalla de favoritos no, no se puede grabar igual que se guardan los menus harias
                //como 3 consultas mas +- para que talba desde la pantalla vaya todo mucho mas lento
                //todo esto en el contrato de que en los usuarios hay 3000 favoritos. Tenemos que llegar 
                //a la conclusion de que tabla es mejor, determinar si la intuitiva y que se aborrimos
                //tiempo  a la hora de usar favoritos y uso de en CPU sería igual

                System.Data.DataTable ldtResultado = new System.Data.DataTable();

                // A favourite is identified by ID, user and module together. The same ID can exist
                // in other modules or for other users.
                lcSql = string.Format("SELECT * FROM {0} WHERE ID = {1}  AND USUARIO = {2} AND MODULO = {3} ",
                                      DB.SQLDatabase("COMUNES", "FAVORITOS"),
                                      this._Id,
                    	              DB.SQLString(this._Usuario),
                                      DB.SQLString(this._Modulo));

                DB.SQLExec(lcSql, ref ldtResultado);

                if (ldtResultado.Rows.Count == 0)
                {

                    lcSql = string.Format("INSERT INTO {0} (ID, IDPARENT, NOMBRE, MODULO, FORMUL, GRAFICO, TIPO, USUARIO, ACCION ) VALUES (", DB.SQLDatabase("COMUNES", "FAVORITOS"));
                    lcSql += string.Format("{0},", _iId);
                    lcSql += string.Format("{0},", this._IdParent);
                    lcSql += string.Format("{0},", DB.SQLString(_Nombre));
                    lcSql += string.Format("{0},", DB.SQLString(_Modulo));
                    lcSql += string.Format("{0},", DB.SQLString(_Formul));
                    lcSql += string.Format("{0},", DB.SQLString(_Grafico));
                    lcSql += string.Format("{0},", Convert.ToInt32(_Tipo));
                    lcSql += string.Format("{0},", DB.SQLString(_Usuario));
                    lcSql += string.Format("{0} );", DB.SQLString(_Accion));
                }
                else
                {
                    lcSql = string.Format("UPDATE {0} SET ", DB.SQLDatabase("COMUNES", "FAVORITOS"));
                    lcSql += string.Format(" NOMBRE = {0} ,", DB.SQLString(_Nombre));
                    lcSql += string.Format(" MODULO = {0} ,", DB.SQLString(_Modulo));
                    lcSql += string.Format(" FORMUL = {0} ,", DB.SQLString(_Formul));
                    lcSql += string.Format(" GRAFICO = {0} ,", DB.SQLString(_Grafico));
                    lcSql += string.Format(" TIPO = {0} ,", Convert.ToInt32(_Tipo));
                    lcSql += string.Format(" ACCION = {0}, ", DB.SQLString(_Accion));
                    lcSql += string.Format(" IDPARENT = {0} ", this._IdParent);
                    lcSql += string.Format(" WHERE ID = {0}  AND USUARIO = {1} AND MODULO = {2}", this._Id, DB.SQLString(this._Usuario), DB.SQLString(this._Modulo));
                }

                //Grabamos el registro
                lbRetGlobal = DB.SQLExec(lcSql);

                //Recorremos la lista de favoritos, hijo de este favorito
                foreach (Favorito loPester in this._Favoritos)
                {
                    //Nos ha quedado superposicion de ids porque se toca todo el tiempo la table pqra insertar elementos
                    //Para evitar que ocurra esto asignamos el valor al vuelo
                    loPester._IdParent = this._Id;
                    loPester._Usuario = this._Usuario;

                    lbRetGlobal = lbRetGlobal && loPester._Save();
                }

                return lbRetGlobal;
            }

            public bool _Delete()
            {
                string lcSql;
                bool lbRetGlobal = true;

                //Eliminamos el registro
                lcSql = string.Format("DELETE FROM {0} WHERE ID = {1}  AND USUARIO = {2} AND MODULO = {3} ",
                                      DB.SQLDatabase("COMUNES", "FAVORITOS"),
                                      this._Id,
                    	              DB.SQLString(this._Usuario),
                                      DB.SQLString(this._Modulo));

                // The result of the row's own delete is not checked. Only the children's results
                // decide the return value, and the first failure stops deleting the remaining
                // children.
                DB.SQLExec(lcSql);

                //Eliminamos los registros hijos, en si una carpeta que cuelga 
                //sera eliminada.
                foreach (Favorito loHijo in this._Favoritos)
                {
                    lbRetGlobal = lbRetGlobal && loHijo._Delete();
                }

                return lbRetGlobal;
            }

            private int _getNextId(string tcUsuario, string tcModulo)
            {
                System.Data.DataTable ldtResultado = new System.Data.DataTable();

                DB.SQLExec("SELECT MAX(id) AS maxim FROM " + DB.SQLDatabase("COMUNES", "FAVORITOS") + " WHERE modulo = " + DB.SQLString(tcModulo.Trim()) + " AND usuario = " + DB.SQLString(tcUsuario.Trim()), ref ldtResultado);

                if (ldtResultado != null && ldtResultado.Rows.Count > 0)
                {
                    // With no favourites yet, MAX returns null and the first ID is 1. An empty
                    // result table gives 0.
                    if (string.IsNullOrWhiteSpace(ldtResultado.Rows[0]["maxim"].ToString().Trim())) return 1;
                    else return Convert.ToInt32(ldtResultado.Rows[0]["maxim"]) + 1;
                }
                return 0;
            }

            ///TIPOS DE FAVORITOS
            public enum TipoFavorito : int { Carpeta = 1, Pantalla = 2 };
        }

        #region Info Adicional
        /// <summary>
        /// Informacion adicional del Usuario
        /// </summary>
        public class InfoAdicional
        {
            public string Version
            {
                get { return this._cVersion; }
                set { this._cVersion = value; }
            }
            private string _cVersion = "";
            public string Terminal
            {
                get { return this._cTerminal; }
                set { this._cTerminal = value; }
            }
            private string _cTerminal = "";
        }
        #endregion

        private static DateTime? fechaInstalacion = null;
    }
}
