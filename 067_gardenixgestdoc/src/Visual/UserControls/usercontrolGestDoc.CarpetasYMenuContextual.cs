/*
 * Runs the folder and document actions of the document-management control, whether they start from
 * the folder tree or from the list view. Each action builds a Carpeta or Documento from an id and
 * rejects the request if the object did not load, is the root folder, or the active user lacks
 * full access. It then asks for confirmation where needed, calls the business object, and mirrors
 * the result in the tree, the list view, the progress bars and the status bar. Tree actions act on
 * ArbolGestDoc.SelectedNode, and list-view actions act on a child of that node and on the first
 * selected list item, so the selection must match the id passed in. The tree's folder context menu
 * is rebuilt here, and its click handlers check write permission before calling these methods.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using gardenix.gestdoc.Negocio.Clases;
using brinoria.functions;
using brinoria.objetos;

namespace gardenix.gestdoc.Visual.UserControls
{
    public partial class usercontrolGestDoc : UserControl
    {
        /// <summary>
        /// Returns true only when the folder was deleted. tlDesdeListView picks which control is
        /// updated and refocused afterwards. tlEnEliminacionMultiple drops the confirmation prompt,
        /// the control locking and the removal of the list item, and uses the second progress bar,
        /// so one caller can delete several folders in a row.
        /// </summary>
        private bool carpetaEliminar(int tnIdCarpeta, bool tlDesdeListView, bool tlEnEliminacionMultiple = false)
        {
            Carpeta loFolder = new Carpeta(tnIdCarpeta);

            // A zero id is treated as a folder that could not be loaded, and nothing is attempted.
            if (loFolder._Id == 0)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Error interno no determinado. No se eliminará la carpeta.", "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            else if (loFolder._Id == 1)
            {
                // Id 1 is refused here, so the folder with that id can never be deleted through
                // this method.
                brinoria.functions.FUNCTIONS._MessageBox("No está permitido eliminar la carpeta raíz de la gestión documental.", "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            else if (loFolder._AccesoUsuario(_cUsuarioActivo) != eTipoAcceso.Completo)
            {
                // Any access level other than Completo stops the delete, including read-only or
                // partial access.
                brinoria.functions.FUNCTIONS._MessageBox("No tiene acceso total para poder eliminar la carpeta.", "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (!tlEnEliminacionMultiple)
            {
                // The count decides which confirmation is shown: a warning that names how many
                // documents are inside, or a plain question when it is zero or less.
                int nNumFicheros = loFolder._FilesDirectory();

                if (nNumFicheros > 0)
                {
                    // Gives singular or plural text, for example 1 gives "1 documento" and 7 gives
                    // "7 documentos".
                    string cMensaje = nNumFicheros == 1 ? "1 documento" : nNumFicheros.ToString().Trim() + " documentos";

                    if (brinoria.functions.FUNCTIONS._MessageBox("Atención, la carpeta '" + loFolder._Nombre.Trim() + "' que pretende eliminar contiene " + cMensaje + "." + Environment.NewLine + Environment.NewLine + "¿Está seguro de eliminar esta carpeta?", "Gestión documental",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        // On a "No" answer, focus goes back to whichever control started the
                        // delete, so the user can keep working there.
                        if (tlDesdeListView)
                        {
                            this.ewListViewGestDoc.Focus();
                        }
                        else
                        {
                            this.ArbolGestDoc.Focus();
                        }

                        return false;
                    }
                }
                else
                {
                    if (brinoria.functions.FUNCTIONS._MessageBox("¿Está seguro de eliminar la carpeta '" + loFolder._Nombre.Trim() + "' " + (this.ArbolGestDoc.SelectedNode.Nodes.Count > 0 ? "y todo su contenido" : "") + "?", "Gestión documental",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        if (tlDesdeListView)
                        {
                            this.ewListViewGestDoc.Focus();
                        }
                        else
                        {
                            this.ArbolGestDoc.Focus();
                        }

                        return false;
                    }
                }
            }

            if (!tlEnEliminacionMultiple)
            {
                // The progress bar's range is the number of files and folders under the folder's
                // full path, counted before anything is removed. A single delete uses the first
                // bar and locks the controls while it runs.
                progressBarInicializar(this.tsProgressBarDocs1, FunctionsGestDoc._NumArchivosYCarpetas(loFolder._FullPath));
                habilitarInhabilitarControlesEnOperacionesCarpeta(false, TipoListView.Documentos, "Eliminando carpeta " + loFolder._Nombre.Trim() + " ...");
            }
            else
            {
                // During a multiple delete the second bar is used and only the status text
                // changes, so the controls stay as the caller left them.
                progressBarInicializar(this.tsProgressBarDocs2, FunctionsGestDoc._NumArchivosYCarpetas(loFolder._FullPath));
                barraEstadoEscribirTexto(TipoListView.Documentos, "Eliminando carpeta " + loFolder._Nombre.Trim() + " ...");
            }

            // The same bar that was sized above is passed in, so _Delete can advance it as it
            // works.
            bool lEliminada = loFolder._Delete(tlEnEliminacionMultiple ? this.tsProgressBarDocs2 : this.tsProgressBarDocs1);

            if (!tlEnEliminacionMultiple)
            {
                // Only a single delete hides its bar and unlocks the controls here. In a multiple
                // delete the second bar is left as it is.
                this.tsProgressBarDocs1.Visible = false;
                habilitarInhabilitarControlesEnOperacionesCarpeta(true, TipoListView.Documentos, "");
            }

            if (lEliminada)
            {
                // From the tree, the deleted folder is the selected node itself. From the list
                // view, it is a child of the selected node.
                if (!tlDesdeListView)
                {
                    // Elimino el nodo de la lista de nodos visitados
                    if (this.lstNodosVisitados.Contains(this.ArbolGestDoc.SelectedNode))
                    {
                        // The node must leave the visited list before it is detached from the
                        // tree, because after Remove it no longer belongs to ArbolGestDoc.
                        this.lstNodosVisitados.Remove(this.ArbolGestDoc.SelectedNode);
                    }

                    // Limpio el listview de documentos visualmente
                    this.listViewDocsVaciar();

                    // Guardo el nodo que se seleccionará tras eliminar carpeta de la navegación en el árbol 
                    TreeNode loFocusNode = this.ArbolGestDoc.SelectedNode.NextNode;

                    // The fallback order is next sibling, then previous sibling, then parent. For
                    // example, deleting the only child of a folder moves focus to that parent
                    // folder.
                    if (loFocusNode == null)
                    {
                        loFocusNode = this.ArbolGestDoc.SelectedNode.PrevNode;
                    }

                    if (loFocusNode == null)
                    {
                        loFocusNode = this.ArbolGestDoc.SelectedNode.Parent;
                    }

                    // Elimino el nodo de la lista de nodos visitados, siempre antes de eliminarlo del árbol
                    this.arbolEliminarNodoVisitado(this.ArbolGestDoc.SelectedNode);

                    // Elimino el nodo seleccionado del árbol
                    this.ArbolGestDoc.SelectedNode.Remove();

                    // Actualizo ahora el foco del árbol a la última posición de navegación de la carpeta eliminada
                    if (loFocusNode != null)
                    {
                        // The new node is selected and focused before clickDobleClickEnNodo runs
                        // on it, so that routine sees the tree in its new state.
                        this.ArbolGestDoc.SelectedNode = loFocusNode;
                        this.ArbolGestDoc.Focus();
                        this.clickDobleClickEnNodo(loFocusNode, false, false);
                    }
                }
                else
                {
                    // Child nodes are matched by Tag. Equals on a boxed int only matches another
                    // int of the same value, so each child's Tag must hold the folder id as an int
                    // and must not be null.
                    TreeNode treeNode = this.ArbolGestDoc.SelectedNode.Nodes.OfType<TreeNode>().FirstOrDefault(node => node.Tag.Equals(tnIdCarpeta));

                    if (treeNode != null)
                    {
                        // The parent selection is saved because arbolEliminarNodoVisitado and
                        // Remove below both act on SelectedNode. The found child is selected for
                        // them, and then the parent is selected again.
                        TreeNode loFocusNodeTreeView = this.ArbolGestDoc.SelectedNode;
                        this.ArbolGestDoc.SelectedNode = treeNode;

                        this.arbolEliminarNodoVisitado(this.ArbolGestDoc.SelectedNode);
                        this.ArbolGestDoc.SelectedNode.Remove();

                        this.ArbolGestDoc.SelectedNode = loFocusNodeTreeView;
                    }

                    // In a multiple delete the list item is left alone. Otherwise the first
                    // selected item is removed, on the basis that it is the folder just deleted.
                    if (!tlEnEliminacionMultiple)
                    {
                        if (this.ewListViewGestDoc.SelectedItems.Count > 0)
                        {
                            this.ewListViewGestDoc.SelectedItems[0].Remove();
                        }
                    }
                }
            }
            else
            {
                // The message appends the folder's own error text, so the user sees why _Delete
                // failed.
                brinoria.functions.FUNCTIONS._MessageBox("No se ha podido eliminar la carpeta " + loFolder._Nombre.Trim() + "." + Environment.NewLine + Environment.NewLine + loFolder._Error_message, "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

            // Only a single delete started from the list view clears the status bar here. The tree
            // path already reset it through habilitarInhabilitarControlesEnOperacionesCarpeta
            // above.
            if (tlDesdeListView && !tlEnEliminacionMultiple)
            {
                this.barraEstadoVaciar(TipoListView.Documentos);
            }

            return lEliminada;
        }

        /// <summary>
        /// Copies the whole folder tree to a local directory the user picks. Cancelling the dialog,
        /// or choosing a blank path, ends the method without any message.
        /// </summary>
        private void carpetaGuardarCopiaLocal(int tnIdCarpeta)
        {
            Carpeta loFolder = new Carpeta(tnIdCarpeta);

            if (loFolder._Id > 0)
            {
                FolderBrowserDialog loDialogo = new FolderBrowserDialog();
                loDialogo.ShowNewFolderButton = true;
                loDialogo.Description = "Seleccione la carpeta destino donde se copiará todo el contenido de la carpeta '" + loFolder._Nombre.Trim() + "'";

                if (loDialogo.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(loDialogo.SelectedPath))
                {
                    // The first progress bar is sized to the file and folder count before
                    // _Download starts, and the controls stay locked until the copy returns.
                    progressBarInicializar(this.tsProgressBarDocs1, FunctionsGestDoc._NumArchivosYCarpetas(loFolder._FullPath));
                    habilitarInhabilitarControlesEnOperacionesCarpeta(false, TipoListView.Documentos, "Descargando carpeta " + loFolder._Nombre.Trim() + " ...");

                    bool lDescargada = loFolder._Download(loDialogo.SelectedPath, this.tsProgressBarDocs1);

                    this.tsProgressBarDocs1.Visible = false;
                    habilitarInhabilitarControlesEnOperacionesCarpeta(true, TipoListView.Documentos, "");

                    // The result message is shown only after the controls are unlocked again, and
                    // a failure includes the folder's error text.
                    if (!lDescargada)
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("No se ha podido guardar copia local de la carpeta '" + loFolder._Nombre.Trim() + "'." + Environment.NewLine + Environment.NewLine + loFolder._Error_message, "Gestión documental",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("Se ha realizado correctamente la copia de la carpeta '" + loFolder._Nombre.Trim() + "' en la ruta '" + loDialogo.SelectedPath + "'.", "Gestión documental",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            else
            {
                // Reached when the loaded id is zero or negative, and it shows the folder's error
                // text.
                brinoria.functions.FUNCTIONS._MessageBox("No se ha podido crear el objeto Carpeta correspondiente para este elemento." + Environment.NewLine + Environment.NewLine + loFolder._Error_message, "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Only starts in-place label editing after the same checks as deletion. The new name is
        /// not saved in this method.
        /// </summary>
        private void carpetaRenombrar(int tnIdCarpeta, bool tlDesdeListView)
        {
            Carpeta loFolder = new Carpeta(tnIdCarpeta);

            if (loFolder._Id == 0)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Error interno no determinado, no se ha podido identificar la carpeta a renombrar." + Environment.NewLine + Environment.NewLine + loFolder._Error_message, "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (loFolder._Id == 1)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No está permitido cambiar el nombre de la carpeta raíz de la gestión documental.", "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (loFolder._AccesoUsuario(_cUsuarioActivo) != eTipoAcceso.Completo)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No tiene acceso total para poder renombrar la carpeta.", "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            if (!tlDesdeListView)
            {
                // LabelEdit is switched on first because TreeNode.BeginEdit throws
                // InvalidOperationException when the tree does not allow label editing.
                this.ArbolGestDoc.LabelEdit = true;

                if (this.ArbolGestDoc.SelectedNode != null)
                {
                    this.ArbolGestDoc.SelectedNode.BeginEdit();
                }
            }
            else
            {
                this.ewListViewGestDoc.LabelEdit = true;

                if (this.ewListViewGestDoc.SelectedItems.Count > 0)
                {
                    // The list view's Tag records that the pending edit is a folder rename.
                    // carpetaNueva stores "CreateFolder" in the same place for a new folder.
                    this.ewListViewGestDoc.Tag = "RenameFolder";
                    this.ewListViewGestDoc.SelectedItems[0].BeginEdit();
                }
            }
        }

        /// <summary>
        /// Creates a subfolder under tnIdCarpeta with a generated name, adds its tree node, and
        /// opens that node's label for editing so the user can type the real name. Only the access
        /// check guards the parent folder here.
        /// </summary>
        private void carpetaNueva(int tnIdCarpeta, bool tlDesdeListView)
        {
            DataTable ldtCarpetas = new DataTable();
            Carpeta loFolder = new Carpeta(tnIdCarpeta);

            if (loFolder._AccesoUsuario(_cUsuarioActivo) != eTipoAcceso.Completo)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No tiene acceso total para poder crear subcarpetas en esta carpeta.", "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // If the selected node has no children loaded yet, they are loaded first, so the
            // generated name and the new node are placed among the real sibling folders.
            if (this.ArbolGestDoc.SelectedNode.Nodes.Count == 0)
            {
                this.arbolAnadirNodos(this.ArbolGestDoc.SelectedNode, loFolder._Id, true, ref ldtCarpetas);
            }

            if (this.ArbolGestDoc.SelectedNode.Nodes.Count > 0)
            {
                this.ArbolGestDoc.SelectedNode.Expand();
            }

            // The name comes from the selected node, which is the parent folder at this point.
            string cNombreNuevaCarpeta = ObtenerNombreNuevaSubCarpeta(this.ArbolGestDoc.SelectedNode);

            Carpeta loNuevaCarpeta = new Carpeta();

            // The && short-circuits, so _Upload runs only after _New succeeds. A failure in either
            // step shows loNuevaCarpeta's error text.
            if (loNuevaCarpeta._New(loFolder._Id) && loNuevaCarpeta._Upload(cNombreNuevaCarpeta, false))
            {
                // The node is also added to the visited list, and the navigation bar is refreshed
                // so its state includes the new node.
                TreeNode loNuevoNodo = this.arbolNuevoNodo(this.ArbolGestDoc.SelectedNode, loNuevaCarpeta._Id, loNuevaCarpeta._Nombre);
                this.arbolAnadirNodoVisitado(loNuevoNodo);
                this.barraNavegacionActualizarEstado();

                if (!this.ArbolGestDoc.SelectedNode.IsExpanded)
                {
                    this.ArbolGestDoc.SelectedNode.Expand();
                }

                // From the tree, the new folder becomes the active folder and the document list is
                // emptied, because a folder just created has no documents.
                if (!tlDesdeListView)
                {
                    this.ArbolGestDoc.LabelEdit = true;
                    this.ArbolGestDoc.SelectedNode = loNuevoNodo;
                    this.idCarpetaActiva = loNuevaCarpeta._Id;
                    this.listViewDocsVaciar();

                    if (this.ArbolGestDoc.SelectedNode != null)
                    {
                        this.ArbolGestDoc.SelectedNode.BeginEdit();
                    }
                }
                else
                {
                    // From the list view, the tree selection still moves to the new node, but
                    // idCarpetaActiva and the document list keep their current values.
                    this.ArbolGestDoc.SelectedNode = loNuevoNodo;

                    ListViewItem loItem = this.listViewDocsAnadirCarpeta(loNuevaCarpeta);

                    // A null item means nothing could be added to the list, so no edit is started
                    // there and the folder remains created.
                    if (loItem != null)
                    {
                        loItem.Selected = true;
                        this.ewListViewGestDoc.Focus();
                        this.ewListViewGestDoc.LabelEdit = true;

                        if (this.ewListViewGestDoc.SelectedItems.Count > 0)
                        {
                            // The "CreateFolder" tag marks the edit that follows as the naming of
                            // a new folder, not a rename.
                            this.ewListViewGestDoc.Tag = "CreateFolder";
                            this.ewListViewGestDoc.SelectedItems[0].BeginEdit();
                        }
                    }
                }
            }
            else
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha podido crear la carpeta '" + cNombreNuevaCarpeta + "'." + Environment.NewLine + Environment.NewLine + loNuevaCarpeta._Error_message, "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Shows the folder's properties dialog. The visible labels change only when it returns OK
        /// with a name that is not blank and differs from the old one.
        /// </summary>
        private void carpetaPropiedades(int tnIdCarpeta, bool tlDesdeListView)
        {
            Carpeta loFolder = new Carpeta(tnIdCarpeta);

            if (loFolder._Id == 0)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Error interno no determinado al intentar acceder a las propiedades de la carpeta.", "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // The old name is kept before _Show, because the dialog may change _Nombre on the same
            // object.
            string cNombreAnterior = loFolder._Nombre;

            // The comparison uses the untrimmed names, so "Facturas" changed to "Facturas " counts
            // as a change, even though the trimmed label stays the same.
            if (loFolder._Show() == DialogResult.OK && !string.IsNullOrWhiteSpace(loFolder._Nombre) && loFolder._Nombre != cNombreAnterior)
            {
                if (!tlDesdeListView)
                {
                    this.ArbolGestDoc.SelectedNode.Text = loFolder._Nombre.Trim();
                    // Name is kept equal to Text, presumably so the node can be looked up by its
                    // visible name.
                    this.ArbolGestDoc.SelectedNode.Name = this.ArbolGestDoc.SelectedNode.Text;
                    this.arbolRutaCarpetaEnBarraEstado();
                }
                else
                {
                    // From the list view the renamed folder is a child of the selected node and is
                    // found by its int Tag. If no child is found, only the list item is updated.
                    TreeNode treeNode = this.ArbolGestDoc.SelectedNode.Nodes.OfType<TreeNode>().FirstOrDefault(node => node.Tag.Equals(tnIdCarpeta));

                    if (treeNode != null)
                    {
                        treeNode.Text = loFolder._Nombre.Trim();
                        treeNode.Name = treeNode.Text;
                    }

                    if (this.ewListViewGestDoc.SelectedItems.Count > 0)
                    {
                        this.ewListViewGestDoc.SelectedItems[0].Text = loFolder._Nombre.Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Opens a document read-only. The status label that matches the list view type is saved
        /// first, so it can be restored after the operation.
        /// </summary>
        private void documentoAbrirReadOnly(int tnIdDocumento, TipoListView toTipoListView)
        {
            Documento loDocumento = new Documento(tnIdDocumento);

            if (loDocumento._Id > 0)
            {
                string cTextoEstado = toTipoListView == TipoListView.Documentos ? this.ewTsLblEstadoDocs.Text : this.ewTsLblEstadoFiltros.Text;

                // The status bar is set before _View and restored after it, so the text shown
                // during the open names the document.
                this.barraEstadoOperacionDocCarpBefore(toTipoListView, loDocumento, OperacionDocCarp.Abrir);
                bool lAbierto = loDocumento._View(0);
                this.barraEstadoOperacionDocCarpAfter(toTipoListView, loDocumento, cTextoEstado);

                if (!lAbierto)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No se ha podido abrir en modo solo lectura el documento " + loDocumento._Nombre.Trim() + "." + Environment.NewLine + Environment.NewLine + loDocumento._Error_message, "Gestión documental",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha podido crear el objeto Documento correspondiente para este elemento." + Environment.NewLine + Environment.NewLine + loDocumento._Error_message, "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Returns true only when the document was deleted. In a multiple delete there is no
        /// prompt, the status bar names each document in turn, and the list items are left for the
        /// caller.
        /// </summary>
        private bool documentoEliminar(int tnIdDocumento, TipoListView toTipoListView, bool tlEnEliminacionMultiple = false)
        {
            Documento loDocumento = new Documento(tnIdDocumento);

            // Only a negative id stops the method at this check. Zero goes on to the access check.
            if (loDocumento._Id < 0)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Error interno no determinado, no se ha podido identificar el documento." + Environment.NewLine + Environment.NewLine + loDocumento._Error_message, "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            else if (loDocumento._AccesoUsuario(_cUsuarioActivo) != eTipoAcceso.Completo)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No tiene acceso total para poder eliminar el documento.", "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }

            // The name is kept before _Delete and is what the failure message shows.
            string cNombreDocumento = loDocumento._Nombre;

            if (!tlEnEliminacionMultiple)
            {
                if (brinoria.functions.FUNCTIONS._MessageBox("¿Está seguro de eliminar el documento '" + loDocumento._Nombre.Trim() + "'?", "Gestión documental",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return false;
                }
            }
            else
            {
                this.barraEstadoEscribirTexto(toTipoListView, "Eliminando documento " + loDocumento._Nombre.Trim() + " ...");
            }

            bool lEliminado = loDocumento._Delete();

            if (lEliminado)
            {
                // A single delete removes the first selected item of whichever list matches
                // toTipoListView, on the basis that it is the document just deleted.
                if (!tlEnEliminacionMultiple)
                {
                    if (toTipoListView == TipoListView.Filtros)
                    {
                        if (this.ewListViewFiltros.SelectedItems.Count > 0)
                        {
                            this.ewListViewFiltros.SelectedItems[0].Remove();
                        }
                    }
                    else if (this.ewListViewGestDoc.SelectedItems.Count > 0)
                    {
                        this.ewListViewGestDoc.SelectedItems[0].Remove();
                    }
                }
            }
            else
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha podido eliminar correctamente el documento '" + cNombreDocumento + "' de la gestión documental." + Environment.NewLine + Environment.NewLine + loDocumento._Error_message.Trim(), "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

            // The status bar is cleared on every path that reaches _Delete, whether it succeeded
            // or failed and whether the delete was single or multiple.
            this.barraEstadoVaciar(toTipoListView);

            return lEliminado;
        }

        /// <summary>
        /// Builds the caption for the add-document menu item from the pending paths in
        /// _DocumentosEnlace. The &amp; makes A the item's keyboard mnemonic.
        /// </summary>
        private string TextAddDocumento()
        {
            string cTexto = string.Empty;

            switch (_DocumentosEnlace.Count)
            {
                case 0:
                    cTexto = "&Añadir documento";
                    break;

                // With one path ending in informe.pdf, the caption is "&Añadir documento:
                // informe.pdf". Only the file name is shown, never the directory.
                case 1:
                    cTexto = "&Añadir documento: " + Path.GetFileName(_DocumentosEnlace[0]);
                    break;

                default:
                    // With two or more paths, only the first file name is shown, followed by ",
                    // ...", so the caption stays short whatever the count.
                    cTexto = "&Añadir documentos: " + Path.GetFileName(_DocumentosEnlace[0]) + ", ...  ";
                    break;
            }

            return cTexto;
        }

        /// <summary>
        /// Rebuilds every item of the folder context menu on each call, so the add-document caption
        /// reflects the current _DocumentosEnlace and the scanner item follows
        /// _lDispositivoScanner.
        /// </summary>
        private void crearMenuContextualCarpetaEnArbol()
        {
            ToolStripMenuItem loMenuAnadirDocumento = new ToolStripMenuItem();
            loMenuAnadirDocumento.Text = TextAddDocumento();
            loMenuAnadirDocumento.Name = "CarpDocAnadir";
            loMenuAnadirDocumento.ToolTipText = "Añadir nuevo documento a la carpeta seleccionada";
            loMenuAnadirDocumento.Click += new EventHandler(mnuItemCarpetaEnArbolAnadirDocumento_Click);

            ToolStripMenuItem loMenuEscanearDocumento = null;

            // The scan item is created only when a scanner is flagged. Otherwise it stays null and
            // is skipped when items are added below.
            if (_lDispositivoScanner)
            {
                loMenuEscanearDocumento = new ToolStripMenuItem();
                loMenuEscanearDocumento.Text = "&Escanear documento";
                loMenuEscanearDocumento.Name = "CarpDocEscanear";
                loMenuEscanearDocumento.ToolTipText = "Escanear documento y añadirlo a la carpeta seleccionada";
                loMenuEscanearDocumento.Click += new EventHandler(mnuItemCarpetaEnArbolEscanearDocumento_Click);
            }

            ToolStripMenuItem loMenuNuevaCarpeta = new ToolStripMenuItem();
            loMenuNuevaCarpeta.Text = "&Nueva carpeta";
            loMenuNuevaCarpeta.Name = "CarpNueva";
            loMenuNuevaCarpeta.ToolTipText = "Crear nueva carpeta dentro de la carpeta seleccionada";
            loMenuNuevaCarpeta.Click += new EventHandler(mnuItemCarpetaEnArbolNueva_Click);

            ToolStripMenuItem loMenuGuardarCopiaLocal = new ToolStripMenuItem();
            loMenuGuardarCopiaLocal.Text = "&Guardar copia local";
            loMenuGuardarCopiaLocal.Name = "CarpGuardLocal";
            loMenuGuardarCopiaLocal.ToolTipText = "Guardar copia local de todo el contenido de la carpeta";
            loMenuGuardarCopiaLocal.Click += new EventHandler(mnuItemCarpetaEnArbolGuardarCopiaLocal_Click);

            ToolStripMenuItem loMenuEliminar = new ToolStripMenuItem();
            loMenuEliminar.Text = "&Eliminar";
            loMenuEliminar.Name = "CarpEliminar";
            loMenuEliminar.ToolTipText = "Eliminar carpeta seleccionada y todo su contenido";
            loMenuEliminar.Click += new EventHandler(mnuItemCarpetaEnArbolEliminar_Click);

            ToolStripMenuItem loMenuRenombrar = new ToolStripMenuItem();
            loMenuRenombrar.Text = "&Cambiar nombre";
            loMenuRenombrar.Name = "CarpRenombrar";
            loMenuRenombrar.ToolTipText = "Cambiar el nombre de la carpeta seleccionada";
            loMenuRenombrar.Click += new EventHandler(mnuItemCarpetaEnArbolRenombrar_Click);

            ToolStripMenuItem loMenuPropiedades = new ToolStripMenuItem();
            loMenuPropiedades.Text = "&Propiedades";
            loMenuPropiedades.Name = "CarpProp";
            loMenuPropiedades.ToolTipText = "Acceder a las propiedades de la carpeta seleccionada";
            loMenuPropiedades.Click += new EventHandler(mnuItemCarpetaEnArbolPropiedades_Click);

            // The menu object is created only once and then reused, while its items are replaced
            // below.
            if (this.ewmenuCarpetaEnArbol == null)
            {
                this.ewmenuCarpetaEnArbol = new ewcontextmenustrip();
            }

            // Clearing first stops repeated calls from adding duplicate items. The order is add,
            // optional scan, new folder, local copy, delete, rename, properties, with a separator
            // before each group after the first.
            this.ewmenuCarpetaEnArbol.Items.Clear();
            this.ewmenuCarpetaEnArbol.Items.Add(loMenuAnadirDocumento);

            if (_lDispositivoScanner)
            {
                this.ewmenuCarpetaEnArbol.Items.Add(loMenuEscanearDocumento);
            }

            this.ewmenuCarpetaEnArbol.Items.Add(new ToolStripSeparator());
            this.ewmenuCarpetaEnArbol.Items.Add(loMenuNuevaCarpeta);
            this.ewmenuCarpetaEnArbol.Items.Add(new ToolStripSeparator());
            this.ewmenuCarpetaEnArbol.Items.Add(loMenuGuardarCopiaLocal);
            this.ewmenuCarpetaEnArbol.Items.Add(new ToolStripSeparator());
            this.ewmenuCarpetaEnArbol.Items.Add(loMenuEliminar);
            this.ewmenuCarpetaEnArbol.Items.Add(new ToolStripSeparator());
            this.ewmenuCarpetaEnArbol.Items.Add(loMenuRenombrar);
            this.ewmenuCarpetaEnArbol.Items.Add(new ToolStripSeparator());
            this.ewmenuCarpetaEnArbol.Items.Add(loMenuPropiedades);
        }

        /// <summary>
        /// Acts on idCarpetaActiva and returns quietly when carpetaOperacionesEscrituraPermitidas
        /// refuses. Unlike delete and rename, it does not check the id first.
        /// </summary>
        private void mnuItemCarpetaEnArbolAnadirDocumento_Click(object sender, EventArgs e)
        {
            if (!carpetaOperacionesEscrituraPermitidas(this.idCarpetaActiva, true))
            {
                return;
            }

            carpetaAnadirDocumento(this.idCarpetaActiva);
        }

        private void mnuItemCarpetaEnArbolEscanearDocumento_Click(object sender, EventArgs e)
        {
            if (!carpetaOperacionesEscrituraPermitidas(this.idCarpetaActiva, true))
            {
                return;
            }

            carpetaEscanearDocumento(this.idCarpetaActiva);
        }

        private void mnuItemCarpetaEnArbolEliminar_Click(object sender, EventArgs e)
        {
            // The id is read once, so the permission check and the delete both use the same value.
            int nIdCarpeta = this.idCarpetaActiva;

            if (nIdCarpeta > 0)
            {
                if (!carpetaOperacionesEscrituraPermitidas(nIdCarpeta, true))
                {
                    return;
                }

                // Called as a single delete from the tree, with its boolean result ignored,
                // because carpetaEliminar shows its own messages.
                carpetaEliminar(nIdCarpeta, false, false);
            }
            else
            {
                // Shown when idCarpetaActiva is zero or negative, meaning no folder is active.
                brinoria.functions.FUNCTIONS._MessageBox("No se ha podido averiguar el ID de la carpeta a eliminar.", "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void mnuItemCarpetaEnArbolRenombrar_Click(object sender, EventArgs e)
        {
            int nIdCarpeta = this.idCarpetaActiva;

            if (nIdCarpeta > 0)
            {
                if (!carpetaOperacionesEscrituraPermitidas(nIdCarpeta, true))
                {
                    return;
                }

                // Only starts the edit on the selected tree node, and the new name is saved after
                // the user finishes editing.
                carpetaRenombrar(nIdCarpeta, false);
            }
            else
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha podido averiguar el ID de la carpeta a renombrar.", "Gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
