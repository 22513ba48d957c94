/*
 * Builds the context menu Menu_Controles for a control of the profile form. Definir_Menu_Control
 * first works out which control the menu targets. When _lGestion is true it then adds fixed design
 * options: title, selection, cut, copy, delete, alignment, Z-order and properties. Next it appends
 * profile-defined actions through Definir_Menu_Control_Opciones, which reads the matching
 * _dtPerfil rows and adds plain items or submenu groups built from a control's own menu. The
 * helpers share the menu's item collection and a separator counter passed by reference, which
 * keeps separators from repeating and drops a trailing one. Finally the menu is either shown at
 * the cursor or attached to the control as its ContextMenuStrip.
 */
#region Imports

using brinoria.formul;
using brinoria.perfiles.Forms;
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;


#endregion
namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region Métodos

        /// <summary>
        /// toObjeto must be a Control, because it is cast directly and the cast throws for anything
        /// else. Every item is added at index lnItem and then configured through Items[lnItem]. So
        /// lnItem must be incremented after each Add, separators included, or names, images and
        /// fonts land on the wrong item.
        /// </summary>
        private void Definir_Menu_Control(object toObjeto, bool tlMenu)
        {
            /* '''<summary>
            ''' Define el menú del control.
            ''' </summary>
            ''' <param name="toObjeto" ></param>
            ''' <param name="tlMenu" >Indica si se añaden las opciones del menú.</param>
            ''' <remarks></remarks> */

            int lnItem = 0;
            string lcNombre_Elemento = string.Empty;
            string lcClase_Control = string.Empty;
            string lcTooltip = string.Empty;
            string lcOpcion = string.Empty;
            bool llControl_Seleccionado = false;
            bool visible = true;
            bool llPagina = false;
            Control toControl = (Control)toObjeto;
            Control loControl = null;

            // In design mode, a control other than an ewTabPage is redirected to the container
            // holding its TableLayoutPanel, whether the clicked control is the panel itself or a
            // child of it. lcClase_Control keeps the class of the last control examined here. It
            // is tested again before llPagina is set, which records whether the resolved control's
            // parent is an ewTabPage.
            if (this._lGestion == true & Devolver_Nombre_Clase(toControl) != "ewTabPage") { //No es un ewTabPage

                lcClase_Control = Devolver_Nombre_Clase(toControl);
                if (lcClase_Control == "TableLayoutPanel") //Es de tipo layout
                    loControl = toControl.Parent; // Los TableLayoutPanel siempre se tienen que seleccionar por su padre
                else if (Control_Tiene_Propiedad(toControl, "Parent")==true) {
                    Control loControl_Parent = toControl.Parent;
                    lcClase_Control = Devolver_Nombre_Clase(loControl_Parent);
                    if (lcClase_Control == "TableLayoutPanel") //Es de tipo layout
                        loControl = loControl_Parent.Parent; // Los TableLayoutPanel siempre se tienen que seleccionar por su padre
                }
            }
            // Fallback when no TableLayoutPanel was involved. In design mode the clicked control's
            // parent becomes the target, so clicking a child targets its container. Outside design
            // mode, and for an ewTabPage, the control itself is the target.
            if (loControl == null)
            {
                if (_lGestion == true && Devolver_Nombre_Clase(toControl) != "ewTabPage") //No es un ewTabPage
                    loControl = toControl.Parent;
                else
                    loControl = toControl;
            }

            //' Averiguamos si es una página de tipo ewTabpage
            if (_lGestion == true && lcClase_Control != "ewTabPage") //No es un ewTabPage
                llPagina = Devolver_Nombre_Clase(loControl.Parent) == "ewTabPage";

            // This name is what every click handler below passes to Opcion_Menu. It is not
            // reassigned afterwards, so all the lambdas see this value.
            lcNombre_Elemento = loControl.Name.ToString();
            llControl_Seleccionado = Control_Seleccionado(loControl);

            //'Definir el control a mostrar en la ventana de propiedades
            _ctrObjeto_Propiedades = loControl;

            // From here on, lcClase_Control is the class registered for the element name rather
            // than the class found while walking parents. The menu branches below depend on this
            // value.
            lcClase_Control = Devolver_Clase_Objeto(lcNombre_Elemento);
            // The menu object is reused between calls, so it is emptied first. Because it starts
            // empty, lnItem at 0 matches the index of the first added item, and each name looked
            // up through Items[...] in this part is unique.
            Menu_Controles.Items.Clear();

            //' Definimos las opciones del menú en el modo de gestión
            if (_lGestion == true)
            {

                // A tab page gets only a disabled bold title, plus a delete-tab-group option when
                // it is not in the current selection.
                if (lcClase_Control == "ewTabPage")
                {
                    Menu_Controles.Items.Add("Grupo de páginas");
                    Menu_Controles.Items[lnItem].Name = "Titulo";
                    Menu_Controles.Items[lnItem].BackColor = SystemColors.Menu;
                    Menu_Controles.Items[lnItem].Enabled = false;
                    // The title font is the item's current font, bold and one size unit larger.
                    System.Drawing.Font lfFuente = new System.Drawing.Font(Menu_Controles.Items[lnItem].Font.Name, Menu_Controles.Items[lnItem].Font.Size + 1, FontStyle.Bold);
                    Menu_Controles.Items[lnItem].Font = lfFuente;
                    lnItem += 1;
                    if (llControl_Seleccionado == false) {
                        Menu_Controles.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                        lnItem += 1;
                        Menu_Controles.Items.Add("Eliminar grupo de páginas");
                        Menu_Controles.Items[lnItem].Name = "Eliminar_TabControl";
                        Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.mant_delete_16;
                        // The handler is attached by looking the item up by the Name just
                        // assigned. The lambda captures lcNombre_Elemento, so the option receives
                        // the element name.
                        Menu_Controles.Items["Eliminar_TabControl"].Click += new System.EventHandler(delegate (object a, EventArgs b)
                        {
                            Opcion_Menu("Eliminar_TabControl", lcNombre_Elemento);
                        });
                        lnItem += 1;
                    }
                    lcOpcion = "la página actual";
                }
                else
                {
                    // The title is the class description in lower case with only its first letter
                    // capitalised, e.g. "CAMPO TEXTO" becomes "Campo texto". Substring(0, 1) needs
                    // the description to be non-empty.
                    lcOpcion = Devolver_Descripcion_Clase(lcClase_Control).ToLower();
                    Menu_Controles.Items.Add(lcOpcion.Substring(0, 1).ToUpper() + lcOpcion.Substring(1));
                    Menu_Controles.Items[lnItem].Name = "Titulo";
                    Menu_Controles.Items[lnItem].BackColor = SystemColors.Menu;
                    Menu_Controles.Items[lnItem].Enabled = false;
                    System.Drawing.Font lfFuente = new System.Drawing.Font(Menu_Controles.Items[lnItem].Font.Name, Menu_Controles.Items[lnItem].Font.Size + 1, FontStyle.Bold);
                    Menu_Controles.Items[lnItem].Font = lfFuente;
                    lnItem += 1;
                    Menu_Controles.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                    lnItem += 1;

                    // Solo se puede cortar cuando hay un solo control seleccionado
                    if (_Lista_Controles_Seleccionados.Count <= 1)
                    {
                        Menu_Controles.Items.Add("Cortar");
                        Menu_Controles.Items[lnItem].Name = "Cortar";
                        Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.cut_16;
                        Menu_Controles.Items["Cortar"].Click += new System.EventHandler(delegate (object a, EventArgs b)
                        {
                            Opcion_Menu("Cortar", lcNombre_Elemento);
                        });
                        lnItem += 1;
                    }
                }



                // For a control already in the selection, the options act on the whole set held in
                // _Lista_Controles_Seleccionados.
                if (llControl_Seleccionado == true) {
                    Menu_Controles.Items.Add("Quitar selección");
                    Menu_Controles.Items[lnItem].Name = "Quitar";
                    Menu_Controles.Items["Quitar"].Click += new System.EventHandler(delegate (object a, EventArgs b)
                    {
                        Opcion_Menu("Quitar", lcNombre_Elemento);
                    });
                    lnItem += 1;
                    // The wording follows the selection count: exactly one gives the singular
                    // text, and any other count gives the plural.
                    Menu_Controles.Items.Add(_Lista_Controles_Seleccionados.Count == 1 ? "Eliminar control seleccionado" : "Eliminar controles seleccionados");
                    Menu_Controles.Items[lnItem].Name = "EliminarCtrSelec";
                    Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.mant_delete_16;
                    Menu_Controles.Items["EliminarCtrSelec"].Click += new System.EventHandler(delegate (object a, EventArgs b)
                    {
                        Opcion_Menu("EliminarCtrSelec", lcNombre_Elemento);
                    });
                    lnItem += 1;

                    // The four alignment options appear only when more than one control is
                    // selected.
                    if (_Lista_Controles_Seleccionados.Count > 1)
                    {
                        Menu_Controles.Items.Add("Alinear a la izquierda");
                        Menu_Controles.Items[lnItem].Name = "Izquierda";
                        Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.align_left_16;
                        Menu_Controles.Items["Izquierda"].Click += new System.EventHandler(delegate (object a, EventArgs b)
                        {
                            Opcion_Menu("Izquierda", lcNombre_Elemento);
                        });
                        lnItem += 1;
                        Menu_Controles.Items.Add("Alinear a la derecha");
                        Menu_Controles.Items[lnItem].Name = "Derecha";
                        Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.align_right_16;
                        Menu_Controles.Items["Derecha"].Click += new System.EventHandler(delegate (object a, EventArgs b)
                        {
                            Opcion_Menu("Derecha", lcNombre_Elemento);
                        });
                        lnItem += 1;
                        Menu_Controles.Items.Add("Alinear arriba");
                        Menu_Controles.Items[lnItem].Name = "Arriba";
                        Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.align_top_16;
                        Menu_Controles.Items["Arriba"].Click += new System.EventHandler(delegate (object a, EventArgs b)
                        {
                            Opcion_Menu("Arriba", lcNombre_Elemento);
                        });
                        lnItem += 1;
                        Menu_Controles.Items.Add("Alinear abajo");
                        Menu_Controles.Items[lnItem].Name = "Abajo";
                        Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.align_botton_16;
                        Menu_Controles.Items["Abajo"].Click += new System.EventHandler(delegate (object a, EventArgs b)
                        {
                            Opcion_Menu("Abajo", lcNombre_Elemento);
                        });
                        lnItem += 1;
                    }

                    // Definir_Menu_Control_OrdenZ appends its own items and advances lnItem
                    // through the reference, so the separator and Propiedades below still land at
                    // Items[lnItem].
                    Definir_Menu_Control_OrdenZ(ref lnItem);

                    Menu_Controles.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                    lnItem += 1;
                    Menu_Controles.Items.Add("Propiedades ...");
                    Menu_Controles.Items[lnItem].Name = "Propiedades";
                    Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.company_setup_16;
                    // Propiedades is wired to Ver_Propiedades directly, without the element name.
                    // The control to show was stored in _ctrObjeto_Propiedades above.
                    Menu_Controles.Items["Propiedades"].Click += new System.EventHandler(Ver_Propiedades);
                    lnItem += 1;
                }
                else
                {
                    // Seleccionar is offered only when the selection is empty or its first control
                    // shares a container with this one, so a selection grows within one parent. An
                    // ewTabPage is compared one level higher, through Parent.Parent. For example,
                    // when both are tab pages, their grandparents must match.
                    if (_Lista_Controles_Seleccionados.Count > 0)
                    {
                        if (Devolver_Nombre_Clase(_Lista_Controles_Seleccionados[0]) == "ewTabPage" & Devolver_Nombre_Clase(loControl) == "ewTabPage")
                            visible = _Lista_Controles_Seleccionados[0].Parent.Parent == loControl.Parent.Parent;
                        else if (Devolver_Nombre_Clase(_Lista_Controles_Seleccionados[0]) == "ewTabPage")
                            visible = _Lista_Controles_Seleccionados[0].Parent.Parent == loControl.Parent;
                        else if (Devolver_Nombre_Clase(loControl) == "ewTabPage")
                            visible = _Lista_Controles_Seleccionados[0].Parent == loControl.Parent.Parent;
                        else
                            visible = _Lista_Controles_Seleccionados[0].Parent == loControl.Parent;
                    }
                    if (visible == true) {
                        Menu_Controles.Items.Add("Seleccionar");
                        Menu_Controles.Items[lnItem].Name = "Seleccionar";
                        Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.select_16;
                        Menu_Controles.Items["Seleccionar"].Click += new System.EventHandler(delegate (object a, EventArgs b)
                        {
                            Opcion_Menu("Seleccionar", lcNombre_Elemento);
                        });
                        lnItem += 1;
                    }
                    // After the copy option comes its own separator, placed before Eliminar.
                    if (lcClase_Control == "ewlabel") {   //Solo las etiquetas se pueedn copiar
                        Menu_Controles.Items.Add("Copiar");
                        Menu_Controles.Items[lnItem].Name = "Copiar";
                        Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.duplicate_16;
                        Menu_Controles.Items["Copiar"].Click += new System.EventHandler(delegate (object a, EventArgs b)
                        {
                            Opcion_Menu("Copiar", lcNombre_Elemento);
                        });
                        lnItem += 1;
                        Menu_Controles.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                        lnItem += 1;
                    }
                    Menu_Controles.Items.Add("Eliminar");
                    Menu_Controles.Items[lnItem].Name = "Eliminar";
                    Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.mant_delete_16;
                    Menu_Controles.Items["Eliminar"].Click += new System.EventHandler(delegate (object a, EventArgs b)
                    {
                        Opcion_Menu("Eliminar", lcNombre_Elemento);
                    });
                    lnItem += 1;

                    Definir_Menu_Control_OrdenZ(ref lnItem);

                    Menu_Controles.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                    lnItem += 1;
                    Menu_Controles.Items.Add("Propiedades ...");
                    Menu_Controles.Items[lnItem].Name = "Propiedades";
                    Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.company_setup_16;
                    Menu_Controles.Items["Propiedades"].Click += new System.EventHandler(Ver_Propiedades);
                    lnItem += 1;
                }
                // When the resolved control sits directly on an ewTabPage, an extra entry opens
                // the tab group's properties via Ver_Propiedades_ewTabControl. lnItem is not
                // advanced afterwards because nothing later in this method reads Items[lnItem].
                if (llPagina == true) {
                    Menu_Controles.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                    lnItem += 1;
                    Menu_Controles.Items.Add("Propiedades del grupo de páginas");
                    Menu_Controles.Items[lnItem].Name = "Propiedades_TabControl";
                    Menu_Controles.Items[lnItem].Image = brinoria.images.Properties.Resources.company_setup_16;
                    Menu_Controles.Items["Propiedades_TabControl"].Click += new System.EventHandler(Ver_Propiedades_ewTabControl);
                }
            }

            // Definimos las opciones de menú adcionales 
            if (tlMenu == true)
                Definir_Menu_Control_Opciones(lcNombre_Elemento, lcTooltip);


            // In design mode, a tab page shows the menu at the cursor at once, while any other
            // control gets the menu attached instead.
            if (_lGestion == true)
            {
                if (lcClase_Control == "ewTabPage")
                    Menu_Controles.Show(new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y));
                else
                    loControl.ContextMenuStrip = Menu_Controles; // Le tenemos que ajuntar al contExtMenuStrip al control para que al hacer el primer click lo muestre.
            }
            else
            {
                // Outside design mode, the menu is passed to _GetOpcionesInvoke before being shown
                // at the cursor.
                _GetOpcionesInvoke(Menu_Controles);
                Menu_Controles.Show(new System.Drawing.Point(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y));
            }

        }

        /// <summary>
        /// Adds a separator only while tnToolStrip is 0, meaning none has been added since the last
        /// real option. It then increments both the item counter and tnToolStrip, so a second call
        /// before another option is added does nothing. Callers reset tnToolStrip to 0 after each
        /// option.
        /// </summary>
        private void AddMenuToolStripSeparator(ref int tnItem, ref int tnToolStrip)
        {
            if (tnToolStrip == 0)
            {
                Menu_Controles.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                tnItem += 1;
                tnToolStrip += 1;
            }
        }


        /// <summary>
        /// Drops the last menu item, which is how a trailing separator is removed. An empty menu is
        /// left as is.
        /// </summary>
        private void RemoveLastItemMenu()
        {
            int lnItem = Menu_Controles.Items.Count;
            if (lnItem == 0) return;
            Menu_Controles.Items.RemoveAt(lnItem - 1);
        }

        /// <summary>
        /// Builds one submenu group labelled tcNombre and fills it from the control's own
        /// _OpcionesMenu, so toControl must implement IAddonBotonSubmenuDoc or the cast throws.
        /// tnToolStrip is shared with the main menu: a separator is copied into the group only if
        /// none came right before, and each real option resets the counter to 0. The group is
        /// appended to Menu_Controles only after all its children are added.
        /// </summary>
        private void AddSubMenuToolStripItems(Control toControl, string tcNombre, string tcNombre_Objeto, string tcTooltip, ref int tnItem, ref int tnToolStrip)
        {
            string lcNombreItem = string.Empty;
            string lcTooltipItem = string.Empty;
            ToolStripMenuItemBase leToolStripMenuItemBaseGroup = _AddToolStripMenuItemBase(tcNombre, tcNombre_Objeto, tcTooltip);

            foreach (ToolStripItem loToolStripItemDoc in ((IAddonBotonSubmenuDoc)toControl)._OpcionesMenu.Items)
            {
                lcNombreItem = loToolStripItemDoc.Text;
                if (loToolStripItemDoc is System.Windows.Forms.ToolStripSeparator)
                {
                    if (tnToolStrip == 0)
                    {
                        leToolStripMenuItemBaseGroup.DropDownItems.Add(new System.Windows.Forms.ToolStripSeparator());
                        tnToolStrip += 1;
                    }
                }
                else
                {
                    lcTooltipItem = loToolStripItemDoc.ToolTipText;
                    // Each real entry keeps the source item's Text, ToolTipText and Name, and is
                    // tied to the group's profile object tcNombre_Objeto.
                    Definir_SubMenu_Control_Perfil(ref leToolStripMenuItemBaseGroup
                        , ref tnItem
                        , lcNombreItem
                        , tcNombre_Objeto
                        , true
                        , lcTooltipItem
                        , loToolStripItemDoc.Name
                        );
                    tnToolStrip = 0;
                }
            }
            Menu_Controles.Items.Add(leToolStripMenuItemBaseGroup);
        }


        /// <summary>
        /// Appends the profile actions whose Menu column equals tcNombre_Menu, in Orden_Menu order.
        /// The second parameter works only as a variable and is overwritten from each row's
        /// Nombre_Objeto. llHaySeparador turns true once an option has been added, so separator
        /// rows before any option are dropped. llAgregarToolStripSeparator stays true while the
        /// latest handled row was a separator.
        /// </summary>
        private void Definir_Menu_Control_Opciones(string tcNombre_Menu, string lcNombre_Objeto)
        {
            string lcCodigo_Accion = string.Empty;
            string lcNombre = string.Empty;
            string lcTooltip = string.Empty;

            int lnItem = 0;
            int lnToolStrip = 0;
            int lnAcciones = 0;
            int lnItems = 0;
            bool llVisible = true;
            bool llHaySeparador = false;
            bool llAgregarToolStripSeparator = false;

            // _ToolStripMenuItemsBase is emptied at the start of every build.
            _ToolStripMenuItemsBase.Clear();

            // The name goes into the DataTable filter between single quotes, so embedded quotes
            // are doubled (a'b becomes a''b). A null name filters for an empty one.
            DataRow[] laFilas = _dtPerfil.Select("Menu = '" + (tcNombre_Menu ?? string.Empty).Replace("'", "''") + "' ", "Orden_Menu ASC");
            lnAcciones = laFilas.Count();

            if (lnAcciones > 0)
            {
                // In design mode, a separator divides the fixed design options from these actions.
                // Nothing is added when no row matches.
                if (this._lGestion == true)
                {
                    Menu_Controles.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                    lnItem += 1;
                }

                foreach (DataRow loRow in laFilas.AsEnumerable())
                {
                    lcNombre_Objeto = Convert.ToString(loRow["Nombre_Objeto"]);
                    lcCodigo_Accion = Convert.ToString(loRow["Clase"]);
                    llVisible = true;
                    // lnItems counts every row, shown or not, so it equals lnAcciones only on the
                    // last row.
                    lnItems += 1;

                    // Control para los separadores
                    if (Es_Clase_Separador(lcCodigo_Accion) == true)
                    {
                        // For example, rows [Guardar, separator, Imprimir] give Guardar, a
                        // separator, then Imprimir. A separator row before any shown option adds
                        // nothing.
                        if (llHaySeparador == true)
                        {
                            AddMenuToolStripSeparator(ref lnItem, ref lnToolStrip);
                        }

                        llAgregarToolStripSeparator = true;
                    }
                    else
                    {
                        lcNombre = Convert.ToString(loRow["Texto"]);
                        lcTooltip = Convert.ToString(loRow["Tooltip"]);

                        if (lcNombre.Trim() == "") //Si esta en blanco pasa el de código de acción por que eran nulos
                            lcNombre = Devolver_Descripcion_Clase(lcCodigo_Accion);

                        // A row whose object does not resolve to a control on the profile adds
                        // nothing and leaves the separator flags as they were.
                        Control toControl = Devolver_Control_Del_Perfil(lcNombre_Objeto);

                        if (toControl != null)
                        {
                            // si es GridF2 hay que cambiar la etiqueta
                            llVisible = NombreToolTipControlOpciones(toControl, ref lcCodigo_Accion, ref lcNombre, ref lcTooltip);


                            // A control carrying its own non-empty option menu becomes a submenu
                            // group. This branch does not test llVisible, so the group is added
                            // even when the control is hidden.
                            if (toControl is IAddonBotonSubmenuDoc && ((IAddonBotonSubmenuDoc)toControl)._OpcionesMenu.Items.Count > 0)
                            {
                                AddSubMenuToolStripItems(toControl, lcNombre, lcNombre_Objeto, lcTooltip, ref lnItem, ref lnToolStrip);
                                llHaySeparador = true;
                                llAgregarToolStripSeparator = false;
                            }
                            else
                                if (llVisible == true)
                            {
                                // A plain option resets lnToolStrip, so a later separator row may
                                // add a separator again.
                                Definir_Menu_Control_Perfil(ref lnItem, lcNombre, lcNombre_Objeto, true, lcTooltip);
                                lnToolStrip = 0;
                                llHaySeparador = true;
                                llAgregarToolStripSeparator = false;
                            }
                        }
                    }
                    // On the last row, if the latest handled row was a separator, the last menu
                    // item is removed; e.g. [Guardar, separator] leaves just Guardar. Skipped rows
                    // after a separator do not clear the flag, so the trailing separator is
                    // removed in that case too.
                    if (llAgregarToolStripSeparator && lnAcciones == lnItems)
                        RemoveLastItemMenu();
                }
            }
        }

        /// <summary>
        /// Returns whether the option is shown: always in design mode, otherwise only when
        /// toControl is visible. It may rewrite the label and tooltip through the references.
        /// tcClase is compared but left unchanged.
        /// </summary>
        private bool NombreToolTipControlOpciones(Control toControl, ref string tcClase, ref string tcNombre, ref string tcTooltip)
        {
            bool llVisible;
            string lcNombreControlOpciones = "";
            string lcTooltipControlOpciones = "";

            llVisible = _lGestion || toControl.Visible;
            // Class codes are matched trimmed and lower-cased. For btfacturable the label offers
            // the opposite of the current state: a header marked _Facturable gives "No facturar
            // albarán", otherwise, or with no document, "Albarán facturable". _oDocumento is read
            // through dynamic, so a missing _Cabecera or _Facturable fails only at run time.
            if (tcClase.Trim().ToLower() == "btfacturable") //este caso es para cambiar la etiqueta del menú orginalmente se implemento asi
            {
                tcNombre = (dynamic)_oDocumento != null && ((dynamic)_oDocumento)._Cabecera._Facturable ? "No facturar albarán" : "Albarán facturable";
            }
            else if(tcClase.Trim().ToLower() == "btampliargridperfiles") {
                // The label toggles with _lMaximizedGridF2: the reduce text when maximised, the
                // enlarge text otherwise.
                tcNombre = _lMaximizedGridF2 ? "Reducir detalle del documento" : "Ampliar detalle del documento";
            }
            // A control implementing IBotonMenuDoc overrides the label and tooltip with its own
            // non-blank values, taking precedence over the special labels above. Blank values keep
            // what was there.
            if (toControl is IBotonMenuDoc)
            {
                lcNombreControlOpciones = ((IBotonMenuDoc)toControl)._TituloMenu;
                if (!string.IsNullOrWhiteSpace(lcNombreControlOpciones))
                    tcNombre = lcNombreControlOpciones;

                lcTooltipControlOpciones = ((IBotonMenuDoc)toControl)._TooltipMenu;
                if (!string.IsNullOrWhiteSpace(lcTooltipControlOpciones))
                    tcTooltip = lcTooltipControlOpciones;
            }
            return llVisible;
        }


        #endregion


    }
}
