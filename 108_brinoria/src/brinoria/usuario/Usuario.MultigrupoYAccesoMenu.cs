/*
 * Handles a user's access across groups of companies. It builds tables of the companies the user
 * can reach through groups, lets the user pick other companies or groups to copy access settings
 * to, and resolves each pick into an IAccesoMultigrupo by querying that group's common database.
 * It also writes menu and special-option access. Company tables start from ObtenerGruposConAcceso
 * or ObtenerGruposTodos and are expanded per selected group through a GrupoEmpresaItem built on
 * the "COMU"-prefixed group code; the DTO collection methods only wrap those rows.
 * GenerarDatosAccesoDeEmpresa falls back to the caller's own record when its query yields nothing,
 * and EstablecerAccesosEspeciales may widen its target list to other groups before applying each
 * row to each target.
 */
using Newtonsoft.Json;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.usuario.Clases;
using CallaBex.S50.WebView;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
namespace brinoria.usuario
{
    public partial class Usuario : brinoria.ewbase.ewMante, brinoria.interficies.IManteEntidadComunicados, IUsuario
    {
        #region MultiGrupo

        /// <summary>
        /// Offers, in a dialog, the other companies the user reaches through groups with access, so
        /// the current access can be copied to them. Returns true with the expanded access list
        /// when the dialog is accepted. Returns false with null when no other company exists, and
        /// false with a one-item list holding datosAcceso when the dialog is cancelled.
        /// </summary>
        private bool MostraSeleccionarEmpresasParaCopia(interficies.IAccesoMultigrupo datosAcceso, out IEnumerable<interficies.IAccesoMultigrupo> datosGrupos)
        {
            var dataTable = ObtenerEmpresasEnGruposConAcceso(datosAcceso.CodigoUsuario);

            // A null or empty table means the user reaches no company, so there is nothing to copy
            // to.
            if (dataTable == null || dataTable.Rows.Count.Equals(0))
            {
                datosGrupos = null;
                return false;
            }

            var enumerable = dataTable.AsEnumerable().Cast<DataRow>();

            // TrimEnd with an empty char array trims trailing whitespace, so a padded code such as
            // "G01  " compares equal to "G01".
            string nombreGrupo = datosAcceso.CodigoGrupo.TrimEnd(new char[] { });
            string codigoEmpresa = datosAcceso.CodigoEmpresa.TrimEnd(new char[] { });

            // Finds the row for the current group and company. It is left out of the dialog but
            // pre-marked SEL, so it remains part of the selection after the dialog is accepted.
            var row1 = enumerable.FirstOrDefault(r => r.Field<string>("CODIGO").TrimEnd(new char[] { }).Equals(nombreGrupo) && r.Field<string>("CODIGOEMPRESA").TrimEnd(new char[] { }).Equals(codigoEmpresa));

            List<DataRow> listaRestocon;
            if (row1 != null)
            {
                listaRestocon = enumerable.Except(new List<DataRow>() { row1 }).ToList();
                row1.SetField<bool>("SEL", true);
            }
            else
            {
                listaRestocon = enumerable.ToList();
            }

            // If the current company is the only one, there is no other target and no dialog is
            // shown.
            if (listaRestocon.Count.Equals(0))
            {
                datosGrupos = null;
                return false;
            }

            // CopyToDataTable creates new rows, so ticks made in the dialog land on copies and
            // must be written back to the source rows later. The code columns are removed so that
            // only group and company names are shown.
            var originalTable = listaRestocon.CopyToDataTable();
            originalTable.Columns.Remove("USUARIO");
            originalTable.Columns.Remove("CODIGO");
            originalTable.Columns.Remove("CODIGOEMPRESA");
            originalTable.Columns["GRUPOEMPRESA"].Caption = "Grupo empresa";
            originalTable.Columns["EMPRESA"].Caption = "Empresa";
            // Read-only selection grid bound to the SEL column, configured with every row ticked
            // by default and a minimum of one selected row.
            var ofSeleccionar = new Seleccionar

            {
                _Titulo = "Copiar accesos a empresas",
                _Boto_Aceptar = true,
                _Width = 580,
                _Height = 400,
                _Texto_Aceptar = "Copiar",
                _Texto_Cancelar = "Cancelar",
                _Solo_lectura = true,
                _Redimensionable = true,
                _MostrarColumnaSeleccion = true,
                _ValorSeleccionarTodosDefecto = true,
                _CampoSeleccion = "SEL",
                _Info = "Seleccione a que empresas quiere copiar los accesos definidos",
                _DataTable = originalTable,
                _FilasMinimasSeleccionadas = 1
            };

            ofSeleccionar._ShowDialog();
            if (ofSeleccionar.DialogResult.Equals(System.Windows.Forms.DialogResult.OK))
            {
                // The copied rows no longer carry the codes, so each one is matched back to its
                // source row by trimmed group name and company name, and its SEL value is copied
                // across.
                foreach (DataRow rowSeleccion in originalTable.Rows)
                {
                    enumerable.FirstOrDefault(r => r.Field<string>("GRUPOEMPRESA").TrimEnd(new char[] { }).Equals(rowSeleccion.Field<string>("GRUPOEMPRESA").TrimEnd(new char[] { })) && r.Field<string>("EMPRESA").TrimEnd(new char[] { }).Equals(rowSeleccion.Field<string>("EMPRESA").TrimEnd(new char[] { }))).SetField<bool>("SEL", rowSeleccion.Field<bool>("SEL"));
                }
                // The source rows marked SEL, including the current company marked earlier, are
                // resolved into access records by querying each group's common database.
                var listaSeleccion = enumerable.Where(r => r.Field<bool>("SEL").Equals(true)).ToList();
                var accesosMultigrupo = new List<interficies.IAccesoMultigrupo>();
                accesosMultigrupo.AddRange(GenerarDatosAccesoDeEmpresa(datosAcceso, listaSeleccion));
                datosGrupos = accesosMultigrupo;
                return true;
            }
            else
            {
                // On cancel the result still holds the caller's own access record, even though
                // false is returned.
                datosGrupos = new List<interficies.IAccesoMultigrupo> { datosAcceso };
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Wraps each company the user has no access to, within the groups the user has access to,
        /// into a selectable DTO. The list is empty when no group qualifies.
        /// </summary>
        internal IEnumerable<Clases.EmpresaMultigrupoSeleccionableDTO> ObtenerColeccionEmpresasSinAccesoEnGruposConAcceso(string codigoUsuario)
        {
            var lstEmpresas = new List<Clases.EmpresaMultigrupoSeleccionableDTO>();
            foreach (DataRow row in ObtenerEmpresasSinAccesoEnGruposConAcceso(codigoUsuario).Rows)
            {
                lstEmpresas.Add(new EmpresaMultigrupoSeleccionableDTO(row));
            }
            return lstEmpresas;
        }

        /// <summary>
        /// Wraps the companies the user already has access to, within groups with access, into
        /// selectable DTOs.
        /// </summary>
        private IEnumerable<Clases.EmpresaMultigrupoSeleccionableDTO> ObtenerColeccionEmpresasEnGruposConAcceso(string codigoUsuario)
        {
            var lstEmpresas = new List<Clases.EmpresaMultigrupoSeleccionableDTO>();
            foreach (DataRow row in ObtenerEmpresasEnGruposConAcceso(codigoUsuario).Rows)
            {
                lstEmpresas.Add(new EmpresaMultigrupoSeleccionableDTO(row));
            }
            return lstEmpresas;
        }

        /// <summary>
        /// Wraps every company of the SEL-marked groups from ObtenerGruposTodos into selectable
        /// DTOs, regardless of the user's access.
        /// </summary>
        private IEnumerable<Clases.EmpresaMultigrupoSeleccionableDTO> ObtenerColeccionEmpresasEnGrupos(string codigoUsuario)
        {
            var lstEmpresas = new List<Clases.EmpresaMultigrupoSeleccionableDTO>();
            foreach (DataRow row in ObtenerEmpresasEnGruposTodas(codigoUsuario).Rows)
            {
                lstEmpresas.Add(new EmpresaMultigrupoSeleccionableDTO(row));
            }
            return lstEmpresas;
        }

        /// <summary>
        /// Expands every group row marked SEL into one row per company of that group that the user
        /// has no access to. The result keeps the group table's columns plus CODIGOEMPRESA and
        /// EMPRESA. With no groups it is an empty table without columns.
        /// </summary>
        private DataTable ObtenerEmpresasSinAccesoEnGruposConAcceso(string codigoUsuario)
        {
            var dt = new DataTable();
            var dtResult = ObtenerGruposConAcceso(codigoUsuario);

            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                // Clone copies only the schema, so the USUARIO, CODIGO, SEL and GRUPOEMPRESA
                // columns written below must already exist in the source table.
                dt = dtResult.Clone();
                dt.Columns.Add("CODIGOEMPRESA", typeof(string));
                dt.Columns.Add("EMPRESA", typeof(string));

                foreach (DataRow row in dtResult.Rows)
                {
                    if (row.Field<bool>("SEL").Equals(true))
                    {
                        string nombreGrupoEmpresa = Convert.ToString(row.Field<string>("CODIGO")).TrimEnd(new char[] { });
                        // The group is addressed by its trimmed code with the "COMU" prefix; for
                        // example, code "G01" gives "COMUG01".
                        var grupo = new GrupoEmpresaItem("COMU" + nombreGrupoEmpresa);

                        foreach (var empItem in grupo.ObtenerEmpresasSinAcceso(codigoUsuario).ToList())
                        {
                            DataRow dtRow = dt.NewRow();
                            dtRow.SetField("USUARIO", row.Field<string>("USUARIO").TrimEnd(new char[] { }));
                            dtRow.SetField("CODIGO", row.Field<string>("CODIGO").TrimEnd(new char[] { }));
                            dtRow.SetField("SEL", row.Field<bool>("SEL"));
                            dtRow.SetField("GRUPOEMPRESA", row.Field<string>("GRUPOEMPRESA").TrimEnd(new char[] { }));
                            // EMPRESA takes the item's ToString text, which is the name the copy
                            // dialog shows and matches on.
                            dtRow.SetField("CODIGOEMPRESA", empItem.Codigo);
                            dtRow.SetField("EMPRESA", empItem.ToString());

                            dt.Rows.Add(dtRow);
                        }
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Same expansion as ObtenerEmpresasSinAccesoEnGruposConAcceso, but it lists the companies
        /// of each group that the user already has access to. This table feeds the copy dialog.
        /// </summary>
        private DataTable ObtenerEmpresasEnGruposConAcceso(string codigoUsuario)
        {
            var dt = new DataTable();
            var dtResult = ObtenerGruposConAcceso(codigoUsuario);

            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                dt = dtResult.Clone();
                dt.Columns.Add("CODIGOEMPRESA", typeof(string));
                dt.Columns.Add("EMPRESA", typeof(string));

                foreach (DataRow row in dtResult.Rows)
                {
                    if (row.Field<bool>("SEL").Equals(true))
                    {
                        string nombreGrupoEmpresa = Convert.ToString(row.Field<string>("CODIGO")).TrimEnd(new char[] { });
                        var grupo = new GrupoEmpresaItem("COMU" + nombreGrupoEmpresa);
                        
                        foreach (var empItem in grupo.ObtenerEmpresasConAcceso(codigoUsuario).ToList())
                        {
                            DataRow dtRow = dt.NewRow();
                            dtRow.SetField("USUARIO", row.Field<string>("USUARIO").TrimEnd(new char[] { }));
                            dtRow.SetField("CODIGO", row.Field<string>("CODIGO").TrimEnd(new char[] { }));
                            dtRow.SetField("SEL", row.Field<bool>("SEL"));
                            dtRow.SetField("GRUPOEMPRESA", row.Field<string>("GRUPOEMPRESA").TrimEnd(new char[] { }));
                            dtRow.SetField("CODIGOEMPRESA", empItem.Codigo);
                            dtRow.SetField("EMPRESA", empItem.ToString());

                            dt.Rows.Add(dtRow);
                        }
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Same expansion over ObtenerGruposTodos, listing every company of each SEL-marked group.
        /// </summary>
        private DataTable ObtenerEmpresasEnGruposTodas(string codigoUsuario)
        {
            var dt = new DataTable();
            var dtResult = ObtenerGruposTodos(codigoUsuario);

            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                dt = dtResult.Clone();
                dt.Columns.Add("CODIGOEMPRESA", typeof(string));
                dt.Columns.Add("EMPRESA", typeof(string));

                foreach (DataRow row in dtResult.Rows)
                {
                    if (row.Field<bool>("SEL").Equals(true))
                    {
                        string nombreGrupoEmpresa = Convert.ToString(row.Field<string>("CODIGO")).TrimEnd(new char[] { });
                        var grupo = new GrupoEmpresaItem("COMU" + nombreGrupoEmpresa);

                        foreach (var empItem in grupo.ObtenerEmpresas().ToList())
                        {
                            DataRow dtRow = dt.NewRow();
                            dtRow.SetField("USUARIO", row.Field<string>("USUARIO").TrimEnd(new char[] { }));
                            dtRow.SetField("CODIGO", row.Field<string>("CODIGO").TrimEnd(new char[] { }));
                            dtRow.SetField("SEL", row.Field<bool>("SEL"));
                            dtRow.SetField("GRUPOEMPRESA", row.Field<string>("GRUPOEMPRESA").TrimEnd(new char[] { }));
                            dtRow.SetField("CODIGOEMPRESA", empItem.Codigo);
                            dtRow.SetField("EMPRESA", empItem.ToString());

                            dt.Rows.Add(dtRow);
                        }
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Builds one SELECT per row marked SEL, joined with UNION ALL, that reads CONEXION from
        /// the EJERCICI table of that group's common database. Each result row becomes an
        /// AccesoMultigrupo for the same user.
        /// </summary>
        private IEnumerable<interficies.IAccesoMultigrupo> GenerarDatosAccesoDeEmpresa(interficies.IAccesoMultigrupo datosAcceso, IEnumerable<DataRow> rowDatos)
        {
            var dt = new DataTable();
            var sql = string.Empty;
            // The separator is empty for the first SELECT and becomes UNION ALL afterwards, so two
            // selected rows give "SELECT … UNION ALL SELECT …" with no leading UNION.
            var separador = "";
            // The first four characters of the gestion database name filter EJERCICI by its [ANY]
            // column. A name shorter than four characters makes Substring throw.
            string anyoSelect = datosAcceso.BaseDeDatosGestion.Substring(0, 4);
            foreach (DataRow row in rowDatos)
            {
                if (row.Field<bool>("SEL").Equals(true))
                {

                    string nombreGrupoEmpresa = Convert.ToString(row.Field<string>("CODIGO")).TrimEnd(new char[] { });
                    string nombreGrupoEmpresaComunes = "COMU" + nombreGrupoEmpresa;
                    string codigoEmpresa = Convert.ToString(row.Field<string>("CODIGOEMPRESA")).TrimEnd(new char[] { });
                    sql += $"{separador}SELECT {DB.SQLString(nombreGrupoEmpresa, 0)} AS CODIGO, {DB.SQLString(nombreGrupoEmpresaComunes, 0)} AS COMUNES, CONEXION AS GESTION, {DB.SQLString(codigoEmpresa, 0)} AS CODIGOEMPRESA FROM {DB.SQLDatabaseReal(nombreGrupoEmpresaComunes, "EJERCICI")} WHERE [ANY] = {DB.SQLString(anyoSelect, 0)} {Environment.NewLine}";
                    separador = $"UNION ALL {Environment.NewLine}";
                }
            }

            // The caller's record is the fallback: if the query fails or returns no rows, the list
            // holds only datosAcceso. Otherwise it is cleared and holds one record per result row,
            // which can be more than one per company if EJERCICI matches several rows.
            var accesosMultigrupo = new List<interficies.IAccesoMultigrupo>();
            accesosMultigrupo.Add(datosAcceso);
            if (DB.SQLExec(sql, ref dt) && dt.Rows.Count > 0)
            {
                accesosMultigrupo.Clear();
                foreach (DataRow dtRow in dt.Rows)
                {
                    var codigo = Convert.ToString(dtRow["CODIGO"]).TrimEnd(new char[] { });
                    var comunes = Convert.ToString(dtRow["COMUNES"]).TrimEnd(new char[] { });
                    var gestion = Convert.ToString(dtRow["GESTION"]).TrimEnd(new char[] { });
                    var codigoEmpresa = Convert.ToString(dtRow["CODIGOEMPRESA"]).TrimEnd(new char[] { });
                    var acceso = new AccesoMultigrupo { BaseDeDatosComunes = comunes, BaseDeDatosGestion = gestion, CodigoGrupo = codigo, CodigoUsuario = datosAcceso.CodigoUsuario, CodigoEmpresa = codigoEmpresa };
                    accesosMultigrupo.Add(acceso);
                }
            }
            return accesosMultigrupo;
        }
        /// <summary>
        /// Same query building as the DataRow overload, but the group and company codes come from
        /// DTOs flagged Seleccionado and are used without trimming.
        /// </summary>
        private IEnumerable<interficies.IAccesoMultigrupo> GenerarDatosAccesoDeEmpresa(interficies.IAccesoMultigrupo datosAcceso, IEnumerable<EmpresaMultigrupoSeleccionableDTO> lstSelecionadas)
        {
            var dt = new DataTable();
            var sql = string.Empty;
            var separador = "";
            string anyoSelect = datosAcceso.BaseDeDatosGestion.Substring(0, 4);
            foreach (var empresaSeleccionable in lstSelecionadas)
            {
                if (empresaSeleccionable.Seleccionado.Equals(true))
                {

                    string nombreGrupoEmpresa = empresaSeleccionable.CodigoGrupo;
                    string nombreGrupoEmpresaComunes = "COMU" + nombreGrupoEmpresa;
                    string codigoEmpresa = empresaSeleccionable.CodigoEmpresa;
                    sql += $"{separador}SELECT {DB.SQLString(nombreGrupoEmpresa, 0)} AS CODIGO, {DB.SQLString(nombreGrupoEmpresaComunes, 0)} AS COMUNES, CONEXION AS GESTION, {DB.SQLString(codigoEmpresa, 0)} AS CODIGOEMPRESA FROM {DB.SQLDatabaseReal(nombreGrupoEmpresaComunes, "EJERCICI")} WHERE [ANY] = {DB.SQLString(anyoSelect, 0)} {Environment.NewLine}";
                    separador = $"UNION ALL {Environment.NewLine}";
                }
            }

            var accesosMultigrupo = new List<interficies.IAccesoMultigrupo>();
            accesosMultigrupo.Add(datosAcceso);
            if (DB.SQLExec(sql, ref dt) && dt.Rows.Count > 0)
            {
                accesosMultigrupo.Clear();
                foreach (DataRow dtRow in dt.Rows)
                {
                    var codigo = Convert.ToString(dtRow["CODIGO"]).TrimEnd(new char[] { });
                    var comunes = Convert.ToString(dtRow["COMUNES"]).TrimEnd(new char[] { });
                    var gestion = Convert.ToString(dtRow["GESTION"]).TrimEnd(new char[] { });
                    var codigoEmpresa = Convert.ToString(dtRow["CODIGOEMPRESA"]).TrimEnd(new char[] { });
                    var acceso = new AccesoMultigrupo { BaseDeDatosComunes = comunes, BaseDeDatosGestion = gestion, CodigoGrupo = codigo, CodigoUsuario = datosAcceso.CodigoUsuario, CodigoEmpresa = codigoEmpresa };
                    accesosMultigrupo.Add(acceso);
                }
            }
            return accesosMultigrupo;
        }

        /// <summary>
        /// Creates or updates the MENUS row for this user, company and menu in the gestion
        /// database, storing the access type as its integer value. A null datosAcceso is replaced
        /// by the default access data. Returns the result of the SQL execution.
        /// </summary>
        public bool _Acceso_Menu(interficies.IAccesoMultigrupo datosAcceso, string menu, brinoria.formul._TiposAccesosMenu tnTipoAcceso)
        {
            if (datosAcceso == null)
            {
                datosAcceso = GetDatosAccesoPorDefecto();
            }
            var dtResult = new DataTable();
            // SOLUCION defaults to 2 and keeps that value when the menu name is not found in
            // PROGRAMS.
            int tnSolucion = 2;
            // Trim throws on a null menu. The trimmed name is used both for the case-insensitive
            // PROGRAMS lookup and as the MODULO key.
            menu = menu.Trim();
            DB.SQLExec("SELECT solucion FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "PROGRAMS") + " WHERE UPPER(NOMBRE) = UPPER(LTRIM(RTRIM(" + DB.SQLString(menu, 0) + ")))", ref dtResult);
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                tnSolucion = Convert.ToInt32(dtResult.Rows[0]["solucion"]);
            }

            // IF EXISTS … UPDATE ELSE INSERT in one batch acts as an upsert keyed by USUARIO,
            // EMPRESA and MODULO. Repeated calls for the same key overwrite ACCESO and SOLUCION
            // rather than adding rows.
            return DB.SQLExec("IF EXISTS " + Environment.NewLine +

            "      (SELECT MODULO FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "MENUS") + " " + Environment.NewLine +

            "              WHERE USUARIO = " + DB.SQLString(datosAcceso.CodigoUsuario, 0) + " " + Environment.NewLine +

            "              AND EMPRESA = " + DB.SQLString(datosAcceso.CodigoEmpresa, 0) + " " + Environment.NewLine +

            "              AND MODULO = " + DB.SQLString(menu, 0) + " ) " + Environment.NewLine +

            "BEGIN " + Environment.NewLine +

            $"      UPDATE {DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "MENUS")} SET ACCESO = {(int)tnTipoAcceso}, SOLUCION = {tnSolucion} " + Environment.NewLine +

            "      WHERE USUARIO = " + DB.SQLString(datosAcceso.CodigoUsuario, 0) + " AND MODULO = " + DB.SQLString(menu, 0) + " AND EMPRESA = " + DB.SQLString(datosAcceso.CodigoEmpresa, 0) + " " + Environment.NewLine +

            "END " + Environment.NewLine +

            "ELSE " + Environment.NewLine +

            "BEGIN " + Environment.NewLine +

            "      INSERT INTO " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "MENUS") + " (EMPRESA, USUARIO, MODULO, ACCESO, SOLUCION) " + Environment.NewLine +

            $"      VALUES ({DB.SQLString(datosAcceso.CodigoEmpresa, 0)},{DB.SQLString(datosAcceso.CodigoUsuario, 0)},{DB.SQLString(menu, 0)},{(int)tnTipoAcceso},{tnSolucion}) " + Environment.NewLine +

            "END ");


        }
        /// <summary>
        /// Convenience overload over the default access data. A blank tcEmpresa keeps the default
        /// company; any other value replaces it.
        /// </summary>
        public bool _Acceso_Menu(string tcMenu, brinoria.formul._TiposAccesosMenu tnTipoAcceso, string tcEmpresa = "")
        {
            var multiGrupo = GetDatosAccesoPorDefecto();
            if (!string.IsNullOrWhiteSpace(tcEmpresa))
            {
                multiGrupo.CodigoEmpresa = tcEmpresa;
            }
            return _Acceso_Menu(multiGrupo, tcMenu, tnTipoAcceso);
        }
        /// <summary>
        /// Applies each row's special option and access flag to every target access record,
        /// optionally extending the targets to other groups after asking the user. Every completed
        /// path returns true; when rows is empty, nothing is written.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]

        public async Task<bool> EstablecerAccesosEspeciales(interficies.IAccesoMultigrupo datosAcceso, IEnumerable<DataRow> rows)
        {
            if (datosAcceso == null)
            {
                datosAcceso = GetDatosAccesoPorDefecto();
            }

            if (rows.Any())
            {
                IEnumerable<interficies.IAccesoMultigrupo> gruposAccesoModificar = new List<interficies.IAccesoMultigrupo> { datosAcceso };
                // Counts the rows returned for the user's groups. The copy prompt is considered
                // only when that count exceeds one and CloudIdActivo reports true.
                bool masDeUnGrupoTieneAccesosParaEsteUsuario = ObtenerGruposConAcceso(datosAcceso.CodigoUsuario).Rows.Count > 1;
                if (CloudIdActivo() && masDeUnGrupoTieneAccesosParaEsteUsuario)
                {
                    // Only rows with a non-blank IDUSUARIO trigger the prompt, and only their
                    // users are named in it.
                    if (rows.Any(r => !string.IsNullOrWhiteSpace(Convert.ToString(r["IDUSUARIO"]))))
                    {
                        var lstUsuarios = rows
                            .Where(r => !string.IsNullOrWhiteSpace((Convert.ToString(r["IDUSUARIO"]).TrimEnd(new char[] { }))))
                            .ToList()
                            .Select(r => Convert.ToString(r["USUARIO"]).TrimEnd(new char[] { }))
                            .ToList();

                        // Union of the list with itself drops duplicate user codes, so [A, B, A]
                        // becomes [A, B]. Each user is then named once, and the singular text is
                        // picked only for a single distinct user.
                        lstUsuarios = lstUsuarios.Union(lstUsuarios).ToList();

                        string singularOPlural = lstUsuarios.Count == 1 ? "el usuario" : "los usuarios";

                        var result = FUNCTIONS._MessageBox($"¿Quiere copiar los accesos definidos para {singularOPlural} {string.Join(", ", lstUsuarios.ToArray())} a otros grupos de empresa?",
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes, true);

                        // The target list is replaced only when the answer is Yes and the group
                        // selection returns true. Otherwise only datosAcceso is modified.
                        if (result.Equals(System.Windows.Forms.DialogResult.Yes) && MostrarSeleccionarGrupoParaCopia(datosAcceso, out var datosGrupos))
                        {
                            gruposAccesoModificar = datosGrupos;
                        }
                    }
                }

                bool hayEmpresasSXP = ExistenEmpresasConectadasSXP();
                // Resets the error text and the SXP tracking collections before the loop, so state
                // from an earlier run does not carry into this one.
                _Error_Message = string.Empty;
                _dicUsuarioSXPAdmin = new Dictionary<string, bool>();
                _dicUsuarioSXPEnviado = new Dictionary<string, DataTable>();
                _hashUsuarioMsgMostrado = new HashSet<string>();
                foreach (interficies.IAccesoMultigrupo datosAccesoGrupo in gruposAccesoModificar)
                {
                    foreach (var row in rows)
                    {
                        // ACCESO true maps to Completo and false to Denegado.
                        var opcesp = Convert.ToString(row["OPCESP"]);
                        var acceso = Convert.ToBoolean(row["ACCESO"]) ? _TiposAccesosPantalla.Completo : _TiposAccesosPantalla.Denegado;
                        string usuario = Convert.ToString(row["USUARIO"]).TrimEnd(new char[] { });
                        // Each row's user is written into the target record before the check and
                        // the write. The same object, including the caller's datosAcceso when it
                        // is a target, is therefore mutated and ends holding the last row's user.
                        datosAccesoGrupo.CodigoUsuario = usuario;

                        // Thanks to the short-circuit, ControlAccesoEspecial is awaited only when
                        // SXP-connected companies exist. Without them, every row is written.
                        bool permitirModificarParametrizacionEmpresa = !hayEmpresasSXP ||
                                                                       await ControlAccesoEspecial(datosAccesoGrupo.CodigoGrupo,
                                                                                                   usuario,
                                                                                                   opcesp,
                                                                                                   acceso);
                        if (permitirModificarParametrizacionEmpresa)
                        {
                            _Acceso_Especial(datosAccesoGrupo, opcesp, acceso);
                        }
                    }
                }
            }
            return true;
        }
    }
}
