/*
 * Backs the profile designer form with lookups, container moves, document-type setup and mouse and
 * drag handlers. Most lookups filter _dtPerfil by Nombre_Objeto or Menu, or _dtObjetos by Clase,
 * with DataTable.Select; they read a column from the first matching row and return an empty string
 * or zero when nothing matches. Incluir_Control_En_Otro_Control uses these lookups to move a
 * form-level control into an overlapping button-options container or tab control and records the
 * move in the profile row. The drag and drop handlers add controls from the element tree or from
 * option controls, and the mouse-up handler turns the Panel_Seleccion rectangle into a selection
 * of the controls it covers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.docsven.UserControls;
using brinoria.formul;
using brinoria.@global;
using brinoria.objetos;
using brinoria.perfiles;
using brinoria.tpv;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        /// <summary>
        /// Returns the next free Orden_Menu for a menu: one more than the highest order found, so a
        /// menu with no items gives 1. Example: items with orders 1, 2 and 5 give 6. For add-ons
        /// loaded in the background, the highest order in the worker table replaces the profile's
        /// value rather than being compared with it.
        /// </summary>
        private int Devolver_Orden_Menu(string tcNombre_Menu, bool tlAddon = false)
        {
            int orden = 0;
            // Sorting Orden_Menu descending puts the largest value in filas[0].
            DataRow[] filas = this._dtPerfil.Select("Menu = '" + tcNombre_Menu + "'", "Orden_Menu DESC");
            if (filas.Count<DataRow>() > 0)
            {
                orden = Convert.ToInt32(filas[0]["Orden_Menu"]);
            }
            // The worker table is read only when the profile already has items in this menu,
            // tlAddon is set, the background-worker flag is on and the worker table holds rows.
            if (orden > 0 && tlAddon && this._lBackGroundWorker && this._dtCargar_ControlesBackGroundWorker.Rows.Count > 0)
            {
                orden = (from row in this._dtCargar_ControlesBackGroundWorker.AsEnumerable()
                         where row["Menu"].ToString() == tcNombre_Menu
                         select Convert.ToInt32(row["Orden_Menu"])).Max<int>();
            }
            orden++;
            return orden;
        }

        /// <summary>
        /// Turns the moved control's Location into coordinates inside the destination. It subtracts
        /// the destination's parent location and then the destination's own Left/Top. Example: a
        /// control at (300,200), a tab control at (50,40) and a tab page at Left 4, Top 22 give
        /// (246,138). A gridArtDocVenta is always placed at (1,1).
        /// </summary>
        private Point Calcular_Posicion_Dentro_Otro_Control(Control toObjeto_Actual, Control toObjetoDestino)
        {
            int x = 1;
            int y = 1;
            if (this.Devolver_Nombre_Clase(toObjeto_Actual) != "gridArtDocVenta")
            {
                x = toObjeto_Actual.Location.X - toObjetoDestino.Parent.Location.X - toObjetoDestino.Left;
                y = toObjeto_Actual.Location.Y - toObjetoDestino.Parent.Location.Y - toObjetoDestino.Top;
            }
            return new Point(x, y);
        }

        /// <summary>
        /// Reports whether the control's runtime type has any public member with the given name.
        /// GetMember also matches fields, methods and events, not only properties. Types are cached
        /// in _dictTipos under their short Name, so the first type cached under a name answers for
        /// every later type with that same Name.
        /// </summary>
        private bool Control_Tiene_Propiedad(object toControl, string tcPropiedad)
        {
            bool tienePropiedad = false;
            string nombreTipo = toControl.GetType().Name;
            Type tipo;
            if (this._dictTipos.ContainsKey(nombreTipo))
            {
                tipo = this._dictTipos[nombreTipo];
            }
            else
            {
                // If the type cannot be resolved, null is cached and the method returns false for
                // that type from then on.
                tipo = Type.GetType(toControl.GetType().AssemblyQualifiedName);
                // The key is checked again inside the lock, so two callers that both missed the
                // cache add the entry only once.
                lock (this._dictTipos)
                {
                    if (!this._dictTipos.ContainsKey(nombreTipo))
                    {
                        this._dictTipos.Add(nombreTipo, tipo);
                    }
                }
            }
            if (tipo != null)
            {
                tienePropiedad = (tipo.GetMember(tcPropiedad).Length != 0);
            }
            return tienePropiedad;
        }

        /// <summary>
        /// Short runtime type name with no namespace; the class comparisons against the profile's
        /// Clase column in this form rely on it.
        /// </summary>
        private string Devolver_Nombre_Clase(Control tobjControl)
        {
            return tobjControl.GetType().Name;
        }

        /// <summary>
        /// Searches all nested controls by name and disposes only the first match, which also
        /// removes it from its parent. Does nothing when no control has that name.
        /// </summary>
        private void Eliminar_Control_Formulario(string tcNombre_Objeto)
        {
            Control[] controles = base.Controls.Find(tcNombre_Objeto, true);
            if (controles.Length != 0)
            {
                controles[0].Dispose();
            }
        }

        /// <summary>
        /// Moves a control that sits directly on the form into the first overlapping container the
        /// user accepts: an ewBotonOpciones or an ewtabcontrol. Controls already inside another
        /// control are left alone. Candidate containers come from profile rows other than the
        /// control itself.
        /// </summary>
        private void Incluir_Control_En_Otro_Control(string tcTipo, string tcNombre_Objeto_Mover)
        {
            string clase = "";
            string nombreDestino = "";
            string padre = "";
            string descripcionDestino = "";
            string descripcionObjeto = "";
            bool tabulacion = false;
            bool incluir = false;
            bool incluido = false;
            Control control = this.Devolver_Control_Del_Perfil(tcNombre_Objeto_Mover);
            if (control != null && control.Parent.Name != "frmGestionPerfil")
            {
                return;
            }
            if (control != null)
            {
                // Candidate rows are visited in table order, and the first accepted inclusion ends
                // the loop, so a control enters at most one container.
                DataRow[] destinos = this._dtPerfil.Select("(Clase = 'ewBotonOpciones' OR Clase = 'ewtabcontrol') AND Nombre_Objeto <> '" + tcNombre_Objeto_Mover + "' ");
                if (destinos.Count() > 0)
                {
                    foreach (DataRow dataRow in destinos)
                    {
                        nombreDestino = Convert.ToString(dataRow["Nombre_Objeto"]);
                        clase = Convert.ToString(dataRow["Clase"]);
                        // A button-options container accepts only button controls that
                        // Podemos_Borrar_Control allows to be removed. A tab control accepts
                        // anything except another tab control.
                        if (clase == "ewBotonOpciones")
                        {
                            incluir = this.Es_Control_Boton(control) && this.Podemos_Borrar_Control(tcNombre_Objeto_Mover, false);
                        }
                        else
                        {
                            incluir = this.Devolver_Nombre_Clase(control) != "ewtabcontrol";
                        }
                        if (incluir)
                        {
                            Control controlDestino = this.Devolver_Control_Del_Perfil(nombreDestino);
                            if (control.Parent != controlDestino)
                            {
                                if (control.Bounds.IntersectsWith(controlDestino.Bounds))
                                {
                                    // Besides overlapping, a control moving into a tab control
                                    // must be narrower or shorter than it. A button-options
                                    // container only needs the overlap.
                                    if (clase == "ewBotonOpciones" || control.Width < controlDestino.Width || control.Height < controlDestino.Height)
                                    {
                                        descripcionDestino = this.Devolver_Descripcion_Clase(clase).ToLower();
                                        descripcionObjeto = this.Devolver_Descripcion_Clase(this.Devolver_Nombre_Clase(control)).ToLower();
                                        if (this._MessageBox("¿Desea incluir el objeto " + descripcionObjeto + " en el " + descripcionDestino + "?", "Gestión de perfiles", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                                        {
                                            // Answering No ends the whole search, so no further
                                            // container is offered for this drop.
                                            break;
                                        }
                                        DataRow[] filasObjeto = this._dtPerfil.Select("Nombre_Objeto = '" + tcNombre_Objeto_Mover + "' ");
                                        if (filasObjeto.Count() > 0)
                                        {
                                            incluido = true;
                                            // The control leaves the tab-order list before being
                                            // reparented, and listBoxOrden is rebound to reflect
                                            // that.
                                            this.Eliminar_Elemento_Lista_Tabulacion("Control_MouseUp", tcNombre_Objeto_Mover);
                                            this.Reasignar_DataSource_listBoxOrden("listBoxOrden", false);
                                            tabulacion = Convert.ToBoolean(filasObjeto[0]["Tabulacion"]);
                                            if (clase == "ewtabcontrol")
                                            {
                                                Control[] encontrados = this.Controls.Find(nombreDestino, true);
                                                if (this.Devolver_Control_Del_Perfil(nombreDestino) != null)
                                                {
                                                    // The control goes into whichever page is selected
                                                    // at that moment, and that page's name becomes the
                                                    // row's Padre.
                                                    TabPage selectedTab = ((ewtabcontrol)encontrados[0]).SelectedTab;
                                                    if (tabulacion)
                                                    {
                                                        filasObjeto[0]["TabIndex"] = 100000;
                                                    }
                                                    padre = selectedTab.Name.ToString();
                                                    filasObjeto[0]["Padre"] = padre;
                                                    // The position is computed while the control still
                                                    // belongs to the form, because the calculation uses
                                                    // its current form-level Location.
                                                    control.Location = this.Calcular_Posicion_Dentro_Otro_Control(control, selectedTab);
                                                    // The size is captured before Controls.Add and
                                                    // restored afterwards if the reparenting changed it.
                                                    Size size = control.Size;
                                                    selectedTab.Controls.Add(control);
                                                    Control controlMovido = this.Devolver_Control_Del_Perfil(tcNombre_Objeto_Mover);
                                                    if (controlMovido != null && controlMovido.Size != size)
                                                    {
                                                        controlMovido.Size = size;
                                                    }
                                                    // The control just added is last in the page's
                                                    // collection; BringToFront puts it above the page's
                                                    // existing controls.
                                                    selectedTab.Controls[selectedTab.Controls.Count - 1].BringToFront();
                                                }
                                            }
                                            else
                                            {
                                                // A control inside a button-options container stays
                                                // on the form but is hidden. Its membership lives
                                                // only in the row's Menu and Orden_Menu, with the
                                                // order taken as the next free slot in that menu.
                                                filasObjeto[0]["Menu"] = Convert.ToString(nombreDestino);
                                                filasObjeto[0]["Orden_Menu"] = this.Devolver_Orden_Menu(nombreDestino, false);
                                                control.Hide();
                                            }
                                            if (tabulacion)
                                            {
                                                // padre is the tab page name in the tab branch and
                                                // still empty in the button branch.
                                                this.Actualizar_Ordenacion_Tabulacion("Control_MouseUp", padre, false, "Tabulacion");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (incluido)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Select runs under a lock on _dtObjetos. Rows are matched by exact class name.
        /// </summary>
        private DataRow[] Devolver_DataRow_Objetos(string tcClase)
        {
            DataRow[] filas;
            lock (this._dtObjetos)
            {
                filas = this._dtObjetos.Select("clase = '" + tcClase + "' ");
            }
            return filas;
        }

        /// <summary>
        /// tlMenu picks the Menu column, which holds button-container membership, instead of Padre,
        /// which holds the owning tab page or panel. Both are trimmed, and an unknown object gives
        /// an empty string.
        /// </summary>
        private string Devolver_Padre_Objeto(string tcNombre_Objeto, bool tlMenu)
        {
            string padre = "";
            DataRow[] filas = this._dtPerfil.Select("Nombre_Objeto = '" + tcNombre_Objeto + "' ");
            if (filas.Count<DataRow>() > 0)
            {
                if (tlMenu)
                {
                    padre = Convert.ToString(filas[0]["Menu"]).Trim();
                }
                else
                {
                    padre = Convert.ToString(filas[0]["Padre"]).Trim();
                }
            }
            filas = null;
            return padre;
        }

        /// <summary>
        /// Returns the trimmed Clase of the object's first profile row, or an empty string if the
        /// object is not in the profile.
        /// </summary>
        private string Devolver_Clase_Objeto(string tcNombre_Objeto)
        {
            string clase = "";
            DataRow[] filas = this._dtPerfil.Select("Nombre_Objeto = '" + tcNombre_Objeto + "' ");
            if (filas.Count<DataRow>() > 0)
            {
                clase = Convert.ToString(filas[0]["Clase"]).Trim();
            }
            filas = null;
            return clase;
        }

        /// <summary>
        /// Reads the Libreria column for a class straight from _dtObjetos, without the lock that
        /// Devolver_DataRow_Objetos takes.
        /// </summary>
        private string Devolver_Libreria_Clase(string tcClase)
        {
            string libreria = "";
            DataRow[] filas = this._dtObjetos.Select("Clase = '" + tcClase + "' ");
            if (filas.Count<DataRow>() > 0)
            {
                libreria = Convert.ToString(filas[0]["Libreria"]).Trim();
            }
            filas = null;
            return libreria;
        }

        /// <summary>
        /// Display name for a class, used in the inclusion question. "ewTabPage" gets a fixed text,
        /// and other classes use the Nombre column of their object row.
        /// </summary>
        private string Devolver_Descripcion_Clase(string tcClase)
        {
            string descripcion = "";
            DataRow[] filas = this.Devolver_DataRow_Objetos(tcClase);
            if (tcClase == "ewTabPage")
            {
                descripcion = "Grupo de páginas";
            }
            else if (filas.Count<DataRow>() > 0)
            {
                descripcion = Convert.ToString(filas[0]["Nombre"]).Trim();
            }
            filas = null;
            return descripcion;
        }

        /// <summary>
        /// Like Devolver_Descripcion_Clase but reads the Titulo column. The fixed text here is
        /// keyed on "TabPage" rather than "ewTabPage".
        /// </summary>
        private string Devolver_Titulo_Objeto(string tcClase)
        {
            string titulo = "";
            DataRow[] filas = this.Devolver_DataRow_Objetos(tcClase);
            if (tcClase == "TabPage")
            {
                titulo = "Grupo de páginas";
            }
            else if (filas.Count<DataRow>() > 0)
            {
                titulo = Convert.ToString(filas[0]["Titulo"]).Trim();
            }
            filas = null;
            return titulo;
        }

        /// <summary>
        /// Runs only when _Tipodoc is 1. It first syncs the document selector's allowed types with
        /// the profile's list. Then, when loading a profile outside design mode, it sets
        /// _Tipo_Documento_Habitual from the profile's usual document or, failing that, from the
        /// active till.
        /// </summary>
        private void Actualizar_Propiedad_Documento_Habitual_Formulario(string tcTipo, txtSelTipoDoc toControl_txtSelTipoDoc = null)
        {
            txtSelTipoDoc selTipoDoc = null;
            int tipoDocCaja = 0;
            string mensaje = "";
            if (this._Tipodoc == 1)
            {
                if (toControl_txtSelTipoDoc != null)
                {
                    selTipoDoc = toControl_txtSelTipoDoc;
                }
                else
                {
                    Control control = this.Devolver_Control_Del_Perfil("txtSelTipoDoc");
                    if (control != null)
                    {
                        selTipoDoc = (txtSelTipoDoc)control;
                    }
                }
                if (selTipoDoc != null)
                {
                    // The list is split on '|' and matched exactly. Example: "Ticket|Factura"
                    // allows tickets and invoices but not delivery notes.
                    string[] tiposDocumento = this.Cadena_A_Array(this._cTipo_Documento, Convert.ToChar("|"));
                    bool ticket = false;
                    bool albaran = false;
                    bool factura = false;
                    bool cambios = false;
                    ticket = tiposDocumento.Contains("Ticket");
                    albaran = tiposDocumento.Contains("Albarán");
                    factura = tiposDocumento.Contains("Factura");
                    if (selTipoDoc._Documento_Ticket != ticket)
                    {
                        selTipoDoc._Documento_Ticket = ticket;
                        cambios = true;
                    }
                    if (selTipoDoc._Documento_Albaran != albaran)
                    {
                        selTipoDoc._Documento_Albaran = albaran;
                        cambios = true;
                    }
                    if (selTipoDoc._Documento_Factura != factura)
                    {
                        selTipoDoc._Documento_Factura = factura;
                        cambios = true;
                    }
                    // The selector is refreshed only when a flag actually changed, with
                    // _PrimeraVez set before the refresh.
                    if (cambios)
                    {
                        selTipoDoc._PrimeraVez = true;
                        selTipoDoc._Refresh();
                    }
                }
                if (!this._lGestion && tcTipo == "Cargar_Perfil")
                {
                    string documentoHabitual = this._cDocumento_Habitual;
                    // A fixed usual document maps directly to 1 (Ticket), 2 (Albarán) or 3
                    // (Factura). Any other value falls back to the till's TIPO_DOC.
                    if (!(documentoHabitual == "Ticket"))
                    {
                        if (!(documentoHabitual == "Albarán"))
                        {
                            if (!(documentoHabitual == "Factura"))
                            {
                                EW_GLOBAL._GetVariable("wc_cajatpv");
                                tipoDocCaja = Convert.ToInt32(this.ValorCampoCajaActiva("TIPO_DOC"));
                                // Without a selector control, the till's value is copied unchanged
                                // and no check against the profile is made.
                                if (selTipoDoc == null)
                                {
                                    this._Tipo_Documento_Habitual = tipoDocCaja;
                                    return;
                                }
                                this._Tipo_Documento_Habitual = 0;
                                // A till value of 1 or less means ticket. Each value is kept only
                                // if the profile allows that document, and a refused value leaves
                                // 0 and a message.
                                if (tipoDocCaja <= 1)
                                {
                                    if (selTipoDoc._Documento_Ticket)
                                    {
                                        this._Tipo_Documento_Habitual = 1;
                                    }
                                    else
                                    {
                                        mensaje = "La caja tiene asignado el documento por defecto 'Tickets', pero en el perfil no se permiten realizar tickets.";
                                    }
                                }
                                if (tipoDocCaja == 2)
                                {
                                    if (selTipoDoc._Documento_Albaran)
                                    {
                                        this._Tipo_Documento_Habitual = 2;
                                    }
                                    else
                                    {
                                        mensaje = "La caja tiene asignado el documento por defecto 'Albaranes', pero en el perfil no se permiten realizar albaranes.";
                                    }
                                }
                                if (tipoDocCaja == 3)
                                {
                                    if (selTipoDoc._Documento_Factura)
                                    {
                                        this._Tipo_Documento_Habitual = 3;
                                    }
                                    else
                                    {
                                        mensaje = "La caja tiene asignado el documento por defecto 'Facturas', pero en el perfil no se permiten realizar facturas.";
                                    }
                                }
                                // Fallback picks the first allowed document in the order ticket,
                                // delivery note, invoice. Example: till value 2 with
                                // "Ticket|Factura" refuses the delivery note and falls back to
                                // ticket, giving 1. It stays 0 only if the profile allows none of
                                // the three.
                                if (this._Tipo_Documento_Habitual == 0)
                                {
                                    if (selTipoDoc._Documento_Ticket)
                                    {
                                        this._Tipo_Documento_Habitual = 1;
                                        mensaje = mensaje + Environment.NewLine + Environment.NewLine + "Se cargará el documento ticket.";
                                    }
                                    if (this._Tipo_Documento_Habitual == 0)
                                    {
                                        if (selTipoDoc._Documento_Albaran)
                                        {
                                            this._Tipo_Documento_Habitual = 2;
                                            mensaje = mensaje + Environment.NewLine + Environment.NewLine + "Se cargará el documento albarán.";
                                        }
                                    }
                                    if (this._Tipo_Documento_Habitual == 0)
                                    {
                                        if (selTipoDoc._Documento_Factura)
                                        {
                                            this._Tipo_Documento_Habitual = 3;
                                            mensaje = mensaje + Environment.NewLine + Environment.NewLine + "Se cargará el documento factura.";
                                        }
                                    }
                                    gridArtDocVenta gridDocumento = (gridArtDocVenta)this.Devolver_Control_GridArtDoc();
                                    // The explanation is shown only when the form holds a document
                                    // grid, whose _Documento is passed as the first argument.
                                    if (gridDocumento != null)
                                    {
                                        mensaje = "En el perfil actual se ha configurado como documento inicial 'Según el valor de la caja'." + Environment.NewLine + Environment.NewLine + mensaje;
                                        if (this._Tipo_Documento_Habitual == 0)
                                        {
                                            mensaje += Environment.NewLine + "Revise los documentos del perfil.";
                                        }
                                        this._MessageBox(gridDocumento._Documento, mensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                    }
                                }
                                // The chosen type is pushed to the selector and the selector is
                                // redrawn in both the till and the fixed-document paths.
                                if (selTipoDoc != null)
                                {
                                    selTipoDoc._Tipo_Documento_Habitual = this._Tipo_Documento_Habitual;
                                    selTipoDoc._Refresh();
                                }
                                return;
                            }
                            this._Tipo_Documento_Habitual = 3;
                        }
                        else
                        {
                            this._Tipo_Documento_Habitual = 2;
                        }
                    }
                    else
                    {
                        this._Tipo_Documento_Habitual = 1;
                    }
                    if (selTipoDoc != null)
                    {
                        selTipoDoc._Tipo_Documento_Habitual = this._Tipo_Documento_Habitual;
                        selTipoDoc._Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// When loading a profile, the first row of tdPerfil_C must exist. "Normal" gives a normal
        /// form and any other value gives the touch layout. Other callers keep the current
        /// _TipoFormulario.
        /// </summary>
        private _TiposFormulario Devolver_TipoFormulario(string tcTipo, DataTable tdPerfil_C)
        {
            if (tcTipo == "Cargar_Perfil")
            {
                if (Convert.ToString(tdPerfil_C.Rows[0]["TipoFormulario"]) == "Normal")
                {
                    return _TiposFormulario.Normal;
                }
                return _TiposFormulario.Tactil;
            }
            return this._TipoFormulario;
        }

        /// <summary>
        /// Accepts a copy drag onto an option control only when _nEstado is at least 2.
        /// </summary>
        private void Control_Opciones_Drag_Enter(object sender, DragEventArgs e)
        {
            if (this._nEstado >= 2)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// The dropped data is not inspected: the target's name becomes the new element's menu, and
        /// Nuevo_Control builds the element.
        /// </summary>
        private void Control_Opciones_Drag_Drop(object sender, DragEventArgs e)
        {
            if (this._nEstado >= 2)
            {
                string name = ((Control)sender).Name;
                this._clsElemento._Menu = name;
                this.Nuevo_Control("Drag_And_Drop", "", "", null);
            }
        }

        /// <summary>
        /// Starts a copy drag that carries the pressed option control itself as the data.
        /// </summary>
        private void Control_Opciones_MouseDown(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            control.DoDragDrop(control, DragDropEffects.Copy);
        }

        private void frmGestionPerfil_DragEnter(object sender, DragEventArgs e)
        {
            if (this._nEstado >= 2)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Handles drops from the element tree. e.X/e.Y are screen coordinates, so the form's
        /// Location and the constants 6 and 20 are subtracted. Example: a drop at (500,300) on a
        /// form at (100,50) gives (394,230). Data that is not a TreeNode comes back null and is
        /// ignored.
        /// </summary>
        private void frmGestionPerfil_DragDrop(object sender, DragEventArgs e)
        {
            if (this._nEstado >= 2)
            {
                int posicionX = 0;
                int posicionY = 0;
                TreeNode treeNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                if (!object.Equals(treeNode, null))
                {
                    string texto = treeNode.Text;
                    string nombre = treeNode.Name;
                    posicionX = e.X - this.Location.X - 6;
                    posicionY = e.Y - this.Location.Y - 20;
                    this.Incluir_Nuevo_Control("frmGestionPerfil_DragDrop", texto, nombre, posicionX, posicionY);
                }
            }
        }

        /// <summary>
        /// The dragged tree node is the data that frmGestionPerfil_DragDrop reads back with
        /// GetData(typeof(TreeNode)).
        /// </summary>
        private void treeViewElementos_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.TreeViewElementos.DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        /// <summary>
        /// Only sets the drop effect; dropping on the tree itself adds nothing.
        /// </summary>
        private void treeViewElementos_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Acts only in design mode with _nEstado above 1. After making the form the properties
        /// target, a double-click first clears any selection, otherwise cancels a pending cut, and
        /// only when neither applies opens the form's properties.
        /// </summary>
        private void frmGestionPerfil_DoubleClick(object sender, EventArgs e)
        {
            if (this._lGestion)
            {
                if (this._nEstado > 1)
                {
                    this._ctrObjeto_Propiedades = this;
                    if (this._Lista_Controles_Seleccionados.Count > 0)
                    {
                        this.Opcion_Menu_Deseleccionar_Todos("frmGestionPerfil_DoubleClick");
                        return;
                    }
                    if (this._oControl_Cortar != null)
                    {
                        this._oControl_Cortar = null;
                        return;
                    }
                    this.Ver_Propiedades(sender, e);
                }
            }
        }

        /// <summary>
        /// Each click clears the selection flag before the context menu logic runs.
        /// </summary>
        private void frmGestionPerfil_MouseClick(object sender, MouseEventArgs e)
        {
            this._lSeleccion_Controles = false;
            this.Presentar_Menu("frmGestionPerfil_MouseClick", sender, e);
        }

        /// <summary>
        /// Ends a rubber-band selection. Siblings with a higher child index than Panel_Seleccion
        /// lie behind it in z-order, and those that are visible, intersect the panel and are not
        /// the designer's own objects get selected. The panel is then disposed whenever _nEstado is
        /// above 0.
        /// </summary>
        private void frmGestionPerfil_MouseUp(object sender, MouseEventArgs e)
        {
            this._lSeleccion_Controles = false;
            if (this._nEstado > 0)
            {
                Control panelSeleccion = this.Devolver_Control_Del_Perfil("Panel_Seleccion");
                if (panelSeleccion != null && panelSeleccion.Parent != null)
                {
                    int childIndex = panelSeleccion.Parent.Controls.GetChildIndex(panelSeleccion);
                    // Names are gathered first and selected afterwards, so the walk over
                    // Parent.Controls finishes before any Opcion_Menu call runs.
                    List<string> seleccionados = new List<string>();
                    for (int i = panelSeleccion.Parent.Controls.Count - 1; i > childIndex; i--)
                    {
                        Control controlHermano = panelSeleccion.Parent.Controls[i];
                        string name = controlHermano.Name;
                        if (!this.Objeto_Propio_Gestion_Perfil(name) && controlHermano.Bounds.IntersectsWith(panelSeleccion.Bounds) && controlHermano.Visible)
                        {
                            seleccionados.Add(name);
                        }
                    }
                    foreach (string tcObjeto in seleccionados)
                    {
                        this.Opcion_Menu("Seleccionar_Control", tcObjeto, false);
                    }
                    this.RefrescarControlesEdicion("frmGestionPerfil_MouseUp");
                }
                // ewPanelPerfil is brought to the front before the selection panel is removed.
                this.ewPanelPerfil.BringToFront();
                this.Eliminar_Control_Formulario("Panel_Seleccion");
            }
        }

        /// <summary>
        /// Public flag that the shown click and mouse-up handlers reset to false.
        /// </summary>
        public bool _lSeleccion_Controles;
    }
}
