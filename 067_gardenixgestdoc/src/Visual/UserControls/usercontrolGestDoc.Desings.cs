/*
 * Builds the right-click menus for the document list view and handles their clicks, along with the
 * clicks from the folder-tree menu. There are three list-view menus: one for a folder item, one
 * for the empty area and one for a document item. Every handler first picks a target id from
 * shared control state. That id is idCarpetaActiva for the tree and the empty area,
 * idListViewDocsItemActivo for a clicked folder, or, for documents, whichever list the menu's Tag
 * names. The handler then checks the id or the write permission and hands the work to a carpeta*
 * or documento* method. Document menu handlers cast ewmenuDocumento.Tag to TipoListView, so the
 * Tag must hold one before any of them runs. menuDocumentoHabilitarOpciones finds items by their
 * Name, so the document menu must already be built.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.objetos;

namespace gardenix.gestdoc.Visual.UserControls
{
    public partial class usercontrolGestDoc : UserControl
    {
        #region crear menus contextuales

        /// <summary>
        /// Creates a subfolder under the folder active in the tree. Unlike the copy and properties
        /// handlers, it makes no id &gt; 0 check and relies only on the permission check. The false
        /// flag contrasts with the true passed by the empty-area "new folder" handler.
        /// </summary>
        private void mnuItemCarpetaEnArbolNueva_Click(object sender, EventArgs e)
        {
            // When the write check fails, the handler simply returns and shows nothing itself.
            if (!carpetaOperacionesEscrituraPermitidas(idCarpetaActiva, false)) return;
            carpetaNueva(idCarpetaActiva, false);
        }


        /// <summary>
        /// Copies the whole content of the tree's active folder to a local path. The id is read
        /// once into a local so the check and the call use the same value.
        /// </summary>
        private void mnuItemCarpetaEnArbolGuardarCopiaLocal_Click(object sender, EventArgs e)
        {
            // An id of zero or less means no folder could be resolved, so an error box is shown
            // instead of calling the copy.
            int nIdCarpeta = idCarpetaActiva;

            if (nIdCarpeta > 0) carpetaGuardarCopiaLocal(nIdCarpeta);
            else FUNCTIONS._MessageBox("No se ha podido averiguar el ID de la carpeta a copiar.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Opens the properties of the tree's active folder. The false flag matches the empty-area
        /// handler, while the list-view folder menu passes true for the same call.
        /// </summary>
        private void mnuItemCarpetaEnArbolPropiedades_Click(object sender, EventArgs e)
        {
            int nIdCarpeta = idCarpetaActiva;

            if (nIdCarpeta > 0) carpetaPropiedades(nIdCarpeta, false);
            else FUNCTIONS._MessageBox("No se ha podido averiguar el ID de la carpeta a obtener las propiedades.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        //Menú alternativo (clic derecho del ratón) para las carpetas en listview (en vez de aparecer el tradicional)
        private void crearMenuContextualCarpetaEnListView()
        {
            // Each item gets a Name key, a Text with an & access key, a tooltip and a Click
            // handler. The Name is what lets code find an item later through Items[name].
            ToolStripMenuItem itemMenuCarpetaEnListViewGuardarCopiaLocal = new ToolStripMenuItem();
            itemMenuCarpetaEnListViewGuardarCopiaLocal.Text = "&Guardar copia local";
            itemMenuCarpetaEnListViewGuardarCopiaLocal.Name = "CarpGuardLocal";
            itemMenuCarpetaEnListViewGuardarCopiaLocal.ToolTipText = "Guardar copia local de todo el contenido de la carpeta";
            itemMenuCarpetaEnListViewGuardarCopiaLocal.Click += mnuItemCarpetaEnListViewGuardarCopiaLocal_Click;

            ToolStripMenuItem itemMenuCarpetaEnListViewEliminar = new ToolStripMenuItem();
            itemMenuCarpetaEnListViewEliminar.Text = "&Eliminar";
            itemMenuCarpetaEnListViewEliminar.Name = "CarpEliminar";
            itemMenuCarpetaEnListViewEliminar.ToolTipText = "Eliminar carpeta seleccionada y todo su contenido";
            itemMenuCarpetaEnListViewEliminar.Click += mnuItemCarpetaEnListViewEliminar_Click;

            ToolStripMenuItem itemMenuCarpetaEnListViewRenombrar = new ToolStripMenuItem();
            itemMenuCarpetaEnListViewRenombrar.Text = "&Cambiar nombre";
            itemMenuCarpetaEnListViewRenombrar.Name = "CarpRenombrar";
            itemMenuCarpetaEnListViewRenombrar.ToolTipText = "Cambiar el nombre de la carpeta seleccionada";
            itemMenuCarpetaEnListViewRenombrar.Click += mnuItemCarpetaEnListViewRenombrar_Click;

            ToolStripMenuItem itemMenuCarpetaEnListViewPropiedades = new ToolStripMenuItem();
            itemMenuCarpetaEnListViewPropiedades.Text = "&Propiedades";
            itemMenuCarpetaEnListViewPropiedades.Name = "CarpProp";
            itemMenuCarpetaEnListViewPropiedades.ToolTipText = "Acceder a las propiedades de la carpeta seleccionada";
            itemMenuCarpetaEnListViewPropiedades.Click += mnuItemCarpetaEnListViewPropiedades_Click;

            // The strip is created lazily and then reused. Items.Clear() lets this method run
            // again to rebuild the menu without stacking duplicate entries.
            if (ewmenuCarpetaEnListView == null) ewmenuCarpetaEnListView = new ewcontextmenustrip();
            ewmenuCarpetaEnListView.Items.Clear();
            ewmenuCarpetaEnListView.Items.Add(itemMenuCarpetaEnListViewGuardarCopiaLocal);
            // Separators go between every pair of actions, giving 7 entries: copy, separator,
            // delete, separator, rename, separator, properties.
            ewmenuCarpetaEnListView.Items.Add(new ToolStripSeparator());
            ewmenuCarpetaEnListView.Items.Add(itemMenuCarpetaEnListViewEliminar);
            ewmenuCarpetaEnListView.Items.Add(new ToolStripSeparator());
            ewmenuCarpetaEnListView.Items.Add(itemMenuCarpetaEnListViewRenombrar);
            ewmenuCarpetaEnListView.Items.Add(new ToolStripSeparator());
            ewmenuCarpetaEnListView.Items.Add(itemMenuCarpetaEnListViewPropiedades);
        }

        /// <summary>
        /// Folder actions from the list view target the clicked list item
        /// (idListViewDocsItemActivo), not the tree's active folder. The id is validated before the
        /// write-permission check runs.
        /// </summary>
        private void mnuItemCarpetaEnListViewEliminar_Click(object sender, EventArgs e)
        {
            // Example: right-clicking a subfolder item with id 57 sends 57 to carpetaEliminar even
            // while the tree still has the parent folder active.
            int nIdCarpeta = idListViewDocsItemActivo;
            if (nIdCarpeta > 0)
            {
                if (!carpetaOperacionesEscrituraPermitidas(nIdCarpeta, false)) return;
                carpetaEliminar(nIdCarpeta, true, false);
            }
            else FUNCTIONS._MessageBox("No se ha podido averiguar el ID de la carpeta a eliminar.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Renames the clicked folder item. The same order holds here: id &gt; 0 check, then write
        /// permission, then carpetaRenombrar with the true flag.
        /// </summary>
        private void mnuItemCarpetaEnListViewRenombrar_Click(object sender, EventArgs e)
        {
            int nIdCarpeta = idListViewDocsItemActivo;

            if (nIdCarpeta > 0)
            {
                if (!carpetaOperacionesEscrituraPermitidas(nIdCarpeta, false)) return;
                carpetaRenombrar(nIdCarpeta, true);
            }
            else FUNCTIONS._MessageBox("No se ha podido averiguar el ID de la carpeta a renombrar.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Local copy of the clicked folder item. Like the tree version, it makes no
        /// write-permission check and only needs a positive id.
        /// </summary>
        private void mnuItemCarpetaEnListViewGuardarCopiaLocal_Click(object sender, EventArgs e)
        {
            int nIdCarpeta = idListViewDocsItemActivo;

            if (nIdCarpeta > 0) carpetaGuardarCopiaLocal(nIdCarpeta);
            else FUNCTIONS._MessageBox("No se ha podido averiguar el ID de la carpeta a copiar.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Properties of the clicked folder item. It passes true, while the tree and empty-area
        /// handlers pass false.
        /// </summary>
        private void mnuItemCarpetaEnListViewPropiedades_Click(object sender, EventArgs e)
        {
            int nIdCarpeta = idListViewDocsItemActivo;

            if (nIdCarpeta > 0) carpetaPropiedades(nIdCarpeta, true);
            else FUNCTIONS._MessageBox("No se ha podido averiguar el ID de la carpeta a obtener las propiedades.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);

        }
        //Menú alternativo (clic derecho del ratón) para la zona no ocupada de listview (en vez de aparecer el tradicional)
        private void crearMenuContextualZonaListViewNoOcupada()
        {

            // This item's caption comes from TextAddDocumento() instead of a fixed literal like
            // the other items.
            ToolStripMenuItem itemMenuListViewZonaLibreAnadirDocumento = new ToolStripMenuItem();
            itemMenuListViewZonaLibreAnadirDocumento.Text = TextAddDocumento();
            itemMenuListViewZonaLibreAnadirDocumento.Name = "CarpDocAnadir";
            itemMenuListViewZonaLibreAnadirDocumento.ToolTipText = "Añadir nuevo documento a la carpeta seleccionada";
            itemMenuListViewZonaLibreAnadirDocumento.Click += mnuItemListViewZonaLibreAnadirDocumento_Click;

            ToolStripMenuItem itemMenuListViewZonaLibreEscanearDocumento = null;
            if (_lDispositivoScanner)
            {
                itemMenuListViewZonaLibreEscanearDocumento = new ToolStripMenuItem();
                itemMenuListViewZonaLibreEscanearDocumento.Text = "&Escanear documento";
                itemMenuListViewZonaLibreEscanearDocumento.Name = "CarpDocEscanear";
                itemMenuListViewZonaLibreEscanearDocumento.ToolTipText = "Escanear documento y añadirlo a la carpeta seleccionada";
                itemMenuListViewZonaLibreEscanearDocumento.Click += mnuItemListViewZonaLibreEscanearDocumento_Click;
            }
            // New-folder item for the empty area, wired to the handler that passes true to
            // carpetaNueva.
            ToolStripMenuItem itemMenuListViewZonaLibreCarpetaNueva = new ToolStripMenuItem();
            itemMenuListViewZonaLibreCarpetaNueva.Text = "&Nueva carpeta";
            itemMenuListViewZonaLibreCarpetaNueva.Name = "CarpNueva";
            itemMenuListViewZonaLibreCarpetaNueva.ToolTipText = "Crear nueva carpeta dentro de la carpeta seleccionada";
            itemMenuListViewZonaLibreCarpetaNueva.Click += mnuItemListViewZonaLibreCarpetaNueva_Click;

            ToolStripMenuItem itemMenuListViewZonaLibreGuardarCopiaLocal = new ToolStripMenuItem();
            itemMenuListViewZonaLibreGuardarCopiaLocal.Text = "&Guardar copia local";
            itemMenuListViewZonaLibreGuardarCopiaLocal.Name = "CarpGuardLocal";
            itemMenuListViewZonaLibreGuardarCopiaLocal.ToolTipText = "Guardar copia local de todo el contenido de la carpeta";
            itemMenuListViewZonaLibreGuardarCopiaLocal.Click += mnuItemmListViewZonaLibreGuardarCopiaLocal_Click;

            ToolStripMenuItem itemMenuListViewZonaLibrePropiedades = new ToolStripMenuItem();
            itemMenuListViewZonaLibrePropiedades.Text = "&Propiedades";
            itemMenuListViewZonaLibrePropiedades.Name = "CarpProp";
            itemMenuListViewZonaLibrePropiedades.ToolTipText = "Acceder a las propiedades de la carpeta seleccionada";
            itemMenuListViewZonaLibrePropiedades.Click += mnuItemListViewZonaLibrePropiedades_Click;

            // Same lazy create-then-clear pattern as the folder menu. It yields 8 entries with a
            // scanner (add, scan, separator, new folder, separator, copy, separator, properties)
            // and 7 without one.
            if (ewmenuZonaListViewNoOcupada == null) ewmenuZonaListViewNoOcupada = new ewcontextmenustrip();
            ewmenuZonaListViewNoOcupada.Items.Clear();
            ewmenuZonaListViewNoOcupada.Items.Add(itemMenuListViewZonaLibreAnadirDocumento);
            if (_lDispositivoScanner) ewmenuZonaListViewNoOcupada.Items.Add(itemMenuListViewZonaLibreEscanearDocumento);
            ewmenuZonaListViewNoOcupada.Items.Add(new ToolStripSeparator());
            ewmenuZonaListViewNoOcupada.Items.Add(itemMenuListViewZonaLibreCarpetaNueva);
            ewmenuZonaListViewNoOcupada.Items.Add(new ToolStripSeparator());
            ewmenuZonaListViewNoOcupada.Items.Add(itemMenuListViewZonaLibreGuardarCopiaLocal);
            ewmenuZonaListViewNoOcupada.Items.Add(new ToolStripSeparator());
            ewmenuZonaListViewNoOcupada.Items.Add(itemMenuListViewZonaLibrePropiedades);
        }

        /// <summary>
        /// The empty-area menu has no clicked item, so every action in it targets idCarpetaActiva.
        /// The permission check here passes true, while new folder passes false.
        /// </summary>
        private void mnuItemListViewZonaLibreAnadirDocumento_Click(object sender, EventArgs e)
        {
            if (!carpetaOperacionesEscrituraPermitidas(idCarpetaActiva, true)) return;
            carpetaAnadirDocumento(idCarpetaActiva);
        }
        /// <summary>
        /// Scanning follows the same path as adding a document: a write check on the active folder
        /// with true, then carpetaEscanearDocumento.
        /// </summary>
        private void mnuItemListViewZonaLibreEscanearDocumento_Click(object sender, EventArgs e)
        {
            if (!carpetaOperacionesEscrituraPermitidas(idCarpetaActiva, true)) return;
            carpetaEscanearDocumento(idCarpetaActiva);
        }
        /// <summary>
        /// Local copy of the active folder from the empty area. It repeats the tree handler's id
        /// &gt; 0 guard and error message.
        /// </summary>
        private void mnuItemmListViewZonaLibreGuardarCopiaLocal_Click(object sender, EventArgs e)
        {
            int nIdCarpeta = idCarpetaActiva;

            if (nIdCarpeta > 0) carpetaGuardarCopiaLocal(nIdCarpeta);
            else FUNCTIONS._MessageBox("No se ha podido averiguar el ID de la carpeta a copiar.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        private void mnuItemListViewZonaLibreCarpetaNueva_Click(object sender, EventArgs e)
        {
            if (!carpetaOperacionesEscrituraPermitidas(idCarpetaActiva, false)) return;
            carpetaNueva(idCarpetaActiva, true);
        }
        /// <summary>
        /// Properties of the active folder from the empty area, with the same false flag as the
        /// tree handler.
        /// </summary>
        private void mnuItemListViewZonaLibrePropiedades_Click(object sender, EventArgs e)
        {
            int nIdCarpeta = idCarpetaActiva;

            if (nIdCarpeta > 0) carpetaPropiedades(nIdCarpeta, false);
            else FUNCTIONS._MessageBox("No se ha podido averiguar el ID de la carpeta a obtener las propiedades.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        //Menú alternativo (clic derecho del ratón) para un elemento de la zona ocupada de listview (en vez de aparecer el tradicional)
        private void crearMenuContextualDocumentoEnListView()
        {
            // The Name values of the edit, save and cancel items ("DocAbrirEdicion",
            // "DocGuardarEdicion", "DocCancelarEdicion") are looked up in
            // menuDocumentoHabilitarOpciones. Renaming them here breaks those lookups.
            ToolStripMenuItem itemMenuListViewAbrirDocumentoS50Origen = new ToolStripMenuItem();
            itemMenuListViewAbrirDocumentoS50Origen.Text = "&Abrir documento Sage50";
            itemMenuListViewAbrirDocumentoS50Origen.Name = "DocAbrirDocS50";
            itemMenuListViewAbrirDocumentoS50Origen.ToolTipText = "Abrir documento de Sage50 vinculado al documento seleccionado";
            itemMenuListViewAbrirDocumentoS50Origen.Click += mnuItemDocumentoAbrirDocS50_Click;

            ToolStripMenuItem itemMenuListViewAbrirDocumento = new ToolStripMenuItem();
            itemMenuListViewAbrirDocumento.Text = "&Abrir documento (Sólo lectura)";
            itemMenuListViewAbrirDocumento.Name = "DocAbrirReadOnly";
            itemMenuListViewAbrirDocumento.ToolTipText = "Abrir documento seleccionado en modo sólo lectura";
            itemMenuListViewAbrirDocumento.Click += mnuItemDocumentoAbrirReadOnly_Click;

            // Edit, save and cancel form one group with no separators between them. Which of the
            // three is enabled depends on who is editing the document.
            ToolStripMenuItem itemMenuListViewEditarDocumento = new ToolStripMenuItem();
            itemMenuListViewEditarDocumento.Text = "&Editar documento";
            itemMenuListViewEditarDocumento.Name = "DocAbrirEdicion";
            itemMenuListViewEditarDocumento.ToolTipText = "Abrir documento seleccionado en modo edición";
            itemMenuListViewEditarDocumento.Click += mnuItemDocumentoAbrirEdicion_Click;

            ToolStripMenuItem itemMenuListViewEdicionDocumentoGuardar = new ToolStripMenuItem();
            itemMenuListViewEdicionDocumentoGuardar.Text = "&Guardar cambios documento";
            itemMenuListViewEdicionDocumentoGuardar.Name = "DocGuardarEdicion";
            itemMenuListViewEdicionDocumentoGuardar.ToolTipText = "Guardar cambios efectuados en el documento en modo edición";
            itemMenuListViewEdicionDocumentoGuardar.Click += mnuItemDocumentoGuardarEdicion_Click;

            ToolStripMenuItem itemMenuListViewEdicionDocumentoCancelarEdicion = new ToolStripMenuItem();
            itemMenuListViewEdicionDocumentoCancelarEdicion.Text = "&Cancelar edición documento";
            itemMenuListViewEdicionDocumentoCancelarEdicion.Name = "DocCancelarEdicion";
            itemMenuListViewEdicionDocumentoCancelarEdicion.ToolTipText = "Cancelar la edición del documento";
            itemMenuListViewEdicionDocumentoCancelarEdicion.Click += mnuItemDocumentoCancelar_Click;

            ToolStripMenuItem itemMenuListViewGuardarCopiaLocal = new ToolStripMenuItem();
            itemMenuListViewGuardarCopiaLocal.Text = "&Guardar copia local";
            itemMenuListViewGuardarCopiaLocal.Name = "DocGuardCopLoc";
            itemMenuListViewGuardarCopiaLocal.ToolTipText = "Guardar copia de documento en ruta local";
            itemMenuListViewGuardarCopiaLocal.Click += mnuItemDocumentoGuardarCopiaLocal_Click;

            // The tooltip says deletion covers every version of the document. The handler itself
            // only forwards the id and list type to documentoEliminar.
            ToolStripMenuItem itemMenuListViewEliminar = new ToolStripMenuItem();
            itemMenuListViewEliminar.Text = "&Eliminar";
            itemMenuListViewEliminar.Name = "DocEliminar";
            itemMenuListViewEliminar.ToolTipText = "Eliminar documento seleccionado y todas sus versiones";
            itemMenuListViewEliminar.Click += mnuItemDocumentoEliminar_Click;

            ToolStripMenuItem itemMenuListViewRenombrar = new ToolStripMenuItem();
            itemMenuListViewRenombrar.Text = "&Cambiar nombre";
            itemMenuListViewRenombrar.Name = "DocCambiarNombre";
            itemMenuListViewRenombrar.ToolTipText = "Cambiar el nombre del documento";
            itemMenuListViewRenombrar.Click += mnuItemDocumentoRenombrar_Click;

            ToolStripMenuItem itemMenuListViewPropiedades = new ToolStripMenuItem();
            itemMenuListViewPropiedades.Text = "&Propiedades";
            itemMenuListViewPropiedades.Name = "DocPropiedades";
            itemMenuListViewPropiedades.ToolTipText = "Acceder a las propiedades del documento";
            itemMenuListViewPropiedades.Click += mnuItemDocumentoPropiedades_Click;

            // Rebuilt on every call, the menu holds 15 entries: 9 actions and 6 separators.
            if (ewmenuDocumento == null) ewmenuDocumento = new ewcontextmenustrip();
            ewmenuDocumento.Items.Clear();
            ewmenuDocumento.Items.Add(itemMenuListViewAbrirDocumentoS50Origen);
            ewmenuDocumento.Items.Add(new ToolStripSeparator());
            ewmenuDocumento.Items.Add(itemMenuListViewAbrirDocumento);
            ewmenuDocumento.Items.Add(new ToolStripSeparator());
            ewmenuDocumento.Items.Add(itemMenuListViewEditarDocumento);
            ewmenuDocumento.Items.Add(itemMenuListViewEdicionDocumentoGuardar);
            ewmenuDocumento.Items.Add(itemMenuListViewEdicionDocumentoCancelarEdicion);
            ewmenuDocumento.Items.Add(new ToolStripSeparator());
            ewmenuDocumento.Items.Add(itemMenuListViewGuardarCopiaLocal);
            ewmenuDocumento.Items.Add(new ToolStripSeparator());
            ewmenuDocumento.Items.Add(itemMenuListViewEliminar);
            ewmenuDocumento.Items.Add(new ToolStripSeparator());
            ewmenuDocumento.Items.Add(itemMenuListViewRenombrar);
            ewmenuDocumento.Items.Add(new ToolStripSeparator());
            ewmenuDocumento.Items.Add(itemMenuListViewPropiedades);
        }
        /// <summary>
        /// Sets the edit, save and cancel items from the document's current editor, reloading the
        /// Documento from the id each time. If _UsuarioEdicion is empty, edit is enabled, save and
        /// cancel are off, and the text stays plain. If it equals _cUsuarioActivo after trimming
        /// both, edit is off and save and cancel are on. If another user "X" is editing, all three
        /// are off and the edit text becomes "&amp;Editar documento (editando X)". Cancel always
        /// copies save's state, and the name comparison is case-sensitive.
        /// </summary>
        private void menuDocumentoHabilitarOpciones(int tnIdDocumento)
        {
            Negocio.Clases.Documento documento = new Negocio.Clases.Documento(tnIdDocumento);
            (ewmenuDocumento.Items["DocAbrirEdicion"] as ToolStripItem).Enabled = string.IsNullOrWhiteSpace(documento._UsuarioEdicion);
            (ewmenuDocumento.Items["DocGuardarEdicion"] as ToolStripItem).Enabled = !string.IsNullOrWhiteSpace(documento._UsuarioEdicion) &&
                                                                                                documento._UsuarioEdicion.Trim() == _cUsuarioActivo.Trim();
            (ewmenuDocumento.Items["DocCancelarEdicion"] as ToolStripItem).Enabled = (ewmenuDocumento.Items["DocGuardarEdicion"] as ToolStripItem).Enabled;
            // Computed separately because the caption only names the editor when that editor is
            // someone other than the current user.
            bool lDocEnUsoOtrosUsuarios = !string.IsNullOrWhiteSpace(documento._UsuarioEdicion) && documento._UsuarioEdicion.Trim() != _cUsuarioActivo.Trim();
            (ewmenuDocumento.Items["DocAbrirEdicion"] as ToolStripItem).Text = "&Editar documento" + (lDocEnUsoOtrosUsuarios ? " (editando " + documento._UsuarioEdicion.Trim() + ")" : "");
        }
        /// <summary>
        /// Opens the origin document linked to the selected document through _ShowDocumentoEnlace.
        /// The menu Tag decides whether the id comes from the filters list or the documents list.
        /// </summary>
        private void mnuItemDocumentoAbrirDocS50_Click(object sender, EventArgs e)
        {
            Negocio.Clases.Documento documento = new Negocio.Clases.Documento(
                                                (TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros ? idListViewFiltrosItemActivo : idListViewDocsItemActivo);
            // _Id <= 0 means no Documento was loaded for the id. That error differs from a failed
            // open of an existing document, which also shows its name, and both messages append
            // _Error_message.
            if (documento._Id > 0)
            {
                if (!documento._ShowDocumentoEnlace())
                    FUNCTIONS._MessageBox("No se ha podido abrir el documento origen de Sage50 vinculado al documento " + documento._Nombre.Trim() + "." + Environment.NewLine + Environment.NewLine + documento._Error_message,
                                            "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else FUNCTIONS._MessageBox("No se ha podido crear el objeto Documento correspondiente para este elemento." + Environment.NewLine + Environment.NewLine + documento._Error_message,
                                       "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Read-only opening makes no existence or permission check here. It forwards the id and
        /// the list type to documentoAbrirReadOnly.
        /// </summary>
        private void mnuItemDocumentoAbrirReadOnly_Click(object sender, EventArgs e)
        {
            int tnIdDocumento = (TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros ? idListViewFiltrosItemActivo : idListViewDocsItemActivo;
            documentoAbrirReadOnly(tnIdDocumento, (TipoListView)ewmenuDocumento.Tag);
        }

        /// <summary>
        /// Opening for edit checks that the document loads, then checks write permission with true.
        /// It then picks a local working folder, opens the document there and refreshes the editing
        /// icon on success.
        /// </summary>
        private void mnuItemDocumentoAbrirEdicion_Click(object sender, EventArgs e)
        {
            int nIdDocumento = (TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros ? idListViewFiltrosItemActivo : idListViewDocsItemActivo;
            Negocio.Clases.Documento documento = new Negocio.Clases.Documento(nIdDocumento);
            if (documento._Id > 0)
            {
                if (!documentoOperacionesEscrituraPermitidas(nIdDocumento, true)) return;
                // The working folder is the user's Personal (My Documents) path, falling back to
                // the profile folder. GetFolderPath returns an empty string when a folder cannot
                // be resolved, and if both are empty an error box is shown and nothing opens.
                string cRutaTrabajo = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (string.IsNullOrWhiteSpace(cRutaTrabajo)) cRutaTrabajo = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);//Ruta del perfil del usuario
                if (string.IsNullOrWhiteSpace(cRutaTrabajo))
                    FUNCTIONS._MessageBox("No se ha podido detectar la ruta del usuario a 'Mis Documentos' o 'UserProfile' para poder editar el documento " +
                                          documento._Nombre.Trim() + "'.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    // The current status text is captured before barraEstadoOperacionDocCarpBefore
                    // changes it, so barraEstadoOperacionDocCarpAfter can restore it afterwards.
                    // Reading it after the Before call would capture the in-progress text. Any Tag
                    // other than Documentos uses the filters label.
                    string cTextEstado = (TipoListView)ewmenuDocumento.Tag == TipoListView.Documentos ? ewTsLblEstadoDocs.Text : ewTsLblEstadoFiltros.Text;
                    barraEstadoOperacionDocCarpBefore((TipoListView)ewmenuDocumento.Tag, documento, OperacionDocCarp.Abrir);
                    // The After call runs whatever _Open returns, so the status bar is restored on
                    // failure as well as on success.
                    bool lOk = documento._Open(cRutaTrabajo);
                    barraEstadoOperacionDocCarpAfter((TipoListView)ewmenuDocumento.Tag, documento, cTextEstado);
                    // On success the edit icon is refreshed for the current user and the
                    // document's extension. On failure the name and _Error_message are shown
                    // instead.
                    if (lOk) RefreshIconStateEdition(_cUsuarioActivo, documento._Extension);
                    else FUNCTIONS._MessageBox("No se ha podido abrir en modo edición el archivo '" + documento._Nombre + "'." + Environment.NewLine + Environment.NewLine +
                                               documento._Error_message,
                                               "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else FUNCTIONS._MessageBox("No se ha podido crear el objeto Documento correspondiente para este elemento." + Environment.NewLine + Environment.NewLine + documento._Error_message,
                                       "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Saves one document to a folder the user chooses. The write check here passes false,
        /// unlike editing, which passes true.
        /// </summary>
        private void mnuItemDocumentoGuardarCopiaLocal_Click(object sender, EventArgs e)
        {
            int nIdDocumento = (TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros ? idListViewFiltrosItemActivo : idListViewDocsItemActivo;
            Negocio.Clases.Documento documento = new Negocio.Clases.Documento(nIdDocumento);
            if (documento._Id > 0)
            {
                if (!documentoOperacionesEscrituraPermitidas(nIdDocumento, false)) return;
                FolderBrowserDialog fbdRuta = new FolderBrowserDialog();
                fbdRuta.ShowNewFolderButton = true;
                fbdRuta.Description = "Seleccione carpeta destino";
                // Cancelling the dialog or getting an empty path ends the handler silently, with
                // no message.
                if (fbdRuta.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(fbdRuta.SelectedPath))
                    {
                        // Same status-bar bracket as editing: capture the text, call Before,
                        // download, then call After. The result message, success or error, is
                        // shown only after the status bar is restored.
                        string cTextEstado = (TipoListView)ewmenuDocumento.Tag == TipoListView.Documentos ? ewTsLblEstadoDocs.Text : ewTsLblEstadoFiltros.Text;
                        barraEstadoOperacionDocCarpBefore((TipoListView)ewmenuDocumento.Tag, documento, OperacionDocCarp.GuardarCopiaLocal);
                        bool lOk = documento._Download(fbdRuta.SelectedPath);
                        barraEstadoOperacionDocCarpAfter((TipoListView)ewmenuDocumento.Tag, documento, cTextEstado);
                        if (lOk)
                            FUNCTIONS._MessageBox("Se ha guardado correctamente el documento " + Environment.NewLine + Environment.NewLine +
                                                  "'" + documento._Nombre + "' en la ruta " + Environment.NewLine + Environment.NewLine +
                                                  fbdRuta.SelectedPath,
                                                  "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else FUNCTIONS._MessageBox("No se ha podido guardar copia local del documento '" + documento._Nombre + "'." + Environment.NewLine + Environment.NewLine +
                                                   documento._Error_message,
                                                   "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else FUNCTIONS._MessageBox("No se ha podido crear el objeto Documento correspondiente para este elemento." + Environment.NewLine + Environment.NewLine + documento._Error_message,
                                       "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Deleting checks write permission using the single-argument overload. No id &gt; 0 check
        /// happens in this handler; the id and list type go straight to documentoEliminar.
        /// </summary>
        private void mnuItemDocumentoEliminar_Click(object sender, EventArgs e)
        {
            int nIdDocumento = (TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros ? idListViewFiltrosItemActivo : idListViewDocsItemActivo;
            if (!documentoOperacionesEscrituraPermitidas(nIdDocumento)) return;
            Negocio.Clases.Documento documento = new Negocio.Clases.Documento(nIdDocumento);
            documentoEliminar(nIdDocumento, (TipoListView)ewmenuDocumento.Tag);
        }
        #endregion
    }
}
