/*
 * Switches the working fiscal year and company for the session, and reads and writes per-user
 * screen and menu permissions kept in the ACCESOS, MENUS, MODULOS and PROGRAMS tables. A year or
 * company switch updates the global variables, reloads the dictionaries through
 * DiccionariosLoader, runs an external function through NETVFP and then notifies the add-ons
 * controller, in that order. The permission readers build SQL text and handle super users on a
 * separate branch. The writers insert or update ACCESOS rows in each target gestion database, and
 * can fan out across several companies or across every year of a group. Text values are
 * quote-escaped by _SqlEscapar wherever it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.usuario.DataAccess;
using System.Data;
using EwBase = brinoria.ewbase;
using Ew = brinoria;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.functions;
using brinoria.functions.Clases.DiccionariosLoader;
using brinoria.objetos;
using brinoria.@global;
using brinoria.db;
using brinoria.formul;
using CallaBex.S50.WebView;
using System.Security.Cryptography;
using System.IO;
using Ionic.Zip;
using System.Windows.Forms;
using brinoria.usuario.Clases;
using brinoria.usuario.interficies;
using System.Collections;

namespace brinoria.usuario
{
    public partial class Usuario : EwBase.ewMante,  brinoria.interficies.IManteEntidadComunicados, IUsuario
    {
        #region " METODOS DE MANTENIMIENTO "

        /// <summary>
        /// Lets the user pick a year from COMUNES.EJERCICI and switches to it. Returns true only
        /// when the year really changed and the current company exists in it, or when the user
        /// chose a different company.
        /// </summary>
        public bool _Show_Ejercicios()
        {
            bool llCambioAny = false;

            brinoria.botones.btBrowser lbtBrw = new botones.btBrowser();
            string cañoSeleccionado;
            // Year active on entry. It is used to undo the switch and is passed to the add-ons as
            // the old year.
            string cboo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            EventArgs e = new EventArgs();

            lbtBrw._Titulo = "Selección de ejercicio";
            lbtBrw._DataBase = "COMUNES";
            lbtBrw._Tabla = "EJERCICI";
            lbtBrw._Campo_Predet = "[ANY]";
            lbtBrw._Campos = "[ANY] , PERIODOINI, PERIODOFIN ";
            lbtBrw._Clave = "ANY";
            lbtBrw._Titulos_Campos = "Año, Fecha inicial, Fecha final ";
            lbtBrw.Show();
            // The current year is preselected before the click handler is invoked, and the picked
            // value is read back from _Codigo afterwards.
            lbtBrw._Codigo = cboo;
            lbtBrw.btBrowser_Click(this, e);
            // The progress controller may be missing, so every use of it is guarded against null.
            ControladorDesktop loProgress = (ControladorDesktop)Ew.@global.EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            cañoSeleccionado = lbtBrw._Codigo.Trim();

            // An empty pick, or picking the year already active, skips all changes and the method
            // returns false.
            if (!string.IsNullOrEmpty(cañoSeleccionado) && cañoSeleccionado != Convert.ToString(Ew.@global.EW_GLOBAL._GetVariable("wc_any")))
            {
                if (loProgress != null) loProgress._ProgressDesktop(5000);

                // The global year is set first and the default gestion database second, so that
                // the dictionary reload and the EMPRESA lookup below both read the newly chosen
                // year.
                EW_GLOBAL.ValorEnClave_VarGlob("wc_any", cañoSeleccionado);
                DB.SQLPredeterminarGestion(Convert.ToString(cañoSeleccionado));
                DiccionariosLoader.ReCargarDiccionarios();

                string laEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
               
                // A blank result means the current company code has no row in the new year's
                // EMPRESA table.
                string lcNombreEmpresaDelARchivoDeEjercicio = Convert.ToString(DB.SQLValor("EMPRESA", "CODIGO", laEmpresa, "CODIGO", "GESTION"));

                if (string.IsNullOrWhiteSpace(lcNombreEmpresaDelARchivoDeEjercicio))
                {
                    // Progress is cleared while the company chooser is open and restarted after it
                    // closes.
                    if (loProgress != null) loProgress._ProgressDesktop(0);
                    _This._Show_Empresas();
                    if (loProgress != null) loProgress._ProgressDesktop(5000);

                    // An unchanged company code means the user did not move to another company.
                    // The three switch steps are then repeated with the entry year to restore it,
                    // an error is shown, and the method returns false.
                    if (laEmpresa == Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))
                    {
                        EW_GLOBAL.ValorEnClave_VarGlob("wc_any", cboo);
                        DB.SQLPredeterminarGestion(Convert.ToString(cboo));
                        DiccionariosLoader.ReCargarDiccionarios();
                        FUNCTIONS._MessageBox(string.Format("No se puede cambiar al ejercicio {0} porque la empresa {1} no existe.", cañoSeleccionado, laEmpresa), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        llCambioAny = false;
                    }
                    else llCambioAny = true;
                }
                else llCambioAny = true;
            }

            // The external function and the add-on notifications run only after a confirmed
            // change.
            if (llCambioAny)
            {
                object[] laParametros = new object[1];
                laParametros[0] = cañoSeleccionado;
                netvfp.NETVFP._Ejecutar_Funcion_VFP("CambiarEjercicio", laParametros);
                CallaBex.S50.Addons.AddonsController.Instance.AddonsManager._ReCargaAddonsVirtuales();
                CallaBex.S50.Addons.AddonsController.Instance.Methods._CambioEjercicio(cboo, cañoSeleccionado);              
            }

            // Progress is cleared on every path, including when nothing changed.
            if(loProgress != null) loProgress._ProgressDesktop(0);

            return llCambioAny;
        }

        /// <summary>
        /// Uses a new EmpresaDA as the data access for the company load.
        /// </summary>
        public bool _Cambiar_Empresa(string tcEmpresa)
        {
            return this._Cambiar_Empresa(tcEmpresa, new brinoria.ewbase.DataAccess.Clases.EmpresaDA());
        }

        /// <summary>
        /// Loads the company and, if it exists, makes it current, reloads the dictionaries and
        /// persists the choice. Returns the dictionary reload result, or false when the company is
        /// not found.
        /// </summary>
        public bool _Cambiar_Empresa(string tcEmpresa, brinoria.ewbase.DataAccess.Clases.IEmpresaDA empresaDA)
        {
            bool llOK = false;

            // Requires wc_empresa to be set, because ToString is called on the stored value.
            string tcOldEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            // The Before notification is sent before the load. If the load or the reload fails, no
            // After notification follows it.
            CallaBex.S50.Addons.AddonsController.Instance.Methods._CambioEmpresa(brinoria.interficies.TipoExecute.Before, tcOldEmpresa, tcEmpresa);

            brinoria.empresa.Empresa poEmpresa = new brinoria.empresa.Empresa(tcEmpresa, empresaDA);
            poEmpresa._Load();

            // A blank _Codigo after _Load means the company was not found. In that case the
            // globals keep the old company.
            if (!string.IsNullOrWhiteSpace(poEmpresa._Codigo))
            {
                EW_GLOBAL._SetVariable("wc_empresa", tcEmpresa);
                EW_GLOBAL._Empresa = poEmpresa;
                
                // The globals are set before the reload so the dictionaries load for the new
                // company. If the reload fails, the globals still point at the new company while
                // false is returned.
                llOK = DiccionariosLoader.ReCargarDiccionarios();

                if (llOK)
                {
                    // Actualiza config.ini para que la proxima vez que se abra ya coja la empresa correcta
                    string lcPathInicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));

                    // config.ini is written only when it already exists in the start path or when
                    // wl_ProgramFiles is true.
                    if (File.Exists(Path.Combine(lcPathInicio, "config.ini")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ProgramFiles")))
                    {
                        FUNCTIONS._GuardarConfigIni("[EMPRESA]", tcEmpresa, lcPathInicio, "config.ini");
                    }

                    object[] laParametros = new object[1];
                    laParametros[0] = tcEmpresa;

                    netvfp.NETVFP._Ejecutar_Funcion_VFP("Sage50_CambiarEmpresa", laParametros);
                    // Add-ons receive two notifications after success: the plain change, then the
                    // After phase.
                    CallaBex.S50.Addons.AddonsController.Instance.Methods._CambioEmpresa(tcOldEmpresa, tcEmpresa);
                    CallaBex.S50.Addons.AddonsController.Instance.Methods._CambioEmpresa(brinoria.interficies.TipoExecute.After, tcOldEmpresa, tcEmpresa);
                }
            }

            // The invoice cache is cleared on every path, whether the switch succeeded or not.
            FUNCTIONS.ClearCacheFacturas9();


            return llOK;
        }

        /// <summary>
        /// Filtra las empresas que el usuario no tiene permiso
        /// </summary>
        /// <param name="toDataTable">En el que en este estado se busca la columna de empresa para retirar las filas que no cumplan con los permisos del usuario</param>
        /// <param name="tcNombreColumna">El nombre de la columna de empresa dentro del datatable</param>
        public void _Filtrar_Empresas(DataTable toDataTable, string tcNombreColumna = "Empresa", string tcUsuario = "")
        {
            //SUPERVISIOR tiene acceso a todos (pudiendo tener tcUsuario informado)
            if ((string.IsNullOrWhiteSpace(tcUsuario) && this._IsSuperUser) || (tcUsuario == _CodigoUsuarioSupervisor))
                return; 
            
            //Ponemos el mismo usuario y listo.
            if (string.IsNullOrWhiteSpace(tcUsuario))
                tcUsuario = this._Codigo;
           
            // If the table lacks the named column, every row is kept.
            if (toDataTable.Columns.Contains(tcNombreColumna))
            {
                // Only SEL_EMP rows count. NIVEL is compared against the text '0'.
                string lcResultStr = string.Format("SELECT EMPRESA FROM {0} WHERE USUARIO = '{1}' AND MODULO = 'SEL_EMP' AND NIVEL > '0' ",
                    DB.SQLDatabase("GESTION", "ACCESOS"), _SqlEscapar(tcUsuario));

                DataTable ldtResult = new DataTable();
                // If the query fails or finds no rows, nothing is removed, so a user with no
                // SEL_EMP rows keeps every company.
                if (DB.SQLExec(lcResultStr, ref ldtResult) && ldtResult != null && ldtResult.Rows.Count > 0)
                {
                    // Rows are collected first and removed afterwards, because removing rows
                    // inside the foreach over the same collection throws
                    // InvalidOperationException.
                    List<DataRow> filasParaRetirar = new List<DataRow>();
                    //Le quita al datatable recibido toda las filas de empresa que no cumplan con los permisos de este usuario
                    foreach (DataRow ldrRow in toDataTable.Rows)
                    {
                        bool lUsuarioConPermiso = false;
                        foreach (DataRow ldrRowResult in ldtResult.Rows)
                        {
                            // Object.Equals requires the same type and value. For example, company
                            // "01" with a permission row "01" is kept, while "02" with no matching
                            // row is removed.
                            if (ldrRow[tcNombreColumna].Equals(ldrRowResult[0]))
                            {
                                lUsuarioConPermiso = true;
                                break;
                            }
                        }
                        if (!lUsuarioConPermiso)
                        {
                            filasParaRetirar.Add(ldrRow);
                        }
                    }

                    foreach (DataRow laDataRow in filasParaRetirar)
                    {                        
                        toDataTable.Rows.Remove(laDataRow);
                    }
                }                
            }
        }

        /// <summary>
        /// Si tnTipoAcceso no se informa, la función devolverá todas las pantallas, independientemente del tipo de acceso que se defina en la tabla ACCESOS
        /// </summary>
        /// <param name="tnTipoAcceso"></param>
        /// <param name="tcPantalla"></param>
        /// <returns></returns>
        public DataTable _Pantallas(_TiposAccesosPantalla? tnTipoAcceso = null, string tcPantalla = "")
        {
            // For super users, rows come back only when Completo is requested. Any other value,
            // including null, returns an empty table.
            string lcExecPantallas;
            DataTable ldtPantallas = new DataTable();

            if (this._IsSuperUser)
            {
                if (tnTipoAcceso == _TiposAccesosPantalla.Completo)
                {
                    // Every module is reported with the constant Completo level instead of a
                    // stored one.
                    lcExecPantallas = "SELECT DESCRIPCIO as 'Nombre Pantalla',  NOMBRE as Menu, " + Convert.ToInt16(_TiposAccesosPantalla.Completo).ToString() + " 'Tipo de acceso' "
                                    + "FROM " + DB.SQLDatabase("GESTION", "MODULOS") + " ";

                    // With search text, the description or name must contain it and the solution
                    // filter applies. Without it, the filter is either SMALLPROF or SOLUCION.
                    if (!string.IsNullOrEmpty(tcPantalla))
                    {
                        lcExecPantallas += string.Format("WHERE ( DESCRIPCIO LIKE '%{0}%' OR NOMBRE LIKE '%{0}%') AND " + getFiltroWhereSolucion(""), _SqlEscapar(tcPantalla));
                    }
                    else
                    {
                        // For example, wn_AsesorContable = 2 selects modules whose SMALLPROF is 2
                        // or less. A value of 0 falls back to the current solution.
                        int cn_ContablePRO = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

                        if (cn_ContablePRO > 0) lcExecPantallas += " WHERE SMALLPROF <= " + cn_ContablePRO.ToString().Trim();
                        else lcExecPantallas += " WHERE SOLUCION = " + EW_GLOBAL._Solucion.ToString();
                    }

                    DB.SQLExec(lcExecPantallas, ref ldtPantallas);
                }
            }
            else
            {
                // For other users, their own ACCESOS rows are joined to MODULOS by module name,
                // and the stored NIVEL becomes the access column.
                lcExecPantallas = "SELECT DESCRIPCIO  as 'Nombre Pantalla', NOMBRE as Menu, NIVEL  as 'Tipo de acceso' "
                                + "FROM " + DB.SQLDatabase("GESTION", "ACCESOS") + " a "
                                + "INNER JOIN " + DB.SQLDatabase("GESTION", "MODULOS") + " m ON a.MODULO = m.NOMBRE "
                                + "WHERE USUARIO = " + DB.SQLString(_Codigo) + " AND " + getFiltroWhereSolucion("m");
                // A null level returns rows of all levels.
                if (tnTipoAcceso != null)
                {
                    lcExecPantallas += string.Format("AND NIVEL = {0} ", Convert.ToInt16(tnTipoAcceso));
                }

                if (!string.IsNullOrEmpty(tcPantalla))
                {
                    lcExecPantallas += string.Format("AND ( DESCRIPCIO LIKE '%{0}%' OR NOMBRE LIKE '%{0}%' ) ", _SqlEscapar(tcPantalla));
                }

                DB.SQLExec(lcExecPantallas, ref ldtPantallas);
            }

            return ldtPantallas;
        }

        #region filtrado de modulos 

        /// <summary>
        /// Keeps the menu rows whose module is not flagged visible = false in COMUNES.MODULOS.
        /// </summary>
        public DataTable _FiltrarModulosVisibles(DataTable tdtMenus)
        {
            return _FiltrarModulosPor(tdtMenus, "visible = " + DB.SQLFalse());
        }

        /// <summary>
        /// Keeps the menu rows whose module is not flagged activo = false.
        /// </summary>
        public DataTable _FiltrarModulosActivos(DataTable tdtMenus)
        {
            return _FiltrarModulosPor(tdtMenus, "activo = " + DB.SQLFalse());
        }

        /// <summary>
        /// Returns a copy that has the same schema and only the rows whose module name is absent
        /// from the modules matching tcWhere. For example, if module X has visible = false, every
        /// menu row that maps to X is dropped.
        /// </summary>
        private DataTable _FiltrarModulosPor(DataTable tdtMenus, string tcWhere = "")
        {
            DataTable tdtResult = tdtMenus.Clone();
            DataTable ldtModulos = new DataTable();
            string lcNombre = string.Empty;
            string lcQuery = "SELECT nombre FROM " + DB.SQLDatabase("COMUNES", "MODULOS");
            if (!string.IsNullOrWhiteSpace(tcWhere))
                lcQuery += " WHERE " + tcWhere;
            DB.SQLExec(lcQuery, ref ldtModulos);           
            foreach (DataRow ldrRow in tdtMenus.Rows)
            {
                // Needs a "Nombre Menú" column, as produced by _Menus. Each menu name is mapped to
                // its module name before the lookup.
                lcNombre = brinoria.objetos.Widgets.WidgetsExtensions.__WidgetObtenerDbModulo(Convert.ToString(ldrRow["Nombre Menú"]), this);
                // The mapped name is upper-cased. DataTable.Select compares case-insensitively
                // unless CaseSensitive is set on the table.
                if (ldtModulos.Select("nombre = '" + lcNombre.ToUpper() + "'").Length == 0)
                    tdtResult.ImportRow(ldrRow);
            }
            return tdtResult;
        }

        #endregion

        public bool CloudIdActivo()
        {
            return FUNCTIONS.CloudIdActivo();
        }

        /// <summary>
        /// A user counts as unified when _IdUsuario is not blank.
        /// </summary>
        internal bool EsUnUsuarioUnificado()
        {
            return !string.IsNullOrWhiteSpace(_IdUsuario);
        }

        /// <summary>
        /// Si tnTipoAcceso no se informa, la función devolverá todos los menús que el usuario tenga acceso, independientemente del tipo de acceso que se defina en la tabla ACCESOS
        /// </summary>
        /// <param name="tnTipoAcceso"></param>
        /// <param name="tcMenu"></param>
        /// <returns></returns>
        public DataTable _Menus(_TiposAccesosMenu? tnTipoAcceso = null, string tcMenu = "")
        {
            string lcExecMenus;
            DataTable ldtMenus = new DataTable();


            // As in _Pantallas, super users get rows only when Completo is requested, and each
            // program is reported with the Completo level.
            if (this._IsSuperUser)
            {
                if (tnTipoAcceso == _TiposAccesosMenu.Completo)
                {
                    lcExecMenus = string.Format(
                        " SELECT DISTINCT NOMBRE as 'Nombre Menú', {1}  as Acceso, Comando FROM {0} "
                        , DB.SQLDatabase("GESTION", "PROGRAMS") //0
                        , Convert.ToInt16(_TiposAccesosMenu.Completo) //1
                        );
                    lcExecMenus += " WHERE " + getFiltroWhereSolucion("");
                        
                    if (!string.IsNullOrEmpty(tcMenu))
                    {
                        // On the super-user branch, the company consolidation filter is added only
                        // when search text is given.
                        lcExecMenus += string.Format(" AND {0} AND NOMBRE LIKE '%{1}%' ", EW_GLOBAL._Consolida("EMPRESA", false), _SqlEscapar(tcMenu));
                    }


                    DB.SQLExec(lcExecMenus, ref ldtMenus);
                }
            }
            else
            {
                // MENUS and PROGRAMS are matched ignoring case. DISTINCT collapses duplicate
                // program rows.
                lcExecMenus = "SELECT DISTINCT p.nombre as 'Nombre Menú', m.ACCESO as Acceso, p.Comando " +
                              " FROM " + DB.SQLDatabase("GESTION", "MENUS") + " AS m " +
                              " INNER JOIN " + DB.SQLDatabase("GESTION", "PROGRAMS") + " AS p ON UPPER(m.modulo) = UPPER(p.nombre) " +
                              " WHERE " + EW_GLOBAL._Consolida("m.EMPRESA", false) + " AND " +
                              "m.usuario = '" + _SqlEscapar(_Codigo) + "'";

                lcExecMenus += " AND "+ getFiltroWhereSolucion("p");

                if (tnTipoAcceso != null)
                {
                    lcExecMenus += string.Format(" AND m.ACCESO = {0} ", Convert.ToInt16(tnTipoAcceso));
                }

                if (!string.IsNullOrEmpty(tcMenu))
                {
                    lcExecMenus += string.Format(" AND  m.MODULO LIKE '%{0}%' ", _SqlEscapar(tcMenu));
                }

                DB.SQLExec(lcExecMenus, ref ldtMenus);
            }


            // Menus that belong to an add-on which is not loaded are removed. Rows with no add-on
            // match are kept.
            var menusAddons = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager._GetAddonsModulos();            
                       
            //si el addon no está cargado, se retiran sus menús
            
            if (menusAddons != null)
            {
                // The loop runs backwards so that removing a row does not shift the indexes still
                // to be visited. For example, removing index 2 of 3 leaves indexes 0 and 1
                // unchanged.
                for (int ln = ldtMenus.Rows.Count -1; ln > -1 ; ln--)
                {
                    DataRow ldrRow = ldtMenus.Rows[ln];
                    var selected = menusAddons.Select(string.Concat("Nombre2 = '", ldrRow["Nombre Menú"].ToString() ,"'"));
                    if (selected.Count() >  0)
                    {
                        string loMenuName = selected[0]["nombre"].ToString().Trim();
                        if (!CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded(loMenuName))
                        {
                            ldtMenus.Rows.Remove(ldrRow);
                        }
                    }
                }
            }

            return ldtMenus;
        }

        /// <summary>
        /// Applies each row's MODULO and ACCESO pair as a screen permission to one or several
        /// target companies. An empty sequence does nothing.
        /// </summary>
        public void EstablecerAccesosPantallas(interficies.IAccesoMultigrupo datosAcceso, IEnumerable<DataRow> rows)
        {
            if(rows.Any())
            {
                IEnumerable<interficies.IAccesoMultigrupo> listaAccesos = new List<interficies.IAccesoMultigrupo> { datosAcceso };

                // More than one row means the user has access to more than one company in the
                // groups, which is needed before copying is offered.
                bool tieneEmpresaVariasEnGrupoPorDefecto = this.ObtenerEmpresasEnGruposConAcceso(datosAcceso.CodigoUsuario).Rows.Count > 1;

                if (this.CloudIdActivo() && this.EsUnUsuarioUnificado() && tieneEmpresaVariasEnGrupoPorDefecto)
                {
                    if (FUNCTIONS._MessageBox("¿Quiere copiar los accesos definidos para el usuario " + datosAcceso.CodigoUsuario + " a otras de empresas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes).Equals(DialogResult.Yes))
                    {
                        // If the selection dialog returns false, the single original target is
                        // kept.
                        if (this.MostraSeleccionarEmpresasParaCopia(datosAcceso, out IEnumerable<interficies.IAccesoMultigrupo> listaAccesosEnEmpresas))
                        {
                            listaAccesos = listaAccesosEnEmpresas;
                        }

                        // MODULOS rows are copied once per distinct gestion database, into the
                        // first target found for it. This happens only after the user answered
                        // yes.
                        List<string> grupsIntegrados = listaAccesos.Select(d => d.BaseDeDatosGestion).Distinct().ToList();
                        if (grupsIntegrados.Any())
                        {
                            foreach (string gestion in grupsIntegrados)
                            {
                                var daGrupoDestino = listaAccesos.FirstOrDefault(grp => grp.BaseDeDatosGestion.Equals(gestion));
                                this.IncorporarAccesosInexistentes(datosAcceso, daGrupoDestino);
                            }
                        }
                    }
                }
                        
                foreach (interficies.IAccesoMultigrupo daAcceso in listaAccesos)
                {
                    foreach (DataRow ldrRow in rows)
                    {
                        string lcPantila = Convert.ToString(ldrRow["MODULO"]).Trim();
                        // ACCESO must hold an integral value, because Enum.ToObject throws
                        // otherwise. The return value of each _Acceso_Pantalla call is ignored.
                        _TiposAccesosPantalla lnTipoAcceso = (_TiposAccesosPantalla)Enum.ToObject(typeof(_TiposAccesosPantalla), ldrRow["ACCESO"]);
                        _Acceso_Pantalla(daAcceso, lcPantila, lnTipoAcceso);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts into the destination MODULOS every origin row whose NOMBRE is missing there. The
        /// left join with IS NULL makes repeated runs insert nothing new.
        /// </summary>
        private void IncorporarAccesosInexistentes(brinoria.usuario.interficies.IAccesoMultigrupo daOrigen, brinoria.usuario.interficies.IAccesoMultigrupo daDestino)
        {
            string commandSql = "INSERT INTO " + DB.SQLDatabaseReal(daDestino.BaseDeDatosGestion, "MODULOS" ) + " (NOMBRE, DESCRIPCIO, FUNCION, EXE, ACCION, EXCLUIR, SOLUCION, SMALLPROF) " + Environment.NewLine +
                "  SELECT ORIGEN.NOMBRE, ORIGEN.DESCRIPCIO, ORIGEN.FUNCION, ORIGEN.EXE, ORIGEN.ACCION, ORIGEN.EXCLUIR, ORIGEN.SOLUCION, ORIGEN.SMALLPROF " + Environment.NewLine +
                "  FROM " + DB.SQLDatabaseReal(daOrigen.BaseDeDatosGestion, "MODULOS") + " ORIGEN " + Environment.NewLine +
                "  LEFT JOIN " + DB.SQLDatabaseReal(daDestino.BaseDeDatosGestion, "MODULOS") + " DESTINO ON ORIGEN.NOMBRE = DESTINO.NOMBRE " + Environment.NewLine +
                "  WHERE DESTINO.NOMBRE IS NULL ";
            DB.SQLExec(commandSql);
        }

        /// <summary>
        /// Builds the default access data, with the company defaulting to wc_empresa, and delegates
        /// to the overload below.
        /// </summary>
        public bool _Acceso_Pantalla(string tcPantalla, _TiposAccesosPantalla tnTipoAcceso, bool tlTodosEjercicios = false, string tcEmpresa = "")
        {
            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }

            var daAcceso = this.GetDatosAccesoPorDefecto();
            daAcceso.CodigoEmpresa = tcEmpresa;

            return this._Acceso_Pantalla(daAcceso, tcPantalla, tnTipoAcceso, tlTodosEjercicios);
        }

        /// <summary>
        /// Inserts or updates the ACCESOS row for user, screen and company in each target gestion
        /// database, and returns the result of the last statement.
        /// </summary>
        public bool _Acceso_Pantalla(brinoria.usuario.interficies.IAccesoMultigrupo datosAcceso, string pantalla, _TiposAccesosPantalla tipoAcceso, bool tlTodosEjercicios = false)
        {
            if (datosAcceso == null)
            {
                datosAcceso = this.GetDatosAccesoPorDefecto();
            }
            
            string wcExec;
            bool Resultado = true;
            List<interficies.IAccesoMultigrupo> listaAccesos;
            // With tlTodosEjercicios, each year of the group gets a clone of the access data
            // pointing at that year's connection.
            if (tlTodosEjercicios)
            {
                listaAccesos = new List<interficies.IAccesoMultigrupo>();
                var grupoItem = new GrupoEmpresaItem(datosAcceso.BaseDeDatosComunes);
                foreach (var ldrejer in grupoItem.Ejercicios)
                {
                    var daAccesoEjercicio = (interficies.IAccesoMultigrupo)datosAcceso.Clone();
                    daAccesoEjercicio.BaseDeDatosGestion = ldrejer.Conexion;
                    listaAccesos.Add(daAccesoEjercicio);
                    // Missing MODULOS rows are copied into each year before any ACCESOS rows are
                    // written there.
                    IncorporarAccesosInexistentes(datosAcceso, daAccesoEjercicio);
                }
            }
            else
            {
                listaAccesos = new List<interficies.IAccesoMultigrupo> { datosAcceso };
            }
            foreach (interficies.IAccesoMultigrupo daAcceso in listaAccesos)
            {
                // An existing row for user, screen and company is updated. Otherwise a new row is
                // inserted.
                if (!this._ExistPantalla(daAcceso, pantalla))
                {
                    wcExec = "INSERT INTO " + DB.SQLDatabaseReal(daAcceso.BaseDeDatosGestion, "ACCESOS") + " (EMPRESA, USUARIO, MODULO, NIVEL) "
                        + string.Format("VALUES ('{0}','{1}','{2}',{3}) ", _SqlEscapar(daAcceso.CodigoEmpresa), _SqlEscapar(daAcceso.CodigoUsuario), _SqlEscapar(pantalla), (int)tipoAcceso);
                }
                else
                {
                    wcExec = string.Format("UPDATE {0} SET NIVEL = {1} ", DB.SQLDatabaseReal(daAcceso.BaseDeDatosGestion, "ACCESOS"), (int)tipoAcceso)
                             + "WHERE USUARIO = '" + _SqlEscapar(daAcceso.CodigoUsuario) + "' AND MODULO = '" + _SqlEscapar(pantalla) + "' AND EMPRESA = '" + _SqlEscapar(daAcceso.CodigoEmpresa) + "'";
                }

                // Each statement overwrites Resultado, so an earlier failure is not reflected.
                // With no targets, true is returned.
                Resultado = DB.SQLExec(wcExec);
            }

            return Resultado;
        }

        /// <summary>
        /// Checks ACCESOS for this user, either in the default gestion database or in
        /// [tcCon].dbo.ACCESOS when a connection name is given.
        /// </summary>
        private bool _ExistPantalla(string tcPantalla, string tcEmpresa, string tcCon = "")
        {
            DataTable result = new DataTable();
            DB.SQLExec("SELECT * FROM " + (string.IsNullOrEmpty(tcCon) ? DB.SQLDatabase("GESTION", "ACCESOS") : string.Format("[{0}].dbo.ACCESOS", tcCon)) + " WHERE USUARIO = '" + _SqlEscapar(this._Codigo) +
                "' AND MODULO = '" + _SqlEscapar(tcPantalla) + "' AND EMPRESA = '" + _SqlEscapar(tcEmpresa) + "' ", ref result);

            return result.Rows.Count > 0;
        }

        /// <summary>
        /// Same check, but the user, company and gestion database come from the access data,
        /// falling back to the defaults when it is null.
        /// </summary>
        private bool _ExistPantalla(brinoria.usuario.interficies.IAccesoMultigrupo datosAcceso, string pantalla)
        {
            if (datosAcceso == null) datosAcceso = this.GetDatosAccesoPorDefecto();
            DataTable result = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "ACCESOS") + " WHERE USUARIO = '" + _SqlEscapar(datosAcceso.CodigoUsuario) +
                "' AND MODULO = '" + _SqlEscapar(pantalla) + "' AND EMPRESA = '" + _SqlEscapar(datosAcceso.CodigoEmpresa) + "' ", ref result);

            return result.Rows.Count > 0;
        }
        
        /// <summary>
        /// Applies each row's MODULO and ACCESO pair as a menu permission, with the same optional
        /// copy to other companies as for screens, but without copying MODULOS rows.
        /// </summary>
        public void EstablecerAccesosMenu(interficies.IAccesoMultigrupo datosAcceso, IEnumerable<DataRow> rows)
        {
            if (rows.Any())
            {
                IEnumerable<interficies.IAccesoMultigrupo> listaAccesos = new List<interficies.IAccesoMultigrupo> { datosAcceso };

                bool tieneEmpresaVariasEnGrupoPorDefecto = this.ObtenerEmpresasEnGruposConAcceso(datosAcceso.CodigoUsuario).Rows.Count > 1;

                if (this.CloudIdActivo() && this.EsUnUsuarioUnificado() && tieneEmpresaVariasEnGrupoPorDefecto)
                {
                    if (FUNCTIONS._MessageBox("¿Quiere copiar los accesos definidos para el usuario " + datosAcceso.CodigoUsuario + " a otras de empresas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes).Equals(DialogResult.Yes))
                    {
                        if (this.MostraSeleccionarEmpresasParaCopia(datosAcceso, out IEnumerable<interficies.IAccesoMultigrupo> listaAccesosEnEmpresas))
                        {
                            listaAccesos = listaAccesosEnEmpresas;
                        }
                    }
                }

                foreach (interficies.IAccesoMultigrupo daAcceso in listaAccesos)
                {
                    foreach (DataRow ldrRow in rows)
                    {
                        string lcPantila = Convert.ToString(ldrRow["MODULO"]).Trim();
                        _TiposAccesosMenu lnTipoAcceso = (_TiposAccesosMenu)Enum.ToObject(typeof(_TiposAccesosMenu), ldrRow["ACCESO"]);                       
                        _Acceso_Menu(daAcceso, lcPantila, lnTipoAcceso);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the trimmed IDSAGE50 value of the group in ZALLAVIASYS.GRUPOSEMP, or an empty
        /// string when the query fails or finds nothing.
        /// </summary>
        internal string ObtenerIdSage50(string codigoGrupo = "") 
        {
            if (string.IsNullOrWhiteSpace(codigoGrupo))
                codigoGrupo = DB.DbComunes.Substring(4, 4);
            string idRetorno = string.Empty;
            DataTable ldtRetorno = new DataTable();
            string loGruposEmpresas = DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP");
            string lcResultStr = "SELECT IDSAGE50 FROM  " + loGruposEmpresas + " WHERE CODIGO = '" + _SqlEscapar(codigoGrupo) + "' ";
            if (DB.SQLExec(lcResultStr, ref ldtRetorno) && ldtRetorno.Rows.Count > 0)
                idRetorno = Convert.ToString(ldtRetorno.Rows[0][0]).TrimEnd();                
            return idRetorno;
        }

        /// <summary>
        /// Null becomes an empty string, and each single quote is doubled, so a'b becomes a''b.
        /// </summary>
        private static string _SqlEscapar(string tcValor)
        {
            return (tcValor ?? string.Empty).Replace("'", "''");
        }

        #endregion " METODOS DE MANTENIMIENTO "
    }
}
