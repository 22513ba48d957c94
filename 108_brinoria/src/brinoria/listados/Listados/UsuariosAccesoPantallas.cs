/*
 * Builds a listing of the access level each visible user has on each screen (module), with one
 * query run per company group. The rows come from the access table joined to modules and users.
 * Results are kept by group and ejercicio ranges and by the chosen access level. When a single
 * group, company and ejercicio are set, and the level option is not Total or Solo lectura,
 * "Denegado" rows are added for every user and screen pair that has no access row. Rows are then
 * merged with counts and arranged by user or by screen. _DataTable sets _lAgruparUsuario, which
 * _ReportColumns, _ReportFile and _SetColumnCaptions read, so it must run before them.
 * _SetDefaultValues prepares the filter controls, and _Valid requires the single filters the
 * listing depends on.
 */
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.usuario.DataAccess;


namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listing built on the Listados base, whose _Filtros dictionary and _Opcion_Entero and
    /// _Filtro_String helpers supply the filter and option values used throughout.
    /// </summary>
    class UsuariosAccesoPantallas : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Used only by _SetDefaultValues, to fill the user filter's browser table.
        /// </summary>
        private IUsuarioDA _usuarioDA;
        /// <summary>
        /// True when the listing is ordered and grouped by user, false when by screen. It is
        /// reassigned on every _DataTable call. Before the first call it is false, so the report
        /// properties give the screen layout until then.
        /// </summary>
        private bool _lAgruparUsuario;

        /// <summary>
        /// Uses the concrete UsuarioDA when no data access is supplied.
        /// </summary>
        public UsuariosAccesoPantallas()
        {
            this._usuarioDA = new UsuarioDA();
        }

        /// <summary>
        /// Accepts any IUsuarioDA implementation in place of UsuarioDA.
        /// </summary>
        public UsuariosAccesoPantallas(IUsuarioDA usuarioDA)
        {
            this._usuarioDA = usuarioDA;
        }

        /// <summary>
        /// Runs the access query, keeps the results that pass the group and ejercicio filters, and
        /// optionally adds implicit Denegado rows. It then merges identical rows into counts and
        /// returns a table whose columns are renamed by position. It returns an empty table without
        /// columns when nothing qualifies.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable oTablaMostrar = null;

            string sFiltro = string.Empty;
            string sOrder = string.Empty;
            int iOpcionAcceso = -1;

            iOpcionAcceso = this._Opcion_Entero("nTotalSololecturaD", 0);

            string sOpcion = "";
            switch (iOpcionAcceso)
            {
                case (int)_eTipoAcceso.Denegado:
                    sOpcion = "Denegado";
                    break;
                case (int)_eTipoAcceso.Solo_lectura:
                    sOpcion = "Solo lectura";
                    break;
                case (int)_eTipoAcceso.Total:
                    sOpcion = "Total";
                    break;
            }

            int iOrdenacion = -1;
            iOrdenacion = this._Opcion_Entero("nPantallaUsuarioco", 0);

            // The condition reduces to "not 1". Only an option value of 1 selects user-first order
            // and grouping; 0, -1 or any other number gives screen-first order.
            if (iOrdenacion == 0 || iOrdenacion != 1)
            {
                sOrder = " ORDER BY m.Descripcio, a.Usuario ";
                this._lAgruparUsuario = false;
            }
            else
            {
                sOrder = " ORDER BY a.Usuario, m.Descripcio  ";
                this._lAgruparUsuario = true;
            }

            // Each call appends an AND condition for its filter: user on a.usuario, screen on
            // a.modulo and company on a.empresa.
            sFiltro = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Usuario, "a", "usuario", _Operador_Condicional.And);
            sFiltro += this._Filtro_String(this._Filtros, "Pantalla", "a", "modulo", _Operador_Condicional.And);
            sFiltro += this._Filtro_String(this._Filtros, "Empresa", "a", "empresa", _Operador_Condicional.And);

            // Translates the stored level inside SQL: '0' becomes Denegado, '1' becomes Solo
            // lectura and '2' becomes Total, and any other level becomes the empty string in
            // sCaso. This numbering runs opposite to _eTipoAcceso. The option is therefore matched
            // against the level text, never against the stored number.
            Dictionary<string, string> odicNiveles = new Dictionary<string, string>();
            odicNiveles.Add("'0'", "'Denegado'");
            odicNiveles.Add("'1'", "'Solo lectura'");
            odicNiveles.Add("'2'", "'Total'");

            string sCaso = "''";
            string sGrupoNumero = "";
            string sGrupoNumeroAux = "";
            List<string> olstRes = new List<string>();
            // The first output, sGrupoNumero, is reused in the group range check below. olstRes is
            // handed to SQLExec, which returns a list of results; each result carries its own
            // Grupo, Ejercicio and table.
            GrupoempTools._Obtener_Numero_Grupos(out sGrupoNumero, out sGrupoNumeroAux, out olstRes);

            // grupo and ejercicio are empty placeholders, stamped per result further down. conta
            // is 1 on every row so the final grouping can sum it into a count. usuario becomes
            // "code - email" when the trimmed email is non-blank, otherwise the plain code. The
            // WHERE on u.visible also drops accesses whose user has no USUARIOS row, because the
            // joined value is then NULL.
            List<DB.ResultadoSQLExec> olstQueryResult = DB.SQLExec("SELECT '' as grupo, a.Empresa as empresa, '' as ejercicio, COALESCE(" +
                                                                      "  CASE WHEN NULLIF(LTRIM(RTRIM(uni.email)), '') IS NOT NULL " +
                                                                      "       THEN LTRIM(RTRIM(a.usuario)) + ' - ' + LTRIM(RTRIM(uni.email)) " +
                                                                      "       ELSE a.usuario END, a.usuario) AS usuario, " +
                                                                      " a.Modulo as modulo, " + DB.SQLCase("a.Nivel", odicNiveles, sCaso) + " as nivel , m.descripcio as descripcio, 1 as conta " +
                                                                      " FROM GESTION!ACCESOS a " +
                                                                      " LEFT JOIN GESTION!MODULOS m on a.modulo = m.nombre " +
                                                                      " LEFT JOIN COMUNES!USUARIOS u on a.usuario = u.codigo " +
                                                                      "LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON u.IDUSUARIO = uni.IDUSUARIO " +
                                                                      " WHERE u.visible = " + DB.SQLTrue() + " " +
                                                                      sFiltro +
                                                                      sOrder, olstRes, true);

            // Reused as the out target of every TryGetValue below, and reset to null after each
            // hit so a missing key does not leave a stale value.
            object ospObject;
            string sGrupoUnico = null;
            string sGrupoDesde = null;
            string sGrupoHasta = null;

            string sEjercicioHasta = null;
            string sEjercicioDesde = null;
            string sEjercicioUnico = null;

            // Keys missing from _Filtros leave the corresponding Desde, Hasta or Unico variable
            // null.
            _Filtros.TryGetValue("GrupoEmpresasDesde", out ospObject);
            if (ospObject != null)
            {
                sGrupoDesde = Convert.ToString(ospObject);
                ospObject = null;
            }

            _Filtros.TryGetValue("GrupoEmpresasHasta", out ospObject);
            if (ospObject != null)
            {
                sGrupoHasta = Convert.ToString(ospObject);
                ospObject = null;
            }

            _Filtros.TryGetValue("GrupoEmpresasUnico", out ospObject);
            if (ospObject != null)
            {
                sGrupoUnico = Convert.ToString(ospObject);
                ospObject = null;
            }
            else if (sGrupoDesde != null && sGrupoDesde.Trim().Length != 0 && sGrupoHasta != null && sGrupoHasta.Trim().Length != 0 && sGrupoDesde == sGrupoHasta)
            {
                // With no explicit single group, equal non-blank bounds collapse into one. For
                // example, Desde "03" and Hasta "03" make sGrupoUnico "03", which enables the
                // exact match and the Denegado step.
                sGrupoUnico = sGrupoDesde;
            }

            _Filtros.TryGetValue("EjercicioDesde", out ospObject);
            if (ospObject != null)
            {
                sEjercicioDesde = Convert.ToString(ospObject);
                ospObject = null;
            }

            _Filtros.TryGetValue("EjercicioHasta", out ospObject);
            if (ospObject != null)
            {
                sEjercicioHasta = Convert.ToString(ospObject);
                ospObject = null;
            }

            _Filtros.TryGetValue("EjercicioUnico", out ospObject);
            if (ospObject != null)
            {
                sEjercicioUnico = Convert.ToString(ospObject);
                ospObject = null;
            }
            else if (sEjercicioDesde != null && sEjercicioDesde.Trim().Length != 0 && sEjercicioHasta != null && sEjercicioHasta.Trim().Length != 0 && sEjercicioDesde == sEjercicioHasta)
            {
                // Same collapse for the ejercicio range: equal non-blank bounds become the single
                // ejercicio.
                sEjercicioUnico = sEjercicioDesde;
            }

            // hashset para no duplicar datos
            HashSet<string> ohashModAcces = new HashSet<string>();

            // Duplicates between results are kept for now; the grouping at the end merges them
            // into counts.
            foreach (DB.ResultadoSQLExec oResultado in olstQueryResult)
            {
                // Skips failed results and results with no rows.
                if (oResultado.Resultado && oResultado.Resultados != null && oResultado.Resultados.Rows.Count > 0)
                {
                    // The result's Grupo with its first four characters removed is what gets
                    // compared, so Grupo must be at least four characters long. A single group
                    // takes precedence over the range. Comparisons are string comparisons, not
                    // numeric ones.
                    if ((!string.IsNullOrEmpty(sGrupoUnico) && oResultado.Grupo.Remove(0, 4) == sGrupoUnico)
                        || (string.IsNullOrEmpty(sGrupoUnico)
                            && (string.IsNullOrEmpty(sGrupoDesde) || (!string.IsNullOrEmpty(sGrupoDesde) && oResultado.Grupo.Remove(0, 4).CompareTo(sGrupoDesde) >= 0))
                            && (string.IsNullOrEmpty(sGrupoHasta) || (!string.IsNullOrEmpty(sGrupoHasta) && oResultado.Grupo.Remove(0, 4).CompareTo(sGrupoNumero) <= 0))))
                    {
                        // Same rule for Ejercicio, which is compared as-is: an exact match when a
                        // single ejercicio is given, otherwise the Desde and Hasta string bounds.
                        if ((!string.IsNullOrEmpty(sEjercicioUnico) && oResultado.Ejercicio == sEjercicioUnico)
                            || (string.IsNullOrEmpty(sEjercicioUnico)
                                && (string.IsNullOrEmpty(sEjercicioDesde) || (!string.IsNullOrEmpty(sEjercicioDesde) && oResultado.Ejercicio.CompareTo(sEjercicioDesde) >= 0))
                                && (string.IsNullOrEmpty(sEjercicioHasta) || (!string.IsNullOrEmpty(sEjercicioHasta) && oResultado.Ejercicio.CompareTo(sEjercicioHasta) <= 0))))
                        {
                            if (oTablaMostrar == null)
                            {
                                // Clone copies only the schema of the first accepted result; rows
                                // are added one by one below.
                                oTablaMostrar = oResultado.Resultados.Clone() as DataTable;
                            }

                            foreach (DataRow drR in oResultado.Resultados.Rows)
                            {
                                // An empty sOpcion keeps every level. Otherwise the row's nivel
                                // text from the SQL CASE must equal the option text, for example
                                // "Denegado".
                                if (string.IsNullOrEmpty(sOpcion) || drR["nivel"].ToString() == sOpcion)
                                {
                                    // The source row is stamped before ItemArray copies it, so the
                                    // copy carries the stripped group and the ejercicio.
                                    drR["grupo"] = oResultado.Grupo.Remove(0, 4);
                                    drR["ejercicio"] = oResultado.Ejercicio;
                                    oTablaMostrar.Rows.Add(drR.ItemArray);
                                }

                                // Records every user_module pair that appears, including rows just
                                // dropped by the level filter. This keeps the Denegado step from
                                // inventing a denial for a pair that has a real access row. The
                                // key uses the trimmed usuario text, including any email suffix.
                                if (!ohashModAcces.Contains(drR["usuario"].ToString().Trim() + "_" + drR["modulo"].ToString().Trim()))
                                {
                                    ohashModAcces.Add(drR["usuario"].ToString().Trim() + "_" + drR["modulo"].ToString().Trim());
                                }
                            }
                        }
                    }
                }
            }

            if (iOpcionAcceso != (int)_eTipoAcceso.Total && iOpcionAcceso != (int)_eTipoAcceso.Solo_lectura)
            {
                // Read with "as string" below, so an EmpresaUnico value that is not a string
                // counts as absent.
                _Filtros.TryGetValue("EmpresaUnico", out ospObject);

                // All three single values are required because each generated row is stamped with
                // that group, company and ejercicio.
                if (!string.IsNullOrEmpty(sGrupoUnico) && !string.IsNullOrEmpty(ospObject as string) && !string.IsNullOrEmpty(sEjercicioUnico))
                {
                    DataTable odtModAcceso = new DataTable();
                    // The screen filter now targets a.nombre, because here "a" is MODULOS itself
                    // rather than the access table.
                    sFiltro = this._Filtro_String(this._Filtros, "Pantalla", "a", "nombre", _Operador_Condicional.And);

                    // Generated rows are built only when this module query reports success; each
                    // module row supplies nombre and descripcio.
                    if (DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("GESTION", "MODULOS") + " a WHERE 1 = 1 " + sFiltro, ref odtModAcceso, 0, false))
                    {
                        // The user list uses the same usuario expression as the main query, so its
                        // values match the keys stored in ohashModAcces character for character.
                        sFiltro = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Usuario, "u", "codigo", _Operador_Condicional.And);
                        sOrder = " ORDER BY u.codigo ";

                        List<DB.ResultadoSQLExec> olstQueryResultUsuarios = DB.SQLExec("SELECT COALESCE(" +
                                                                                          "  CASE WHEN NULLIF(LTRIM(RTRIM(uni.email)), '') IS NOT NULL " +
                                                                                          "       THEN LTRIM(RTRIM(u.codigo)) + ' - ' + LTRIM(RTRIM(uni.email)) " +
                                                                                          "       ELSE u.codigo END, u.codigo) AS usuario " +
                                                                                          "   FROM COMUNES!USUARIOS u LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON u.IDUSUARIO = uni.IDUSUARIO " +
                                                                                          "WHERE u.visible = " + DB.SQLTrue() + " " +
                                                                                          sFiltro +
                                                                                          sOrder, olstRes, true);
                        // Distinct usuario texts from every accepted group. A value equal to
                        // SUPERVISOR after trimming is left out.
                        HashSet<string> ohashusuarios = new HashSet<string>();
                        foreach (DB.ResultadoSQLExec oResultado in olstQueryResultUsuarios)
                        {
                            if (oResultado.Resultado && oResultado.Resultados != null && oResultado.Resultados.Rows.Count > 0)
                            {
                                // Same group check as in the main loop; there is no ejercicio
                                // check, because user rows carry no ejercicio filter.
                                if ((!string.IsNullOrEmpty(sGrupoUnico) && oResultado.Grupo.Remove(0, 4) == sGrupoUnico)
                                    || (string.IsNullOrEmpty(sGrupoUnico)
                                        && (string.IsNullOrEmpty(sGrupoDesde) || (!string.IsNullOrEmpty(sGrupoDesde) && oResultado.Grupo.Remove(0, 4).CompareTo(sGrupoDesde) >= 0))
                                        && (string.IsNullOrEmpty(sGrupoHasta) || (!string.IsNullOrEmpty(sGrupoHasta) && oResultado.Grupo.Remove(0, 4).CompareTo(sGrupoNumero) <= 0))))
                                {
                                    foreach (DataRow drR in oResultado.Resultados.Rows)
                                    {
                                        if (!ohashusuarios.Contains(drR["usuario"].ToString()) && drR["usuario"].ToString().Trim() != "SUPERVISOR")
                                        {
                                            ohashusuarios.Add(drR["usuario"].ToString());
                                        }
                                    }
                                }
                            }
                        }

                        // Both branches add the same rows. Only the nesting order differs:
                        // user-major here, module-major in the else branch.
                        if (this._lAgruparUsuario)
                        {
                            foreach (string sUsuario in ohashusuarios)
                            {
                                foreach (DataRow drRMod in odtModAcceso.Rows)
                                {
                                    string sModulo = drRMod["nombre"].ToString();
                                    if (!ohashModAcces.Contains(sUsuario.Trim() + "_" + drRMod["nombre"].ToString().Trim()))
                                    {
                                        // Built by hand when no accepted result supplied a schema.
                                        // The names and order must match the main query's columns,
                                        // because both sources feed the same grouping below.
                                        if (oTablaMostrar == null)
                                        {
                                            oTablaMostrar = new DataTable();
                                            oTablaMostrar.Columns.Add("grupo", typeof(string));
                                            oTablaMostrar.Columns.Add("empresa", typeof(string));
                                            oTablaMostrar.Columns.Add("ejercicio", typeof(string));
                                            oTablaMostrar.Columns.Add("usuario", typeof(string));
                                            oTablaMostrar.Columns.Add("modulo", typeof(string));
                                            oTablaMostrar.Columns.Add("nivel", typeof(string));
                                            oTablaMostrar.Columns.Add("descripcio", typeof(string));
                                            oTablaMostrar.Columns.Add("conta", typeof(int));
                                        }

                                        // Group, company and ejercicio come from the single
                                        // filters, the level is fixed to Denegado and conta is 1.
                                        // For example, user "ANA" with no row for screen
                                        // "CLIENTES" gets one Denegado row.
                                        oTablaMostrar.Rows.Add(sGrupoUnico, ospObject.ToString(), sEjercicioUnico, sUsuario, sModulo, "Denegado", drRMod["descripcio"].ToString(), 1);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Module-major order: every visible user is tried against one screen
                            // before moving to the next screen.
                            foreach (DataRow drRMod in odtModAcceso.Rows)
                            {
                                string sModulo = drRMod["nombre"].ToString();

                                foreach (string sUsuario in ohashusuarios)
                                {
                                    if (!ohashModAcces.Contains(sUsuario.Trim() + "_" + drRMod["nombre"].ToString().Trim()))
                                    {
                                        // Same hand-built schema as in the user-major branch, kept
                                        // identical so both feed the grouping unchanged.
                                        if (oTablaMostrar == null)
                                        {
                                            oTablaMostrar = new DataTable();
                                            oTablaMostrar.Columns.Add("grupo", typeof(string));
                                            oTablaMostrar.Columns.Add("empresa", typeof(string));
                                            oTablaMostrar.Columns.Add("ejercicio", typeof(string));
                                            oTablaMostrar.Columns.Add("usuario", typeof(string));
                                            oTablaMostrar.Columns.Add("modulo", typeof(string));
                                            oTablaMostrar.Columns.Add("nivel", typeof(string));
                                            oTablaMostrar.Columns.Add("descripcio", typeof(string));
                                            oTablaMostrar.Columns.Add("conta", typeof(int));
                                        }

                                        oTablaMostrar.Rows.Add(sGrupoUnico, ospObject.ToString(), sEjercicioUnico, sUsuario, sModulo, "Denegado", drRMod["descripcio"].ToString(), 1);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Null only when no result passed the filters and no Denegado row was generated.
            if (oTablaMostrar != null)
            {
                // The grouping key covers all seven text columns, so each group holds identical
                // rows. Max therefore returns their shared value, and conta sums the 1s; for
                // instance, one user/screen row found in two results becomes a single row with
                // conta 2.
                if (this._lAgruparUsuario)
                {
                    //Variable, modificada para agrupar los datos por usuario
                    var dtAgrupado =
                                 from detalle in oTablaMostrar.AsEnumerable()
                                 group detalle by new
                                 {
                                     grupo = detalle.Field<string>("grupo"),
                                     empresa = detalle.Field<string>("empresa"),
                                     ejercicio = detalle.Field<string>("ejercicio"),
                                     usuario = detalle.Field<string>("usuario"),
                                     modulo = detalle.Field<string>("modulo"),
                                     descripcio = detalle.Field<string>("descripcio"),
                                     nivel = detalle.Field<string>("nivel")
                                 } into Agrup
                                 select new
                                 {
                                     // Both selects emit fields in the same order (grupo, empresa,
                                     // ejercicio, modulo, descripcio, usuario, nivel, conta). The
                                     // positional Col names assigned later depend on that order.
                                     grupo = Agrup.Max(max => max.Field<string>("grupo")),
                                     empresa = Agrup.Max(max => max.Field<string>("empresa")),
                                     ejercicio = Agrup.Max(max => max.Field<string>("ejercicio")),
                                     modulo = Agrup.Max(max => max.Field<string>("modulo")),
                                     descripcio = Agrup.Max(max => max.Field<string>("descripcio")),
                                     usuario = Agrup.Key.usuario,
                                     nivel = Agrup.Max(max => max.Field<string>("nivel")),
                                     conta = Agrup.Sum(r => r.Field<int>("conta"))
                                 };

                    // Sorts on the usuario text, including any email suffix, before grouping by
                    // usuario.
                    dtAgrupado = dtAgrupado.OrderBy(r => r.usuario);

                    // Copies the anonymous rows into a DataTable, then passes it to __Agrupar with
                    // usuario as the grouping column.
                    oTablaMostrar = dtAgrupado.__CopyToDataTable();
                    oTablaMostrar = oTablaMostrar.__Agrupar("usuario", "", "");

                    // Renames every column except "bold" to Col1, Col2 and so on by position.
                    // _ReportColumns and _SetColumnCaptions use these names, and their col1 to
                    // col7 captions follow the select's field order. Reordering the select
                    // therefore shifts every caption.
                    for (int i = 1; i <= oTablaMostrar.Columns.Count; i++)
                    {
                        if (oTablaMostrar.Columns[i - 1].ColumnName.ToLower() != "bold")
                            oTablaMostrar.Columns[i - 1].ColumnName = "Col" + i.ToString();
                    }
                    return oTablaMostrar;
                }
                else
                {
                    // Same merge as in the user branch; modulo and descripcio are read from the
                    // key instead of through Max, which gives the same value.
                    var dtAgrupado50 =
                                 from detalle in oTablaMostrar.AsEnumerable()
                                 group detalle by new
                                 {
                                     grupo = detalle.Field<string>("grupo"),
                                     empresa = detalle.Field<string>("empresa"),
                                     ejercicio = detalle.Field<string>("ejercicio"),
                                     modulo = detalle.Field<string>("modulo"),
                                     descripcio = detalle.Field<string>("descripcio"),
                                     usuario = detalle.Field<string>("usuario"),
                                     nivel = detalle.Field<string>("nivel")
                                 } into Agrup
                                 select new
                                 {
                                     grupo = Agrup.Max(max => max.Field<string>("grupo")),
                                     empresa = Agrup.Max(max => max.Field<string>("empresa")),
                                     ejercicio = Agrup.Max(max => max.Field<string>("ejercicio")),
                                     modulo = Agrup.Key.modulo,
                                     descripcio = Agrup.Key.descripcio,
                                     usuario = Agrup.Max(max => max.Field<string>("usuario")),
                                     nivel = Agrup.Max(max => max.Field<string>("nivel")),
                                     conta = Agrup.Sum(r => r.Field<int>("conta"))
                                 };

                    // Sorts on the screen name before grouping by module.
                    dtAgrupado50 = dtAgrupado50.OrderBy(r => r.modulo);

                    oTablaMostrar = dtAgrupado50.__CopyToDataTable();
                    // Passes the table to __Agrupar with modulo and descripcio as its column
                    // arguments.
                    oTablaMostrar = oTablaMostrar.__Agrupar("modulo", "descripcio", "");

                    // Same positional renaming; the screen-layout captions name col5, col6 and
                    // col7 as Descripción, Usuario and Acceso.
                    for (int i = 1; i <= oTablaMostrar.Columns.Count; i++)
                    {
                        if (oTablaMostrar.Columns[i - 1].ColumnName.ToLower() != "bold")
                            oTablaMostrar.Columns[i - 1].ColumnName = "Col" + i.ToString();
                    }

                    return oTablaMostrar;
                }
            }
            else
                return new DataTable();
        }

        /// <summary>
        /// Both dictionaries are dereferenced without a null check, so callers must pass them
        /// despite the null defaults.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base defaults are applied first, so the assignments below override them.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Selects the second entry of the ordering combo by default.
            if (toControlsOpciones.ContainsKey("cmbPantallaUsuarioco"))
            {
                ((ewcombobox)toControlsOpciones["cmbPantallaUsuarioco"]).SelectedIndex = 1;
            }

            // Turns the ejercicio filter into a single value, with both ends set to include all
            // company groups.
            if (toControlsFiltros.ContainsKey("txtEjercicioDesdeHasta"))
            {
                ((txtEjercicioDesdeHasta)toControlsFiltros["txtEjercicioDesdeHasta"])._Intervalo = false;
                ((txtEjercicio)((txtEjercicioDesdeHasta)toControlsFiltros["txtEjercicioDesdeHasta"])._oFiltroDesde)._IncluirTodosGruposEmpresas = true;
                ((txtEjercicio)((txtEjercicioDesdeHasta)toControlsFiltros["txtEjercicioDesdeHasta"])._oFiltroHasta)._IncluirTodosGruposEmpresas = true;
            }

            if (toControlsFiltros.ContainsKey("txtGrupoEmpresaDesdeHasta"))
            {
                ((txtGrupoEmpresaDesdeHasta)toControlsFiltros["txtGrupoEmpresaDesdeHasta"])._Intervalo = false;
                // The first output lands in sGrupoHasta; _DataTable names the same output
                // sGrupoNumero. That value becomes the default single group.
                string sGrupoHasta = "";
                string sGrupoDesde = "";
                List<string> olstRes = new List<string>();
                GrupoempTools._Obtener_Numero_Grupos(out sGrupoHasta, out sGrupoDesde, out olstRes);
                ((txtGrupoEmpresaDesdeHasta)toControlsFiltros["txtGrupoEmpresaDesdeHasta"])._SetValorUnico(sGrupoHasta);

                // Ties the group filter to the company filter when both controls are present.
                if (toControlsFiltros.ContainsKey("txtEmpresaDesdeHasta"))
                {
                    ((txtGrupoEmpresaDesdeHasta)toControlsFiltros["txtGrupoEmpresaDesdeHasta"])._FiltroRelacionado = ((txtEmpresaDesdeHasta)toControlsFiltros["txtEmpresaDesdeHasta"]);
                }
            }

            if (toControlsFiltros.ContainsKey("txtEmpresaDesdeHasta"))
            {
                ((txtEmpresaDesdeHasta)toControlsFiltros["txtEmpresaDesdeHasta"])._Intervalo = false;
                // The default company comes from the global variable wc_empresa, with "" as the
                // fallback argument.
                string sEmpresa = (string)EW_GLOBAL._GetVariable("wc_empresa", "");
                ((txtEmpresaDesdeHasta)toControlsFiltros["txtEmpresaDesdeHasta"])._SetValorUnico(sEmpresa);
                ((txtEmpresa)((txtEmpresaDesdeHasta)toControlsFiltros["txtEmpresaDesdeHasta"])._oFiltroDesde)._FiltrarResultados = false;
                ((txtEmpresa)((txtEmpresaDesdeHasta)toControlsFiltros["txtEmpresaDesdeHasta"])._oFiltroHasta)._FiltrarResultados = false;
                ((txtEmpresa)((txtEmpresaDesdeHasta)toControlsFiltros["txtEmpresaDesdeHasta"])._oFiltroDesde)._IncluirTodosGruposEmpresas = true;
                ((txtEmpresa)((txtEmpresaDesdeHasta)toControlsFiltros["txtEmpresaDesdeHasta"])._oFiltroHasta)._IncluirTodosGruposEmpresas = true;
            }

            // Sets _Mostrar_Mante to false on the screen filter.
            if (toControlsFiltros.ContainsKey("txtPantallaDesdeHasta"))
            {
                ((txtPantallaDesdeHasta)toControlsFiltros["txtPantallaDesdeHasta"])._Mostrar_Mante = false;
            }

            if (toControlsFiltros.ContainsKey("txtUsuarioDesdeHasta"))
            {
                // The browser table is fetched once and shared by both ends of the user filter,
                // with titles given for its columns.
                var sUsuarios = this._usuarioDA.GetUsuariosBrowser(false);

                ((txtUsuarioDesdeHasta)toControlsFiltros["txtUsuarioDesdeHasta"])._oFiltroDesde._Browser_Datatable_Personalizado = sUsuarios;
                ((txtUsuarioDesdeHasta)toControlsFiltros["txtUsuarioDesdeHasta"])._oFiltroDesde._Browser_Titulos_Campos = "Código, Nombre, Cuenta Sage, Nombremail ";

                ((txtUsuarioDesdeHasta)toControlsFiltros["txtUsuarioDesdeHasta"])._oFiltroHasta._Browser_Datatable_Personalizado = sUsuarios;
                ((txtUsuarioDesdeHasta)toControlsFiltros["txtUsuarioDesdeHasta"])._oFiltroHasta._Browser_Titulos_Campos = "Código, Nombre, Cuenta Sage, Nombremail ";
            }
        }

        /// <summary>
        /// Col9 comes first in both layouts. The user layout includes Col4 (screen), while the
        /// screen layout includes Col6 (user) and leaves out Col4. The getter ignores whatever the
        /// setter stored in the base.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                if (this._lAgruparUsuario)
                {
                    return new List<string> { "Col9", "Col1", "Col2", "Col3", "Col4", "Col5", "Col7" };
                }
                else
                {
                    return new List<string> { "Col9", "Col1", "Col2", "Col3", "Col5", "Col6", "Col7" };
                }
            }
            set
            {
                base._ReportColumns = value;
            }
        }

        /// <summary>
        /// One report definition per grouping mode, chosen by the flag from the last _DataTable
        /// call.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                if (this._lAgruparUsuario)
                {
                    return "list_accesos_usuario.opc1.report";
                }
                else
                {
                    return "list_accesos_usuario.opc2.report";
                }
            }
        }

        /// <summary>
        /// Any caller-supplied dictionary is replaced, so only these captions reach the base. Col9
        /// is captioned with the grouping subject, Usuario or Pantalla.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            if (this._lAgruparUsuario)
            {
                tldTranslate = new Dictionary<string, string> { { "col9", "Usuario" }, { "col1", "Grupo" }, { "col2", "Empresa" }, { "col3", "Ejercicio" }, { "col4", "Pantalla" }, { "col5", "Descripción" }, { "col7", "Acceso" } };
            }
            else
            {
                tldTranslate = new Dictionary<string, string> { { "col9", "Pantalla" }, { "col1", "Grupo" }, { "col2", "Empresa" }, { "col3", "Ejercicio" }, { "col5", "Descripción" }, { "col6", "Usuario" }, { "col7", "Acceso" } };
            }
            base._SetColumnCaptions(tldTranslate);
        }

        //"col9"  "col1" "col2"   "col3"      "col4"      "col5"      "col7"
        //Usuario Grupo  Empresa  Ejercicio   Pantalla    Descripción Acceso
        private enum _eAgruparPor
        {
            /// <summary>
            /// The numbers match the ordering option read in _DataTable: 0 is screen order and 1 is
            /// user order.
            /// </summary>
            Pantalla = 0,
            Usuario,
        }

        private enum _eTipoAcceso
        {
            Total = 0,
            Solo_lectura,
            Denegado,
            Todos
        }

        /// <summary>
        /// Checks ejercicio, then group, then company, stopping at the first one that is missing or
        /// empty and setting _Error_Message. These are the three single values _DataTable needs to
        /// generate Denegado rows.
        /// </summary>
        public override bool _Valid()
        {
            // Ejercicios
            object ospObject = null;
            this._Filtros.TryGetValue("EjercicioUnico", out ospObject);
            if (ospObject == null || ospObject.ToString() == string.Empty)
            {
                this._Error_Message = "No se ha informado el Ejercicio para obtener los permisos.";
                return false;
            }

            // Grupos
            ospObject = null;
            this._Filtros.TryGetValue("GrupoEmpresasUnico", out ospObject);
            if (ospObject == null || ospObject.ToString() == string.Empty)
            {
                this._Error_Message = "No se ha informado el Grupo de Empresas para obtener los permisos.";
                return false;
            }

            // Empresa
            ospObject = null;
            this._Filtros.TryGetValue("EmpresaUnico", out ospObject);
            if (ospObject == null || ospObject.ToString() == string.Empty)
            {
                this._Error_Message = "No se ha informado la Empresa para obtener los permisos.";
                return false;
            }

            return true;
        }
    }
}
