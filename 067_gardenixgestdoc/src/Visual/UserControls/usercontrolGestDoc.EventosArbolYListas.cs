/*
 * Handles the tree and list view events of a document-management user control. Documents and
 * folders are added as list rows, dropped Windows files are routed to a folder, folder renames are
 * checked, and clicks and keys drive navigation and deletion. A tree node's Tag holds a folder id.
 * A documents-list row's Tag holds "C|id" for a folder or "D|id" for a document, while a
 * filters-list row's Tag holds a plain id. Clicks on either view keep idCarpetaActiva,
 * idListViewDocsItemActivo, tipoListViewItemActivo, the visited-node history and the list contents
 * in step. Deletion can cover many selected rows, with a confirmation and a progress bar when more
 * than one is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using gardenix.gestdoc.Negocio.Clases;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.objetos;

namespace gardenix.gestdoc.Visual.UserControls
{
    public partial class usercontrolGestDoc : UserControl
    {

        #region Métodos

        /// <summary>
        /// Appends one document row to the documents list and makes it the active item; a null
        /// document adds nothing and leaves the active item unchanged.
        /// </summary>
        private void listViewDocsAnadirDocumento(Documento toDocumento)
        {
            if (toDocumento == null)
            {
                return;
            }

            // The icons come from the document itself; if either one is null, the row is created
            // with no image index and shows no icon.
            Icon loIcoSmall = toDocumento._IconSmall;
            Icon loIcoLarge = toDocumento._IconLarge;
            int lnIndiceIco = 0;

            ListViewItem loItem = null;
            ListViewItem.ListViewSubItem[] loSubItems = null;

            if (loIcoLarge != null && loIcoSmall != null)
            {
                // Icons are cached per extension, and the index found in the small list is used
                // for both views, so the small and large lists must stay the same length. Example:
                // the first ".pdf" adds its icons at index Count - 1, say 3; later ".pdf" rows
                // find index 3 and add nothing.
                lnIndiceIco = imgLstListViewDocsSmall.Images.IndexOfKey(toDocumento._Extension);

                if (lnIndiceIco < 0)
                {
                    imgLstListViewDocsSmall.Images.Add(toDocumento._Extension, loIcoSmall);
                    imgLstListViewDocsLarge.Images.Add(toDocumento._Extension, loIcoLarge);
                    lnIndiceIco = imgLstListViewDocsSmall.Images.Count - 1;
                }

                loItem = new ListViewItem(toDocumento._Nombre, lnIndiceIco);
            }
            else
            {
                loItem = new ListViewItem(toDocumento._Nombre);
            }

            // The "D|" prefix marks a document row. Other handlers read the first character to
            // tell documents from folders ("C|") and pass the whole tag to idFromTag for the id.
            loItem.Tag = "D|" + toDocumento._Id;

            // The subitems must follow the column order: modification date, extension and creation
            // date, with dates formatted by EW_GLOBAL._CustomFormatDate.
            loSubItems = new ListViewItem.ListViewSubItem[]
            {
                new(loItem, toDocumento._FechaModificacion.ToString(EW_GLOBAL._CustomFormatDate)),
                new(loItem, toDocumento._Extension),
                new(loItem, toDocumento._FechaCreacion.ToString(EW_GLOBAL._CustomFormatDate))
            };

            loItem.SubItems.AddRange(loSubItems);

            ((ListView)this.ewListViewGestDoc).Items.Add(loItem);

            // Each added row becomes the active item, so after filling the list the active item is
            // the last row added.
            this.idListViewDocsItemActivo = toDocumento._Id;
            this.tipoListViewItemActivo = TipoItemListView.Documento;
        }

        /// <summary>
        /// Appends one folder row and returns the new item, or returns null with nothing added when
        /// the folder is null.
        /// </summary>
        private ListViewItem listViewDocsAnadirCarpeta(Carpeta toCarpeta)
        {
            if (toCarpeta == null)
            {
                return null;
            }

            ListViewItem loItem = null;
            ListViewItem.ListViewSubItem[] loSubItems = null;

            int lnIndiceIco = imgLstListViewDocsLarge.Images.IndexOfKey("carpeta16");

            if (lnIndiceIco < 0)
            {
                imgLstListViewDocsSmall.Images.Add("carpeta16", brinoria.images.Properties.Resources.folder_16);

                // Icono grande en función de la vista actual
                imgLstListViewDocsLarge.Images.Add(
                    "carpeta32",
                    _VistaDocsEstilo == EstiloVista.IconosMuyGrandes ? brinoria.images.Properties.Resources.folder_64 :
                    _VistaDocsEstilo == EstiloVista.IconosGrandes ? brinoria.images.Properties.Resources.folder_48 : brinoria.images.Properties.Resources.folder_32
                );
                // The index is taken from the small list's count, as for documents, so it only
                // matches the large icon while both image lists have grown together.
                lnIndiceIco = imgLstListViewDocsSmall.Images.Count - 1;
            }

            loItem = new ListViewItem(toCarpeta._Nombre, lnIndiceIco);
            // The "C|" prefix marks a folder row; the click, drop and delete handlers below test
            // the tag's first character against it.
            loItem.Tag = "C|" + toCarpeta._Id;

            loSubItems = new ListViewItem.ListViewSubItem[]
            {
                new(loItem, ""),    // Columna fecha modificacion Carpeta
                new(loItem, ""),    // Columna Tipo archivo Carpeta
                new(loItem,toCarpeta._FechaCreacion.ToString(EW_GLOBAL._CustomFormatDate))
            }; // Columna fecha creacion Carpeta

            loItem.SubItems.AddRange(loSubItems);

            ((ListView)this.ewListViewGestDoc).Items.Add(loItem);

            // As with documents, the folder just added becomes the active list item and the active
            // item type is set to Carpeta.
            this.idListViewDocsItemActivo = toCarpeta._Id;
            this.tipoListViewItemActivo = TipoItemListView.Carpeta;

            return loItem;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Only a FileDrop payload, which is a list of file paths, is accepted, and it shows the
        /// Link cursor. Anything else gets None, so the tree never raises DragDrop for it.
        /// </summary>
        private void arbolGestDoc_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// e.X and e.Y are screen coordinates and are converted to tree client coordinates to find
        /// the node under the cursor. Dropping on empty tree space does nothing, and a node's Tag
        /// must convert to an int folder id.
        /// </summary>
        private void arbolGestDoc_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            Point loPointPos = default(Point);
            TreeNode loNodo = null;
            int lnNodoId = 0;

            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                loPointPos = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                loNodo = ((TreeView)sender).GetNodeAt(loPointPos);

                if (loNodo != null)
                {
                    lnNodoId = Convert.ToInt32(loNodo.Tag);
                    this.dradAndDrop(lnNodoId, loNodo, e, TipoDragAndDrop.WindowsANodoArbol);
                }
            }
        }

        /// <summary>
        /// Raised repeatedly while dragging over the tree. Hovering over a node shows Link, and
        /// empty space shows None. Moving onto a node other than the selected one selects it and
        /// reloads its contents, with tlActualizarSiempre true, so the list always shows the folder
        /// under the cursor.
        /// </summary>
        private void arbolGestDoc_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            Point loPointPos = default(Point);
            TreeNode loNodo = null;

            loPointPos = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            loNodo = ((TreeView)sender).GetNodeAt(loPointPos);

            if (loNodo != null)
            {
                e.Effect = DragDropEffects.Link;

                // Comparing with the selected node keeps the contents from being reloaded on every
                // DragOver event while the cursor stays on the same node.
                if (!loNodo.Equals(ArbolGestDoc.SelectedNode))
                {
                    this.clickDobleClickEnNodo(loNodo, false, true);
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Checks a new folder name typed in the tree and renames the folder through
        /// Carpeta._Rename. Every exit path sets LabelEdit back to false, so another edit can only
        /// start when some other code turns label editing on again.
        /// </summary>
        private void arbolGestDoc_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // The folder is loaded from the node's id. Ids of 1 or less are never renamed, and the
            // else branch at the end cancels their edit.
            Carpeta loCarpeta = new(Convert.ToInt32(e.Node.Tag));

            if (loCarpeta._Id > 1)
            {
                // A null Label means the text was left unchanged or the edit was cancelled. No
                // rename happens, and only the status bar path is redrawn.
                if (e.Label == null)
                {
                    this.arbolRutaCarpetaEnBarraEstado();
                    ArbolGestDoc.LabelEdit = false;

                    return;
                }

                // Each failed check below shows an error, sets CancelEdit so the node keeps its
                // old text, ends the edit and turns label editing off, in that order.
                if (string.IsNullOrWhiteSpace(e.Label))
                {
                    FUNCTIONS._MessageBox(
                        @"No puede dejar el nombre de la carpeta en blanco.",
                        "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error
                    );

                    e.CancelEdit = true;
                    e.Node.EndEdit(true);
                    ArbolGestDoc.LabelEdit = false;

                    return;
                }

                // These are the characters Windows does not allow in file or folder names. A name
                // containing any of them, such as "a/b", is rejected.
                if (e.Label.IndexOfAny(
                    new char[]
                    {
                                    '\\',
                                    '/',
                                    ':',
                                    '*',
                                    '?',
                                    '"',
                                    '<',
                                    '>',
                                    '|'
                    }) != -1)
                {
                    FUNCTIONS._MessageBox(
                        @"El nombre de la carpeta no puede contener ninguno de los carácteres siguientes: \/:*?""<>|",
                        "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error
                    );

                    e.CancelEdit = true;
                    e.Node.EndEdit(true);
                    ArbolGestDoc.LabelEdit = false;

                    return;
                }

                // A name of exactly _nLongMaxNombreCarpeta characters is allowed; only longer
                // names are rejected.
                if (e.Label.Length > this._nLongMaxNombreCarpeta)
                {
                    FUNCTIONS._MessageBox(
                        "El nombre de la carpeta no puede ser más largo de " + this._nLongMaxNombreCarpeta + " carácteres.",
                        "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error
                    );

                    e.CancelEdit = true;
                    e.Node.EndEdit(true);
                    ArbolGestDoc.LabelEdit = false;

                    return;
                }

                // Label is known to be non-blank here, so Length - 1 is a valid index. "Informes."
                // is rejected, while "Informes.v2" passes.
                if (e.Label.Substring(e.Label.Length - 1, 1) == ".")
                {
                    FUNCTIONS._MessageBox(
                        "El nombre de la carpeta no puede finalizar en .",
                        "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error
                    );

                    e.CancelEdit = true;
                    e.Node.EndEdit(true);
                    ArbolGestDoc.LabelEdit = false;

                    return;
                }

                string lsNuevoNombreCarpeta = e.Label;

                // If the rename fails, the message shows the selected node's text, which is still
                // the old name, followed by the _Error_message reported by Carpeta.
                if (loCarpeta._Rename(lsNuevoNombreCarpeta) == false)
                {
                    FUNCTIONS._MessageBox(
                        "No se ha podido cambiar el nombre de la carpeta '" + ArbolGestDoc.SelectedNode.Text + "'." + Environment.NewLine + Environment.NewLine + loCarpeta._Error_message,
                        "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error
                    );

                    e.CancelEdit = true;
                    e.Node.EndEdit(true);
                    ArbolGestDoc.LabelEdit = false;

                    return;
                }
                else
                {
                    // Only after a successful rename are both Name and Text set to the new name,
                    // and the status bar path is then rebuilt from the renamed node.
                    e.Node.EndEdit(false);
                    e.Node.Name = lsNuevoNombreCarpeta;
                    e.Node.Text = lsNuevoNombreCarpeta;
                    this.arbolRutaCarpetaEnBarraEstado();
                }
            }
            else
            {
                e.Node.EndEdit(true);
            }

            ArbolGestDoc.LabelEdit = false;
        }

        /// <summary>
        /// A double click on a node selects it, loads it and expands it.
        /// </summary>
        private void arbolGestDoc_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            this.clickDobleClickEnNodo(e.Node, true);
        }

        /// <summary>
        /// A single click loads the node without expanding it. A right click also opens the tree
        /// folder menu, and this.Tag is set to false here, while the list view's folder menu sets
        /// it to true.
        /// </summary>
        private void arbolGestDoc_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            this.clickDobleClickEnNodo(e.Node, false);

            if (e.Button == MouseButtons.Right)
            {
                if (e.Node != null)
                {
                    this.Tag = false;
                    ((ToolStripDropDown)this.ewmenuCarpetaEnArbol).Show(Cursor.Position.X, Cursor.Position.Y);
                }
            }
        }

        /// <summary>
        /// Tree shortcuts: Delete removes the active folder, F5 refreshes, Enter behaves like a
        /// double click on the selected node, and F11 opens the folder on disk.
        /// </summary>
        private void ArbolGestDoc_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    this.carpetaEliminar(this.idCarpetaActiva, false, false);
                    break;

                case Keys.F5:
                    this._ArboRefrescarDocumentos();
                    break;

                case Keys.Return:
                    this.clickDobleClickEnNodo(ArbolGestDoc.SelectedNode, true);
                    break;

                case Keys.F11:
                    this.abrirCarpetaFisicaNodoArbol();
                    break;
            }
        }

        /// <summary>
        /// Makes the node the selected node and the active folder, records the visit, loads its
        /// children on first use and refills the list. If the node is already the active folder and
        /// the list is not empty, only the status bar is refreshed, unless tlActualizarSiempre is
        /// true. Example: clicking the active folder 12 while 5 rows are shown returns early, but
        /// DragOver passes true and reloads it.
        /// </summary>
        private void clickDobleClickEnNodo(TreeNode toNodo, bool tlExpandir, bool tlActualizarSiempre = false)
        {
            DataTable loRs = new();

            ArbolGestDoc.SelectedNode = toNodo;

            if (this.idCarpetaActiva == Convert.ToInt32(toNodo.Tag) && ((ListView)this.ewListViewGestDoc).Items.Count != 0 && !tlActualizarSiempre)
            {
                this.arbolRutaCarpetaEnBarraEstado();
                return;
            }

            this.idCarpetaActiva = Convert.ToInt32(toNodo.Tag);

            this.arbolRutaCarpetaEnBarraEstado();
            this.arbolAnadirNodoVisitado(toNodo);

            // A node with no child nodes is treated as not yet loaded. arbolAnadirNodos fills the
            // tree and returns the level's contents through ref loRs, and the else branch queries
            // the same level with _Children. Either way loRs holds the rows for
            // listViewDocsActualizar.
            if (ArbolGestDoc.SelectedNode.Nodes.Count == 0) // Si no hay hijos los recupero
            {
                this.arbolAnadirNodos(ArbolGestDoc.SelectedNode, Convert.ToInt32(ArbolGestDoc.SelectedNode.Tag), tlExpandir, ref loRs);
            }
            else
            {
                loRs = FunctionsGestDoc._Children(eTipoConsultaCarpetasDocumentos.Nivel, Convert.ToInt32(toNodo.Tag), "", true, false);

                if (tlExpandir == true && toNodo.IsExpanded == false) // Si no está expandido lo expande
                {
                    toNodo.Expand();
                }
            }

            this.listViewDocsActualizar(Convert.ToInt32(toNodo.Tag), loRs);
        }

        /// <summary>
        /// Resets the visit history to a single entry, the first root node, with the index set to
        /// -1.
        /// </summary>
        private void arbolInicializarListaNodosVisitados()
        {
            this._nIndiceNodosVisitados = -1;
            this.lstNodosVisitados.Clear();

            this.lstNodosVisitados.Add(ArbolGestDoc.Nodes[0]);
        }

        /// <summary>
        /// Appends a visited node unless it matches the last entry by Tag, so repeated clicks on
        /// the same folder add only one entry. The index then points at the end of the list. The
        /// navigation bar is updated even when nothing is added, and a null node does nothing.
        /// </summary>
        private void arbolAnadirNodoVisitado(TreeNode toNodoVisitado)
        {
            if (toNodoVisitado == null)
            {
                return;
            }

            if (this.lstNodosVisitados.Count == 0 || this.lstNodosVisitados[this.lstNodosVisitados.Count - 1].Tag != toNodoVisitado.Tag)
            {
                this.lstNodosVisitados.Add(toNodoVisitado);
                this._nIndiceNodosVisitados = this.lstNodosVisitados.Count - 1;
            }

            this.barraNavegacionActualizarEstado();
        }

        /// <summary>
        /// Removes a node from the visit history. If the first root then has no children left, the
        /// history is reset to the root alone and the navigation bar is updated. A node that is not
        /// in the history changes nothing.
        /// </summary>
        private void arbolEliminarNodoVisitado(TreeNode toNodoVisitado)
        {
            int lnIndice = this.lstNodosVisitados.IndexOf(toNodoVisitado);

            if (lnIndice >= 0)
            {
                this.lstNodosVisitados.Remove(toNodoVisitado);

                if (ArbolGestDoc.Nodes[0].Nodes.Count == 0)
                {
                    this.arbolInicializarListaNodosVisitados();
                    this.barraNavegacionActualizarEstado();
                }
            }
        }

        /// <summary>
        /// Like the tree, the documents list accepts only file drops and shows the Link cursor for
        /// them.
        /// </summary>
        private void ewListViewGestDoc_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// While dragging over the list, the row under the cursor becomes the only selected row so
        /// the drop target is visible. The drag effect is not changed here, so the value set on
        /// DragEnter stays.
        /// </summary>
        private void ewListViewGestDoc_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            Point loPointPos = default(Point);
            ListViewItem loItem = null;

            loPointPos = ((ListView)sender).PointToClient(new Point(e.X, e.Y));
            loItem = ((ListView)sender).GetItemAt(loPointPos.X, loPointPos.Y);

            if (loItem != null)
            {
                ((ListView)sender).SelectedItems.Clear();
                loItem.Selected = true;
            }
        }

        /// <summary>
        /// Picks the target folder for the dropped files. A drop on a document row or on empty
        /// space targets the active folder, and a drop on a folder row targets that folder.
        /// Example: a drop on "C|42" gives id 42 with WindowsAItemCarpetaListView, while "D|7"
        /// gives idCarpetaActiva. The tree's selected node is passed in every case.
        /// </summary>
        private void ewListViewGestDoc_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            int lnId = 0;

            Point loPointPos = ((ListView)sender).PointToClient(new Point(e.X, e.Y));
            TipoDragAndDrop lTipoDragDrop = TipoDragAndDrop.WindowsAZonaVaciaListView;

            ListViewItem loItem = ((ListView)sender).GetItemAt(loPointPos.X, loPointPos.Y);

            if (loItem != null)
            {
                // The type is read from the tag's first character: "D" is a document, and anything
                // else is treated as a folder.
                if (Convert.ToString(loItem.Tag).Substring(0, 1) == "D")
                {
                    lnId = this.idCarpetaActiva;
                    lTipoDragDrop = TipoDragAndDrop.WindowsAZonaVaciaListView;
                }
                else
                {
                    lnId = this.idFromTag(loItem.Tag);
                    lTipoDragDrop = TipoDragAndDrop.WindowsAItemCarpetaListView;
                }

                if (lnId == 0)  // No es una carpeta ni un documento
                {
                    return;
                }
            }
            else
            {
                lnId = this.idCarpetaActiva;
                lTipoDragDrop = TipoDragAndDrop.WindowsAZonaVaciaListView;
            }

            this.dradAndDrop(lnId, ArbolGestDoc.SelectedNode, e, lTipoDragDrop);
        }

        /// <summary>
        /// A double click acts on the first selected row and passes true so the row is opened or
        /// entered.
        /// </summary>
        private void ewListViewGestDoc_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ListView loLstDocs = (ListView)sender;

            if (loLstDocs == null)
            {
                return;
            }

            this.itemDocsClickDobleClick(loLstDocs.SelectedItems[0], true);
        }

        /// <summary>
        /// A single click is ignored when nothing is selected and otherwise makes the first
        /// selected row active. A right click with more than one row selected shows no menu. For
        /// one folder it shows the folder menu with this.Tag set to true. For one document it
        /// enables the document options and tags the menu with Documentos before showing it.
        /// </summary>
        private void ewListViewGestDoc_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ListView loLstDocs = (ListView)sender;

            if (loLstDocs == null)
            {
                return;
            }

            if (loLstDocs.SelectedItems.Count == 0)
            {
                return;
            }

            this.itemDocsClickDobleClick(loLstDocs.SelectedItems[0], false);

            if (e.Button == MouseButtons.Right)
            {
                if (ewListViewGestDoc.SelectedItems.Count > 1)
                {
                    return;
                }
                else
                {
                    if (this.tipoListViewItemActivo == usercontrolGestDoc.TipoItemListView.Carpeta)
                    {
                        this.Tag = true;
                        ((ToolStripDropDown)this.ewmenuCarpetaEnListView).Show(Cursor.Position.X, Cursor.Position.Y);
                    }
                    else if (this.tipoListViewItemActivo == usercontrolGestDoc.TipoItemListView.Documento)
                    {
                        this.menuDocumentoHabilitarOpciones(this.idListViewDocsItemActivo);
                        ((Control)this.ewmenuDocumento).Tag = usercontrolGestDoc.TipoListView.Documentos;
                        ((ToolStripDropDown)this.ewmenuDocumento).Show(Cursor.Position.X, Cursor.Position.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Documents-list shortcuts: Delete removes every selected row, F5 refreshes and F11 opens
        /// the folder on disk.
        /// </summary>
        private void ewListViewGestDoc_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    this.borradoMultiPleElementosListView(usercontrolGestDoc.TipoListView.Documentos, this.ewListViewGestDoc);
                    break;

                case Keys.F5:
                    this._ArboRefrescarDocumentos();
                    break;

                case Keys.F11:
                    this.abrirCarpetaFisicaNodoArbol();
                    break;
            }
        }

        /// <summary>
        /// Stores the clicked row's id and type as the active item. A double click on a folder
        /// moves into that folder: its tree node is selected, it becomes the active folder, the
        /// visit is recorded, its children are loaded if needed and the list is refilled. A single
        /// click on a folder only shows its path. A document click shows its path and size, and a
        /// double click also opens it read-only.
        /// </summary>
        private void itemDocsClickDobleClick(ListViewItem item, bool tlDobleClick)
        {
            int lnId = this.idFromTag(item.Tag);
            bool llEsCarpeta = Convert.ToString(item.Tag).Substring(0, 1) == "C" ? true : false;

            this.idListViewDocsItemActivo = lnId;
            this.tipoListViewItemActivo = llEsCarpeta == true ? usercontrolGestDoc.TipoItemListView.Carpeta : usercontrolGestDoc.TipoItemListView.Documento;

            if (llEsCarpeta == true)
            {
                if (tlDobleClick == true)
                {
                    DataTable loRs = new();

                    this.arbolSelectNodoCarpetaDesdeListView(lnId);
                    this.idCarpetaActiva = lnId;
                    this.arbolAnadirNodoVisitado(ArbolGestDoc.SelectedNode);

                    if (ArbolGestDoc.SelectedNode.Nodes.Count == 0) // Si no hay hijos los recupero
                    {
                        this.arbolAnadirNodos(ArbolGestDoc.SelectedNode, Convert.ToInt32(ArbolGestDoc.SelectedNode.Tag), true, ref loRs);
                    }
                    else
                    {
                        loRs = FunctionsGestDoc._Children(eTipoConsultaCarpetasDocumentos.Nivel, Convert.ToInt32(lnId), "", true, false);
                    }

                    this.arbolRutaCarpetaEnBarraEstado();
                    this.listViewDocsActualizar(Convert.ToInt32(lnId), loRs);
                }
                else
                {
                    // The node expanded here is the tree's current selection, which is the folder
                    // whose contents are listed, not the folder row that was clicked.
                    if (ArbolGestDoc.SelectedNode.IsExpanded == false) // Si no está expandido lo expande
                    {
                        ArbolGestDoc.SelectedNode.Expand();
                    }

                    this.listviewDocsInfoEnBarraEstado(lnId, true);
                }
            }
            else
            {
                this.listviewDocsInfoEnBarraEstado(lnId, false);

                if (tlDobleClick == true)
                {
                    this.documentoAbrirReadOnly(lnId, TipoListView.Documentos);
                }
            }
        }

        /// <summary>
        /// Writes the path, and for documents also the formatted size, to the documents status bar.
        /// Ids of 0 or less are ignored, and nothing is written when the loaded object's _Id is not
        /// positive. One trailing backslash is removed, so "C:\Docs\" is shown as "C:\Docs".
        /// </summary>
        private void listviewDocsInfoEnBarraEstado(int tnId, bool tlEsCarpeta)
        {
            if (tnId <= 0)
            {
                return;
            }

            string lsTamaDoc;
            string lsRuta;

            if (!tlEsCarpeta)
            {
                Documento loDocumento = new(tnId);

                if (loDocumento._Id > 0)
                {
                    lsTamaDoc = FunctionsGestDoc._TamanyoDocumentoFormateado(loDocumento._Bytes);
                    lsRuta = loDocumento._FullPath.Trim();
                    if (lsRuta.EndsWith("\\"))
                    {
                        lsRuta = lsRuta.Substring(0, lsRuta.Length - 1);
                    }

                    this.barraEstadoEscribirTexto(TipoListView.Documentos, "Ruta: " + lsRuta + "  Tamaño: " + lsTamaDoc);
                }
            }
            else
            {
                Carpeta loCarpeta = new(tnId);

                if (loCarpeta._Id > 0)
                {
                    lsRuta = loCarpeta._FullPath.Trim();

                    if (lsRuta.EndsWith("\\"))
                    {
                        lsRuta = lsRuta.Substring(0, lsRuta.Length - 1);
                    }

                    this.barraEstadoEscribirTexto(TipoListView.Documentos, "Ruta: " + lsRuta);
                }
            }
        }

        /// <summary>
        /// Used when moving through the navigation bar. It selects the node, makes it the active
        /// folder and always queries its contents again. It does not call arbolAnadirNodoVisitado,
        /// so moving through the history adds no entries.
        /// </summary>
        private void listViewActualizarDesdeBarraNavegacion(TreeNode toNodo)
        {
            ArbolGestDoc.SelectedNode = toNodo;
            DataTable loRs = new();

            this.idCarpetaActiva = Convert.ToInt32(toNodo.Tag);

            this.arbolRutaCarpetaEnBarraEstado();

            loRs = FunctionsGestDoc._Children(eTipoConsultaCarpetasDocumentos.Nivel, Convert.ToInt32(toNodo.Tag), "", true, false);

            this.listViewDocsActualizar(Convert.ToInt32(toNodo.Tag), loRs);
        }

        /// <summary>
        /// Filter rows hold a plain numeric id in Tag with no type prefix, because this list only
        /// shows documents. A double click shows the document's details and opens it read-only.
        /// </summary>
        private void ewListViewFiltros_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ListView loLstDocs = (ListView)sender;

            if (loLstDocs == null)
            {
                return;
            }

            this.idListViewFiltrosItemActivo = Convert.ToInt32(loLstDocs.SelectedItems[0].Tag);

            this.listviewFiltrosInfoEnBarraEstado(this.idListViewFiltrosItemActivo);
            this.documentoAbrirReadOnly(this.idListViewFiltrosItemActivo, usercontrolGestDoc.TipoListView.Filtros);
        }

        /// <summary>
        /// Any selection other than exactly one row sets the active filter item to 0 before
        /// updating the status bar. A right click on a single row shows the document menu tagged
        /// with Filtros.
        /// </summary>
        private void ewListViewFiltros_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ListView loLstDocs = (ListView)sender;

            if (loLstDocs == null)
            {
                return;
            }

            if (loLstDocs.SelectedItems.Count != 1)
            {
                this.idListViewFiltrosItemActivo = 0;
                this.listviewFiltrosInfoEnBarraEstado(this.idListViewFiltrosItemActivo);
                return;
            }

            this.idListViewFiltrosItemActivo = Convert.ToInt32(loLstDocs.SelectedItems[0].Tag);
            this.listviewFiltrosInfoEnBarraEstado(this.idListViewFiltrosItemActivo);

            if (e.Button == MouseButtons.Right)
            {
                this.menuDocumentoHabilitarOpciones(this.idListViewFiltrosItemActivo);
                ((Control)this.ewmenuDocumento).Tag = usercontrolGestDoc.TipoListView.Filtros;
                ((ToolStripDropDown)this.ewmenuDocumento).Show(Cursor.Position.X, Cursor.Position.Y);
            }
        }

        /// <summary>
        /// F5 reruns the search by clicking the search button, Delete removes the selected rows and
        /// F11 opens the selected document's folder on disk.
        /// </summary>
        private void ewListViewFiltros_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    this.borradoMultiPleElementosListView(usercontrolGestDoc.TipoListView.Filtros, this.ewListViewFiltros);
                    break;

                case Keys.F5:
                    this.ewbtBuscarDocs.PerformClick();
                    break;

                case Keys.F11:
                    this.abrirCarpetaFisicaDocumento();
                    break;
            }
        }

        /// <summary>
        /// Chooses one of three confirmation texts, with No as the default button, so pressing
        /// Enter does not delete. The mixed case gives no counts. Example: 0 folders and 3
        /// documents give "los 3 documentos seleccionados", and 1 folder gives "la carpeta
        /// seleccionada". The method returns whatever answer is chosen.
        /// </summary>
        private DialogResult borradoMultiplePreguntarEliminar(int tnNumCarpetasEliminar, int tnNumDocumentosEliminar)
        {
            DialogResult luResponse = DialogResult.No;

            if (tnNumCarpetasEliminar > 0 && tnNumDocumentosEliminar > 0)
            {
                luResponse = FUNCTIONS._MessageBox(
                    "¿Está seguro de eliminar las carpetas y documentos seleccionados y todo su contenido?",
                    "Gestión documental",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                );
            }
            else if (tnNumCarpetasEliminar > 0)
            {
                string lsCad = tnNumCarpetasEliminar > 1 ? "las " + tnNumCarpetasEliminar + " carpetas seleccionadas" : "la carpeta seleccionada";

                luResponse = FUNCTIONS._MessageBox(
                    "¿Está seguro de eliminar " + lsCad + " y todo su contenido?",
                    "Gestión documental",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                );
            }
            else
            {
                string lsCad = tnNumDocumentosEliminar > 1 ? "los " + tnNumDocumentosEliminar + " documentos seleccionados" : "el documento seleccionado";

                luResponse = FUNCTIONS._MessageBox(
                    "¿Está seguro de eliminar " + lsCad + "?",
                    "Gestión documental",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                );
            }

            return luResponse;
        }

        /// <summary>
        /// Deletes the selected rows of either list. The confirmation, progress bar, control lock
        /// and list removal happen only when more than one row is selected. A single row goes
        /// straight to carpetaEliminar or documentoEliminar, whose last argument says whether more
        /// than one row is being deleted.
        /// </summary>
        private void borradoMultiPleElementosListView(usercontrolGestDoc.TipoListView toTipoListView, ewListView toListView)
        {
            bool llEsCarpeta = false;
            bool llResultado = false;

            int lnId = 0;
            int lnNumCarpetasEliminar = 0;
            int lnNumDocumentosEliminar = 0;

            // The count is taken once before the loop and decides the batch behaviour for the
            // whole run.
            int lnNumElementos = (toListView.SelectedItems.Count);

            if (toTipoListView == usercontrolGestDoc.TipoListView.Documentos)
            {
                // The folder and document counts come from the tag prefixes and are used only to
                // word the confirmation.
                lnNumCarpetasEliminar = toListView.SelectedItems
                    .OfType<ListViewItem>()
                    .Where(x => Convert.ToString(x.Tag).Substring(0, 1) == "C")
                    .Count();

                lnNumDocumentosEliminar = toListView.SelectedItems
                    .OfType<ListViewItem>()
                    .Where(x => Convert.ToString(x.Tag).Substring(0, 1) == "D")
                    .Count();
            }
            else    // En la vista de filtros no hay carpetas, todo son documentos
            {
                lnNumDocumentosEliminar = lnNumElementos;
            }

            if (lnNumElementos > 1)
            {
                if (this.borradoMultiplePreguntarEliminar(lnNumCarpetasEliminar, lnNumDocumentosEliminar) == DialogResult.No)
                {
                    return;
                }
            }

            // Successful deletions are collected and removed after the loop, because removing rows
            // while enumerating SelectedItems would change the collection being iterated.
            List<ListViewItem> lstElemBorradosListView = new();

            if (lnNumElementos > 1)
            {
                // Inicialización de la barra de progreso
                this.progressBarInicializar(toTipoListView == TipoListView.Documentos ? tsProgressBarDocs1 : tsProgressBarFiltros, toListView.SelectedItems.Count);
                // The progress bar gets one step per selected row, and the controls are disabled
                // while the batch runs.
                this.habilitarInhabilitarControlesEnOperacionesCarpeta(false, toTipoListView, "Eliminando elementos ...");
            }

            foreach (ListViewItem loItem in toListView.SelectedItems)
            {
                if (lnNumElementos > 1)
                {
                    if (toTipoListView == TipoListView.Documentos)
                    {
                        tsProgressBarDocs1.PerformStep();
                        ewstatusstripEstadoDocs.Refresh();
                    }
                    else
                    {
                        tsProgressBarFiltros.PerformStep();
                        ewstatusstripEstadoFiltros.Refresh();
                    }

                    Thread.Sleep(100);   // Para dar tiempo a leer las barras de progreso
                }

                if (toTipoListView == TipoListView.Documentos)
                {
                    // Only the documents list can hold folders and prefixed tags. Filter rows are
                    // always documents, and their tag is converted directly to an int.
                    llEsCarpeta = Convert.ToString(loItem.Tag).Substring(0, 1) == "C";
                }
                else
                {
                    llEsCarpeta = false;
                }

                if (toTipoListView == TipoListView.Documentos)
                {
                    lnId = idFromTag(loItem.Tag);
                }
                else
                {
                    lnId = Convert.ToInt32(loItem.Tag);
                }

                if (llEsCarpeta == true)
                {
                    // A folder or document whose write check fails counts as not deleted, so its
                    // row stays in the list.
                    if (this.carpetaOperacionesEscrituraPermitidas(lnId, true) == false)
                    {
                        llResultado = false;
                    }
                    else
                    {
                        llResultado = this.carpetaEliminar(lnId, true, lnNumElementos > 1);
                    }
                }
                else
                {
                    if (this.documentoOperacionesEscrituraPermitidas(lnId, true, false) == false)
                    {
                        llResultado = false;
                    }
                    else
                    {
                        llResultado = this.documentoEliminar(lnId, toTipoListView, lnNumElementos > 1);
                    }
                }

                if (lnNumElementos > 1 && llResultado == true)
                {
                    lstElemBorradosListView.Add(loItem);
                }

                // Processing pending window messages after each row lets the progress bar and
                // status strip repaint during a long batch.
                Application.DoEvents();
            }

            // After a batch, the progress bars are hidden, the status bar is cleared and the
            // controls are re-enabled. The deleted rows are then removed between BeginUpdate and
            // EndUpdate so the list repaints only once.
            if (lnNumElementos > 1)
            {
                if (toTipoListView == TipoListView.Documentos)
                {
                    tsProgressBarDocs1.Visible = false;
                    tsProgressBarDocs2.Visible = false;
                    this.barraEstadoVaciar(TipoListView.Documentos);
                }
                else
                {
                    tsProgressBarFiltros.Visible = false;
                    this.barraEstadoVaciar(TipoListView.Filtros);
                }

                this.habilitarInhabilitarControlesEnOperacionesCarpeta(true, toTipoListView, "");

                toListView.BeginUpdate();
                foreach (ListViewItem loItem in lstElemBorradosListView)
                {
                    loItem.Remove();
                }
                toListView.EndUpdate();

                this.barraEstadoVaciar(toTipoListView);
            }
        }

        #endregion
    }
}
