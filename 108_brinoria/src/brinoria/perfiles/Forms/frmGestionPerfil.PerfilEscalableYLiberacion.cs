/*
 * Loads a screen profile's tree nodes, objects and user assignments from the database, decides
 * whether the profile is shown scalable, resizes the form to match, and releases the form's cached
 * collections. Consultar_Nodos_Y_Objetos fills _dtObjetos and _dtControles_Obligatorios, then
 * calls AddObjetosTreeViewElementos to build the element tree. Consultar_Usuarios_Perfil builds
 * its SQL from the mode flags (_lPerfilS50, _lGestion, _lSage50) and adds the computed columns
 * Ancho, Alto, Supervisor, Seleccion and Escalable, which later filters and
 * Buscar_Perfil_Usuario_Fitrar_Por_Dimensiones read. That check can set _lEscalable_DefectoS50,
 * which Cargar_Perfil_Es_Escalable reads first, so the check must run before the profile is
 * loaded. Cargar_Perfil_Es_Escalable sets _lEscalable, which Cargar_Perfil_Escalable then uses to
 * resize the form and re-wire the resize and location handlers.
 */
namespace brinoria.perfiles.Forms {
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.db;
    using brinoria.formul;
    using brinoria.netvfp;
    using brinoria.@global;
    using static brinoria.functions.FUNCTIONS;

    /// <summary>
    /// frmGestionPerfil.
    /// </summary>
    public partial class frmGestionPerfil : FormBase {
        /// <summary>
        /// Buscar perfil usuario fitrar por dimensiones.
        /// </summary>
        /// <param name="tdtUsuarios">The tdt usuarios.</param>
        /// <param name="tnAncho">The tn ancho.</param>
        /// <param name="tnAlto">The tn alto.</param>
        /// <returns>The bool.</returns>
        private bool Buscar_Perfil_Usuario_Fitrar_Por_Dimensiones(DataTable tdtUsuarios, int tnAncho, int tnAlto) {
            // Starts true, and only the single-row Sage 50 profile case below can set it false, so
            // results with several rows, or outside that mode, always pass.
            bool llValidar = true;
            if (_lSage50 && _lPerfilS50 && tdtUsuarios.Rows.Count == 1) {
                // Rows already flagged Escalable are never rejected here; only fixed-size profiles
                // are measured against the screen.
                if (!Convert.ToBoolean(tdtUsuarios.Rows[0]["Escalable"])) {
                    // Ancho and Alto are the integer columns that Consultar_Usuarios_Perfil parsed
                    // from the "WxH" resolucion text.
                    var lnAncho_Perfil = Convert.ToInt32(tdtUsuarios.Rows[0]["Ancho"]);
                    var lnAlto_Perfil = Convert.ToInt32(tdtUsuarios.Rows[0]["Alto"]);
                    // Si la resolución es inferior a 1024x768 se hace escalable.
                    if (lnAncho_Perfil < 1024 || lnAlto_Perfil < 768) {
                        // Example: an 800x600 profile fails the 1024x768 minimum and is rejected
                        // without setting _lEscalable_DefectoS50.
                        llValidar = false;
                    } else if (lnAncho_Perfil > tnAncho || lnAlto_Perfil > tnAlto) {
                        // Si el perfil existente es superior a la resolución, se pone que se muestre como escalable.
                        llValidar = false;
                        // Example: with a 1366x768 screen and a 1920x1080 profile, 1920 > 1366, so
                        // the profile is rejected and the flag is set; Cargar_Perfil_Es_Escalable
                        // later reads it and forces scalable mode. Nothing here resets the flag to
                        // false.
                        _lEscalable_DefectoS50 = true;
                    }
                }
            }

            // True means the profile can be shown at its designed size on this screen.
            return llValidar;
        }

        /// <summary>
        /// Calculars the checksum.
        /// </summary>
        /// <param name="tcCadena_Xml">The tc cadena xml.</param>
        /// <returns>The string.</returns>
        private string Calcular_Checksum(string tcCadena_Xml) {
            // Delegates to _Md5, so identical XML strings always produce identical checksum
            // strings.
            return _Md5(tcCadena_Xml);
        }

        /// <summary>
        /// Calculars the posicion nuevo control.
        /// </summary>
        /// <param name="tnPosicion_X">The tn posicion_ x.</param>
        /// <param name="tnPosicion_Y">The tn posicion_ y.</param>
        private void Calcular_Posicion_Nuevo_Control(ref int tnPosicion_X, ref int tnPosicion_Y) {
            // Takes the last row of _dtPerfil as the reference control, so _dtPerfil must contain
            // at least one row.
            var lnControl = _dtPerfil.Rows.Count - 1;
            var lcObjeto = Convert.ToString(_dtPerfil.Rows[lnControl]["Nombre_Objeto"]);
            // When the lookup succeeds, the coordinates below are read from _clsElemento; when it
            // fails, both ref arguments keep the caller's values.
            if (Existe_Control_En_Perfil("Dimension_Control", lcObjeto)) {
                // Si el control es contiguo al anterior posiciono en X el formulario.
                if ((_clsElemento._Left + _clsElemento._Ancho) > 0) {
                    // Example: Left 100 and Ancho 80 give X = 180, which places the new control
                    // just to the right of the reference control. If the sum is 0 or less, X is
                    // left unchanged.
                    tnPosicion_X = _clsElemento._Left + _clsElemento._Ancho;
                }

                // Y is aligned with the reference control's top whether or not X was moved.
                tnPosicion_Y = _clsElemento._Top;
            }
        }

        /// <summary>
        /// Integracions the fox_ net.
        /// </summary>
        /// <param name="tcTipo">The tc tipo.</param>
        /// <param name="tlForzar">If true, tl forzar.</param>
        private void Integracion_Fox_NET(string tcTipo, bool tlForzar = false) {
            if (_lSage50) {
                // In Sage 50 mode the VFP bridge is never called.
                return;
            }

            // The whole bridge call is skipped while _Mantener_Ejecucion is true.
            if (_Mantener_Ejecucion == false) {
                if (tcTipo == "integrar") {
                    // Makes "integrar" idempotent: a second call returns early unless tlForzar
                    // asks for it again.
                    if (_lPerfil_Integrado == true && !tlForzar) {
                        return;
                    }

                    _lPerfil_Integrado = true;
                    // A forced re-integration skips Posicionar_Pantalla, so the window keeps its
                    // current position.
                    if (!tlForzar) {
                        Posicionar_Pantalla();
                    }
                }

                // _lEventResize is cleared around the VFP call and set again afterward, so resize
                // handling that checks this flag ignores size changes the call causes.
                _lEventResize = false;
                // tcTipo is passed as the only argument to the VFP function "frm_net". Values
                // other than "integrar" reach this point without reading or changing
                // _lPerfil_Integrado.
                NETVFP._Ejecutar_Funcion_VFP("frm_net", new object[] { tcTipo });
                _lEventResize = true;
            }
        }

        /// <summary>
        /// Add objetos treeview elementos.
        /// </summary>
        /// <param name="ldtNodos">The ldt nodos.</param>
        private void AddObjetosTreeViewElementos(DataTable ldtNodos) {
            if (_lGestion == false) {
                // The element tree exists only in management mode.
                return;
            }


            var lcNombre = string.Empty;
            var lcClase = string.Empty;
            var lcClase_Detectada = string.Empty;
            var lcLibreria = string.Empty;
            var lcCarpeta = string.Empty;
            var lcTexto = string.Empty;
            var lcTipo = string.Empty;
            int lnNodo;
            int lnId;
            bool llVisible;
            int lnObligar;
            TreeNode tnode;
            tnode = null;

            // Adds one top-level node per node row and then scans every row of _dtObjetos for it,
            // so the cost grows with nodes times objects.
            foreach (DataRow ldtRecorre in ldtNodos.Rows) {
                lcNombre = Convert.ToString(ldtRecorre["nombre"]);
                lnId = Convert.ToInt32(ldtRecorre["id"]);

                // Every top-level node uses the same key "nivel0", so child nodes are told apart
                // by their class key, not by this one.
                tnode = TreeViewElementos.Nodes.Add("nivel0", lcNombre);

                if (_dtObjetos.Rows.Count > 0) {
                    foreach (DataRow ldtRecorre1 in _dtObjetos.Rows) {
                        lnObligar = Convert.ToInt32(ldtRecorre1["obligar"]);
                        llVisible = Convert.ToBoolean(ldtRecorre1["visible"]);
                        // Only visible optional objects (obligar 0) get a tree entry; required
                        // ones are collected separately in _dtControles_Obligatorios.
                        if (lnObligar == 0 && llVisible) {
                            lnNodo = Convert.ToInt32(ldtRecorre1["nodo"]);
                            lcClase_Detectada = Convert.ToString(ldtRecorre1["clase"]).TrimEnd();
                            lcLibreria = Convert.ToString(ldtRecorre1["libreria"]).TrimEnd();
                            lcCarpeta = Convert.ToString(ldtRecorre1["carpeta"]).TrimEnd();
                            // The class name is resolved before the node-id test, so it is worked
                            // out for each eligible object under every node, even when that object
                            // is not added.
                            lcClase = Devolver_Clase_Reflection(lcLibreria, lcClase_Detectada, lcCarpeta);

                            // An object belongs to the current node when its nodo column equals
                            // the node's id. The child node's key is the resolved class and its
                            // text is the object's name.
                            if (lnNodo == lnId) {
                                lcTexto = Convert.ToString(ldtRecorre1["nombre"]);
                                tnode.Nodes.Add(lcClase, lcTexto);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Consultars the nodos y objetos.
        /// </summary>
        /// <param name="tlBorrarNodos">The tl borrar nodos.</param>
        /// <returns>The bool.</returns>
        private bool Consultar_Nodos_Y_Objetos(bool tlBorrarNodos = false) {
            var ldtNodos = new DataTable();
            if (tlBorrarNodos) {
                // Clearing first keeps a reload from adding the same top-level nodes twice.
                TreeViewElementos.Nodes.Clear();
            }

            // Nodes are fetched only in management mode; outside it ldtNodos stays empty and is
            // not checked below.
            if (_lGestion && _ClsPerfiles._GetNodos(ref ldtNodos, _Modulo) == false) {
                return false;
            }

            // _dtObjetos is passed by ref and filled for the current document type and module.
            if (_ClsPerfiles._GetObjetos(ref _dtObjetos, _Tipodoc, _Modulo) == false) {
                return false;
            }

            // ObjetosToDiccionario runs on the names as loaded, before the management-mode
            // revision below rewrites them.
            ObjetosToDiccionario();

            if (_lGestion) {
                foreach (DataRow ldtRecorre in _dtObjetos.Rows) {
                    // Four text columns go through _Revisar_Descripcio and are written back into
                    // the same rows.
                    ldtRecorre["nombre"] = _Revisar_Descripcio(ldtRecorre["nombre"].ToString());
                    ldtRecorre["tooltip"] = _Revisar_Descripcio(ldtRecorre["tooltip"].ToString());
                    ldtRecorre["opcaviso"] = _Revisar_Descripcio(ldtRecorre["opcaviso"].ToString());
                    ldtRecorre["titulo"] = _Revisar_Descripcio(ldtRecorre["titulo"].ToString());
                }
            }

            // Cloning first gives _dtControles_Obligatorios the object schema with no rows, so it
            // is not left null when the method returns false below.
            _dtControles_Obligatorios = _dtObjetos.Clone();
            // Fails when management mode returns no nodes, or when any mode returns no objects.
            if ((_lGestion == true && ldtNodos.Rows.Count == 0) || _dtObjetos.Rows.Count == 0) {
                _MessageBox("Se ha producido un error al consultar los diferentes nodos/controles de los perfiles.", "Gestión de Perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Keeps only required objects (obligar non-zero), sorted by obligar in ascending
            // order. CopyToDataTable throws InvalidOperationException when no row matches, so this
            // step needs at least one required object.
            _dtControles_Obligatorios = _dtObjetos.Select("obligar <> 0", "obligar").CopyToDataTable();
            // The tree is built last, so it shows the revised names.
            AddObjetosTreeViewElementos(ldtNodos);

            return true;
        }

        /// <summary>
        /// Consultars the usuarios perfil.
        /// </summary>
        /// <param name="tcTipo">The tc tipo.</param>
        /// <param name="tdtUsuarios">The tdt usuarios.</param>
        /// <param name="tcUsuario">The tc usuario.</param>
        /// <param name="tnPerfil">The tn perfil.</param>
        /// <param name="tlMostrarListaPerfiles">If true, tl mostrar lista perfiles.</param>
        /// <returns>The bool.</returns>
        private bool Consultar_Usuarios_Perfil(string tcTipo, ref DataTable tdtUsuarios, string tcUsuario = "", int tnPerfil = 0, bool tlMostrarListaPerfiles = false) {
            var lcComando = string.Empty;
            string cNOMBRE;
            string cUSUARIO;

            // llValidar_Resolucion enables the one-row-per-profile reduction further down, and
            // llValidar_Escalable enables deletion of assignments whose user no longer exists.
            var llResult = true;
            bool llValidar_Resolucion = false;
            bool llValidar_Escalable = false;

            tdtUsuarios.Clear();
            // Sage 50 profile mode outside management lists every S50 profile of the document type
            // straight from perfiles, with no assignment table. The requested user name is
            // returned as a literal column and predet is always false.
            if (_lPerfilS50 && _lGestion == false) {
                lcComando = "select p.codigo as perfil, p.nombre, " + DB.SQLString(tcUsuario) + " as usuario, u.nombre as nombre_user, isnull(uni.email,'') as cuenta_sage, "
                    + DB.SQLFalse() + " as predet, p.tipodoc, p.resolucion, p.pantalla"
                    + " from " + DB.SQLDatabase("comunes", "perfiles") + " p "
                    + " left join " + DB.SQLDatabase("comunes", "usuarios") + " u ON u.codigo = " + DB.SQLString(tcUsuario)
                    + " left join " + DB.SQLDatabase("zallaviasys", "uniusers") + " uni ON u.idusuario = uni.idusuario "
                    + " where p.tipodoc = " + DB.SQLString(_Tipodoc) + " and p.s50 = " + DB.SQLString(true) + " Order by p.resolucion DESC ";
            } else {
                if (!string.IsNullOrWhiteSpace(tcUsuario)) {
                    // Lists the given user's profile assignments joined to the profile
                    // definitions, including resolution and pantalla.
                    lcComando = "select p_u.perfil, p.nombre, p_u.usuario, u.nombre as nombre_user, isnull(uni.email,'') as cuenta_sage, p_u.predet, p_u.tipodoc, p.resolucion, p.pantalla"
                        + " from " + DB.SQLDatabase("comunes", "perf_users") + @" p_u inner join " + DB.SQLDatabase("comunes", "perfiles") + " p " +
                        "on p.codigo = p_u.perfil and p.tipodoc = p_u.tipodoc "
                        + " left join " + DB.SQLDatabase("comunes", "usuarios") + " u ON u.codigo = p_u.usuario "
                        + " left join " + DB.SQLDatabase("zallaviasys", "uniusers") + " uni ON u.idusuario = uni.idusuario "
                        + " where p_u.tipodoc = " + DB.SQLString(_Tipodoc) + " ";

                    if (!tlMostrarListaPerfiles) {
                        // Limits the query to tnPerfil when changing from the user control, or
                        // whenever a profile number is given, unless a list of alternatives was
                        // requested.
                        if (tcTipo == "_Cambiar_Perfil_Click_Control_Usuarios" || tnPerfil > 0) {
                            lcComando += "and p_u.perfil = " + DB.SQLString(tnPerfil) + " ";
                        }
                    }

                    if (tlMostrarListaPerfiles) {
                        // When listing alternatives, the profile currently open (_Codigo) is
                        // excluded.
                        lcComando += "and p_u.perfil != " + DB.SQLString(_Codigo) + " ";
                    }

                    if (tnPerfil == 0 && tcTipo == "_Cambiar_Perfil_Click") {
                        // A plain "_Cambiar_Perfil_Click" with no profile number limits the query
                        // to the current profile.
                        lcComando += "and p_u.perfil = " + DB.SQLString(_Codigo) + " ";
                    }

                    // SUPERVISOR gets no user filter, so assignments of every user are returned.
                    // Outside management mode the per-profile reduction is then switched on.
                    if (tcUsuario == "SUPERVISOR") {
                        llValidar_Resolucion = _lGestion == false;
                    } else {
                        lcComando += "and p_u.usuario = " + DB.SQLString(tcUsuario) + " ";
                    }

                    // Default assignments come first, then resolucion in descending order; later
                    // filters and the reduction depend on this row order.
                    lcComando += "Order by p_u.predet DESC, p.resolucion DESC ";
                } else {
                    // Sage 50 matches users by code, other setups by name; both variables hold the
                    // same expression.
                    cNOMBRE = (_lSage50) ? @"u.codigo" : @"u.nombre";
                    cUSUARIO = (_lSage50) ? @"u.codigo" : @"u.nombre";
                    // existe_user holds the joined user's identifier, or an empty string when no
                    // user matched. It is later compared with usuario to find orphaned
                    // assignments.
                    var lcExisteUsuario = DB.SQLNvl(cUSUARIO, "''");
                    // Orphan cleanup runs only in management mode.
                    llValidar_Escalable = _lGestion;

                    lcComando = "select p_u.perfil, p_u.usuario, p_u.predet, p_u.tipodoc,  u.nombre as nombre_user, isnull(uni.email,'') as cuenta_sage,  "
                        + lcExisteUsuario + " as existe_user "
                        + " from " + DB.SQLDatabase("comunes", "perf_users") + " p_u "
                        + " left join " + DB.SQLDatabase("comunes", "usuarios") + " u on " + cNOMBRE + " = p_u.usuario "
                        + " left join " + DB.SQLDatabase("zallaviasys", "uniusers") + " uni ON u.idusuario = uni.idusuario "
                        + " where p_u.tipodoc = " + DB.SQLString(_Tipodoc) + " and p_u.perfil = " + DB.SQLString(_Codigo) + " order by p_u.usuario";
                }
            }

            // llResult is assigned inside the condition, so a failed first query skips
            // PerfilAutomatico. If PerfilAutomatico reports true, the same query runs again so the
            // new profile is included in the result.
            if ((llResult = DB.SQLExec(lcComando, ref tdtUsuarios, 0, false)) && PerfilAutomatico(tdtUsuarios)) {
                llResult = DB.SQLExec(lcComando, ref tdtUsuarios, 0, false);
            }

            if (llResult == false) {
                _MessageBox("Se ha producido un error al consultar los usuarios de los perfiles.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            } else {
                // These columns are added after the query, so each starts as DBNull until it is
                // filled below.
                tdtUsuarios.Columns.Add(new DataColumn("Ancho", Type.GetType("System.Int32")));
                tdtUsuarios.Columns.Add(new DataColumn("Alto", Type.GetType("System.Int32")));
                tdtUsuarios.Columns.Add(new DataColumn("Supervisor", Type.GetType("System.Boolean")));
                tdtUsuarios.Columns.Add(new DataColumn("Seleccion", Type.GetType("System.Boolean")));
                tdtUsuarios.Columns.Add(new DataColumn("Escalable", Type.GetType("System.Boolean")));

                // Rellenamos el Tamaño [ancho,alto]
                var lcPantalla = "";
                // Filled only for user-specific queries. The no-user listing query has no
                // resolucion column and would leave these columns DBNull.
                if (!string.IsNullOrWhiteSpace(tcUsuario) && tdtUsuarios.Rows.Count > 0) {
                    int ipos, ifin;
                    foreach (DataRow row in tdtUsuarios.Rows) {
                        var Resolucion_Anterior = Convert.ToString(row["resolucion"]).Trim();
                        // Example: "1280x1024" splits into Ancho 1280 and Alto 1024. Text without
                        // exactly one "x" leaves both columns DBNull.
                        var Split_Resolucion = Resolucion_Anterior.Split(Convert.ToChar("x"));
                        if (Split_Resolucion.Length == 2) {
                            row["Ancho"] = Convert.ToInt32(Split_Resolucion[0]);
                            row["Alto"] = Convert.ToInt32(Split_Resolucion[1]);
                        }

                        // Supervisor marks rows assigned to SUPERVISOR; the reduction sort below
                        // puts them first.
                        if (Convert.ToString(row["usuario"]).Trim() == "SUPERVISOR") {
                            row["Supervisor"] = true;
                        } else {
                            row["Supervisor"] = false;
                        }

                        row["Seleccion"] = false;
                        // Reset for each row so the previous row's pantalla text cannot carry
                        // over.
                        lcPantalla = string.Empty;
                        if (tdtUsuarios.Columns.Contains("pantalla")) {
                            lcPantalla = Convert.ToString(row["pantalla"]);
                            if (!string.IsNullOrWhiteSpace(lcPantalla)) {
                                // Pulls the inner text of the <Escalable> element out of the
                                // pantalla XML; 11 is the length of "<Escalable>". Example:
                                // "...<Escalable> True </Escalable>" gives "True" after Trim.
                                ipos = lcPantalla.IndexOf("<Escalable>");
                                if (ipos > 0) {
                                    ifin = lcPantalla.IndexOf("</Escalable>");
                                    lcPantalla = lcPantalla.Substring((ipos + 11), ifin - ipos - 11).Trim();
                                }
                            }
                        }

                        // Only the exact text "True" marks a row as scalable; any other text gives
                        // false.
                        var luValue = (lcPantalla == "True" ? true : false);
                        row["Escalable"] = luValue;
                    }

                    // Commits the computed values so they do not remain as pending row changes.
                    tdtUsuarios.AcceptChanges();
                }

                if (llValidar_Escalable) {
                    // Si existen registro que no existen se borran, esto pasa cuando hay un perfil que esta en más de una base de datos.
                    var ldrRows = tdtUsuarios.Select("usuario <> existe_user ");
                    if (ldrRows.Count() > 0) {
                        foreach (DataRow ldrRow in ldrRows) {
                            cUSUARIO = Convert.ToString(ldrRow["usuario"]).Trim();
                            lcComando = "delete from " + DB.SQLDatabase("comunes", "perf_users")
                                + " where perfil = " + DB.SQLString(_Codigo) + " and tipodoc = " + DB.SQLString(_Tipodoc) + " and usuario = " + DB.SQLString(cUSUARIO) + " ";

                            // Deletes each orphaned assignment in the database. llResult is
                            // overwritten on every pass, so the method returns the result of the
                            // last delete.
                            llResult = DB.SQLExec(lcComando);
                            // Borramos el registro del datatable, sin esperar a que se refrezque.
                            ldrRow.Delete();
                        }

                        // Removes the rows marked by Delete from the table.
                        tdtUsuarios.AcceptChanges();
                    }
                }

                if (llValidar_Resolucion) {
                    // Buscamos los usuarios repetidos con distintas resoluciones, queremos el que tiene resolución menor
                    var tdtUsuariosOrden = tdtUsuarios.Clone();
                    // Sorts a copy with supervisor rows first, then default rows, then the
                    // greatest Alto first.
                    var dr = tdtUsuarios.Copy().Select("", "supervisor Desc,Predet Desc, Alto Desc");
                    Pasar_DataRow_To_Datatable(dr, ref tdtUsuariosOrden);
                    tdtUsuarios.Rows.Clear();
                    // GroupBy keeps the order of first appearance and the element order inside
                    // each group, so the first row of a group is the best-sorted one for that
                    // profile.
                    var lcAgrupacionPefil = tdtUsuariosOrden.AsEnumerable().GroupBy(row => row.Field<int>("perfil"));
                    foreach (var lcCol in lcAgrupacionPefil) {
                        foreach (DataRow filaOrdenada in lcCol) {
                            var newrow = tdtUsuarios.NewRow();
                            // Only these columns are copied, so Supervisor and Seleccion become
                            // DBNull in the rebuilt rows.
                            newrow["perfil"] = filaOrdenada.Field<int>("perfil");
                            newrow["nombre"] = filaOrdenada.Field<string>("nombre");
                            newrow["usuario"] = filaOrdenada.Field<string>("usuario");
                            newrow["nombre_user"] = filaOrdenada.Field<string>("nombre_user");
                            newrow["cuenta_sage"] = filaOrdenada.Field<string>("cuenta_sage");
                            newrow["predet"] = filaOrdenada.Field<bool>("predet");
                            newrow["tipodoc"] = filaOrdenada.Field<int>("tipodoc");
                            newrow["resolucion"] = filaOrdenada.Field<string>("resolucion");
                            newrow["alto"] = filaOrdenada["alto"];
                            newrow["ancho"] = filaOrdenada["ancho"];
                            newrow["escalable"] = filaOrdenada.Field<bool>("escalable");

                            // Añadimos el registro que nos interesa.
                            tdtUsuarios.Rows.Add(newrow);
                            // Stops after the first row, which leaves one row per profile.
                            // Example: profile 5 assigned to SUPERVISOR at 1024 high and to
                            // another user at 768 high keeps only the SUPERVISOR row.
                            break;
                        }
                    }

                    tdtUsuariosOrden = null;
                }

                // Filtramos que el perfil no supere la resolución de usuario
                if (_lGestion == false && !tlMostrarListaPerfiles && !string.IsNullOrWhiteSpace(tcUsuario)) {
                    var tdt_Aux_Usuarios = tdtUsuarios.Copy();
                    if (tcUsuario == "SUPERVISOR") {
                        // The primary screen's full bounds are the size each profile must fit.
                        var lcScreen = Screen.PrimaryScreen;
                        int lnAncho = lcScreen.Bounds.Width;
                        int lnAlto = lcScreen.Bounds.Height;

                        // First looks for SUPERVISOR default profiles that fit the screen or are
                        // scalable. Example on a 1366x768 screen: a 1280x720 default qualifies,
                        // while a 1920x1080 default qualifies only if escalable is true.
                        var row_Aux_Usuarios = tdt_Aux_Usuarios.Select($"usuario = 'SUPERVISOR' and predet = true and ((ancho <= {Convert.ToString(lnAncho)} and alto <= {Convert.ToString(lnAlto)}) or escalable = true)");
                        if (row_Aux_Usuarios != null && row_Aux_Usuarios.Count() == 1) {
                            // Si con los filtros seleccionado hay un perfil, solo mostramos esta, no miramos el tema de las predeterminadas por tipo de documento.
                            tdtUsuarios.Clear();
                            // Exactly one match replaces the whole table with that row.
                            Pasar_DataRow_To_Datatable(row_Aux_Usuarios, ref tdtUsuarios);
                        } else {
                            // Otherwise the same test is run on non-default profiles.
                            row_Aux_Usuarios = tdt_Aux_Usuarios.Select($"usuario = 'SUPERVISOR' and predet = false and ((ancho <= {Convert.ToString(lnAncho)} and alto <= {Convert.ToString(lnAlto)}) or escalable = true)");
                            if (row_Aux_Usuarios != null && row_Aux_Usuarios.Count() > 0) {
                                // Si con los filtros seleccionado hay un perfil, solo mostramos esta, no miramos el tema de las predeterminadas por tipo de documento.
                                if (row_Aux_Usuarios.Count() == 1) {
                                    tdtUsuarios.Clear();
                                    // A single fitting non-default profile replaces the table.
                                    Pasar_DataRow_To_Datatable(row_Aux_Usuarios, ref tdtUsuarios);
                                } else {
                                    foreach (DataRow item in tdtUsuarios.Rows) {
                                        // With several fitting profiles the table is kept as it
                                        // is, and every row in it, fitting or not, is flagged
                                        // Seleccion.
                                        item["Seleccion"] = true;
                                    }
                                }
                            }
                        }

                        tdt_Aux_Usuarios = null;
                    }
                }
            }

            return llResult;
        }

        /// <summary>
        /// Perfils the automatico.
        /// </summary>
        /// <param name="tdtUsuarios">The tdt usuarios.</param>
        /// <returns>The bool.</returns>
        private bool PerfilAutomatico(DataTable tdtUsuarios) {
            // Solo pasa si estamos en factura de venta, en el resto tipos de documento, se mostrara por pantalla.
            if (_lPerfilS50 || _lGestion || _Tipodoc != 1) {
                // Outside Sage 50 profile mode and management, this check runs only for document
                // type 1.
                return false;
            }

            // Collects rows whose perfil code is 1000 or more.
            var lcPerfiles = tdtUsuarios.AsEnumerable().Where(per => Convert.ToInt32(per["perfil"]) >= 1000).ToList();
            if (lcPerfiles != null && lcPerfiles.Count() == 0) {
                // When there are none, the call to _ClsPerfiles._PerfilAutomatico with document
                // type, 1 and a fixed name decides the return value, which tells
                // Consultar_Usuarios_Perfil whether to run its query again.
                return _ClsPerfiles._PerfilAutomatico(_Tipodoc, 1, "Perfil venta lineal");
            }

            // Any row coded 1000 or more means no automatic profile call.
            return false;
        }

        /// <summary>
        /// Colors the fondo inicial pantalla.
        /// </summary>
        private void Color_Fondo_Inicial_Pantalla() {
            // Converts the stored HTML colour once and reuses it for both targets.
            var lcBackColor = Html_To_Color(_cBackColor);
            // The grid is recoloured only in management mode, and each assignment happens only
            // when the colour actually differs.
            if (_lGestion && rsRejilla.BackColor != lcBackColor) {
                rsRejilla.BackColor = lcBackColor;
            }

            if (lcBackColor != this.BackColor) {
                this.BackColor = lcBackColor;
            }
        }

        /// <summary>
        /// Letra defecto.
        /// </summary>
        private void Letra_Defecto() {
            // Si el perfil no existe, la gestión es de venta de mostrador, aplico la fuente correspondiente (Si no es la de número 0).
            int lnTipoDoc = _Tipodoc;
            if (_lPerfilS50 && _Pantalla == "albaven") {
                // A Sage 50 profile on the "albaven" screen takes the font default of document
                // type 0 instead of its own document type.
                lnTipoDoc = 0;
            }

            _LetraDefecto = EW_GLOBAL._Empresa._Letra_Defecto(lnTipoDoc);
        }

        /// <summary>
        /// Cargar_Perfil_Es_Escalable.
        /// </summary>
        /// <param name="tcTipo">The tc tipo.</param>
        /// <param name="tdtCargar_Perfil_Cabecera">The tdt cargar_ perfil_ cabecera.</param>
        private void Cargar_Perfil_Es_Escalable(string tcTipo, DataTable tdtCargar_Perfil_Cabecera) {
            var llEscalable = false;
            var llFuenteEscalable = false;

            // Order of precedence: the S50 oversize flag set during the dimension check, then the
            // header's Escalable column, then the new-profile default below.
            if (_lEscalable_DefectoS50) {
                llEscalable = true;
            } else if (tdtCargar_Perfil_Cabecera.Columns.Contains("Escalable")) {
                // Only row 0 of the header table is read, so the table must have a row whenever
                // this column exists.
                if (Convert.ToBoolean(tdtCargar_Perfil_Cabecera.Rows[0]["Escalable"])) {
                    llEscalable = Convert.ToBoolean(tdtCargar_Perfil_Cabecera.Rows[0]["Escalable"]);
                }
            }

            // Font scaling is considered only when the form itself is scalable, and is read from
            // the same first header row.
            if (llEscalable && tdtCargar_Perfil_Cabecera.Columns.Contains("Fuente_Escalable")) {
                if (Convert.ToBoolean(tdtCargar_Perfil_Cabecera.Rows[0]["Fuente_Escalable"])) {
                    llFuenteEscalable = Convert.ToBoolean(tdtCargar_Perfil_Cabecera.Rows[0]["Fuente_Escalable"]);
                }
            }

            if (llEscalable == false && tcTipo == "Nuevo_Perfil") {
                // New profiles always start as scalable.
                llEscalable = true;
            }

            _lEscalable = llEscalable;
            // Both the current and the default scalable flags take the same value here.
            _lEscalable_Defecto = llEscalable;
            if (_lGestion == false && _lEscalable_Defecto == false && WindowState == FormWindowState.Maximized) {
                // Outside management mode a non-scalable profile is not allowed to stay maximized.
                WindowState = FormWindowState.Normal;
            }

            _lFuente_Escalable = llFuenteEscalable;
            // The border and maximize settings are changed only outside management and while
            // _Mantener_Ejecucion is true.
            if (_lGestion == false && llEscalable && _Mantener_Ejecucion) {
                // Que formulario deje configurar sus propiedades relacionadas con el escalado.
                Revisar_Propiedades_Formulario_Escalable();
            }
        }

        /// <summary>
        /// Revisar_Propiedades_Formulario_Escalable.
        /// </summary>
        private void Revisar_Propiedades_Formulario_Escalable() {
            // A sizable border, GrowOnly autosizing and an enabled maximize box let the user
            // resize and maximize the form.
            FormBorderStyle = FormBorderStyle.Sizable;
            AutoSizeMode = AutoSizeMode.GrowOnly;
            MaximizeBox = true;
        }

        /// <summary>
        /// Cargar_Perfil_Escalable.
        /// </summary>
        private void Cargar_Perfil_Escalable() {
            if (_lGestion == false) {
                if (_Mantener_Ejecucion) {
                    // The resize handler is detached first, so the size change made by
                    // Cambiar_Resolucion_Formulario does not trigger frmGestionPerfil_Resize.
                    Resize -= frmGestionPerfil_Resize;
                }

                if (_lEscalable) {
                    // A scalable profile is resized without explicit dimensions, while a fixed
                    // profile is restored to its designed size _sizeDesign.
                    Cambiar_Resolucion_Formulario("Cargar_Perfil");
                } else {
                    Cambiar_Resolucion_Formulario("Cargar_Perfil", _sizeDesign.Width, _sizeDesign.Height);
                    if (_Mantener_Ejecucion) {
                        // A fixed profile still gets the resizable border settings while
                        // _Mantener_Ejecucion is true.
                        Revisar_Propiedades_Formulario_Escalable();
                    }
                }

                if (_Mantener_Ejecucion) {
                    // Detaching all four handlers before attaching them means repeated loads leave
                    // each handler attached exactly once. Removing a handler that is not attached
                    // does nothing.
                    CancelarSubscripcionEventosPerfiEscalable();

                    // Resize Events-
                    Resize += frmGestionPerfil_Resize;
                    LocationChanged += frmGestionPerfil_LocationChanged;
                    ResizeBegin += frmGestionPerfil_ResizeBegin;
                    ResizeEnd += frmGestionPerfil_ResizeEnd;
                }

                // CalcScalePerfil runs after the resize in both the scalable and the fixed case.
                CalcScalePerfil("Cargar_perfil_Escalable");
            }
        }

        /// <summary>
        /// Cancelar eventos suscritos de los controles de perfiles.
        /// </summary>
        private void CancelarSubscripcionEventosPerfiEscalable() {
            // Cancelar eventos de controles perfiles.
            Resize -= frmGestionPerfil_Resize;
            // Paired with the subscriptions in Cargar_Perfil_Escalable; each handler added there
            // is removed here.
            LocationChanged -= frmGestionPerfil_LocationChanged;
            ResizeBegin -= frmGestionPerfil_ResizeBegin;
            ResizeEnd -= frmGestionPerfil_ResizeEnd;
        }

        /// <summary>
        /// Dispose the datatables.
        /// </summary>
        private void DisposeDataTables() {
            // Each table is passed by ref, so the helper receives the field itself rather than a
            // copy of the reference.
            _DisposeDatatable(ref _dtObjetos);
            _DisposeDatatable(ref _dtAddonsColumnas);
            _DisposeDatatable(ref _dtClaves_Defecto);
            _DisposeDatatable(ref _dtCargar_ControlesBackGroundWorker);
            _DisposeDatatable(ref _dtControles_Obligatorios);
            _DisposeDatatable(ref _dtFiltrar_Propiedades);
            _DisposeDatatable(ref _dtPerfil);
            _DisposeDatatable(ref _dtPerfil_C);
            _DisposeDatatable(ref _dtResoluciones);
            _DisposeDatatable(ref _dtUsuarios);
            _DisposeDatatable(ref _dtValores_Defecto_Perfil);
        }

        /// <summary>
        /// Dispose the dictionaries.
        /// </summary>
        private void DisposeDictionaries() {
            // The null-conditional Clear followed by setting to null means a repeated call does
            // not throw on a dictionary that was already released.
            _DicDefecto?.Clear();
            _DicDefecto = null;

            _oDicCajaTpv?.Clear();
            _oDicCajaTpv = null;

            _dictColores?.Clear();
            _dictColores = null;

            _dictFonts?.Clear();
            _dictFonts = null;

            _dictObjetos?.Clear();
            _dictObjetos = null;

            _dictTipos?.Clear();
            _dictTipos = null;
        }

        /// <summary>
        /// Dispose the lists.
        /// </summary>
        private void DisposeLists() {
            // Same pattern as the dictionaries: each list is emptied if it exists and then set to
            // null.
            _lstControlesObjetoAddon?.Clear();
            _lstControlesObjetoAddon = null;

            _listControlsLineaGridArtLocationF2?.Clear();
            _listControlsLineaGridArtLocationF2 = null;

            _controlesRefresh?.Clear();
            _controlesRefresh = null;

            _lstClasesSoloTactil?.Clear();
            _lstClasesSoloTactil = null;

            _listControlsLineaGridArtChangeVisibilityF2?.Clear();
            _listControlsLineaGridArtChangeVisibilityF2 = null;

            _listControlsNoChangeHeight?.Clear();
            _listControlsNoChangeHeight = null;

            _controlesSuscripcionEventos?.Clear();
            _controlesSuscripcionEventos = null;

            _controlesEnlazar_txtNumero?.Clear();
            _controlesEnlazar_txtNumero = null;

            _controlesEnlazar_GridArt?.Clear();
            _controlesEnlazar_GridArt = null;

            _Lista_Controles_Cambio_Linea?.Clear();
            _Lista_Controles_Cambio_Linea = null;

            _Lista_Controles_Seleccionados?.Clear();
            _Lista_Controles_Seleccionados = null;

            _listElementos_Orden?.Clear();
            _listElementos_Orden = null;

            _listaResoluciones_Propiedades?.Clear();
            _listaResoluciones_Propiedades = null;

            _Lista_Controles_Invisibles?.Clear();
            _Lista_Controles_Invisibles = null;

            _oListControl?.Clear();
            _oListControl = null;
        }

        /// <summary>
        /// Desenlazar referencias a los controles suscritos y que no se estan utilizando
        /// para no engarrar la memoria.
        /// </summary>
        private void DesenlazarReferenciasControles() {
            // Objeto only receives the exception message. A failure ends its own loop, leaving the
            // remaining controls linked, while the second loop still runs.
            var Objeto = string.Empty;
            try {
                // Uses dynamic binding, so any element type exposing a settable _txtNumero works.
                // An element without it, or a list already set to null by DisposeLists, raises an
                // exception caught below, so this method must run before DisposeLists to unlink
                // anything.
                foreach (dynamic lControl in _controlesEnlazar_txtNumero) {
                    lControl._txtNumero = null;
                }
            } catch (Exception ex) {
                Objeto = ex.Message;
            }

            try {
                // Same unlinking for _GridArt references, in its own try block so it does not
                // depend on the first loop finishing.
                foreach (dynamic lControl in _controlesEnlazar_GridArt) {
                    lControl._GridArt = null;
                }
            } catch (Exception ex) {
                Objeto = ex.Message;
            }
        }

        /// <summary>
        /// Asignar tooltip a los controles.
        /// </summary>
        private void Cargar_Perfil_Asignar_Tooltips() {
            var lcBuscar_Tooltips = string.Empty;
            // Without a debugger only rows that have a tooltip or a shortcut key are used. With a
            // debugger the filter stays empty, and Select("") returns every row, so every control
            // is processed.
            if (Debugger.IsAttached == false) {
                lcBuscar_Tooltips = "tooltip<>'' OR teclarapida<>'ninguna'";
            }

            foreach (var row in _dtPerfil.Select(lcBuscar_Tooltips)) {
                var lcNombre_Objeto = Convert.ToString(row["nombre_objeto"]);
                var lcTooltip = Convert.ToString(row["tooltip"]);
                var lcClase = Convert.ToString(row["clase"]);
                var lcTeclaRapida = Convert.ToString(row["teclarapida"]);
                // Rows whose control cannot be found on the form are skipped.
                var lcComponente = Devolver_Control_Del_Perfil(lcNombre_Objeto);
                if (lcComponente != null) {
                    // The class and shortcut key are passed along with the tooltip text for each
                    // matched control.
                    Asignar_ToolTip_Controles_DebugMode("Cargar_Perfil", lcTooltip, lcComponente, lcClase, lcTeclaRapida);
                }
            }
        }
    }
}
