/*
 * Lets files and folders from the file system be uploaded into folders of a document store, and
 * handles the mouse, sort, rename and selection events of the documents list and the filters list.
 * dradAndDrop first checks read-only access and full access to the destination folder. It then
 * screens drops on folder id 1 through dragAndDropControlCarpetaRaiz and uploads each element as a
 * Carpeta or a Documento. During multi-element runs it drives two status-bar progress bars and
 * disables the controls. The list view handlers share the sort column fields, the active item ids,
 * the list view Tag and the tree's selected node, so the rename handler depends on
 * SelectedIndexChanged having set the active id first. carpetaAnadirDocumento and
 * carpetaEscanearDocumento check the target folder and the user's access before adding documents,
 * either from the pending _DocumentosEnlace list or from a file dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using gardenix.gestdoc.Negocio.Clases;

namespace gardenix.gestdoc.Visual.UserControls
{
    public partial class usercontrolGestDoc
    {
        /// <summary>
        /// Decides whether a drop onto the root folder may go ahead, counting folders with
        /// esCarpeta and treating every other path as a document. It returns false only when at
        /// least one document and no folder was dropped. A mixed drop returns true after a warning,
        /// and a drop of folders only returns true silently. Example: three paths, one of them a
        /// folder, give nNumCarpeta 1 and nNumDocumento 2, show "existen 2 documentos…" and return
        /// true. An empty array gives 0 and 0 and returns true.
        /// </summary>
        private bool dragAndDropControlCarpetaRaiz(string[] teElementosArrastrados)
        {
            int nNumCarpeta = teElementosArrastrados.Where(x => esCarpeta(x)).Count();
            int nNumDocumento = teElementosArrastrados.Count() - nNumCarpeta;
            if (nNumDocumento >= 1)
            {
                if (nNumCarpeta == 0)
                {
                    // Only documents were dropped, so nothing could be stored in the root and the
                    // whole operation is refused.
                    brinoria.functions.FUNCTIONS._MessageBox("!Atención! No está permitido arrastrar documentos a la carpeta raíz 'Documentos' de la gestión documental.",
                        "Gestión documental",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    return false;
                }
                else
                {
                    // Mixed drop: this method only warns. The documents are actually skipped by
                    // dradAndDrop's loop, which ignores non-folder paths when the destination id
                    // is 1.
                    string cTextoDocumentosOmitidos = "";
                    if (nNumDocumento == 1)
                    {
                        cTextoDocumentosOmitidos = "existe 1 documento que va a ser omitido";
                    }
                    else
                    {
                        cTextoDocumentosOmitidos = "existen " + nNumDocumento.ToString() + " documentos que van a ser omitidos";
                    }
                    brinoria.functions.FUNCTIONS._MessageBox("¡Atención! Entre los " + teElementosArrastrados.Count().ToString() + " elementos que está arrastrando " + cTextoDocumentosOmitidos + "." + Environment.NewLine + Environment.NewLine +
                        "No está permitido arrastrar documentos a la carpeta raíz 'Documentos' de la gestión documental, es necesario crear una carpeta o seleccionar una carpeta distinta de la raíz.",
                        "Gestión documental",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button2);
                }
            }
            // True here means at least one folder will be uploaded, or the array had no documents
            // at all.
            return true;
        }


        #region CarpetasArbol

        /// <summary>
        /// Uploads every dropped path into folder tnIdCarpetaDestino. toNodoArbolCarpetaDestino
        /// receives the tree nodes for new folders and is re-clicked at the end to refresh the
        /// view, and teTipoDragAndDrop decides whether that refresh happens.
        /// </summary>
        private void dradAndDrop(int tnIdCarpetaDestino, TreeNode toNodoArbolCarpetaDestino, DragEventArgs e, TipoDragAndDrop teTipoDragAndDrop)
        {
            // The read-only check runs before any folder is loaded, so a read-only user never
            // reaches the database-backed access test below.
            if (accesoUserFormSoloLectura())
            {
                brinoria.functions.FUNCTIONS._MessageBox("El usuario activo '" + _cUsuarioActivo.Trim() + "' tiene acceso de solo lectura a la pantalla." + Environment.NewLine + Environment.NewLine + "Operación no permitida.",
                    "Gestión documental",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }
            {
                // Loads the destination folder by id. Anything other than eTipoAcceso.Completo for
                // the active user aborts before the drop data is read.
                Carpeta oCarpetaDestino = new Carpeta(tnIdCarpetaDestino);
                if (oCarpetaDestino._AccesoUsuario(_cUsuarioActivo) != eTipoAcceso.Completo)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No tiene acceso total a la carpeta para poder arrastrar elementos a ella.", "Gestión documental",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    return;
                }
            }
            // FileDrop data is the array of full paths the user dragged from the shell.
            string[] teElementosArrastrados = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            int nNumElementos = teElementosArrastrados.GetLength(0);
            // A drop with no paths leaves the UI untouched.
            if (nNumElementos <= 0)
            {
                return;
            }
            // In multi mode, bar 1 counts top-level elements and bar 2 counts the contents of the
            // folder being uploaded. In single mode, bar 1 is sized to the contents of the one
            // element.
            bool lMultiplesElementos = nNumElementos > 1;

            // Id 1 is handled as the root folder, where only folders may be dropped.
            if (tnIdCarpetaDestino == 1)
            {
                if (!dragAndDropControlCarpetaRaiz(teElementosArrastrados))
                {
                    return;
                }
            }
            if (lMultiplesElementos)
            {
                // Controls are disabled once for the whole batch and re-enabled after the loop.
                progressBarInicializar(this.tsProgressBarDocs1, nNumElementos);
                habilitarInhabilitarControlesEnOperacionesCarpeta(false, TipoListView.Documentos, "Subiendo elementos a la gestión documental ...");
            }
            int nNumErrores = 0;
            foreach (string cElemento in teElementosArrastrados)
            {
                if (lMultiplesElementos)
                {
                    // The step happens before the element is processed, so the bar reaches its
                    // maximum as the last element starts.
                    this.tsProgressBarDocs1.PerformStep();
                    this.ewstatusstripEstadoDocs.Refresh();
                }
                if (esCarpeta(cElemento))
                {
                    Carpeta oCarpeta = new Carpeta();
                    // _New creates the folder record under the destination using _oEnlace. If it
                    // fails, the && below skips _Upload and the element counts as a failed upload.
                    bool lNew = oCarpeta._New(tnIdCarpetaDestino, _oEnlace);
                    if (!lMultiplesElementos)
                    {
                        // _NumArchivosYCarpetas sizes the bar to the folder's contents, so _Upload
                        // can step it once per item.
                        progressBarInicializar(this.tsProgressBarDocs1, FunctionsGestDoc._NumArchivosYCarpetas(cElemento));
                        habilitarInhabilitarControlesEnOperacionesCarpeta(false, TipoListView.Documentos, "Subiendo " + cElemento + " ...");
                    }
                    else
                    {
                        progressBarInicializar(this.tsProgressBarDocs2, FunctionsGestDoc._NumArchivosYCarpetas(cElemento));
                        barraEstadoEscribirTexto(TipoListView.Documentos, "Subiendo " + cElemento + " ...");
                    }
                    // The bar handed to _Upload matches the mode: bar 2 in a batch, bar 1 for a
                    // single folder.
                    bool lUpload = lNew && oCarpeta._Upload(cElemento, (lMultiplesElementos ? this.tsProgressBarDocs2 : this.tsProgressBarDocs1));
                    if (lUpload)
                    {
                        arbolNuevoNodo(toNodoArbolCarpetaDestino, oCarpeta._Id, oCarpeta._Nombre);
                    }
                    else
                    {
                        // A failed upload can still leave a created folder with an id above zero.
                        // Its node is added so the tree shows that record.
                        if (oCarpeta._Id > 0)
                        {
                            arbolNuevoNodo(toNodoArbolCarpetaDestino, oCarpeta._Id, oCarpeta._Nombre);
                        }
                        string cMensajeError = "No se ha podido realizar el upload de la carpeta '" + cElemento.Trim() + "'." + Environment.NewLine + Environment.NewLine + oCarpeta._Error_message;
                        brinoria.functions.FUNCTIONS._MessageBox(cMensajeError, "Gestión documental",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }
                    // In single mode the controls disabled above are restored right after this one
                    // folder.
                    if (!lMultiplesElementos)
                    {
                        this.tsProgressBarDocs1.Visible = false;
                        habilitarInhabilitarControlesEnOperacionesCarpeta(true, TipoListView.Documentos, "");
                    }
                }
                else
                {
                    // Documents dropped on the root are skipped silently here, as announced by
                    // dragAndDropControlCarpetaRaiz.
                    if (tnIdCarpetaDestino != 1)
                    {
                        barraEstadoEscribirTexto(TipoListView.Documentos, "Subiendo " + cElemento + " ...");
                        Documento oDocumento = new Documento();
                        bool lUpload = oDocumento._New(tnIdCarpetaDestino, _oEnlace);
                        lUpload = lUpload && oDocumento._Upload(cElemento);
                        if (lUpload)
                        {
                            // A single dropped document opens in its own form through _Show, whose
                            // result is not checked here. In a batch each document is saved
                            // directly with _Save instead.
                            if (nNumElementos == 1)
                            {
                                oDocumento._Show();
                            }
                            else
                            {
                                if (!oDocumento._Save())
                                {
                                    nNumErrores += 1;
                                    // Individual error boxes stop once nNumErrores reaches 10, so
                                    // at most nine appear however many documents fail.
                                    if (nNumErrores < 10)
                                    {
                                        string cMensajeError = "No se ha podido guardar el documento '" + oDocumento._Nombre.Trim() + "' en la gestión documental. " + Environment.NewLine + Environment.NewLine + oDocumento._Error_message;
                                        brinoria.functions.FUNCTIONS._MessageBox(cMensajeError, "Gestión documental",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Either _New or _Upload failed. The failure is counted the same way
                            // as a failed _Save.
                            nNumErrores += 1;
                            if (nNumErrores < 10)
                            {
                                string cMensajeError = "No se ha podido guardar el documento '" + oDocumento._Nombre.Trim() + "' en la gestión documental. " + Environment.NewLine + Environment.NewLine + oDocumento._Error_message;
                                brinoria.functions.FUNCTIONS._MessageBox(cMensajeError, "Gestión documental",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                            }
                        }
                    }
                }
                if (lMultiplesElementos)
                {
                    // DoEvents lets the status strip and the form repaint between elements of a
                    // long batch.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            if (lMultiplesElementos)
            {
                this.tsProgressBarDocs1.Visible = false;
                this.tsProgressBarDocs2.Visible = false;
                habilitarInhabilitarControlesEnOperacionesCarpeta(true, TipoListView.Documentos, "");
            }
            // Drops onto a folder item inside the list view skip this step. Every other drop
            // re-clicks the destination node to reload its contents.
            if (teTipoDragAndDrop != TipoDragAndDrop.WindowsAItemCarpetaListView)
            {
                clickDobleClickEnNodo(toNodoArbolCarpetaDestino, true, true);
            }
            // A summary appears only above 10 errors. Example: 12 failures give nine individual
            // boxes followed by this summary.
            if (nNumErrores > 10)
            {
                string cMensajeError = "Se han producido " + nNumErrores.ToString() + " errores en la operación Drag And Drop." + Environment.NewLine + Environment.NewLine + "Revise el resultado del proceso en la carpeta destino.";
                brinoria.functions.FUNCTIONS._MessageBox(cMensajeError, "Gestión documental",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region ListView

        /// <summary>
        /// Reacts only to clicks on empty space in a list. A right click on the documents list
        /// opens the empty-area context menu at the cursor. Any other click there clears that
        /// list's status bar.
        /// </summary>
        private void ewListView_MouseDown(object sender, MouseEventArgs e, TipoListView toTipoListView)
        {
            var loTratadorEventos = (ListView)sender;
            if (loTratadorEventos.GetItemAt(e.X, e.Y) == null)
            {
                if ((toTipoListView == TipoListView.Documentos) && (e.Button == MouseButtons.Right))
                {
                    this.ewListViewGestDoc.Focus();
                    this.ewmenuZonaListViewNoOcupada.Show(Cursor.Position.X, Cursor.Position.Y);
                }
                else
                {
                    barraEstadoVaciar(toTipoListView);
                }
            }
        }

        /// <summary>
        /// Shows a count only for multi-selection. Single selection is reported by
        /// SelectedIndexChanged.
        /// </summary>
        private void ewListView_MouseUp(object sender, MouseEventArgs e, TipoListView toTipoListView)
        {
            var loTratadorEventos = (brinoria.objetos.ewListView)sender;
            if (loTratadorEventos.SelectedItems.Count > 1)
            {
                string cTextoStatus = loTratadorEventos.SelectedItems.Count.ToString() + " elementos seleccionados.";
                barraEstadoEscribirTexto(toTipoListView, cTextoStatus);
            }
        }

        /// <summary>
        /// Each list keeps its own sort column in sortColumnDocs or sortColumnFiltros. Clicking a
        /// new column sorts it ascending, and clicking the same column again toggles the order.
        /// Example: clicking column 2 twice gives Ascending, then Descending.
        /// </summary>
        private void ewListView_ColumnClick(object sender, ColumnClickEventArgs e, TipoListView toTipoListView)
        {
            brinoria.objetos.ewListView loListView = (brinoria.objetos.ewListView)sender;
            if (loListView == null)
            {
                return;
            }

            if (e.Column != (toTipoListView == TipoListView.Documentos ? this.sortColumnDocs : this.sortColumnFiltros))
            {
                if (toTipoListView == TipoListView.Documentos)
                {
                    this.sortColumnDocs = e.Column;
                }
                else
                {
                    this.sortColumnFiltros = e.Column;
                }
                loListView.Sorting = SortOrder.Ascending;
            }
            else
            {
                if (loListView.Sorting == SortOrder.Ascending)
                {
                    loListView.Sorting = SortOrder.Descending;
                }
                else
                {
                    loListView.Sorting = SortOrder.Ascending;
                }
            }
            // A new comparer built from the column and the current order must be assigned before
            // Sort, because the comparer carries both.
            loListView.ListViewItemSorter = new ListViewItemComparer(e.Column, loListView.Sorting);
            loListView.Sort();
        }

        /// <summary>
        /// Moves the tree selection up to the parent of the selected node, if it has one. This is
        /// used when a folder-creation edit ends, so the selection returns to the containing
        /// folder.
        /// </summary>
        private void ewListView_AfterLabelEditSelectNodeCreateFolder()
        {
            if (this.ArbolGestDoc.SelectedNode.Parent != null)
            {
                this.ArbolGestDoc.SelectedNode = ArbolGestDoc.SelectedNode.Parent;
            }
        }

        /// <summary>
        /// Validates and applies an in-place rename. The list view's Tag marks the edit as
        /// "CreateFolder" or "RenameFolder", and the object is rebuilt from the active item id that
        /// SelectedIndexChanged stored.
        /// </summary>
        private void ewListView_AfterLabelEdit(object sender, LabelEditEventArgs e, TipoListView toTipoListViewOrigen)
        {
            brinoria.objetos.ewListView loListView = (brinoria.objetos.ewListView)sender;
            if (loListView == null)
            {
                return;
            }
            bool lCarpeta = false;
            bool lCreateFolder = Convert.ToString(loListView.Tag) == "CreateFolder";
            ListViewItem loItem = loListView.Items[e.Item];
            gardenix.gestdoc.Negocio.Interfices.IObjetoGestDoc loObjetoGestDoc;
            // The item is a folder only in the documents list with an active item of type Carpeta.
            // Items in the filters list are always documents.
            if ((toTipoListViewOrigen == TipoListView.Documentos) && (tipoListViewItemActivo == TipoItemListView.Carpeta))
            {
                loObjetoGestDoc = new Carpeta(this.idListViewDocsItemActivo);
                lCarpeta = true;
            }
            else
            {
                loObjetoGestDoc = new Documento(toTipoListViewOrigen == TipoListView.Documentos ? this.idListViewDocsItemActivo : this.idListViewFiltrosItemActivo);
            }
            // An id of zero means the object could not be loaded, and the edit just ends with
            // LabelEdit turned off.
            if (loObjetoGestDoc._Id > 0)
            {
                // A null label means the text was left unchanged or the edit was cancelled. For a
                // folder, editing is switched off and, in create mode, the selection returns to
                // the parent. For a document the method returns directly.
                if (e.Label == null)
                {
                    if (lCarpeta)
                    {
                        loListView.LabelEdit = false;
                        if (lCreateFolder)
                        {
                            ewListView_AfterLabelEditSelectNodeCreateFolder();
                        }
                    }
                    return;
                }

                // Each rejection below cancels the edit, so the item keeps its old text, switches
                // editing off and moves the tree selection to the parent.
                if (String.IsNullOrWhiteSpace(e.Label))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No puede dejar el nombre " + (lCarpeta ? "de la carpeta" : "del documento") + " en blanco.",
                                                 "Gestión documental",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Hand);
                    e.CancelEdit = true;
                    loListView.LabelEdit = false;
                    ewListView_AfterLabelEditSelectNodeCreateFolder();
                    return;
                }
                // These are the characters that Windows does not allow in file and folder names.
                if (e.Label.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) != -1)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("El nombre " + (lCarpeta ? "de la carpeta" : "del documento") + " no puede contener ninguno de los carácteres siguientes: \\/:*?\"<>|",
                                                "Gestión documental",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Hand);

                    e.CancelEdit = true;
                    loListView.LabelEdit = false;
                    ewListView_AfterLabelEditSelectNodeCreateFolder();
                    return;
                }
                // The limits come from _nLongMaxNombreCarpeta and _nLongMaxNombreDocumento,
                // depending on the kind of object being renamed.
                if (e.Label.Length > (lCarpeta ? this._nLongMaxNombreCarpeta : this._nLongMaxNombreDocumento))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("El nombre " + (lCarpeta ? "de la carpeta" : "del documento") + " no puede ser más largo de " + (lCarpeta ? this._nLongMaxNombreCarpeta.ToString() : this._nLongMaxNombreDocumento.ToString()) + " carácteres.",
                                                "Gestión documental",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Hand);

                    e.CancelEdit = true;
                    loListView.LabelEdit = false;
                    ewListView_AfterLabelEditSelectNodeCreateFolder();
                    return;
                }
                // The blank check above guarantees at least one character, so Substring on the
                // last position cannot go out of range.
                if (lCarpeta && (e.Label.Substring(e.Label.Length - 1, 1) == "."))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("El nombre de la carpeta no puede finalizar en .",
                                                "Gestión documental",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Hand);
                    e.CancelEdit = true;
                    loListView.LabelEdit = false;
                    ewListView_AfterLabelEditSelectNodeCreateFolder();
                    return;
                }
                string cNuevoNombre = e.Label;
                // _Rename stores the new name. On failure the edit is cancelled and the message
                // carries _Error_message, but the tree selection is left where it is.
                if (!loObjetoGestDoc._Rename(cNuevoNombre))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No se ha podido cambiar el nombre " + (lCarpeta ? "de la carpeta" : "del documento") + "." + Environment.NewLine + Environment.NewLine +
                        loObjetoGestDoc._Error_message,
                        "Gestión documental",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    e.CancelEdit = true;
                    loListView.LabelEdit = false;
                    return;
                }
                // Name and Text are both updated, so lookups by key and the visible label stay in
                // step.
                loItem.Name = cNuevoNombre;
                loItem.Text = cNuevoNombre;
                if (lCarpeta)
                {
                    if (lCreateFolder)
                    {
                        // In create mode the new folder is the selected tree node at this point.
                        // It is renamed, and then the selection moves to its parent.
                        this.ArbolGestDoc.SelectedNode.Name = cNuevoNombre;
                        this.ArbolGestDoc.SelectedNode.Text = cNuevoNombre;
                        ewListView_AfterLabelEditSelectNodeCreateFolder();
                    }
                    else
                    {
                        if (Convert.ToString(loListView.Tag) == "RenameFolder")
                        {
                            // In rename mode the folder is looked for among the children of the
                            // selected node, matching by Tag against the object's id.
                            TreeNode loNodoArbolHijo = this.ArbolGestDoc.SelectedNode.Nodes.OfType<TreeNode>().FirstOrDefault(node => node.Tag.Equals(loObjetoGestDoc._Id));
                            if (loNodoArbolHijo != null)
                            {
                                loNodoArbolHijo.Name = cNuevoNombre;
                                loNodoArbolHijo.Text = cNuevoNombre;
                            }
                            else
                            {
                                // With no matching child, the selected node itself is renamed when
                                // its Tag equals that id.
                                if (Convert.ToInt32(this.ArbolGestDoc.SelectedNode.Tag) == loObjetoGestDoc._Id)
                                {
                                    this.ArbolGestDoc.SelectedNode.Name = cNuevoNombre;
                                    this.ArbolGestDoc.SelectedNode.Text = cNuevoNombre;
                                }
                            }
                        }
                    }
                }
            }
            // Editing is switched off after every completed edit, so labels are editable only when
            // LabelEdit is enabled again on purpose.
            loListView.LabelEdit = false;
        }
        /// <summary>
        /// Records the active item and fills the status bar, but only for exactly one selected item
        /// in a focused list. Zero selected items clear the status bar, and several are reported by
        /// MouseUp.
        /// </summary>
        private void ewListView_SelectedIndexChanged(object sender, EventArgs e, TipoListView toTipoListView)
        {
            ListView loListView = (ListView)sender;
            if (loListView == null)
            {
                return;
            }
            if ((loListView.SelectedItems.Count == 1) && (loListView.Focused))
            {
                if (toTipoListView == TipoListView.Documentos)
                {
                    // Documents list tags carry a prefix whose first character "C" marks a folder,
                    // and idFromTag extracts the numeric id. Filters list tags are plain integers.
                    this.idListViewDocsItemActivo = idFromTag(loListView.SelectedItems[0].Tag);
                    listviewDocsInfoEnBarraEstado(this.idListViewDocsItemActivo, Convert.ToString(loListView.SelectedItems[0].Tag).Substring(0, 1) == "C");
                }
                else
                {
                    this.idListViewFiltrosItemActivo = Convert.ToInt32(loListView.SelectedItems[0].Tag);
                    listviewFiltrosInfoEnBarraEstado(this.idListViewFiltrosItemActivo);
                }
            }
            else
            {
                if (loListView.SelectedItems.Count == 0)
                {
                    barraEstadoVaciar(toTipoListView);
                }
            }
        }
        #endregion

        #region ZonaListViewNoOcupada

        /// <summary>
        /// Adds a document to folder tnIdCarpeta. An id of zero after loading means the folder was
        /// not found, and _Error_message explains why.
        /// </summary>
        private void carpetaAnadirDocumento(int tnIdCarpeta)
        {
            Carpeta oCarpeta = new Carpeta(tnIdCarpeta);
            if (oCarpeta._Id == 0)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Error interno no determinado, no se ha podido identificar la carpeta donde guardar el documento." + Environment.NewLine + Environment.NewLine + oCarpeta._Error_message, "Gestión documental",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                return;
            }

            if (oCarpeta._AccesoUsuario(_cUsuarioActivo) != eTipoAcceso.Completo)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No tiene acceso total para poder guardar documentos en esta carpeta.", "Gestión documental",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                return;
            }

            // When paths are pending in _DocumentosEnlace they are added instead of opening the
            // file dialog.
            if (_DocumentosEnlace.Count > 0)
            {
                carpetaAnadirDocumentosEnlace(tnIdCarpeta);
                return;
            }

            // The dialog accepts any file type and RestoreDirectory restores the working directory
            // afterwards.
            OpenFileDialog loOpenFileDialog = new OpenFileDialog();
            loOpenFileDialog.Filter = "Todos (*.*)|*.*";
            loOpenFileDialog.FilterIndex = 1;
            loOpenFileDialog.RestoreDirectory = true;

            if (loOpenFileDialog.ShowDialog() == DialogResult.OK && (!string.IsNullOrWhiteSpace(loOpenFileDialog.FileName)))
            {
                Documento oDocumento = new Documento();
                // _New creates the record and _Upload stores the file. The document is added to
                // the list only if the user confirms its form with OK, and the last list item is
                // then selected.
                if (oDocumento._New(tnIdCarpeta, _oEnlace) && oDocumento._Upload(loOpenFileDialog.FileName))
                {
                    if (oDocumento._Show() == DialogResult.OK)
                    {
                        listViewDocsAnadirDocumento(oDocumento);
                        this.ewListViewGestDoc.Items[this.ewListViewGestDoc.Items.Count - 1].Selected = true;
                        this.ewListViewGestDoc.Focus();
                    }
                }
                else
                {
                    string cMensajeError = "No se ha podido realizar el upload del documento '" + loOpenFileDialog.FileName.Trim() + "'." + Environment.NewLine + Environment.NewLine + oDocumento._Error_message;
                    brinoria.functions.FUNCTIONS._MessageBox(cMensajeError, "Gestión documental",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
            }
        }
        /// <summary>
        /// Adds each pending path in _DocumentosEnlace to the folder. A single document opens in
        /// its form and counts as saved only on OK. In a batch each document is saved with _Save.
        /// </summary>
        private void carpetaAnadirDocumentosEnlace(int tnIdCarpeta)
        {
            int nNumDocumentos = _DocumentosEnlace.Count;
            bool lSave;
            bool lMultiplesDocumentos = nNumDocumentos > 1;
            if (lMultiplesDocumentos)
            {
                progressBarInicializar(this.tsProgressBarDocs1, nNumDocumentos);
                habilitarInhabilitarControlesEnOperacionesCarpeta(false, TipoListView.Documentos, "Subiendo elementos a la gestión documental ...");
            }
            foreach (string cFicheroFisico in _DocumentosEnlace)
            {
                Documento oDocumento = new Documento();
                lSave = oDocumento._New(tnIdCarpeta, _oEnlace);
                lSave = lSave && oDocumento._Upload(cFicheroFisico);
                if (lSave)
                {
                    if (nNumDocumentos == 1)
                    {
                        // Here the last existing list item is selected and focused before
                        // listViewDocsAnadirDocumento runs below.
                        lSave = oDocumento._Show() == DialogResult.OK;
                        if (lSave)
                        {
                            if (this.ewListViewGestDoc.Items.Count > 0)
                            {
                                this.ewListViewGestDoc.Items[this.ewListViewGestDoc.Items.Count - 1].Selected = true;
                            }
                            this.ewListViewGestDoc.Focus();
                        }
                    }
                    else
                    {
                        lSave = oDocumento._Save();
                        if (lMultiplesDocumentos)
                        {
                            // The bar advances only for documents whose upload succeeded, so
                            // failures leave it short of its maximum.
                            this.tsProgressBarDocs1.PerformStep();
                            this.ewstatusstripEstadoDocs.Refresh();
                        }
                    }

                    if (lSave)
                    {
                        // Only documents whose _Show or _Save succeeded reach the list view.
                        listViewDocsAnadirDocumento(oDocumento);
                    }
                }
                else
                {
                    // In a batch, upload failures are not reported one by one.
                    if (!lMultiplesDocumentos)
                    {
                        string cMensajeError = "No se ha podido realizar el upload del documento '" + cFicheroFisico + "'." + Environment.NewLine + Environment.NewLine + oDocumento._Error_message;
                        brinoria.functions.FUNCTIONS._MessageBox(cMensajeError, "Gestión documental",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }
                }
            }
            if (lMultiplesDocumentos)
            {
                this.tsProgressBarDocs1.Visible = false;
                habilitarInhabilitarControlesEnOperacionesCarpeta(true, TipoListView.Documentos, "");
            }
            // Emptying the pending list sends the next call of carpetaAnadirDocumento back to the
            // file dialog. Both context menus are then rebuilt.
            _DocumentosEnlace.Clear();
            crearMenuContextualCarpetaEnArbol();
            crearMenuContextualZonaListViewNoOcupada();
        }

        /// <summary>
        /// Runs the same folder and access checks as carpetaAnadirDocumento, then creates and
        /// uploads a document from cFicheroFisico. It adds the document to the list only when the
        /// user confirms its form with OK.
        /// </summary>
        private void carpetaEscanearDocumento(int tnIdCarpeta)
        {
            string cFicheroFisico = "";
            Carpeta oCarpeta = new Carpeta(tnIdCarpeta);
            if (oCarpeta._Id == 0)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Error interno no determinado, no se ha podido identificar la carpeta donde guardar el documento escaneado." + Environment.NewLine + Environment.NewLine + oCarpeta._Error_message,
                    "Gestión documental",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }

            if (oCarpeta._AccesoUsuario(_cUsuarioActivo) != eTipoAcceso.Completo)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No tiene acceso total para poder escanear documentos y guardarlos en esta carpeta.", "Gestión documental",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                return;
            }

            Documento oDocumento = new Documento();
            if (oDocumento._New(tnIdCarpeta, _oEnlace) && oDocumento._Upload(cFicheroFisico))
            {
                if (oDocumento._Show() == DialogResult.OK)
                {
                    listViewDocsAnadirDocumento(oDocumento);
                    this.ewListViewGestDoc.Items[this.ewListViewGestDoc.Items.Count - 1].Selected = true;
                    this.ewListViewGestDoc.Focus();
                }
            }
            else
            {
                string cMensajeError = "No se ha podido realizar el upload del documento '" + cFicheroFisico.Trim() + "'." + Environment.NewLine + Environment.NewLine + "'" + oDocumento._Error_message;
                brinoria.functions.FUNCTIONS._MessageBox(cMensajeError, "Gestión documental",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
            }
        }
        #endregion
    }
}
