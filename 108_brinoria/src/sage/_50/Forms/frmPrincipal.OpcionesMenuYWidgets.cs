/*
 * Extends the main form with desktop-designer behaviour: loading a saved desktop layout, creating
 * its widgets by reflection from the _dtObjetos catalog, and handling edit-mode drag and drop,
 * context menus and the floating widget panel. PrepareDesktop must run first, because it builds
 * the controller and Desktop objects and fills _dtObjetos, which Get_Libreria_Clase,
 * Get_Descripcion and CreateObjectReflection all query. LoadDesktop then fetches or receives the
 * layout JSON, keeps the id and JSON in form fields, reads the per-user widget access table and
 * hands each element to AddElemento, reusing hidden controls when an addon desktop is loading. The
 * _lEdicion flag gates drag and drop, the Escape cancel, the widget panel and the browser-widget
 * limit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using brinoria.empresa;
using brinoria.objetos;
using brinoria.objetos.Widgets;
using brinoria.usuario;

namespace sage._50.Forms
{
    public partial class frmPrincipal : brinoria.formul.FormBase
    {
        /// <summary>
        /// Reports whether an update notification is active, or with tlEliminar deletes every
        /// matching notification. Both paths share the same WHERE clause on the notifica table of
        /// the common database.
        /// </summary>
        private bool ActualizandoMaster(bool tlEliminar = false)
        {
            var llActualizando = false;
            // The common database name comes from wc_ComunesPripal, falling back to
            // wc_ComunesActual; with neither set there is no table to query, so the method returns
            // false.
            var lcComunesSage50 = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_ComunesPripal"));
            if (string.IsNullOrWhiteSpace(lcComunesSage50)) lcComunesSage50 = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_ComunesActual"));
            if (string.IsNullOrWhiteSpace(lcComunesSage50)) return false;
            var lcSql = $@" where categoria like 'Actualización Sage 50%' and 
                                       nombre like 'Actualizando Sage 50 a la versión%' and 
                                       descrip like 'Proceso de actualización - actualizando Sage 50%'";

            // Delete mode removes every matching row regardless of age and always returns false.
            if (tlEliminar)
            {
                //eliminar TODAS las notificaciones activas
                var lcDelete =
                    $@"delete from {brinoria.db.DB.SQLDatabaseReal(lcComunesSage50, "notifica")} 
                                  {lcSql}";
                brinoria.db.DB.SQLExec(lcDelete);
                return false;
            }

            // Only rows newer than ten minutes count. For example, if the query runs at 11:03, a
            // row stamped 10:55 makes the result true, while one stamped 10:50 does not.
            var lcSelect = $@"select * from {brinoria.db.DB.SQLDatabaseReal(lcComunesSage50, "notifica")}  
                                  {lcSql} 
                                  and fecha > DATEADD(minute,- 10 ,GETDATE())";
            var dt = new DataTable();
            brinoria.db.DB.SQLExec(lcSelect, ref dt);
            // Any matching row at all means an update is in progress; the table is disposed before
            // returning.
            llActualizando = dt != null && dt.Rows.Count > 0;
            brinoria.functions.FUNCTIONS._DisposeDatatable(dt);
            return llActualizando;
        }

        /// <summary>
        /// When tlRestaurar is false, reads the two pending list-loading flags into the ref
        /// parameters and then resets any flag that was set, so each flag is returned as true only
        /// once. When tlRestaurar is true, nothing is read or changed and both ref parameters keep
        /// their incoming values.
        /// </summary>
        private void OpcflagsListasPrevias(bool tlRestaurar, ref bool tlPreviasMante, ref bool tlPreviasDocu)
        {
            var lcFlagMante = "WL_LISTASPREVM";
            var lcFlagDocu = "WL_LISTASPREVD";

            if (!tlRestaurar)
            {
                //obtener flags si estaba marcado el asistente de carga de listas
                tlPreviasMante = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable(lcFlagMante, false));
                tlPreviasDocu = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable(lcFlagDocu, false));

                //Desmarcar flags cuando se realice el firstgetfocus
                if (tlPreviasMante)
                {
                    brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob(lcFlagMante, false);
                }
                if (tlPreviasDocu)
                {
                    brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob(lcFlagDocu, false);
                }
            }
        }

        /// <summary>
        /// Shuts down the WinForms application as soon as the window handle stored in _nHandleVfp
        /// is no longer a valid window. ExitThread ends this thread's message loop, and Exit closes
        /// the remaining ones.
        /// </summary>
        void Comprobar_exe_sage50(object sender, EventArgs e)
        {
            if (!brinoria.netvfp.NETVFP.IsWindow(new IntPtr(brinoria.global.EW_GLOBAL._nHandleVfp)))
            {
                System.Windows.Forms.Application.ExitThread();
                System.Windows.Forms.Application.Exit();
            }
        }


        protected virtual void frmPrincipal_Keypress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (_lEdicion)
            {
                // Key char 27 is Escape; it cancels desktop editing through the controller, and
                // only while _lEdicion is set.
                if (e.KeyChar == 27)
                    _AccionControlador(brinoria.objetos.AccionesControlador.CancelDesktop);
            }
        }

        private void frmPrincipal_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Outside edit mode the drag effect is left unset, so nothing can be dropped onto the
            // desktop.
            if (!_lEdicion) return;
            e.Effect = System.Windows.Forms.DragDropEffects.Copy;
        }

        private void frmPrincipal_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (!_lEdicion) return;

            // Only a dragged WidgetPanel is handled; other payloads yield null and the drop is
            // ignored.
            brinoria.objetos.WidgetPanel loControl = (brinoria.objetos.WidgetPanel) e.Data.GetData(typeof(brinoria.objetos.WidgetPanel));
            if (loControl != null)
            {
                DefElementoDesktop loDefDesktop = new DefElementoDesktop();
                loDefDesktop._Clase = loControl._Clase;
                // Converts the drop point into panel coordinates. When the form runs as a .NET
                // project, the form location plus a fixed offset is subtracted. For example, with
                // the form at X=100 and e.X=300, _X becomes 300-106=194; otherwise _X equals e.X.
                int lnX = _lEjecucionProyectoNET ? 6 + this.Location.X : 0;
                loDefDesktop._X = e.X - lnX;
                // Y also subtracts the widget container's top. With the form at Y=50, the
                // container at Y=30 and e.Y=400, a .NET run gives 400-30-71=299 and any other run
                // gives 400-30-4=366.
                int lnY = _lEjecucionProyectoNET ? 21 + this.Location.Y : 4;
                loDefDesktop._Y = e.Y - ewpanelContenedorWidgets.Location.Y - lnY;
                this.AddElemento(loDefDesktop);
            }
        }

        /// <summary>
        /// In edit mode creates the floating widget panel once, identified by the control name
        /// PanelWidgets; outside edit mode it removes that panel and clears _oPanelWidgets.
        /// </summary>
        private void AddPanelWidgets()
        {
            if (_lEdicion)
            {
                // The name check keeps repeated calls from adding a second panel or wiring its
                // mouse events twice.
                if (!this.ExistControlName("PanelWidgets"))
                {
                    _oPanelWidgets = new brinoria.objetos.Widgets.PanelWidgets();
                    _oPanelWidgets.Name = "PanelWidgets";
                    _oPanelWidgets._Nombre = _oDesktop._Nombre;
                    _oPanelWidgets._ControladorDesktop = _oControladorDesktop;
                    System.Drawing.Point loPunto = new System.Drawing.Point();
                    // Places the panel near the bottom-right corner. A 1200x800 form with a
                    // 300x200 panel puts it at (850,500), and the Bottom|Right anchor keeps that
                    // distance when the form resizes.
                    loPunto.X = Size.Width - _oPanelWidgets.Size.Width - 50;
                    loPunto.Y = Size.Height - _oPanelWidgets.Size.Height - 100;
                    _oPanelWidgets.Location = loPunto;
                    _oPanelWidgets.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
                    this.Controls.Add(_oPanelWidgets);
                    // Mouse events are wired after the panel is added, so they cover every child
                    // control it already holds.
                    LinkEventsPanelWidgets(_oPanelWidgets);
                    _oPanelWidgets.Visible = true;
                    _oPanelWidgets.BringToFront();
                    _oPanelWidgets.Refresh();
                }
            }
            else
            {
                // The search is recursive, but only the first match is removed, from the form's
                // own Controls collection.
                System.Windows.Forms.Control[] loControles = this.Controls.Find("PanelWidgets", true);
                if (loControles.Length > 0)
                {
                    this.Controls.Remove(loControles[0]);
                    _oPanelWidgets = null;
                }
            }
        }

        /// <summary>
        /// Diagnostic routine that shows the form size and bounds, the primary screen's working
        /// area and bounds, and the screen count in one message box, then one box per screen
        /// numbered from 1.
        /// </summary>
        private void ControlSize()
        {
            string lcMensaje = "Size ................... " + this.Size.ToString() + Environment.NewLine +
                               "Bounds ................." +  this.Bounds.ToString() + Environment.NewLine +
                               "PrimaryScreen.WorkingArea ..." + System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.ToString() + Environment.NewLine +
                               "PrimaryScreen.Bounds ........" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.ToString() + Environment.NewLine +
                               "Number Screens .............." + System.Linq.Enumerable.Count(System.Windows.Forms.Screen.AllScreens).ToString();
            
            System.Windows.Forms.MessageBox.Show(lcMensaje);
            int lnScreenNumber = 1;
            string lcRetorno = String.Empty;
            foreach (System.Windows.Forms.Screen loScreen in System.Windows.Forms.Screen.AllScreens)
            {
                lcRetorno = lnScreenNumber.ToString().Trim();
                lcMensaje = "Screen Number ... " + lcRetorno + Environment.NewLine +
                                   "WorkingArea ..... " + loScreen.WorkingArea.ToString() + Environment.NewLine +
                                   "Bounds .........." + loScreen.Bounds.ToString();
                System.Windows.Forms.MessageBox.Show(lcMensaje);
                lnScreenNumber += 1;
            }
        }

        /// <summary>
        /// Routes MouseMove and MouseDown from the panel and its descendants to Control_MouseMove
        /// and Control_MouseDown, always passing the panel itself as the target. Clicks on inner
        /// labels or images therefore act on the whole panel.
        /// </summary>
        private void LinkEventsPanelWidgets(System.Windows.Forms.Control toPanelWidgets)
        {
            toPanelWidgets.MouseMove += (sender4, e4) => Control_MouseMove(sender4, e4, toPanelWidgets);
            toPanelWidgets.MouseDown += (sender3, e3) => Control_MouseDown(sender3, e3, toPanelWidgets);
            LinkEventsPanelWidgetsRecursive(toPanelWidgets, toPanelWidgets);
        }

        private void LinkEventsPanelWidgetsRecursive(System.Windows.Forms.Control toControl, System.Windows.Forms.Control toControlPrincipal)
        {
            int lnMax = 0;
            int lnControl = 0;
            lnMax = toControl.Controls.Count;
            if (lnMax > 0)
            {
                lnMax -= 1;
                for (lnControl = 0; lnControl <= lnMax; lnControl++)
                {
                    System.Windows.Forms.Control loControl = toControl.Controls[lnControl];
                    string lcTipo = loControl.GetType().Name.ToLower();
                    // The lowercased runtime type name is compared, so EWButton matches ewbutton.
                    // Buttons, combo boxes and text boxes keep their own mouse behaviour, and
                    // their children are not visited because the recursion sits inside this
                    // branch.
                    if (lcTipo != "ewbutton" && lcTipo != "ewcombobox" && lcTipo != "ewtextbox")
                    {
                        loControl.MouseMove += (sender2, e2) => Control_MouseMove(sender2, e2, toControlPrincipal);
                        loControl.MouseDown += (sender1, e1) => Control_MouseDown(sender1, e1, toControlPrincipal);
                        LinkEventsPanelWidgetsRecursive(loControl, toControlPrincipal);
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches a form-level context-menu choice; unknown values are ignored without a
        /// message.
        /// </summary>
        private void OpcionMenuForm(_eMenuDesktopForm teAccion_Menu)
        {
            switch (teAccion_Menu)
            {
                case _eMenuDesktopForm.PegarControl:
                    this.PegarWidget();
                    break;
                case _eMenuDesktopForm.Propiedades:
                    this.PropiedadesFrmPrincipal();
                    break;
                default:
                    break;
            }

        }


        /// <summary>
        /// Dispatches a widget context-menu choice on the clicked element; tnId is used only by
        /// Mover and Duplicar. Any other choice shows a work-in-progress notice.
        /// </summary>
        private void OpcionMenu(UserElementoDesktop toUserElementoDesktop, _eMenuDesktop teAccion_Menu, int tnId = 0)
        {
            switch (teAccion_Menu)
            {
                case _eMenuDesktop.Propiedades:
                    this.Propiedades(toUserElementoDesktop);
                    break;
                case _eMenuDesktop.Mover:
                    this.MoverWidget(toUserElementoDesktop, tnId);
                    break;
                case _eMenuDesktop.Duplicar:
                    this.DuplicarWidget(toUserElementoDesktop, tnId);
                    break;
                case _eMenuDesktop.Accesos:
                    this.AccesosWidget(toUserElementoDesktop);
                    break;
                default:
                    brinoria.functions.FUNCTIONS._MessageBox("Working in progress. ", "Gestión de diseño del escritorio " + _cNameProd, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    break;
            }
        }

        private void AccesosWidget(UserElementoDesktop toUserDesktop)
        {
            Usuario loUsrActual = new Usuario();
            Usuario loUsrDesktop = new Usuario(_oDesktop._Usuario);
            // Only the desktop's owner, or the SUPERVISOR user, may open the widget access dialog;
            // everyone else gets no response.
            if (loUsrActual._Codigo == loUsrDesktop._Codigo || loUsrActual._Codigo == "SUPERVISOR")
            {
                System.Windows.Forms.Control loWig = this.GetWidgetUserControl(toUserDesktop);
                new brinoria.usuario.Forms.frmAccesoWidget(_oDesktop._Usuario, loWig, _oDesktop._Id)._ShowDialog();
            }
        }

        /// <summary>
        /// Builds an assembly-qualified type name for Type.GetType. With Libreria
        /// "brinoria.objetos", Carpeta "Widgets" and class "Foo" the result is
        /// "brinoria.objetos.Widgets.Foo,sage.50". An unknown class returns empty and leaves
        /// tcCadena_GetType as it was.
        /// </summary>
        private string Get_Libreria_Clase(string tcClase, ref string tcCadena_GetType)
        {
            string lcNamespace = string.Empty;
            string lcRetorno = string.Empty;
            string lcCarpeta = string.Empty;
            string lcPoint = string.Empty;
            
            // Finds the catalog row by class name; when several rows match, only the first is
            // used.
            DataRow[] loRows = _dtObjetos.Select("Clase = '" + tcClase + "' ");

            if (loRows.Count() > 0)
            {
                lcRetorno = "sage.50";
                lcNamespace = Convert.ToString(loRows[0]["Libreria"]).Trim();
                lcCarpeta = Convert.ToString(loRows[0]["Carpeta"]).Trim();
                // For any library other than the three listed namespaces, the assembly name equals
                // the namespace. Libreria "x.y", an empty Carpeta and class "Foo" give
                // "x.y.Foo,x.y".
                if (lcNamespace.ToLower() != "brinoria.objetos" && lcNamespace.ToLower() != "callabex.s50.servconnected" && lcNamespace.ToLower() != "callabex.s50.sagenetwork")
                    lcRetorno = lcNamespace;

                lcPoint = string.IsNullOrWhiteSpace(lcCarpeta) ? "" : lcCarpeta + ".";
                tcCadena_GetType = lcNamespace + "." + lcPoint + tcClase + "," + lcRetorno;
            }
           
            loRows = null;
            return lcRetorno;
        }

        /// <summary>
        /// Returns the trimmed value of column tcCampo from the first catalog row for the class, or
        /// an empty string when the class has no row.
        /// </summary>
        private string Get_Descripcion(string tcClase, string tcCampo)
        {
            string lcRetorno = string.Empty;

            DataRow[] loRows = _dtObjetos.Select("Clase = '" + tcClase + "' ");
            if (loRows.Count() > 0) lcRetorno = Convert.ToString(loRows[0][tcCampo]).Trim();

            loRows = null;
            return lcRetorno;
        }

        /// <summary>
        /// Resolves the class from the widget inside the desktop element, using its runtime type
        /// name, then looks the column up as above.
        /// </summary>
        private string Get_Descripcion(System.Windows.Forms.Control toUserControlDesktop, string tcCampo)
        {
            string lcClaseWidget = Get_Clase_Widget(toUserControlDesktop);
            return Get_Descripcion(lcClaseWidget, tcCampo);
        }

        private string Get_Clase_Widget(System.Windows.Forms.Control toUserControlDesktop)
        {
            System.Windows.Forms.Control loControlWidget = this.GetWidgetUserControl(toUserControlDesktop);
            return Get_Clase_Control(loControlWidget);
        }

        private string Get_Clase_Control(System.Windows.Forms.Control toControl)
        {
            return toControl.GetType().Name;
        }

        /// <summary>
        /// Creates a widget control from its catalog class and names it. It returns null when
        /// creation fails, or when edit mode refuses an extra browser widget.
        /// </summary>
        private System.Windows.Forms.Control CreateObjectReflection(DefElementoDesktop toElementoDesktop)
        {
            string lcClase = string.Empty;
            string lcNamespace = string.Empty;
            System.Windows.Forms.Control loControl = null;

            // Only the ref output is needed here: the assembly-qualified name ends up in
            // lcNamespace.
            this.Get_Libreria_Clase(toElementoDesktop._Clase, ref lcNamespace);
            // If the name cannot be resolved, Type.GetType yields null and CreateInstance throws
            // into the catch below.
            Type loType = Type.GetType(lcNamespace);
            try
            {
                loControl = (System.Windows.Forms.Control) Activator.CreateInstance(loType);
                // Elements without a stored _NombreID get a generated name from GetNextNameObject,
                // so newly dropped widgets stay distinguishable inside the container.
                if (String.IsNullOrWhiteSpace(toElementoDesktop._NombreID))
                    loControl.Name = GetNextNameObject(toElementoDesktop._Clase);
                else
                    loControl.Name = toElementoDesktop._NombreID;
            }
            catch (System.Exception e)
            {
                // The message is considered only when creation itself failed; if naming threw, the
                // already built control is still returned.
                if (loControl is null)
                    if (MensajesError(e))
                        brinoria.functions.FUNCTIONS._MessageBox("Se ha producido un error al cargar el objeto de la clase " + toElementoDesktop._Clase + ". " + System.Environment.NewLine + System.Environment.NewLine + e.ToString(), "Creación de controles", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            // In edit mode a DesktopBrowser is refused when GetWidgets reports two or more for it;
            // returning null stops AddElemento from placing it.
            if (_lEdicion)
                if (loControl != null && loControl is DesktopBrowser)
                {
                    List<System.Windows.Forms.Control> loUsC = GetWidgets(loControl, false);
                    if (loUsC != null && loUsC.Count() >= 2)
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("No se pueden añadir más de dos widgets de tipo 'Navegador web' al diseño del escritorio de" + _cNameProd + ".", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        loControl = null;
                    }
                }

            return loControl;
        }


        /// <summary>
        /// Records the exception through Registrar_Error and returns false; the caller uses the
        /// result to decide whether to show its own message.
        /// </summary>
        private bool MensajesError(System.Exception toEx)
        {
            brinoria.db.DB.Registrar_Error(toEx);
            return false;
        }

        /// <summary>
        /// Runs _PreCompilarMetodosClaseTipo on a thread-pool thread for a fixed list of frequently
        /// opened forms and user controls, so the UI thread is not blocked. Any exception is
        /// discarded and does not reach the caller.
        /// </summary>
        private void PrecompilarMetodosFormsPripals()
        {
            System.Threading.ThreadPool.QueueUserWorkItem((wcallback) =>
            {
                try
                {
                    brinoria.global.EW_GLOBAL._PreCompilarMetodosClaseTipo(typeof(brinoria.formul.FormBase));
                    brinoria.global.EW_GLOBAL._PreCompilarMetodosClaseTipo(typeof(brinoria.formul.Forms.FormMante));
                    brinoria.global.EW_GLOBAL._PreCompilarMetodosClaseTipo(typeof(brinoria.cliente.Forms.frmClientes));
                    brinoria.global.EW_GLOBAL._PreCompilarMetodosClaseTipo(typeof(brinoria.empresa.Forms.frmEmpresa));
                    brinoria.global.EW_GLOBAL._PreCompilarMetodosClaseTipo(typeof(brinoria.cliente.UserControls.ClientesPaginaGeneralDatosContacto));
                    brinoria.global.EW_GLOBAL._PreCompilarMetodosClaseTipo(typeof(brinoria.docscompra.UserControls.ProveedorPaginaGeneralDatosContacto));
                    brinoria.global.EW_GLOBAL._PreCompilarMetodosClaseTipo(typeof(brinoria.articulo.UserControls.ArticulosPaginaGeneralGenerales));
                    brinoria.global.EW_GLOBAL._PreCompilarMetodosClaseTipo(typeof(brinoria.empresa.UserControls.EmpresaPaginaGeneralDatosGenerales));
                    brinoria.global.EW_GLOBAL._PreCompilarMetodosClaseTipo(typeof(brinoria.docscompra.Forms.frmProveedor));
                    brinoria.global.EW_GLOBAL._PreCompilarMetodosClaseTipo(typeof(brinoria.articulo.Forms.frmArticulo));
                    brinoria.global.EW_GLOBAL._PreCompilarMetodosClaseTipo(typeof(brinoria.perfiles.Forms.frmGestionPerfil));
                }
                catch (System.Exception)
                {
                }
            }
                );
        }


        /// <summary>
        /// Initialises the desktop at runtime only; in the designer nothing is created.
        /// </summary>
        private void PrepareDesktop()
        {
            if (!this.DesignMode)
            {
                _oControladorDesktop = new brinoria.objetos.ControladorDesktop(this);
                // The controller is also published as the global wo_ControladorDesktop, so code
                // elsewhere can reach it through EW_GLOBAL.
                brinoria.global.EW_GLOBAL._SetVariable("wo_ControladorDesktop", _oControladorDesktop);
                _oDesktop = new Desktop(this);
                // _dtObjetos must be loaded before any widget is built, because every class lookup
                // reads it. On failure the method stops before hooking Resize or loading anything.
                if (!_oDesktop._GetObjetos(ref _dtObjetos))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Se ha producido un error al consultar los diferentes controles del escritorio de " + _cNameProd + ".", "Consulta de objetos del escritorio de " + _cNameProd, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                this.Resize += frmPrincipal_Resize;
                _StartCarga("");
                // The parameterless call reads the user's desktop from storage with reuse None, so
                // the element dictionary is cleared first.
                LoadDesktop();
                TimerRefreshDesktopFOX();
            }
        }

        private void ShowWizard()
        {
            // The company wizard is offered only to SUPERVISOR. When the ASIS_EMPRESA database
            // variable can be read and is false, it is skipped; when it cannot be read, the wizard
            // still runs.
            if (Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")) != "SUPERVISOR") return;

            object loValor = false;
            if (brinoria.global.EW_GLOBAL._GetDbVariable("ASIS_EMPRESA", ref loValor))
            {
                if (!Convert.ToBoolean(loValor))
                {
                    return;
                }
            }

            brinoria.functions.FUNCTIONS._AsistenteEmpresa(brinoria.global.EW_GLOBAL._Empresa);
       }

        /// <summary>
        /// Returns true when the access table has a row for this widget id, which marks the widget
        /// as denied. A null or empty table, or no row for the id, returns false.
        /// </summary>
        private bool LoadDesktopAccesoWidgetDenegado(string tcNombreIdWidget)
        {
            if (_dtAccesoWidget == null || _dtAccesoWidget.Rows.Count == 0) return false;
            DataRow[] loRows = _dtAccesoWidget.Select("idwidget = '" + tcNombreIdWidget + "' ");
            return (_dtAccesoWidget != null && loRows != null && loRows.Count() > 0);
        }


        /// <summary>
        /// In addon-loading mode, stamps every Menu50 element with the addon module before the
        /// elements are added.
        /// </summary>
        private void RevisarModuloMenuLoadDesktopAddon(ref List<DefElementoDesktop> tListElementos)
        {
            if (!_lLoadDesktopAddon)
            {
                return;
            }
            
            tListElementos.AsEnumerable().Where(clase => clase._Clase == "Menu50").ToList().ForEach(ele =>
            {
                RevisarModulo(ref ele);
            });
        }

        private void RevisarModulo(ref DefElementoDesktop toDefElementoDesktop)
        {
            // Writes _cLoadDesktopAddon into the _Modulo entry of the element's _Personalizado
            // collection.
            toDefElementoDesktop._Personalizado["_Modulo"] = _cLoadDesktopAddon;
        }


        private void ClearDicElementos()
        {
            // Addon loading keeps _dictElementos, so AddElementoLoadDesktopAddon can match
            // incoming elements against those already on the desktop; any other load starts from
            // an empty dictionary.
            if (_lLoadDesktopAddon) return;

            //limpiar diccionarios
            if (_dictElementos.Count() > 0)
                _dictElementos.Clear();
        }


        /// <summary>
        /// In addon mode, looks for an existing hidden control matching the incoming element, makes
        /// it visible and returns it so AddElemento can reuse it. It returns null when not in addon
        /// mode, when there is no match, when the match is already visible, or for Texto elements.
        /// </summary>
        private UserElementoDesktop AddElementoLoadDesktopAddon(DefElementoDesktop toDefElementoDesktop)
        {
            UserElementoDesktop loUser = null;

            if (!_lLoadDesktopAddon) return loUser;

            string lcClase = toDefElementoDesktop._Clase;

            bool llName = true;
                        
            // Menu50 and BarraInferior are matched by class and dock alone, because only one of
            // each is expected; every other class must also match _NombreID.
            if (lcClase == "Menu50" || lcClase == "BarraInferior")
                llName = false;

            var oDefElementoDesktop = _dictElementos.Values.ToList().AsEnumerable().Where(ele => ele._Clase == toDefElementoDesktop._Clase && ele._Dock == toDefElementoDesktop._Dock && (llName ? ele._NombreID == toDefElementoDesktop._NombreID : true));
            if (oDefElementoDesktop != null && oDefElementoDesktop.Count() > 0)
            {
                DefElementoDesktop loEle = oDefElementoDesktop.First();
                if (loEle._NombreID != null)
                {
                    // The search is non-recursive within the widget container, and reuse happens
                    // only when exactly one control has that name.
                    System.Windows.Forms.Control[] loControls = ewpanelContenedorWidgets.Controls.Find(loEle._NombreID, false);
                    if (loControls.Length == 1 && toDefElementoDesktop._Clase != "Texto")
                    {
                        loUser = (UserElementoDesktop) loControls[0];
                        if (loUser._Visible)
                        {
                            return null; //ya está visible
                        }

                        if (!llName)
                        {
                            // For name-free matches, the existing definition adopts the incoming
                            // _NombreID.
                            loEle._NombreID = toDefElementoDesktop._NombreID;
                        }

                        if (lcClase == "Menu50" && !string.IsNullOrWhiteSpace(_cLoadDesktopAddon))
                        {
                            RevisarModulo(ref loEle);
                        }

                        loUser._Visible = true;
                    }
                }
            }

            return loUser;
        }


        private void AccesosWidgets()
        {
            _dtAccesoWidget = _oDesktop._GetAccesosWidgets(_nId, UsuarioActual);

        }

        /// <summary>
        /// Reads wc_usuario from the globals on every access, so it always reflects the current
        /// user.
        /// </summary>
        private string UsuarioActual
        {
            get
            {
                return Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario"));
            }
        }

        /// <summary>
        /// Switches to another saved desktop. Asking for the current id succeeds without reloading,
        /// and edit mode refuses until the design is saved. A successful switch is recorded for the
        /// current user through _SaveUsrDeskAcc.
        /// </summary>
        private void LoadDesktop(int tnId, ref bool tlOk)
        {
            if (_nId == tnId)
            {
                tlOk = true;
                return;
            }

            if (_lEdicion)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Para cargar un diseño es necesario guardar primero el diseño actual.", "Cargar diseño del escritorio de " + _cNameProd, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                tlOk = false;
            }
            else
            {
                tlOk = LoadDesktop(tnId, "", "", eReuseDesktop.Reuse);
                if (tlOk) tnId = _nId;
            }

            if (tlOk) brinoria.functions.FUNCTIONS._SaveUsrDeskAcc(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")), tnId);
        }


        /// <summary>
        /// Deletes the marker file created by ShowProgressBar; a failed delete is ignored and the
        /// path is still cleared. Returns false when no marker exists.
        /// </summary>
        private bool HideProgressBar()
        {
            if (string.IsNullOrWhiteSpace(_cFileProgressBar)) return false;
            try
            {
                System.IO.File.Delete(_cFileProgressBar);
            }
            catch (System.Exception)
            {
            }
            _cFileProgressBar = string.Empty;
            return true;
        }
        
        private bool ShowProgressBar(int tnMilisegundos = 5000)
        {
            // Only one progress bar at a time: while a marker path is stored, further calls return
            // false.
            if (!string.IsNullOrWhiteSpace(_cFileProgressBar)) return false;
            String lcTemp = System.IO.Path.GetTempPath();
            // The marker name is "Pro" followed by the file name of a fresh temp file, and the
            // marker is created empty in the temp folder.
            String lcTempTempFicheroId = "Pro" + System.IO.Path.GetFileName(System.IO.Path.GetTempFileName());
            _cFileProgressBar = System.IO.Path.Combine(lcTemp, lcTempTempFicheroId);
            System.IO.File.Create(_cFileProgressBar).Dispose();

            string lcAppStart = System.IO.Path.Combine(VersionNumber.DirectoryFullNameVersion(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio")).Trim()),"CallaBex.S50.ProgressBar.exe");
            // Arguments are marker|centerX|centerY|milliseconds. A form at (100,50) sized 800x600
            // with the default gives "Pro...|500|350|5000".
            string lcParametros = lcTempTempFicheroId + "|" + Convert.ToString(Location.X + Size.Width / 2) + "|" + Convert.ToString(Location.Y + Size.Height / 2) +"|" + Convert.ToString(tnMilisegundos);


            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo myProcessStartInfo = new System.Diagnostics.ProcessStartInfo(lcAppStart);
            myProcessStartInfo.WorkingDirectory = lcTemp;
            myProcessStartInfo.Arguments = lcParametros;
            myProcess.StartInfo = myProcessStartInfo;
            try
            {
                // A launch failure is swallowed; the method still returns true and the marker
                // remains until HideProgressBar deletes it.
                myProcess.Start();
            }
            catch (System.Exception ex)
            {
                var lcMsg = ex.Message;
            }

            return true;
        }

        /// <summary>
        /// Loads a desktop either from storage (empty tcJSonUsrDesktop) or from the given JSON
        /// strings, then rebuilds widgets, menu, z-order and caption. With reuse enabled and
        /// ReuseDesktop accepting the id, it returns early, optionally refreshing the desktop and
        /// user menu.
        /// </summary>
        private bool LoadDesktop(int tnId = 0, string tcJSonUsrDesktop = "", string tcJSonDeskProp = "", eReuseDesktop teReuseDesktop = eReuseDesktop.None)
        {
            string lcExceptionJSon = String.Empty;
            string lcJSonDeskProp = String.Empty;
            bool llOk = true;
            
            CheckWarnings();
            
            if (teReuseDesktop == eReuseDesktop.None)
                ClearDicElementos();

            if (String.IsNullOrWhiteSpace(tcJSonUsrDesktop))
            {
                // _GetDesktop fills both JSON strings and may change tnId through its ref
                // parameter, for example when id 0 resolves to the user's default desktop.
                llOk = _oDesktop._GetDesktop(ref lcExceptionJSon, ref lcJSonDeskProp, UsuarioActual, ref tnId);
                if (!llOk) LoadGetDektopError();
                if (teReuseDesktop != eReuseDesktop.None && ReuseDesktop(tnId))
                {
                    if (teReuseDesktop == eReuseDesktop.ReuseAndRefresh || teReuseDesktop == eReuseDesktop.ReuseAndOnShown)
                    {
                        RefreshDesktop(teReuseDesktop == eReuseDesktop.ReuseAndOnShown);

                        _ConfigurarMenuUsuario();
                    }
                    return true;
                }
            }
            else
            {
                lcExceptionJSon = tcJSonUsrDesktop;
                lcJSonDeskProp = tcJSonDeskProp;
            }

            if (llOk)
            {
                // The id must be stored before AccesosWidgets runs, because that call reads _nId
                // to pick the access rows.
                _nId = tnId;
                _cDesktop = lcExceptionJSon;
                _cDeskProp = lcJSonDeskProp;
                _oDesktop._Id = tnId;

                bool llAccesoWidgetDenegado;
                List<DefElementoDesktop> loListElementos = LoadDesktop(lcExceptionJSon);
                Deserialize_DeskProp(lcJSonDeskProp);
                ConfigureBackGroundDesktop();

                //carga acceso widget
                this.AccesosWidgets();

                if (loListElementos.Count > 0)
                {
                    RevisarModuloMenuLoadDesktopAddon(ref loListElementos);

                    foreach (DefElementoDesktop oDefElementoDesktop in loListElementos)
                    {
                        llAccesoWidgetDenegado = LoadDesktopAccesoWidgetDenegado(oDefElementoDesktop._NombreID);

                        UserElementoDesktop loUser = null;
                        if (_lLoadDesktopAddon)
                        {
                            loUser = AddElementoLoadDesktopAddon(oDefElementoDesktop);
                        }
                        // The second argument is true only when the layout came from storage
                        // rather than from supplied JSON; loUser is the reused control in addon
                        // mode, or null.
                        AddElemento(oDefElementoDesktop, String.IsNullOrWhiteSpace(tcJSonUsrDesktop), llAccesoWidgetDenegado, loUser);
                    }
                }

                _cGrupo = _cGrupoEmpresaActual;
            }

            // Everything from here runs even when loading failed, so menu, mandatory widgets,
            // buttons and caption are still set up and the loading state is closed by _EndCarga.
            this._ConfigurarMenuUsuario();
            LoadDesktopWidgetsObligatorios();

            // The z-order is fixed only when the form runs as a .NET project or is already
            // visible.
            if (_lEjecucionProyectoNET || this.Visible) OrdenZControls();

            RefreshControls(true);

            DefinirBotonesAfter();

            if (!_lEjecucionProyectoNET && !_lFormAutomatico)
                this.Refresh();

            this._EndCarga();

            this.LoadDesktopAddonsEnd();

            //Aplica el titulo del escritorio escogido
            RefreshCaption();

            //Adaptar la posición del nombre de la empresa actual y del bloque superior del desktop en función de la longitud del título del desktop actual
            this.DimensionesBarraSuperior();

            this.CaptureDesktop();
            return llOk;
        }
    }
}
