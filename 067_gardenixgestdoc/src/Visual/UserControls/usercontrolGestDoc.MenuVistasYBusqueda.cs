/*
 * Handles the document context menu (save or discard an edit, rename, properties), the
 * back/forward history toolbar, the view-style buttons and the document search of the
 * document-management user control. The menu handlers read ewmenuDocumento.Tag to learn whether
 * the menu opened on the filters list or the documents list, take that list's active item id, load
 * a Documento from it and check write permission before acting. Edit-state icons are cached in the
 * list's image lists under the extension plus a suffix and assigned to the selected item.
 * Back/forward move _nIndiceNodosVisitados over lstNodosVisitados, reload the list and then
 * recompute the toolbar state. Search filters become SQL WHERE fragments in a dictionary keyed by
 * upper-case filter key, which the query builder joins with "and", adding tag and property joins
 * when those keys are present.
 */
using gardenix.gestdoc.Negocio.Clases;
using gardenix.gestdoc.Visual.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.gestdoc.Visual.UserControls
{
    public partial class usercontrolGestDoc : UserControl
    {
        /// <summary>
        /// Saves a document that was opened for editing. Control goes: resolve the id, load the
        /// Documento, check write permission, require a local working copy, save with status-bar
        /// feedback, then confirm to the user, reset the item's icon and stamp its date. Every
        /// failure shows a message and returns without changing the list.
        /// </summary>
        private void mnuItemDocumentoGuardarEdicion_Click(object sender, EventArgs e)
        {
            // The menu Tag says which list opened the menu: Filtros takes the filters list's
            // active id, and any other value takes the documents list's id.
            int lnID = (TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros ? this.idListViewFiltrosItemActivo : this.idListViewDocsItemActivo;
            Documento oDoc = new Documento(lnID);
            // An _Id above zero means the document was found; otherwise control falls to the error
            // at the end, which shows oDoc._Error_message.
            if (oDoc._Id > 0)
            {
                // Comprobamos que los usuarios del actual tienen permiso de escritura sobre el documento (y su carpeta)                
                if (!this.documentoOperacionesEscrituraPermitidas(lnID, false, true))
                    return;
                // quiere decir que llega documento en edición
                // guardamos cambios en documento                
                if (!String.IsNullOrWhiteSpace(oDoc._RutaLocal))
                {
                    // The current status text of the list in use is captured before the
                    // before-call replaces it, so it can be handed to the after-call.
                    string cMensajeEstado = ((TipoListView)ewmenuDocumento.Tag == TipoListView.Documentos) ? ewTsLblEstadoDocs.Text : ewTsLblEstadoFiltros.Text;
                    barraEstadoOperacionDocCarpBefore((TipoListView)ewmenuDocumento.Tag, oDoc, OperacionDocCarp.GuardarCambios);
                    // The result is kept and only tested after barraEstadoOperacionDocCarpAfter,
                    // so the status bar is updated even when the save fails.
                    bool ldOk = oDoc._SaveDoc();
                    barraEstadoOperacionDocCarpAfter((TipoListView)ewmenuDocumento.Tag, oDoc, cMensajeEstado);
                    if (!ldOk)
                    {
                        // The document's own error text is appended after a blank line so the user
                        // sees the cause of the failure.
                        FUNCTIONS._MessageBox("No se han podido guardar los cambios del archivo '" + oDoc._Nombre + "' en la gestión documental." + Environment.NewLine + Environment.NewLine + oDoc._Error_message, "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Mostramos la pantalla de observaciones?
                    if (_oGestDoc._Configuracion._ObserNewVersDoc)
                        oDoc._Show(true);
                    else
                    {
                        // message guardado
                        FUNCTIONS._MessageBox("Los cambios en el documento '" + oDoc._Nombre + "' se han guardado correctamente en la gestión documental.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // Modificamos el icono del elemento para señalar que está guardado
                    ListViewItem item = null;
                    // Takes the first selected item of the same list the menu was opened on,
                    // matching the id chosen at the top.
                    if ((TipoListView)ewmenuDocumento.Tag == TipoListView.Documentos)
                        item = ewListViewGestDoc.SelectedItems[0];
                    else
                        item = ewListViewFiltros.SelectedItems[0];

                    if (item != null)
                    {
                        // An empty user selects the plain icon for the extension.
                        // RefreshIconStateEdition writes to SelectedItems[0] of the menu's list,
                        // which is the same item found above.
                        RefreshIconStateEdition("", oDoc._Extension);
                        
                        // Actualizamos la fecha
                        string lcFechaUltModif = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
                        // Sub-item 1 takes today's date in EW_GLOBAL._CustomFormatDate;
                        // DateTime.Today carries no time part, so only the day is shown.
                        item.SubItems[1].Text = lcFechaUltModif;
                    }

                }
                else
                {
                    // An empty _RutaLocal means there is no local working copy, so there is
                    // nothing to save.
                    FUNCTIONS._MessageBox("El documento '" + oDoc._Nombre + "' no ha sido abierto préviamente en modo edición. No se pueden guardar cambios.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha podido crear el objeto Documento correspondiente para este elemento." + Environment.NewLine + Environment.NewLine + oDoc._Error_message, "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        /// <summary>
        /// Picks the icon pair that shows who is editing a document and applies it to the selected
        /// item. A blank user gives the plain icons under the bare extension key; the active user
        /// gives the edition icons under extension + "_Edition"; anyone else gives extension +
        /// "_EditionByOtherUser". Example: "pdf" being edited by another user is cached and looked
        /// up as "pdf_EditionByOtherUser". An unknown extension (null lookup) or a missing icon in
        /// the chosen pair leaves the item unchanged.
        /// </summary>
        private void RefreshIconStateEdition(string tcUsuarioEdicion, string tcExtension)
        {
            FileExensionDocumento oFileExensionDocumento = FunctionsGestDoc._FileExtensionDocumento(tcExtension);
            if (oFileExensionDocumento != null)
            {
                Icon oIconSmall;
                Icon oIconLarge;
                if (String.IsNullOrWhiteSpace(tcUsuarioEdicion))
                {
                    oIconSmall = oFileExensionDocumento._IconSmall;
                    oIconLarge = oFileExensionDocumento._IconLarge;
                }
                else
                {
                    // Plain string equality: the edition user must match _cUsuarioActivo exactly,
                    // including case, to count as the current user.
                    if (tcUsuarioEdicion == this._cUsuarioActivo)
                    {
                        tcExtension += "_Edition";
                        oIconSmall = oFileExensionDocumento._IconSmallEdition;
                        oIconLarge = oFileExensionDocumento._IconLargeEdition;
                    }
                    else
                    {
                        tcExtension += "_EditionByOtherUser";
                        oIconSmall = oFileExensionDocumento._IconSmallEditionByOtherUser;
                        oIconLarge = oFileExensionDocumento._IconLargeEditionByOtherUser;
                    }
                }
                // Both sizes are required because the small and large image lists must receive an
                // image under the same key together.
                if (oIconLarge != null && oIconSmall != null)
                    RefreshIconListView(tcExtension, oIconSmall, oIconLarge);
            }
        }

        /// <summary>
        /// Assigns a cached icon to the first selected item of the list the menu belongs to. The
        /// key is looked up in the small list; when absent, the icons are added to both the small
        /// and the large list under that key, so both lists grow together and one ImageIndex serves
        /// every view mode.
        /// </summary>
        private void RefreshIconListView(string tcExtension, Icon toIconSmall, Icon toIconLarge)
        {
            int lnIndex;
            // Seleccionamos el ListView sobre el que estamos escribiendo
            if ((TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros)
            {
                lnIndex = imgLstListViewFiltrosSmall.Images.IndexOfKey(tcExtension);
                if (lnIndex < 0)
                {
                    imgLstListViewFiltrosSmall.Images.Add(tcExtension, toIconSmall);
                    imgLstListViewFiltrosLarge.Images.Add(tcExtension, toIconLarge);
                    // The new icon was the last one added, so its index is Count - 1; for example,
                    // a list with 5 images gets the new one at index 5.
                    lnIndex = imgLstListViewFiltrosSmall.Images.Count - 1;
                }
                ewListViewFiltros.SelectedItems[0].ImageIndex = lnIndex;

            }
            else
            {
                lnIndex = imgLstListViewDocsSmall.Images.IndexOfKey(tcExtension);
                if (lnIndex < 0)
                {
                    imgLstListViewDocsSmall.Images.Add(tcExtension, toIconSmall);
                    imgLstListViewDocsLarge.Images.Add(tcExtension, toIconLarge);
                    lnIndex = imgLstListViewDocsSmall.Images.Count - 1;
                }
                ewListViewGestDoc.SelectedItems[0].ImageIndex = lnIndex;
                
                
            }
        }

        /// <summary>
        /// Discards the changes of a document opened for editing, following the same id, load,
        /// permission and local-copy checks as saving. On success the item's icon goes back to the
        /// plain extension icon before the information message is shown.
        /// </summary>
        private void mnuItemDocumentoCancelar_Click(object sender, EventArgs e)
        {
            int lnID = (TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros ? this.idListViewFiltrosItemActivo : this.idListViewDocsItemActivo;
            Documento oDoc = new Documento(lnID);
            if (oDoc._Id > 0)
            {
                // Comprobamos que los usuarios del actual tienen permiso de escritura sobre el documento (y su carpeta)
                if (!this.documentoOperacionesEscrituraPermitidas(lnID, false, true))
                    return;

                // quiere decir que llega documento en edición
                // descartamos cambios en documento                
                if (!String.IsNullOrWhiteSpace(oDoc._RutaLocal))
                {
                    // If the discard fails, the message tells the user the document stays in edit
                    // mode, and the icon is left as it is.
                    if (!oDoc._CancelDoc())
                    {
                        FUNCTIONS._MessageBox("No se han podido descartar los cambios del archivo '" + oDoc._Nombre + "' en la gestión documental, continúa en modo edición." + Environment.NewLine + Environment.NewLine + oDoc._Error_message, "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Modificamos el icono del elemento para señalar que ya no está en edición
                    RefreshIconStateEdition("", oDoc._Extension);
                    // message descartado  
                    FUNCTIONS._MessageBox("Se han descartado los posibles cambios efectuados en el documento '" + oDoc._Nombre + "'.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    FUNCTIONS._MessageBox("El documento '" + oDoc._Nombre + "' no ha sido abierto préviamente en modo edición. No se pueden descartar los cambios.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha podido crear el objeto Documento correspondiente para este elemento." + Environment.NewLine + Environment.NewLine + oDoc._Error_message, "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Unlike save and discard, the permission check runs before the Documento is loaded. This
        /// method only switches the list to label editing and starts editing the first selected
        /// item; nothing here writes the new name.
        /// </summary>
        private void mnuItemDocumentoRenombrar_Click(object sender, EventArgs e)
        {
            int lnID = (TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros ? this.idListViewFiltrosItemActivo : this.idListViewDocsItemActivo;
            // Comprobamos que los usuarios del actual tienen permiso de escritura sobre el documento (y su carpeta)
            if (!this.documentoOperacionesEscrituraPermitidas(lnID, true, false))
                return;

            Documento oDoc = new Documento(lnID);
            // An _Id of zero means the document could not be identified, so label editing is never
            // enabled.
            if (oDoc._Id == 0)
            {
                FUNCTIONS._MessageBox("Error interno no determinado, no se ha podido identificar el documento." + Environment.NewLine + Environment.NewLine + oDoc._Error_message, "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if ((TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros)
            {
                ewListViewFiltros.LabelEdit = true;
                if (ewListViewFiltros.SelectedItems.Count > 0)
                    ewListViewFiltros.SelectedItems[0].BeginEdit();
            }
            else
            {
                ewListViewGestDoc.LabelEdit = true;
                if (ewListViewGestDoc.SelectedItems.Count > 0)
                    ewListViewGestDoc.SelectedItems[0].BeginEdit();
            }
        }

        /// <summary>
        /// Opens the document's properties dialog and, if it closes with OK and the name changed,
        /// shows the trimmed new name on the selected item.
        /// </summary>
        private void mnuItemDocumentoPropiedades_Click(object sender, EventArgs e)
        {
            Documento oDoc = new Documento((TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros ? this.idListViewFiltrosItemActivo : this.idListViewDocsItemActivo);
            if (oDoc._Id == 0)
            {
                FUNCTIONS._MessageBox("Error interno no determinado al intentar acceder a las propiedades del documento.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Guardamos nombre inicial para detectar cambios en el mismo
            string tcNombre = oDoc._Nombre;
            // The else belongs to the inner if: with the filters list and a changed name the
            // filters item is renamed; otherwise the documents item is renamed only when the name
            // changed. Example: filters list with an unchanged name reaches the else-if, whose
            // name test is false, so nothing changes.
            if (oDoc._Show() == DialogResult.OK)
                if (!String.IsNullOrWhiteSpace(oDoc._Nombre))
                    if (!oDoc._Nombre.Equals(tcNombre) && (TipoListView)ewmenuDocumento.Tag == TipoListView.Filtros)
                    { 
                        if (ewListViewFiltros.SelectedItems.Count > 0)
                            ewListViewFiltros.SelectedItems[0].Text = oDoc._Nombre.Trim();
                    }
                    else if (!oDoc._Nombre.Equals(tcNombre) && ewListViewGestDoc.SelectedItems.Count > 0)
                        ewListViewGestDoc.SelectedItems[0].Text = oDoc._Nombre.Trim();
        }

        /// <summary>
        /// Sets the back/forward toolbar state and tooltips from the position of
        /// _nIndiceNodosVisitados in lstNodosVisitados. With Count 3: index 1 gives AtrasAdelante
        /// with tooltips naming entries 0 and 2, index 0 gives Adelante, and index 2 gives Atras.
        /// With a single entry at index 0 no branch matches and the state is left as it was.
        /// </summary>
        private void barraNavegacionActualizarEstado()
        {
            // With no history there is nowhere to go, so both directions are disabled.
            if (lstNodosVisitados.Count == 0)
            {
                this._ToolBarNavegacionEstado = EstadoToolBarNavegacion.Nada;
                return;
            }
            else if (ArbolGestDoc.Nodes[0].Nodes.Count == 0)
            {
                arbolInicializarListaNodosVisitados();
                this._ToolBarNavegacionEstado = EstadoToolBarNavegacion.Nada;
                return;
            }
            else if ((this._nIndiceNodosVisitados > 0) && (this._nIndiceNodosVisitados < lstNodosVisitados.Count-1))
            {
                this._ToolBarNavegacionEstado = EstadoToolBarNavegacion.AtrasAdelante;
                // bias esta entre el inicio de la lista y el final
                if ((this._nIndiceNodosVisitados - 1) <= (lstNodosVisitados.Count - 1))
                    ewTsAtras.ToolTipText = "Atrás a '" + lstNodosVisitados.ElementAt(_nIndiceNodosVisitados - 1).Text.Trim() + "'";
                else
                    ewTsAtras.ToolTipText = "";

                if ((this._nIndiceNodosVisitados + 1) <= (lstNodosVisitados.Count - 1))
                    ewTsAdelante.ToolTipText = "Adelante a '" + lstNodosVisitados.ElementAt(_nIndiceNodosVisitados + 1).Text.Trim() + "'";
                else
                    ewTsAdelante.ToolTipText = "";
            }
            else if (this._nIndiceNodosVisitados < (lstNodosVisitados.Count-1))
            {
                this._ToolBarNavegacionEstado = EstadoToolBarNavegacion.Adelante;
                if ((this._nIndiceNodosVisitados + 1) <= (lstNodosVisitados.Count - 1))
                    ewTsAdelante.ToolTipText = "Adelante a '" + lstNodosVisitados.ElementAt(_nIndiceNodosVisitados + 1).Text.Trim() + "'";
                else
                    ewTsAdelante.ToolTipText = "";
            }
            else if (this._nIndiceNodosVisitados > 0)
            {
                this._ToolBarNavegacionEstado = EstadoToolBarNavegacion.Atras;
                if ((this._nIndiceNodosVisitados - 1) <= (lstNodosVisitados.Count - 1))
                    ewTsAtras.ToolTipText = "Atrás a '" + lstNodosVisitados.ElementAt(_nIndiceNodosVisitados - 1).Text.Trim() + "'";
                else
                    ewTsAtras.ToolTipText = "";
            }
        }

        /// <summary>
        /// Moves one step back in the history and shows that folder.
        /// </summary>
        private void ewTsAtras_Click(object sender, EventArgs e)
        {
            this._nIndiceNodosVisitados--;
            // Values below -1 are pulled back to -1. At -1 the range check below fails, so nothing
            // is loaded and the toolbar is not recomputed.
            if (this._nIndiceNodosVisitados < 0)
                this._nIndiceNodosVisitados = -1;
            
            // bias esta entre el inicio de la lista y el final?
            if ((this._nIndiceNodosVisitados>=0) && (this._nIndiceNodosVisitados <= (lstNodosVisitados.Count - 1)))
            {
                // si estamos al final de la lista por la izquierda no hacemos nada
                TreeNode lNodoActivoAlTreeview = lstNodosVisitados.ElementAt(this._nIndiceNodosVisitados);
                if (lNodoActivoAlTreeview != null)
                {
                    // Actualiza el ListView y pone los botones de atrás y adelante dinámicos con la info correcta
                    this.listViewActualizarDesdeBarraNavegacion(lNodoActivoAlTreeview);
                    // The state is recomputed after the list is reloaded, so the tooltips name the
                    // neighbours of the new index.
                    this.barraNavegacionActualizarEstado();
                }
            }
        }

        /// <summary>
        /// Moves one step forward; the index is incremented even past the last entry, in which case
        /// the range check skips loading.
        /// </summary>
        private void ewTsAdelante_Click(object sender, EventArgs e)
        {
            this._nIndiceNodosVisitados++;
            // bias esta entre el inicio de la lista y el final?
            if ((this._nIndiceNodosVisitados >= 0) && (this._nIndiceNodosVisitados <= (lstNodosVisitados.Count - 1)))
            {
                TreeNode lNodoActivoAlTreeview = lstNodosVisitados.ElementAt(this._nIndiceNodosVisitados);
                if (lNodoActivoAlTreeview != null)
                {
                    // Actualiza el ListView y pone los botones de atrás y adelante dinámicos con la info correcta
                    this.listViewActualizarDesdeBarraNavegacion(lNodoActivoAlTreeview);
                    this.barraNavegacionActualizarEstado();
                }
            }
        }


        // Copiamos las imágenes del ImageList Large actual de un ListView a un nuevo ImageList Large
        // con un tamaño indicado como parámetro para que todas las imágenes que se añaden tengan este tamaño
        private void imgLstListViewCargarImagenes(TipoListView toTipoListView, ewListView toListView, int tnTamanyo)
        {
            // iniciamos la imagelist large que queremos cargar, indicamos tamaño deseado
            if (toTipoListView == TipoListView.Documentos)
            {
                // A new ImageList replaces the field and its ImageSize is set first, because
                // WinForms scales each image added afterwards to that size.
                imgLstListViewDocsLarge = new ImageList();
                imgLstListViewDocsLarge.ImageSize = new Size(tnTamanyo, tnTamanyo);
            }
            else
            {
                imgLstListViewFiltrosLarge = new ImageList();
                imgLstListViewFiltrosLarge.ImageSize = new Size(tnTamanyo, tnTamanyo);
            }

            // Estudiamos cada imagen de la imagelist actual
            // para que el nuevo imagelist de imágenes Large este redimensionado a tamaño indicado
            Image imLargeImage = null;
            // Position of the folder image in the current large list, or -1 when there is no
            // "carpeta32" key.
            int lnFolderIndex = toListView.LargeImageList.Images.IndexOfKey("carpeta32");

            // índice de imagen que estudiamos
            int i = 0;
            // Each source image produces exactly one add, in the same order, so indexes in the new
            // list match the old one and the items' ImageIndex values stay valid.
            foreach (Image imSmallImage in toListView.LargeImageList.Images)
            {
                // Only at 48 or 64 px is the folder image swapped for a dedicated resource of that
                // size; at other sizes the existing folder image is copied and rescaled.
                if (tnTamanyo == 48 || tnTamanyo == 64)
                {
                    if (lnFolderIndex >= 0 && i == lnFolderIndex)
                    {
                        if (tnTamanyo == 48)
                            imLargeImage = brinoria.images.Properties.Resources.folder_48;
                        else
                            imLargeImage = brinoria.images.Properties.Resources.folder_64;
                        // Imagen de 48 o 64 px establecida, la añadimos a la imagelist de large images
                        if (toTipoListView == TipoListView.Documentos)
                            imgLstListViewDocsLarge.Images.Add("carpeta32", imLargeImage);
                        else
                            imgLstListViewFiltrosLarge.Images.Add("carpeta32", imLargeImage);
                        // Clearing the folder index makes the folder branch run once; i is
                        // advanced before continue because the step at the end of the loop is
                        // skipped.
                        lnFolderIndex = -1;
                        i++;
                        continue;
                    }
                }

                // For every image except a swapped folder, the existing image is reused and scaled
                // to the new size on add.
                imLargeImage = imSmallImage;
                if (lnFolderIndex >= 0 && i == lnFolderIndex)
                {
                    // Imagen de carpeta, la añadimos a la imagelist de large images
                    if (toTipoListView == TipoListView.Documentos)
                        imgLstListViewDocsLarge.Images.Add("carpeta32", imLargeImage);
                    else
                        imgLstListViewFiltrosLarge.Images.Add("carpeta32", imLargeImage);
                    lnFolderIndex = -1;
                }
                else
                {
                    // Añadimos al final de la imagelist de large images, las images de la lista actual
                    // aunque no cumplan con el tamaño indicado como parámetro como norma general, y el usuario
                    // esté parametrizando un tamaño de 48px, para mantener la extensión personalizada y gestdoc
                    if (toTipoListView == TipoListView.Documentos)
                        imgLstListViewDocsLarge.Images.Add(imLargeImage);
                    else
                        imgLstListViewFiltrosLarge.Images.Add(imLargeImage);
                }
                i++;
            }
            // Dejamos la imagelist large con opciones de resolución ajustadas a 32 bits
            if (toTipoListView == TipoListView.Documentos)
                imgLstListViewDocsLarge.ColorDepth = ColorDepth.Depth32Bit;
            else
                imgLstListViewFiltrosLarge.ColorDepth = ColorDepth.Depth32Bit;

            // calculamos si es DocsView o FiltrosView y aplicamos a dicho ListView        
            toListView.LargeImageList = (toTipoListView == TipoListView.Documentos) ? imgLstListViewDocsLarge : imgLstListViewFiltrosLarge;
            // The rebuilt list becomes the ListView's large image list and is left at 32-bit
            // colour depth.
            toListView.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
        }

        /// <summary>
        /// Each view-style handler sets the style property of the chosen list (documents or
        /// filters) and saves the same style as the user's preference.
        /// </summary>
        private void ewTsVistaDetalles_Click(object sender, EventArgs e, TipoListView toTipoListView)
        {
            if (toTipoListView == TipoListView.Documentos)
                this._VistaDocsEstilo = EstiloVista.Detalles;
            else
                this._VistaFiltrosEstilo = EstiloVista.Detalles;

            guardarEstiloVistaUser(toTipoListView, EstiloVista.Detalles);
        }

        private void ewTsVistaMosaico_Click(object sender, EventArgs e, TipoListView toTipoListView)
        {
            if (toTipoListView == TipoListView.Documentos)
                this._VistaDocsEstilo = EstiloVista.Mosaico;
            else
                this._VistaFiltrosEstilo = EstiloVista.Mosaico;

            guardarEstiloVistaUser(toTipoListView, EstiloVista.Mosaico);
        }

        private void ewTsVistaIconosPequeños_Click(object sender, EventArgs e, TipoListView toTipoListView)
        {
            if (toTipoListView == TipoListView.Documentos)
                this._VistaDocsEstilo = EstiloVista.IconosPequenos;
            else
                this._VistaFiltrosEstilo = EstiloVista.IconosPequenos;

            guardarEstiloVistaUser(toTipoListView, EstiloVista.IconosPequenos);
        }

        private void ewTsVistaIconosMedianos_Click(object sender, EventArgs e, TipoListView toTipoListView)
        {
            if (toTipoListView == TipoListView.Documentos)
                this._VistaDocsEstilo = EstiloVista.IconosMedianos;
            else
                this._VistaFiltrosEstilo = EstiloVista.IconosMedianos;

            guardarEstiloVistaUser(toTipoListView, EstiloVista.IconosMedianos);
        }

        private void ewTsVistaIconosGrandes_Click(object sender, EventArgs e, TipoListView toTipoListView)
        {
            if (toTipoListView == TipoListView.Documentos)
                this._VistaDocsEstilo = EstiloVista.IconosGrandes;
            else
                this._VistaFiltrosEstilo = EstiloVista.IconosGrandes;

            guardarEstiloVistaUser(toTipoListView, EstiloVista.IconosGrandes);

            // Only the large-icons handler repaints the filters list, and only when the filters
            // list was chosen.
            if (toTipoListView != TipoListView.Documentos)
                ewListViewFiltros.Refresh();
        }

        private void ewTsVistaIconosMuyGrandes_Click(object sender, EventArgs e, TipoListView toTipoListView)
        {
            if (toTipoListView == TipoListView.Documentos)
                this._VistaDocsEstilo = EstiloVista.IconosMuyGrandes;
            else
                this._VistaFiltrosEstilo = EstiloVista.IconosMuyGrandes;

            guardarEstiloVistaUser(toTipoListView, EstiloVista.IconosMuyGrandes);
        }

        private void ewTsVistaLista_Click(object sender, EventArgs e, TipoListView toTipoListView)
        {
            if (toTipoListView == TipoListView.Documentos)
                this._VistaDocsEstilo = EstiloVista.Lista;
            else
                this._VistaFiltrosEstilo = EstiloVista.Lista;

            guardarEstiloVistaUser(toTipoListView, EstiloVista.Lista);
        }


        /// <summary>
        /// Runs a search and shows the results in the filters list. A null result clears that list
        /// when it has items; ListView.Clear removes columns as well as items.
        /// </summary>
        private void ewbtBuscarDocs_Click(object sender, EventArgs e)
        {
            DataTable tdtDocumentos = _BusquedaObtenerDatos();
            if (tdtDocumentos == null)
            {
                if (this.ewListViewFiltros.Items.Count>0)
                {
                    this.ewListViewFiltros.Clear();
                    this.ewListViewFiltros.Refresh();
                }
                return;
            }
            _BusquedaMostrarDatos(tdtDocumentos);
        }

        /// <summary>
        /// Passing false disables the search button and shows the wait cursor; true restores both.
        /// </summary>
        private void habilitarInhabilitarControlesEnBusqueda(bool tlActivar)
        {
            // cursor waitcursor if yes not waiting
            Cursor.Current = !tlActivar ? Cursors.WaitCursor : Cursors.Default;
            this.ewbtBuscarDocs.Enabled = tlActivar;

        }

        /// <summary>
        /// While an operation runs (tlActivar false) the overlay panel is shown in front and the
        /// status bar shows the message indented by two spaces; on true the panel is hidden and the
        /// text cleared.
        /// </summary>
        private void habilitarInhabilitarControlesEnOperacionesCarpeta(bool tlActivar, TipoListView toTipoListView, string tcMensaje = "")
        {
            if (!tlActivar)
            {
                this._oPanel.Visible = true;
                this._oPanel.BringToFront();
            }
            else
            {
                this._oPanel.SendToBack();
                this._oPanel.Visible = false;
            }

            // Texto estado filtros
            barraEstadoEscribirTexto(toTipoListView, (!tlActivar) ? "  " + tcMensaje : "");

            // Botón cerrar form, close y close on task manager, problemático... si cerrar deja ngdg es más fácil
            // que se quede más facil un objeto del framework colgado.
            if (!_lEnWidget)
            {
                // Outside widget mode, the hosting form's close box is hidden during the
                // operation; FindForm can return null when the control is not on a form.
                Form lfForm = this.FindForm();
                if (lfForm != null)
                    lfForm.ControlBox = tlActivar;
            }
        }


        /// <summary>
        /// Builds the document search SQL. Every column is wrapped in MAX and grouped by docc.id
        /// because the permission, tag and property joins can give several rows per document;
        /// grouping folds them back into one. Each dictionary value is a ready SQL fragment from
        /// AnadirFiltro and is inserted as it stands.
        /// </summary>
        private String obtenerConsultaSqlDocumentosPorFiltros(Dictionary<string, string> toDicFiltros)
        {

            String lcSQL;
            String lcColumnaNivel;
            String lcInnerTablaPermisos;
            // For SUPERVISOR there are no permission joins and the level column is the constant 2.
            // Any other user sees only documents with a DOC_USER row for that user whose folder
            // also has a CARP_USER row with level 1 or higher, and nivel is that user's highest
            // document level.
            if (_cUsuarioActivo == "SUPERVISOR")
            {
                lcInnerTablaPermisos = "";
                lcColumnaNivel = ", MAX(2) AS nivel ";
            }
            else
            {
                lcColumnaNivel = ", MAX(du.nivel) AS nivel ";
                lcInnerTablaPermisos = "INNER JOIN " + DB.SQLDatabase("GESTDOC", "DOC_USER") + " du on docc.id = du.iddoc AND du.usuario = " + DB.SQLString(_cUsuarioActivo) + " ";
                lcInnerTablaPermisos = lcInnerTablaPermisos + "INNER JOIN " + DB.SQLDatabase("GESTDOC", "CARP_USER") + " cu on cu.idcarpeta = docc.CARPETA AND cu.usuario = " + DB.SQLString(_cUsuarioActivo) + " AND cu.nivel >=1 ";
            }

            lcSQL =
                 " SELECT docc.id, MAX(docc.nom_doc) as nombre, MAX(docc.extension) as extension, MAX(docc.carpeta) as id_parent, MAX(docc.modified) as modified, MAX(docc.created) as created, MAX(docc.usuario) as usuariocrea, MAX(docd.ultuserwri) as usuarioesc, MAX(docd.ultuserlec) as usuariolec, MAX(docd.useract) as useract "  +
                    lcColumnaNivel +
                 " FROM " + DB.SQLDatabase("GESTDOC", "DOCUMENT_C") + " docc INNER JOIN " + DB.SQLDatabase("GESTDOC", "DOCUMENT_D") + " docd on docc.id = docd.iddoc and docc.version = docd.version " +
                 lcInnerTablaPermisos;

            String lcFiltroTags = "";
            String lcFiltroPropiedad = "";
            String lcInnerTags = "";
            String lcInnerPropiedad = "";
            // TryGetValue sets null when the key is absent, which the blank check treats like an
            // empty filter; keys match because AnadirFiltro stores them in upper case. The tags
            // join is needed by the tags.cadena condition.
            toDicFiltros.TryGetValue("TAGS", out lcFiltroTags);
            if (!String.IsNullOrWhiteSpace(lcFiltroTags))
                lcInnerTags = " INNER JOIN " + DB.SQLDatabase("GESTDOC", "DOC_TAGS") + " doctags on docc.id = doctags.iddoc  INNER JOIN " + DB.SQLDatabase("GESTDOC", "TAGS") + " tags on tags.id = doctags.idtag ";

            // The property join is added only when a PROPIEDAD fragment exists.
            toDicFiltros.TryGetValue("PROPIEDAD", out lcFiltroPropiedad);
            if (!String.IsNullOrWhiteSpace(lcFiltroPropiedad))
                lcInnerPropiedad = " INNER JOIN " + DB.SQLDatabase("GESTDOC", "DOC_PROP") + " docprop on docc.id = docprop.iddoc ";

            lcSQL += lcInnerTags;
            lcSQL += lcInnerPropiedad;


            // where
            string cWHERE = "WHERE";
            String tcValores;
            foreach (var lcElemento in toDicFiltros)
            {
                // The upper-cased key is only checked for blankness; any key with a non-blank
                // value adds its fragment.
                var tcClave = lcElemento.Key.ToUpper();
                tcValores = lcElemento.Value;

                if (!String.IsNullOrWhiteSpace(tcClave) && !String.IsNullOrWhiteSpace(tcValores))
                    cWHERE += " " + tcValores + " and ";
            }

            // Each fragment was followed by " and ", so after trimming the last three characters
            // are "and". Example: "WHERE (x) and " trims to "WHERE (x) and" and cutting 3 leaves
            // "WHERE (x) ". Without any fragment the text is exactly "WHERE" and is dropped.
            cWHERE = cWHERE.Trim();
            if (cWHERE != "WHERE")
                cWHERE = cWHERE.Substring(0, cWHERE.Length - 3);
            else // quitamos where si no hay filtros
                cWHERE = "";

            // Agrupamos y ordenamos para que tags se obtengan ok
            lcSQL += cWHERE + " GROUP BY docc.id  ORDER BY MAX(docc.nom_doc)";

            return lcSQL;
        }


        /// <summary>
        /// Runs the query built from the filters into a new table filled through DB.SQLExec, then
        /// adds the per-row icon data before returning it.
        /// </summary>
        private DataTable buscarDocumentos(Dictionary<string, string> toDicFiltros)
        {
            DataTable ldtDocumentosObtenidos = new DataTable();
            String lcSQL = obtenerConsultaSqlDocumentosPorFiltros(toDicFiltros);
            DB.SQLExec(lcSQL, ref ldtDocumentosObtenidos);
            this.anadirIconosResultadosBusqueda(ref ldtDocumentosObtenidos);

            return ldtDocumentosObtenidos;
        }

        /// <summary>
        /// The icon columns are added before the null/empty check. For every row whose extension is
        /// known, the six icon cells (small and large, plain, edited by the current user, edited by
        /// another user) are filled; rows with unknown extensions keep whatever those cells already
        /// hold.
        /// </summary>
        private void anadirIconosResultadosBusqueda(ref DataTable tdtDocumentosObtenidos)
        {
            FunctionsGestDoc._AddColumnsIconDocumentos(tdtDocumentosObtenidos, true);
            // Si select en tabla documentos no modifica las columnas
            if (tdtDocumentosObtenidos == null || tdtDocumentosObtenidos.Rows.Count == 0)
                return;

            // ICONEXTENSIONES
            // Extension de los document obtenidos
            String lcExtension;
            FileExensionDocumento oFileExensionDocumento;
            foreach (DataRow ldrDocumento in tdtDocumentosObtenidos.Rows)
            {
                // Convert.ToString turns a DBNull extension into an empty string, so null
                // extensions are looked up as "".
                lcExtension = Convert.ToString(ldrDocumento["extension"]).Trim();
                oFileExensionDocumento = FunctionsGestDoc._FileExtensionDocumento(lcExtension);
                if (oFileExensionDocumento != null)
                {
                    ldrDocumento["IconSmall"] = oFileExensionDocumento._IconSmall;
                    ldrDocumento["IconLarge"] = oFileExensionDocumento._IconLarge;
                    ldrDocumento["IconSmallEdition"] = oFileExensionDocumento._IconSmallEdition;
                    ldrDocumento["IconLargeEdition"] = oFileExensionDocumento._IconLargeEdition;
                    ldrDocumento["IconSmallEditionByOtherUser"] = oFileExensionDocumento._IconSmallEditionByOtherUser;
                    ldrDocumento["IconLargeEditionByOtherUser"] = oFileExensionDocumento._IconLargeEditionByOtherUser;
                }
            }
        }
        /// <summary>
        /// Turns one filter into a WHERE fragment and stores it under its upper-cased, trimmed key.
        /// Each known key is matched to the column its values are compared with; PROPIEDAD builds
        /// its fragment from the whole filter. Unknown keys, or an empty fragment, add nothing.
        /// </summary>
        private void AnadirFiltro(Dictionary<string, string> toDicFiltros, FiltroDocumentos toFiltroDocumento)
        {
            string clave = toFiltroDocumento._Clave.ToUpper();
            string condicionWhere = "";

            // The switch uses the untrimmed key, so a key with surrounding spaces matches no case
            // and is not added, although the stored key would be trimmed.
            switch (clave)
            {
                // llegan las claves en mayúsculas
                case "TAGS":
                    condicionWhere = ConcatenarValoresOr("tags.cadena", toFiltroDocumento._Seleccionados);
                    break;
                case "USERCREATE":
                    condicionWhere = ConcatenarValoresOr("docc.usuario", toFiltroDocumento._Seleccionados);
                    break;
                case "USERWRITE":
                    condicionWhere = ConcatenarValoresOr("docd.ultuserwri", toFiltroDocumento._Seleccionados);
                    break;
                case "USERREAD":
                    condicionWhere = ConcatenarValoresOr("docd.ultuserlec", toFiltroDocumento._Seleccionados);
                    break;
                case "EXTENSION":
                    condicionWhere = ConcatenarValoresOr("docc.extension", toFiltroDocumento._Seleccionados);
                    break;
                case "PROPIEDAD":
                    condicionWhere = ConcatenarValoresPropiedadOr(toFiltroDocumento);
                    break;
            }

            // Dictionary.Add throws on a duplicate key, so each filter key can be added only once
            // per search.
            if (!String.IsNullOrWhiteSpace(condicionWhere))
                toDicFiltros.Add(toFiltroDocumento._Clave.Trim().ToUpper(), condicionWhere);
        }

    }
}
