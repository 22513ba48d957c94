/*
 * Creates and finds the controls of a profile editor form. Controls are built by reflection from a
 * library, an optional folder and a class name. If that fails, the library's assembly is forced to
 * load and creation is tried once more; the result is then renamed to its profile object name.
 * Profile lookups read the _dtPerfil table or search the form's control tree by name.
 * Existe_Control_En_Perfil copies a found control's position, size, tab order, parent, text and
 * style flag into a clsElementos record (by default the shared _clsElemento), and the operation
 * passed in tcTipo decides which of these it copies. Other methods select a control, bring its tab
 * page forward, and align selected controls on a common left, top or right edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region Funciones Objetos

        /// <summary>
        /// Returns null when the type can't be created. Otherwise the control is named after
        /// tcNombre_Objeto, or after the class name when that is blank.
        /// </summary>
        private Control Crear_Objeto_Seleccionado(string tcNombre_Objeto, string tcLibreria, string tcCarpeta, string tcNombre_Clase)
        {
            // Builds "namespace.[folder.]class,assembly". The namespace comes from the library
            // name as given, and the assembly part comes from the resolved name. For example,
            // library "brinoria.txtbox", folder "UserControls" and class "txtArticulo" give
            // "brinoria.txtbox.UserControls.txtArticulo,<resolved assembly>".
            System.Text.StringBuilder vcCadena_GetType = new System.Text.StringBuilder();
            var libraryName = tcLibreria;
            tcLibreria = functions.FUNCTIONS.ResolveAssembly(tcLibreria);
            if (!string.IsNullOrWhiteSpace(tcCarpeta))
            {
                vcCadena_GetType.AppendFormat("{0}.{1}.{2},{3}", libraryName, tcCarpeta, tcNombre_Clase, tcLibreria);
            }
            else
            {
                vcCadena_GetType.AppendFormat("{0}.{1},{2}", libraryName, tcNombre_Clase, tcLibreria);
            }
            string cadenaGetType = vcCadena_GetType.ToString();
            Control voControl_Secundario = CrearObjetoReflection(libraryName, cadenaGetType, tcNombre_Clase);

            if (voControl_Secundario == null)
            {
                return voControl_Secundario;
            }

            //solo reemplazamos el name por si renombramos el objeto en diseño time
            //como el CrearObjetoReflection no va contra los tipos de clase de diseño time y no se puede reasignar el name
            //a nivel de objeto quedaba el nombre por defecto que asigna el diseñador al nuevo tipo de disenyo timeo (p.ej.: txtcodigo1)
            if (!string.IsNullOrWhiteSpace(tcNombre_Objeto))
            {
                voControl_Secundario.Name = tcNombre_Objeto;
            }
            else
            {
                voControl_Secundario.Name = tcNombre_Clase;
            }
            return voControl_Secundario;
        }

        /// <summary>
        /// Adds an ewSeleccion_Controles named "Panel_Seleccion" directly to the form's own
        /// Controls at the given location and size, with no check for an existing panel of that
        /// name.
        /// </summary>
        private void Crear_Panel_Seleccion(System.Drawing.Point tpPoint, System.Drawing.Size tsSize)
        {
            ewSeleccion_Controles vo_Panel_Seleccion = new ewSeleccion_Controles();
            vo_Panel_Seleccion.Name = "Panel_Seleccion";
            vo_Panel_Seleccion.Location = tpPoint;
            vo_Panel_Seleccion.Size = tsSize;
            this.Controls.Add(vo_Panel_Seleccion);
        }

        /// <summary>
        /// Decides whether the font of a class may be changed. The first five listed classes give
        /// false, the next five give true, and the class that Devolver_Clase_Documento returns for
        /// "numero" gives true. Any other class is decided by whether toType has a member named
        /// Font, so toType must be supplied for such classes.
        /// </summary>
        private bool CrearObjetoPaneladoModificarFuente(string tcClase, Control toControl, Type toType = null)
        {
            bool plModificable = false;
            switch (tcClase)
            {
                case "txtProveedorDocCompra":
                case "txtClienteDocVen":
                case "txtDatosEmpresa":
                case "btNavegacionOrden":
                case "ctDocBeneficio":
                    break;
                case "ewTotalArticulos":
                case "ewTotalSuplidos":
                case "ewTotalPuntoVerde":
                case "ewlabel":
                case "ewTotalDoc":
                    plModificable = true;
                    break;
                default:
                    if (tcClase == Devolver_Clase_Documento("numero"))
                    {
                        plModificable = true;
                    }
                    else
                    {
                        plModificable = toType.GetMember("Font").Length > 0;
                    }
                    break;
            }
            return plModificable;
        }

        /// <summary>
        /// Answers the same question from a live control. The listed classes give true, and any
        /// other class depends on Control_Tiene_Propiedad finding a Font property on toControl.
        /// There is no list forcing false here, so txtClienteDocVen and the other classes that give
        /// false above are judged by their Font property.
        /// </summary>
        private bool Control_Modificar_Fuente(string tcClase, Control toControl)
        {
            return (tcClase == "ewlabel" ||
                tcClase == "ewTotalDoc" ||
                tcClase == Devolver_Clase_Documento("numero") ||
                tcClase == "ewTotalArticulos" ||
                tcClase == "ewTotalSuplidos" ||
                tcClase == "ewTotalPuntoVerde" ||
                Control_Tiene_Propiedad(toControl, "Font"));
        }

        /// <summary>
        /// Creates a throwaway instance of one known type from the named library so that its
        /// assembly is loaded into the process. This lets the retry in CrearObjetoReflection
        /// resolve the type string. An unlisted library name does nothing.
        /// </summary>
        private void CrearObjetoReflectionLibreria(string tcLibreria)
        {
            switch (tcLibreria)
            {
                case "brinoria.txtbox":
                    // forzar la carga del ensamblado TXTBOX
                    new brinoria.txtbox.UserControls.txtArticulo();
                    break;
                case "brinoria.tpv":
                    // forzar la carga del ensamblado TPV
                    new brinoria.tpv.btTiquetCredito();
                    break;
                case "brinoria.botones":
                    // forzar la carga del ensamblado BOTONES
                    new brinoria.botones.btCobrosFra();
                    break;
                case "brinoria.containers":
                    // forzar la carga del ensamblado CONTAINERS
                    new brinoria.formul.UserControls.ctStocks();
                    break;
                case "brinoria.docsven":
                    // forzar la carga del ensamblado DOCSVEN
                    new brinoria.docsven.btPedidoFacturado();
                    break;
            }
        }

        /// <summary>
        /// Tries to instantiate the type named by tcCadena_GetType and returns null on failure. If
        /// Type.GetType finds nothing, CreateInstance receives null and throws; a type that isn't a
        /// Control fails on the cast. Either way the catch loads the library and creation is tried
        /// once more.
        /// </summary>
        private Control CrearObjetoReflection(string tcLibreria, string tcCadena_GetType, string tcClase)
        {
            Control voControl_Secundario = null;

            try
            {
                voControl_Secundario = (Control)Activator.CreateInstance(Type.GetType(tcCadena_GetType));
            }
            catch
            {
                // The first exception is discarded here; only a failure of the retry is reported.
                CrearObjetoReflectionLibreria(tcLibreria);
            }

            if (voControl_Secundario == null)
            {
                try
                {
                    voControl_Secundario = (Control)Activator.CreateInstance(Type.GetType(tcCadena_GetType));
                }
                catch (Exception e)
                {
                    // The error is shown only when the global variable "wl_prueva" converts to
                    // true or _lGestion is set; otherwise the failure is silent and the caller
                    // just gets null. Integracion_Fox_NET("integrar", false) runs before the
                    // message box.
                    bool wl_Pruebas = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_prueva"));

                    if (wl_Pruebas || _lGestion)
                    {
                        Integracion_Fox_NET("integrar", false);
                        _MessageBox("Se ha producido un error al cargar el objeto " + tcCadena_GetType + ". " + Environment.NewLine + Environment.NewLine + e.ToString(), "Creación de controles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            return voControl_Secundario;
        }

        #endregion

        #region Funciones del perfil

        /// <summary>
        /// Counts rows of _dtPerfil whose clase column equals tcClase. Single quotes are doubled so
        /// the value can't end the filter literal, and null is searched as an empty class. tcTipo
        /// takes no part.
        /// </summary>
        private bool Existe_Clase_En_Perfil(string tcTipo, string tcClase)
        {
            return _dtPerfil.Select("clase = '" + (tcClase ?? string.Empty).Replace("'", "''") + "' ").Count() > 0;
        }

        /// <summary>
        /// Returns whether a control named tcNombre_Objeto_Buscar exists anywhere in the form's
        /// control tree. When it does and tcTipo isn't "Crear_Objeto_Panelado", the first match's
        /// data are written into clsElemento, so the call both tests and fills the record. Which
        /// fields are written depends on the operation named in tcTipo.
        /// </summary>
        private bool Existe_Control_En_Perfil(string tcTipo, string tcNombre_Objeto_Buscar, int tnTabIndex = 0, clsElementos toClsElemento = null, bool tlTag = false)
        {
            int nCount = 0;
            string cClase = string.Empty;
            string cNombre_Objeto = string.Empty;

            clsElementos clsElemento;
            clsElemento = toClsElemento == null ? _clsElemento : toClsElemento;

            Control[] voControl = Controls.Find(tcNombre_Objeto_Buscar, true);
            nCount = voControl.Length;
            // "Crear_Objeto_Panelado" only tests existence and leaves the record untouched.
            if (tcTipo != "Crear_Objeto_Panelado" && nCount > 0)
            {
                Control voControlColocar;

                //guardamos los valores del objeto existente
                voControlColocar = voControl[0];

                // Position and size are recorded for every other operation; for example, a control
                // at (120, 40) sized 200x22 gives _Left 120, _Top 40, _Ancho 200 and _Alto 22.
                clsElemento._Left = voControlColocar.Left;
                clsElemento._Top = voControlColocar.Top;
                clsElemento._Ancho = voControlColocar.Width;
                clsElemento._Alto = voControlColocar.Height;

                cClase = Devolver_Nombre_Clase(voControlColocar);

                // For a tab control the number of pages is recorded as well.
                if (cClase == "ewtabcontrol")
                {
                    clsElemento._Paginas = ((brinoria.objetos.ewtabcontrol)voControlColocar).TabCount;
                }

                // && binds tighter than ||, so the ewlabel exclusion covers only the bracketed
                // operations. For "Opcion_Menu_Pegar" and "Limpiar_Perfil" the passed tnTabIndex
                // is stored even for an ewlabel.
                if (cClase != "ewlabel" &&
                    (tcTipo == "Eliminar_Control" ||
                      (tcTipo == "Cargar_Perfil" && _lGestion) ||
                      tcTipo == "Ordenar_Lista" || tcTipo == "Control_MouseUp" ||
                      tcTipo == "Borrar_Control" || tcTipo == "Ordenacion_TabControl") || tcTipo == "Opcion_Menu_Pegar" || tcTipo == "Limpiar_Perfil")
                {
                    clsElemento._TabIndex = Convert.ToInt32(tnTabIndex);
                }


                // The Tag keeps the tab index on the control itself; Guardar_Perfil and
                // Ordenar_Lista read it back from there.
                if (tlTag)
                {
                    voControlColocar.Tag = tnTabIndex;
                }

                if (tcTipo == "Guardar_Perfil")
                {
                    // A control with no Tag gives 0, since Convert.ToInt32 of null returns 0.
                    clsElemento._TabIndex = Convert.ToInt32(voControlColocar.Tag);

                    dynamic voControlColocarDynamic = (dynamic)voControlColocar;
                    if (Control_Tiene_Propiedad(voControlColocarDynamic, "_AplicarEstilos"))
                    {
                        clsElemento._AplicarEstilos = voControlColocarDynamic._AplicarEstilos == true ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
                    }

                    // When both style properties exist, the value inside _PropiedadesDeEstilos
                    // overwrites the one read just above.
                    if (Control_Tiene_Propiedad(voControlColocarDynamic, "_PropiedadesDeEstilos"))
                    {
                        clsElemento._AplicarEstilos = voControlColocarDynamic._PropiedadesDeEstilos._AplicarEstilos == true ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
                    }

                    // A control placed directly on the form is saved with an empty parent.
                    cNombre_Objeto = voControlColocar.Parent.Name;
                    if (cNombre_Objeto != "frmGestionPerfil")
                    {
                        clsElemento._Padre = cNombre_Objeto;
                    }
                    else
                    {
                        clsElemento._Padre = "";

                    }

                    // Date controls and controls without a Text property are saved with empty
                    // text.
                    if (Control_Tiene_Propiedad(voControlColocar, "Text") && !Es_Control_Fecha(voControlColocar))
                    {
                        clsElemento._Texto = Convert.ToString(voControlColocar.Text.Trim());
                    }
                    else
                    {
                        clsElemento._Texto = "";
                    }

                    // A tab page takes its tab control as parent. Only the first page carries the
                    // tab control's tab index, taken from the tab control's Tag; later pages get
                    // 0.
                    if (cClase == "ewTabPage")
                    {
                        objetos.ewTabPage tb = (objetos.ewTabPage)voControlColocar;
                        clsElemento._Padre = tb.Parent.Name.ToString();

                        objetos.ewtabcontrol tc = (objetos.ewtabcontrol)voControlColocar.Parent;
                        if (tc.TabPages[0] == tb)
                        {
                            clsElemento._TabIndex = Convert.ToInt32(tc.Tag);
                        }
                        else
                        {
                            clsElemento._TabIndex = 0;
                        }
                    }
                }

                // The tabulation labels are refreshed with the index just stored, once per child
                // control. For a tab control the label is looked up inside its first page, so that
                // one label is updated once for each child of the tab control.
                if (tcTipo != "Guardar_Perfil" && tcTipo != "Dimension_Control")
                {
                    if (clsElemento._TabIndex > 0 || tcTipo == "Ordenar_Lista")
                    {
                        foreach (Control vo_Control in voControlColocar.Controls)
                        {
                            if (cClase == "ewtabcontrol")
                            {
                                Control[] voControlTab = ((brinoria.objetos.ewtabcontrol)voControlColocar).TabPages[0].Controls.Find("ewImagen_Tabulacion", true);
                                if (voControlTab.Count() > 0)
                                {
                                    Actualizar_Etiqueta_Tabulacion("Existe_Control_En_Perfil", voControlTab[0], voControlColocar, clsElemento);
                                }
                            }
                            else
                            {
                                Actualizar_Etiqueta_Tabulacion("Existe_Control_En_Perfil", vo_Control, voControlColocar, clsElemento);
                            }
                        }
                    }
                }

                // For Ordenar_Lista the labels above used tnTabIndex, and the record then keeps
                // the value stored in the control's Tag instead.
                if (tcTipo == "Ordenar_Lista")
                {
                    clsElemento._TabIndex = Convert.ToInt32(voControlColocar.Tag);
                }

            }
            return (nCount > 0);
        }

        #endregion

        #region Funciones del editor

        /// <summary>
        /// Selects a control by name after deselecting all. If the control has no direct parent in
        /// the profile, Devolver_Padre_Objeto with true looks for an enclosing panel, and that
        /// panel becomes what is selected. When the parent has a parent of its own, the page
        /// holding the control is brought to the front so the control is visible. tcTipo takes no
        /// part.
        /// </summary>
        private void Buscar_Control_Y_Seleccionarlo(string tcTipo, string tcNombre_objeto)
        {
            string cPadre = string.Empty;
            string cPadrePadre = string.Empty;
            string cNombre_Objeto = string.Empty;
            string cNombre_Objeto_Seleccionado = string.Empty;
            bool lPanelado = false;
            bool lSeleccionar_TabControl = false;

            cNombre_Objeto = _clsElemento._Nombre_Objeto;
            cNombre_Objeto_Seleccionado = cNombre_Objeto;

            Control voControl_Seleccionado = this.Devolver_Control_Del_Perfil(tcNombre_objeto);
            if (voControl_Seleccionado != null)
            {
                Opcion_Menu_Deseleccionar_Todos("Buscar_Control_Y_Seleccionarlo");
                Devolver_Nombre_Clase(voControl_Seleccionado);
                cNombre_Objeto = voControl_Seleccionado.Name;
                cPadre = Devolver_Padre_Objeto(cNombre_Objeto, false);

                if (string.IsNullOrWhiteSpace(cPadre))
                {
                    cPadre = Devolver_Padre_Objeto(cNombre_Objeto, true);
                    lPanelado = !string.IsNullOrWhiteSpace(cPadre);
                    if (lPanelado)
                    {
                        cNombre_Objeto_Seleccionado = cPadre;
                    }
                }

                if (cPadre != "frmGestionPerfil" && !string.IsNullOrWhiteSpace(cPadre))
                {
                    //si existe el padre
                    Control voControl_Padre = Devolver_Control_Del_Perfil(cPadre);
                    if (voControl_Padre != null)
                    {
                        Control voControl_Abuelo = null;

                        // For a panelled control the grandparent is looked up from the panel's
                        // parent. Otherwise it is looked up from the direct parent, and the tab
                        // control is flagged for selection too.
                        if (lPanelado)
                        {
                            string cPadrePadrePadre = Devolver_Padre_Objeto(cPadre, false);
                            if (!string.IsNullOrWhiteSpace(cPadrePadrePadre))
                            {
                                cPadrePadre = cPadrePadrePadre;
                            }
                        }
                        else
                        {
                            cPadrePadre = Devolver_Padre_Objeto(cPadre, false);
                            lSeleccionar_TabControl = true;
                        }

                        if (!string.IsNullOrWhiteSpace(cPadrePadre))
                        {
                            voControl_Abuelo = Devolver_Control_Del_Perfil(cPadrePadre);
                        }
                        // Both casts assume the parent is a TabPage and the grandparent a
                        // TabControl.
                        if (voControl_Abuelo != null)
                        {
                            TabPage voTabPage = (TabPage)voControl_Padre;
                            TabControl voTabControl = (TabControl)voControl_Abuelo;
                            if (voTabControl.SelectedTab != voTabPage)
                            {
                                voTabControl.SelectTab(voTabPage);
                            }
                        }
                    }
                }
            }

            // For a panelled control the name passed to Opcion_Menu is the enclosing panel's.
            // Otherwise it is the _clsElemento._Nombre_Objeto read at entry, not the found
            // control's name. When no control was found, voControl is null and nothing is
            // selected.
            if (!string.IsNullOrWhiteSpace(cNombre_Objeto_Seleccionado))
            {
                Control voControl;
                if (lPanelado)
                {
                    voControl = Devolver_Control_Del_Perfil(cNombre_Objeto_Seleccionado);
                }
                else
                {
                    voControl = voControl_Seleccionado;
                }
                if (voControl != null)
                {
                    Opcion_Menu("Buscar_Control_Y_Seleccionarlo", cNombre_Objeto_Seleccionado, lSeleccionar_TabControl);
                }
            }
        }

        /// <summary>
        /// Returns the sender's parent. For "Traer_Al_Frente" the parent is also brought to the
        /// front when CanSeleccion allows it.
        /// </summary>
        private Control Devolver_Control(object sender, string tcTipo)
        {
            Control voControl = (Control)sender;
            Control voControlPadre = new Control();

            voControlPadre = voControl.Parent;
            if (tcTipo == "Traer_Al_Frente")
            {
                if (CanSeleccion(voControlPadre, ""))
                { voControlPadre.BringToFront(); }
            }
            return voControlPadre;
        }

        /// <summary>
        /// Returns the first control with this name found at any depth under the form, or null.
        /// </summary>
        protected Control Devolver_Control_Del_Perfil(string tcNombre_Objeto)
        {
            Control[] voControl = Controls.Find(tcNombre_Objeto, true);
            if (voControl.Length > 0)
            {
                return voControl[0];
            }
            return null;
        }

        /// <summary>
        /// Climbs from the clicked control to the control that owns it: one step up from an inner
        /// "panel_Perfil", then one more step if it isn't yet directly on the form. For example, a
        /// child inside a control X that sits on the form returns X, and X itself returns X.
        /// </summary>
        private Control Devolver_Control_Principal(object sender)
        {
            Control control = (Control)sender;
            if (control.Name == "panel_Perfil") { control = control.Parent; }
            if (Convert.ToString(control.Parent.Name) != "frmGestionPerfil")
            {
                control = control.Parent;
            }
            return control;
        }

        /// <summary>
        /// Finds the first "panel_Perfil" under toControl, or returns null. With tlControlar_Padre
        /// set, a control whose parent is something other than the form is searched through its
        /// parent's collection instead, which takes in its siblings as well.
        /// </summary>
        public ewPanel _Devolver_Panel_Del_Control(Control toControl, bool tlControlar_Padre = false)
        {
            Control[] control = null;
            if (toControl.Parent == null || toControl.Parent.Name == "frmGestionPerfil" || !tlControlar_Padre)
            {
                control = toControl.Controls.Find("panel_Perfil", true);
            }
            else
            {
                control = toControl.Parent.Controls.Find("panel_Perfil", true);
            }
            ewPanel panelPerfil = null;
            if (control.Count() > 0)
            {
                panelPerfil = (ewPanel)control[0];
            }

            return panelPerfil;
        }

        /// <summary>
        /// Moves every control in the list to the left edge of the first one. A tab page stands for
        /// its tab control, so the tab control's position is read and moved. The selection frame is
        /// hidden before each move and drawn again afterwards, on a tab control's first child. An
        /// empty list does nothing.
        /// </summary>
        private void Align_Left(List<Control> toListControls)
        {
            int vnPos_x = 0;
            string cClase = "";

            if (toListControls.Count > 0)
            {
                if (Devolver_Nombre_Clase(toListControls[0]) != "ewTabPage")
                {
                    vnPos_x = toListControls[0].Left;
                }
                else
                {
                    vnPos_x = toListControls[0].Parent.Left;
                }

                foreach (Control val_Control in toListControls)
                {
                    cClase = Devolver_Nombre_Clase(val_Control);

                    // Ocultamos marco temporalmente:
                    _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(cClase == "ewtabcontrol" ? val_Control.Controls[0] : val_Control);

                    if (cClase != "ewTabPage")
                    {
                        val_Control.Left = vnPos_x;
                    }
                    else
                    {
                        val_Control.Parent.Left = vnPos_x;
                    }

                    // Dibujamos marco:
                    _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(cClase == "ewtabcontrol" ? val_Control.Controls[0] : val_Control);
                }
            }

        }

        /// <summary>
        /// Works like Align_Left on the top edge: each control, or a tab page's tab control, gets
        /// the Top of the first one.
        /// </summary>
        private void Align_Top(List<Control> toListControls)
        {
            int vnPos_y = 0;
            string cClase = "";

            if (toListControls.Count > 0)
            {
                if (Devolver_Nombre_Clase(toListControls[0]) != "ewTabPage")
                {
                    vnPos_y = toListControls[0].Top;
                }
                else
                {
                    vnPos_y = toListControls[0].Parent.Top;
                }

                foreach (Control val_Control in toListControls)
                {
                    cClase = Devolver_Nombre_Clase(val_Control);

                    // Ocultamos marco temporalmente:
                    _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(cClase == "ewtabcontrol" ? val_Control.Controls[0] : val_Control);

                    if (cClase != "ewTabPage")
                    {
                        val_Control.Top = vnPos_y;
                    }
                    else
                    {
                        val_Control.Parent.Top = vnPos_y;
                    }

                    // Dibujamos marco:
                    _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(cClase == "ewtabcontrol" ? val_Control.Controls[0] : val_Control);

                }
            }

        }

        /// <summary>
        /// Right-aligns the list on the right edge of the first control, that is its Left + Width,
        /// or its tab control's for a tab page. A first pass checks every new Left; if any is
        /// negative, a warning is shown, nothing moves and false is returned. For example, a right
        /// edge of 150 and a control 200 wide give Left -50, which cancels the whole operation.
        /// </summary>
        private bool Align_Right(List<Control> toListControls)
        {
            int vnPos_x = 0;
            int vnPos_x_End = 0;
            bool lAlinear = true;
            string cClase = "";

            if (toListControls.Count > 0)
            {
                if (Devolver_Nombre_Clase(toListControls[0]) != "ewTabPage")
                {
                    vnPos_x = toListControls[0].Left + toListControls[0].Width;
                }
                else
                {
                    vnPos_x = toListControls[0].Parent.Left + toListControls[0].Parent.Width;
                }

                foreach (Control val_Control in toListControls)
                {
                    cClase = Devolver_Nombre_Clase(val_Control);

                    if (cClase != "ewTabPage")
                    {
                        vnPos_x_End = vnPos_x - val_Control.Width;
                    }
                    else
                    {
                        vnPos_x_End = vnPos_x - val_Control.Parent.Width;
                    }

                    if (vnPos_x_End < 0)
                    {

                        _MessageBox("Alguno de los controles quedaría situado más allá del límite izquierda del contenedor.\n\nNo es posible realizar la operación de alineación.", "Alineación de controles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        lAlinear = false;
                        break;
                    }
                }

                // The second pass repeats the calculation and moves each control, hiding and
                // redrawing the frame as in Align_Left.
                if (lAlinear)
                {
                    foreach (Control val_Control in toListControls)
                    {
                        cClase = Devolver_Nombre_Clase(val_Control);

                        if (cClase != "ewTabPage")
                        {
                            vnPos_x_End = vnPos_x - val_Control.Width;
                        }
                        else
                        {
                            vnPos_x_End = vnPos_x - val_Control.Parent.Width;
                        }

                        // Ocultamos marco temporalmente:
                        _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(cClase == "ewtabcontrol" ? val_Control.Controls[0] : val_Control);

                        if (cClase != "ewTabPage")
                        {
                            val_Control.Left = vnPos_x_End;
                        }
                        else
                        {
                            val_Control.Parent.Left = vnPos_x_End;
                        }

                        // Dibujamos marco:
                        _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(cClase == "ewtabcontrol" ? val_Control.Controls[0] : val_Control);
                    }
                }
            }

            // An empty list also returns true.
            return lAlinear;
        }

        #endregion
    }
}
