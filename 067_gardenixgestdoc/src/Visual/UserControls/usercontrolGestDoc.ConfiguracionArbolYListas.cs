/*
 * Builds and refreshes the folder tree and the two document lists of the control: the tree holds
 * only folders, the main list shows what the active folder contains and the filters list shows
 * documents from a result table. A refresh resets the active-item state, reads the current user
 * again and rebuilds the tree from folder 1, whose children come from FunctionsGestDoc._Children
 * and become nodes tagged with their integer ids. Both lists are filled from a DataTable through a
 * sorted DataView, collect their ListViewItems in an array and add them with one AddRange call.
 * Icons are shared per extension through keyed image lists that are cleared on each fill.
 * IconStateEdition is used by both lists and picks the normal or editing icon by comparing the
 * row's useract column with _cUsuarioActivo, so that field must be set before a fill. OnLoad reads
 * each list's per-user view style, and that style decides the folder icon size in the main list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gardenix.gestdoc.Negocio.Clases;
using System.Drawing.Imaging;
using brinoria.@global;

namespace gardenix.gestdoc.Visual.UserControls
{
    public partial class usercontrolGestDoc : UserControl
    {
        /// <summary>
        /// Full reset and rebuild: it clears every piece of selection state, both lists and the
        /// tree, then lets arbolMostrar load folder 1 again and make it the active folder.
        /// </summary>
        public void _ArboRefrescarDocumentos()
        {
            // Zero means no active folder and no active item in either list until
            // arbolInicialMostrarDatos sets idCarpetaActiva to 1.
            idCarpetaActiva = 0;
            idListViewDocsItemActivo = 0;
            idListViewFiltrosItemActivo = 0;
            tipoListViewItemActivo = TipoItemListView.NoDeclarado;
            // -1 marks the documents list as having no sort column after the rebuild.
            sortColumnDocs = -1;

            // Read again on every refresh because IconStateEdition compares each row's useract
            // value against this name to choose between the own-edit and other-user icons.
            _cUsuarioActivo = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            // The visited-node list is emptied before the tree, so the root node added later
            // starts a fresh list.
            listaNodosVisitadosVaciar();
            arbolVaciar();
            listViewDocsVaciar();
            listViewFiltrosVaciar();

            arbolMostrar();
        }

        /// <summary>
        /// Wires the tree's mouse, label-edit, drag and key events; every call adds these handlers
        /// again, so a second call would make each event run its handler twice.
        /// </summary>
        private void arbolConfigurar()
        {
            // Configurar ewTreeView
            ArbolGestDoc.LabelEdit = false;
            ArbolGestDoc.ShowPlusMinus = true;
            ArbolGestDoc.ShowRootLines = true;
            ArbolGestDoc.ShowLines = true;
            ArbolGestDoc.HideSelection = false;
            ArbolGestDoc.CheckBoxes = false;
            ArbolGestDoc.AllowDrop = true;
            imgLstArbol.Images.Clear();
            // The order of the two images matters: index 0 is the closed folder and index 1 the
            // open one, matching the (text, 0, 1) image indices that every new TreeNode in this
            // file receives.
            imgLstArbol.Images.Add(brinoria.images.Properties.Resources.folder_16);
            imgLstArbol.Images.Add(brinoria.images.Properties.Resources.folder16open);
            ArbolGestDoc.ImageList = imgLstArbol;

            ArbolGestDoc.NodeMouseClick += new TreeNodeMouseClickEventHandler(arbolGestDoc_NodeMouseClick);
            ArbolGestDoc.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(arbolGestDoc_NodeMouseDoubleClick);
            ArbolGestDoc.AfterLabelEdit += new NodeLabelEditEventHandler(arbolGestDoc_AfterLabelEdit);
            ArbolGestDoc.DragEnter += new DragEventHandler(arbolGestDoc_DragEnter);
            ArbolGestDoc.DragDrop += new DragEventHandler(arbolGestDoc_DragDrop);
            ArbolGestDoc.DragOver += new DragEventHandler(arbolGestDoc_DragOver);
            ArbolGestDoc.KeyDown += new KeyEventHandler(ArbolGestDoc_KeyDown);
        }


        private void arbolVaciar()
        {
            ArbolGestDoc.Nodes.Clear();
        }

        private DataTable arbolInicialObtenerDatos()
        {
            DataTable ldtChildren = new DataTable();
            // Reads one level of children under folder 1, which is the root shown as the top node.
            ldtChildren = FunctionsGestDoc._Children(eTipoConsultaCarpetasDocumentos.Nivel, 1, "", true, false);
            return ldtChildren;
        }

        /// <summary>
        /// Rebuilds the tree with a single root node for folder 1, selects it, adds its child
        /// folders from the given table and then opens it in the documents list as if it had been
        /// double-clicked.
        /// </summary>
        private void arbolInicialMostrarDatos(DataTable tdtChildren)
        {
            TreeNode trnNode = null;

            // En el arbol de navegación de carpetas
            //
            arbolVaciar();

            // En el listview de documentos
            //
            listViewDocsVaciar();

            Carpeta carpeta = new Carpeta(1);
            // Set before arbolRutaCarpetaEnBarraEstado runs, so the status bar shows the fixed
            // text "Documentos" for the root.
            idCarpetaActiva = 1;

            // Añadimos el nodo principal de Documentos
            trnNode = new TreeNode(carpeta._Nombre, 0, 1);
            // Tree tags hold the folder id as a boxed int, which is what
            // arbolSelectNodoCarpetaDesdeListView compares against with Equals; a string tag would
            // never match there.
            trnNode.Tag = carpeta._Id;
            ArbolGestDoc.Nodes.Add(trnNode);
            // Selecting the root makes it the current node for the path shown in the status bar
            // and for the later lookups through SelectedNode.
            ArbolGestDoc.SelectedNode = trnNode;

            // Y lo marcamos como visitado para evitar recursiones infinitas
            arbolAnadirNodoVisitado(trnNode);

            arbolRutaCarpetaEnBarraEstado();

            // Añadimos los nodos hijos al nodo principal de Documentos
            // Para ello pasamos los datos que hemos obtenido en arbolInicialObtenerDatos()
            arbolInicialAnadirNodos(trnNode, tdtChildren);


            // Añadimos los nodos hijos del listview correspondiente y ajustamos el título del listview
            // Fingimos hacer un double-click en el nodo seleccionado
            clickDobleClickEnNodo(trnNode, true, false);
        }

        /// <summary>
        /// Adds one node under toNodo for each folder row of an already fetched table; document
        /// rows are skipped, and a null or empty table leaves the node unchanged and collapsed.
        /// </summary>
        private void arbolInicialAnadirNodos(TreeNode toNodo, DataTable tdtChildren)
        {
            if (tdtChildren == null || tdtChildren.Rows.Count == 0)
                return;

            string lcNombre = "";
            int lnId = 0;

            DataView dtView = tdtChildren.AsDataView();
            // With the filter below only folder rows remain, so the first sort key is the same for
            // every row and the folders come out in name order.
            dtView.Sort = "carpeta desc, nombre";
            dtView.RowFilter = "carpeta=true";


            // Carpetas
            //
            foreach (var item in dtView)
            {
                DataRow dtRow = ((DataRowView)item).Row;
                // Convert.ToString gives an empty string for DBNull, so Trim never runs on null
                // here.
                lcNombre = Convert.ToString(dtRow["nombre"]).Trim();
                lnId = Convert.ToInt32(dtRow["id"]);

                arbolNuevoNodo(toNodo, lnId, lcNombre);
            }


            // Solo Expandimos el padre
            toNodo.Expand();

        }

        private void arbolMostrar()
        {
            DataTable ldtChildren = arbolInicialObtenerDatos();
            arbolInicialMostrarDatos(ldtChildren);
        }
        /// <summary>
        /// Same as arbolInicialAnadirNodos but it fetches the children of tnIdCarpeta itself and
        /// hands the fetched table back through the ref parameter, so the caller can reuse it
        /// without querying again.
        /// </summary>
        private void arbolAnadirNodos(TreeNode toNodo, int tnIdCarpeta, bool tlExpandir, ref DataTable tdtChildren)
        {
            string lcNombre = "";
            int lnId = 0;

            // The caller's table is replaced even when the query returns nothing, so the caller
            // sees exactly what was fetched, including null.
            tdtChildren = FunctionsGestDoc._Children(eTipoConsultaCarpetasDocumentos.Nivel, tnIdCarpeta, "", true, false);

            if (tdtChildren == null || tdtChildren.Rows.Count == 0)
                return;

            DataView dtView = tdtChildren.AsDataView();
            dtView.Sort = "carpeta desc, nombre";
            dtView.RowFilter = "carpeta=true";

            // Carpetas
            //
            foreach (var item in dtView)
            {
                DataRow dtRow = ((DataRowView)item).Row;
                lcNombre = Convert.ToString(dtRow["nombre"]).Trim();
                lnId = Convert.ToInt32(dtRow["id"]);

                arbolNuevoNodo(toNodo, lnId, lcNombre);
            }

            // Solo Expandimos el padre
            if (tlExpandir && !toNodo.IsExpanded)
            {
                toNodo.Expand();
            }

        }
        /// <summary>
        /// Creates a folder node with the closed and open folder images and the id as its tag; a
        /// null parent puts it at the top level of the tree.
        /// </summary>
        private TreeNode arbolNuevoNodo(TreeNode toNodo, int tnId, string tcNombre)
        {
            TreeNode trnNode = new TreeNode(tcNombre, 0, 1);
            trnNode.Tag = tnId;

            if (toNodo != null)
                toNodo.Nodes.Add(trnNode);
            else
                ArbolGestDoc.Nodes.Add(trnNode);

            return trnNode;
        }

        /// <summary>
        /// Moves the tree selection to the child of the current node whose tag equals tnId, for
        /// example a folder opened from the list; if no child matches, FirstOrDefault gives null
        /// and the selection is cleared.
        /// </summary>
        private void arbolSelectNodoCarpetaDesdeListView(int tnId)
        {
            TreeNode trnNode;

            trnNode = ArbolGestDoc.SelectedNode.Nodes.OfType<TreeNode>().FirstOrDefault(node => node.Tag.Equals(tnId));
            ArbolGestDoc.SelectedNode = trnNode;

            arbolRutaCarpetaEnBarraEstado();
        }
        /// <summary>
        /// Writes the location of the selected folder to the documents status bar: the fixed text
        /// "Documentos" for folder 1, otherwise the node's FullPath.
        /// </summary>
        private void arbolRutaCarpetaEnBarraEstado()
        {
            string lcPath = "";


            if (idCarpetaActiva == 1)
                lcPath = "Documentos";
            else if (ArbolGestDoc.SelectedNode != null)
            {
                lcPath = ArbolGestDoc.SelectedNode.FullPath;
                // Folds doubled separators into one, for example "Documentos\\Actas" becomes
                // "Documentos\Actas".
                lcPath = lcPath.Replace(@"\\", @"\");
            }

            barraEstadoEscribirTexto(TipoListView.Documentos, lcPath);

        }

        private void splitterPanelDocsConfigurar()
        {
            ewsplitcntGestDoc.SplitterMoved += new SplitterEventHandler(ewsplitcntGestDoc_SplitterMoved);
        }

        /// <summary>
        /// Resizing the panes changes the space left for the list, so the name column is adjusted
        /// again, but only in Details view, where columns are visible.
        /// </summary>
        private void ewsplitcntGestDoc_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Ajustar el ancho de la columna en caso que el listview muestre el detalle
            if (ewListViewGestDoc.View != System.Windows.Forms.View.Details)
                return;

            vistaDetallesAnchoColumnaNombreAjustar(TipoListView.Documentos, ewListViewGestDoc, false);
        }

        private void splitterPanelFiltrosConfigurar()
        {
            ewsplitcntFiltros.SplitterMoved += new SplitterEventHandler(ewsplitcntFiltros_SplitterMoved);
        }
        private void ewsplitcntFiltros_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Ajustar el ancho de la columna en caso que el listview muestre el detalle
            if (ewListViewFiltros.View != View.Details)
                return;

            vistaDetallesAnchoColumnaNombreAjustar(TipoListView.Filtros, ewListViewFiltros, false);
        }

        /// <summary>
        /// Loads the stored view style of each list once the control loads; _VistaDocsEstilo later
        /// decides which folder image size listViewDocsActualizar puts into the large image list.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Obtenemos las vistas seleccionadas para cada listview
            EstiloVista lnEstilo = obtenerEstiloVistaUser(TipoListView.Documentos);
            _VistaDocsEstilo = lnEstilo;

            lnEstilo = obtenerEstiloVistaUser(TipoListView.Filtros);
            _VistaFiltrosEstilo = lnEstilo;

        }

        /// <summary>
        /// Updates the filters status bar for the current selection: a count when several items are
        /// selected, an empty label for an id of zero or less, otherwise the document's path and
        /// formatted size.
        /// </summary>
        private void listviewFiltrosInfoEnBarraEstado(int tnIdDocumento)
        {
            string lcTamanyo = "";
            string lcNombreRuta = "";

            // The multi-selection case returns before any document is loaded, so with 3 items
            // selected the label reads "3 elementos seleccionados." whatever id was passed.
            if (ewListViewFiltros.SelectedItems.Count > 1)
            {
                ewTsLblEstadoFiltros.Text = ewListViewFiltros.SelectedItems.Count.ToString() + " elementos seleccionados.";
                return;
            }

            if (tnIdDocumento <= 0)
            {
                ewTsLblEstadoFiltros.Text = "";
                return;
            }
            Documento doc = new Documento(tnIdDocumento);

            // A non-positive _Id after loading is treated as no document, and the label then keeps
            // its previous text.
            if (doc._Id > 0)
            {
                lcTamanyo = FunctionsGestDoc._TamanyoDocumentoFormateado(doc._Bytes);
                lcNombreRuta = doc._FullPath.Trim();

                // A trailing separator is removed for display, so a path ending in "Actas\" is
                // shown ending in "Actas".
                if (lcNombreRuta.EndsWith(@"\"))
                    lcNombreRuta = lcNombreRuta.Substring(0, lcNombreRuta.Length - 1);
                ewTsLblEstadoFiltros.Text = "Ruta: " + lcNombreRuta + "  Tamaño: " + lcTamanyo;
            }

        }

        /// <summary>
        /// Prepares the filters list: 16 and 32 pixel image lists in 32-bit color, Details view
        /// with four columns, and event handlers that tell the shared list handlers which list
        /// raised them.
        /// </summary>
        private void listViewFiltrosConfigurar()
        {
            // Icono pequeño
            imgLstListViewFiltrosSmall.Images.Clear();
            imgLstListViewFiltrosSmall.ImageSize = new Size(16, 16);
            imgLstListViewFiltrosSmall.ColorDepth = ColorDepth.Depth32Bit;
            ewListViewFiltros.SmallImageList = imgLstListViewFiltrosSmall;
            ewListViewFiltros.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;

            // Icono grande
            imgLstListViewFiltrosLarge.Images.Clear();
            imgLstListViewFiltrosLarge.ImageSize = new Size(32, 32);
            imgLstListViewFiltrosLarge.ColorDepth = ColorDepth.Depth32Bit;
            ewListViewFiltros.LargeImageList = imgLstListViewFiltrosLarge;
            ewListViewFiltros.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;

            ewListViewFiltros.FullRowSelect = true;
            ewListViewFiltros.HoverSelection = false;
            ewListViewFiltros.AutoArrange = true;
            ewListViewFiltros.Alignment = ListViewAlignment.SnapToGrid;
            ewListViewFiltros.AllowDrop = true;

            // Lo mostramos en detalles
            ewListViewFiltros.View = View.Details;

            // The column order matters: the subitems built in listViewFiltrosActualizar follow it
            // as modification date, extension and creation date after the name.
            ewListViewFiltros.Columns.Clear();
            ewListViewFiltros.Columns.Add("colNombre", "Nombre", 150, HorizontalAlignment.Left, null);
            ewListViewFiltros.Columns.Add("colFechaModificacion", "Fecha de modificación", 150, HorizontalAlignment.Left, null);
            ewListViewFiltros.Columns.Add("colExtension", "Extensión", 75, HorizontalAlignment.Left, null);
            ewListViewFiltros.Columns.Add("colFechaCreacion", "Fecha de creación", 130, HorizontalAlignment.Left, null);

            // Para hacer click en un elemento del listview de filtros
            ewListViewFiltros.MouseClick += ewListViewFiltros_MouseClick;


            // Para hacer click-doble en un elemento del listview de filtros
            ewListViewFiltros.MouseDoubleClick += ewListViewFiltros_MouseDoubleClick;

            // Para el sistema de Drag & Drop siviendo de origen de datos
            ewListViewFiltros.MouseDown += (sender, e) => ewListView_MouseDown(sender, e, TipoListView.Filtros);

            // Para el sistema de Drag & Drop donde soltamos los datos
            ewListViewFiltros.MouseUp += (sender, e) => ewListView_MouseUp(sender, e, TipoListView.Filtros);

            ewListViewFiltros.ColumnClick += (sender, e) => ewListView_ColumnClick(sender, e, TipoListView.Filtros);
            ewListViewFiltros.AfterLabelEdit += (sender, e) => ewListView_AfterLabelEdit(sender, e, TipoListView.Filtros);

            // Para ACTUALIZAR la barra de estado con el número de elementos seleccionados
            ewListViewFiltros.SelectedIndexChanged += (sender, e) => ewListView_SelectedIndexChanged(sender, e, TipoListView.Filtros);

            // Para borrar documentos selecionados de los filtros
            ewListViewFiltros.KeyDown += ewListViewFiltros_KeyDown;
        }

        private void listViewFiltrosVaciar()
        {
            ewListViewFiltros.Items.Clear();
        }
        /// <summary>
        /// Refills the filters list from a table of documents sorted by name, reusing one image
        /// entry per extension key, and reports the number of items in the status bar.
        /// </summary>
        private void listViewFiltrosActualizar(DataTable tdtDocumentos)
        {
            string lcNombre = "";
            string lcExtension = "";
            DateTime ldCreacion = DateTime.Now;
            DateTime ldModificacion = DateTime.Now;
            Icon loIconSmall = null;
            Icon loIconLarge = null;
            int lnId = 0;
            int lnIconKey = 0;

            ewListViewFiltros.Items.Clear();
            ListViewItem.ListViewSubItem[] subItems;
            ListViewItem item = null;
            // The image lists are cleared along with the items, so the extension keys and image
            // indices are rebuilt from zero on every fill.
            ewListViewFiltros.SmallImageList.Images.Clear();
            ewListViewFiltros.LargeImageList.Images.Clear();

            if (tdtDocumentos == null || tdtDocumentos.Rows.Count == 0)
            {
                // An empty or missing table still leaves a cleared list and a status text of zero
                // results.
                ewTsLblEstadoFiltros.Text = "0 documentos encontrados.";
                return;
            }

            // Creamos el array de ListViewItem que pasaremos como parámetro al metodo AddRange en vez de añadiendo los elementos individualmente
            ListViewItem[] itemArray = new ListViewItem[tdtDocumentos.Rows.Count];

            DataView dtView = tdtDocumentos.AsDataView();
            dtView.Sort = "nombre";

            int n = 0;
            foreach (var items in dtView)
            {
                DataRow dtRow = ((DataRowView)items).Row;
                lnId = Convert.ToInt32(dtRow["id"]);
                lcNombre = Convert.ToString(dtRow["nombre"]).Trim();
                // Convert.ToDateTime throws on a DBNull cell, so rows need both the modified and
                // created dates.
                ldModificacion = Convert.ToDateTime(dtRow["modified"]);
                lcExtension = Convert.ToString(dtRow["extension"]).Trim();
                ldCreacion = Convert.ToDateTime(dtRow["created"]);

                // Este metodo también puede cambiar el nombre de la extension por un tema de color en el icono de edición
                IconStateEdition(ref lcExtension, ref loIconSmall, ref loIconLarge, dtRow);

                // Mostraremos el icono del documento obtenido en el tipoIcono y prepararemos los datos del InfoTip
                if (loIconLarge != null && loIconSmall != null)
                {
                    // The small list is used as the key index for both sizes because each new key
                    // is added to the small and large lists together, which keeps their indices
                    // equal.
                    lnIconKey = imgLstListViewFiltrosSmall.Images.IndexOfKey(lcExtension);

                    if (lnIconKey < 0)
                    {
                        imgLstListViewFiltrosSmall.Images.Add(lcExtension, loIconSmall);
                        imgLstListViewFiltrosLarge.Images.Add(lcExtension, loIconLarge);
                        // The new entry is the last one, so with rows pdf, pdf, docx the keys
                        // "pdf" and "docx" get indices 0 and 1 and the second pdf reuses 0.
                        lnIconKey = imgLstListViewFiltrosSmall.Images.Count - 1;
                    }

                    item = new ListViewItem(lcNombre, lnIconKey);
                }
                else
                {
                    // Without both icons the item is shown with no image.
                    item = new ListViewItem(lcNombre);
                }

                // El tag del item es el codigo del documento en la tabla doc
                item.Tag = lnId.ToString();

                subItems = new ListViewItem.ListViewSubItem[]
                {
                    new ListViewItem.ListViewSubItem(item, ldModificacion.ToString(EW_GLOBAL._CustomFormatDate)),
                    new ListViewItem.ListViewSubItem(item, lcExtension),
                    new ListViewItem.ListViewSubItem(item, ldCreacion.ToString(EW_GLOBAL._CustomFormatDate))
                };

                item.SubItems.AddRange(subItems);

                itemArray[n] = item;
                n++;
            }

            // Adding the whole array in one call fills the list in a single step instead of one
            // insertion per row.
            ewListViewFiltros.Items.AddRange(itemArray);


            // Barra de estado
            ewTsLblEstadoFiltros.Text = ewListViewFiltros.Items.Count.ToString() + " documentos encontrados.";
        }

        /// <summary>
        /// Sets up the documents list like the filters list and also wires drag enter, over and
        /// drop so files can be dropped onto it from outside.
        /// </summary>
        private void listViewDocsConfigurar()
        {
            // Icono pequeño
            imgLstListViewDocsSmall.Images.Clear();
            imgLstListViewDocsSmall.ImageSize = new Size(16, 16);
            imgLstListViewDocsSmall.ColorDepth = ColorDepth.Depth32Bit;
            ewListViewGestDoc.SmallImageList = imgLstListViewDocsSmall;
            ewListViewGestDoc.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;

            // Icono grande
            imgLstListViewDocsLarge.Images.Clear();
            imgLstListViewDocsLarge.ImageSize = new Size(32, 32);
            imgLstListViewDocsLarge.ColorDepth = ColorDepth.Depth32Bit;
            ewListViewGestDoc.LargeImageList = imgLstListViewDocsLarge;
            ewListViewGestDoc.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;

            ewListViewGestDoc.FullRowSelect = true;
            ewListViewGestDoc.HoverSelection = false;
            ewListViewGestDoc.AutoArrange = true;
            ewListViewGestDoc.Alignment = ListViewAlignment.SnapToGrid;
            ewListViewGestDoc.AllowDrop = true;

            // Lo mostramos en detalles
            ewListViewGestDoc.View = View.Details;

            ewListViewGestDoc.Columns.Clear();
            ewListViewGestDoc.Columns.Add("colNombre", "Nombre", 150, HorizontalAlignment.Left, null);
            ewListViewGestDoc.Columns.Add("colFechaModificacion", "Fecha de modificación", 150, HorizontalAlignment.Left, null);
            ewListViewGestDoc.Columns.Add("colExtension", "Extensión", 75, HorizontalAlignment.Left, null);
            ewListViewGestDoc.Columns.Add("colFechaCreacion", "Fecha de creación", 130, HorizontalAlignment.Left, null);

            // Para hacer click en un elemento del listview de documentos
            ewListViewGestDoc.MouseClick += ewListViewGestDoc_MouseClick;

            // Para hacer click-doble en un elemento del listview de documentos
            ewListViewGestDoc.MouseDoubleClick += ewListViewGestDoc_MouseDoubleClick;

            // Para el sistema de Drag & Drop siviendo de origen de datos
            ewListViewGestDoc.MouseDown += (sender, e) => ewListView_MouseDown(sender, e, TipoListView.Documentos);

            // Para el sistema de Drag & Drop donde soltamos los datos
            ewListViewGestDoc.MouseUp += (sender, e) => ewListView_MouseUp(sender, e, TipoListView.Documentos);

            // Each lambda passes TipoListView.Documentos so the shared handlers act on this list
            // and not on the filters list.
            ewListViewGestDoc.AfterLabelEdit += (sender, e) => ewListView_AfterLabelEdit(sender, e, TipoListView.Documentos);
            ewListViewGestDoc.ColumnClick += (sender, e) => ewListView_ColumnClick(sender, e, TipoListView.Documentos);

            // Para ACTUALIZAR la barra de estado con el número de elementos seleccionados
            ewListViewGestDoc.SelectedIndexChanged += (sender, e) => ewListView_SelectedIndexChanged(sender, e, TipoListView.Documentos);

            // Para borrar elementos selecionados del listview de documentos
            ewListViewGestDoc.KeyDown += ewListViewGestDoc_KeyDown;

            // Para el sistema de Drag & Drop desde un origen externo de datos
            ewListViewGestDoc.DragEnter += (sender, e) => ewListViewGestDoc_DragEnter(sender, e);
            ewListViewGestDoc.DragDrop += (sender, e) => ewListViewGestDoc_DragDrop(sender, e);
            ewListViewGestDoc.DragOver += (sender, e) => ewListViewGestDoc_DragOver(sender, e);
        }
        private void listViewDocsVaciar()
        {
            ewListViewGestDoc.Items.Clear();
        }
        /// <summary>
        /// Chooses the icons for a document row from its edit state: an empty useract gives the
        /// plain icons, the current user gives the Edition icons and anyone else gives the
        /// EditionByOtherUser icons.
        /// </summary>
        private void IconStateEdition(ref string tcExtension, ref Icon toIconSmall, ref Icon toIconLarge, DataRow tdRow)
        {
            // TrimEnd lets a value padded with spaces compare equal to _cUsuarioActivo, and a
            // value made only of spaces counts as not being edited.
            string lUser = Convert.ToString(tdRow["useract"]).TrimEnd();
            if (!string.IsNullOrEmpty(lUser)) {
                if (lUser == _cUsuarioActivo)
                {
                    // The suffix makes the image key unique per edit state, so "pdf",
                    // "pdf_Edition" and "pdf_EditionByOtherUser" get separate image entries; the
                    // changed extension is also the text shown in the Extensión column.
                    tcExtension = tcExtension + "_Edition";
                    toIconSmall = tdRow["iconSmallEdition"] != DBNull.Value ? (Icon)tdRow["iconSmallEdition"] : null;
                    toIconLarge = tdRow["iconLargeEdition"] != DBNull.Value ? (Icon)tdRow["iconLargeEdition"] : null;
                }
                else
                {
                    tcExtension = tcExtension + "_EditionByOtherUser";
                    toIconSmall = tdRow["iconSmallEditionByOtherUser"] != DBNull.Value ? (Icon)tdRow["iconSmallEditionByOtherUser"] : null;
                    toIconLarge = tdRow["iconLargeEditionByOtherUser"] != DBNull.Value ? (Icon)tdRow["iconLargeEditionByOtherUser"] : null;
                }
            } else {
                toIconSmall = tdRow["iconSmall"] != DBNull.Value ? (Icon)tdRow["iconSmall"] : null;
                toIconLarge = tdRow["iconLarge"] != DBNull.Value ? (Icon)tdRow["iconLarge"] : null;
            }
        }
        /// <summary>
        /// Refills the documents list with the folders of tdtChildren first and then its documents,
        /// each group sorted by name, with tags "C|id" or "D|id" so the two kinds can be told
        /// apart.
        /// </summary>
        private void listViewDocsActualizar(int tnIdCarpeta, DataTable tdtChildren)
        {
            string lcNombre = "";
            string lcExtension = "";
            DateTime ldCreacion = DateTime.Now;
            DateTime ldModificacion = DateTime.Now;
            Icon loIconSmall = null;
            Icon loIconLarge = null;
            int lnId = 0;
            int lnIconKey = 0;

            ewListViewGestDoc.Items.Clear();
            ListViewItem.ListViewSubItem[] subItems;
            ListViewItem item = null;
            ewListViewGestDoc.SmallImageList.Images.Clear();
            ewListViewGestDoc.LargeImageList.Images.Clear();

            // A null or empty table leaves the list and both image lists empty.
            if (tdtChildren == null || tdtChildren.Rows.Count == 0)
                return;

            // Creamos el array de ListViewItem que pasaremos como parámetro al metodo AddRange en vez de añadiendo los elementos individualmente
            ListViewItem[] itemArray = new ListViewItem[tdtChildren.Rows.Count];

            DataView dtView = tdtChildren.AsDataView();
            dtView.Sort = "nombre";
            dtView.RowFilter = "carpeta=true";

            // Primero van las carpetas



            if (dtView.Table.Rows.Count > 0)
            {
                // The folder images are added first, before any file icon, so they take index 0 in
                // both image lists and every folder item can use image index 0.
                imgLstListViewDocsSmall.Images.Add("carpeta16", brinoria.images.Properties.Resources.folder_16);
                // The large folder image follows the saved view style: 64 pixels for
                // IconosMuyGrandes, 48 for IconosGrandes and 32 for any other style.
                imgLstListViewDocsLarge.Images.Add("carpeta32", _VistaDocsEstilo == EstiloVista.IconosMuyGrandes ? brinoria.images.Properties.Resources.folder_64 : _VistaDocsEstilo == EstiloVista.IconosGrandes ? brinoria.images.Properties.Resources.folder_48 : brinoria.images.Properties.Resources.folder_32);
            }

            int n = 0;
            foreach (var items in dtView)
            {
                DataRow dtRow = ((DataRowView)items).Row;
                lnId = Convert.ToInt32(dtRow["id"]);
                lcNombre = Convert.ToString(dtRow["nombre"]).Trim();
                ldModificacion = Convert.ToDateTime(dtRow["modified"]);
                ldCreacion = Convert.ToDateTime(dtRow["created"]);

                // Creamos un nuevo elemento del listview
                item = new ListViewItem(lcNombre, 0);

                // El tag del item es el codigo del documento en la tabla doc
                item.Tag = "C" + "|" + lnId.ToString();

                // Folders leave the modification date and extension columns blank and show only
                // the creation date.
                subItems = new ListViewItem.ListViewSubItem[]
                {
                    new ListViewItem.ListViewSubItem(item, ""),
                    new ListViewItem.ListViewSubItem(item, ""),
                    new ListViewItem.ListViewSubItem(item, ldCreacion.ToString(EW_GLOBAL._CustomFormatDate))
                };

                item.SubItems.AddRange(subItems);


                // Añadimos el item al array
                itemArray[n] = item;
                n++;
            }

            // Ahora los archivos
            dtView.RowFilter = "carpeta=false";

            foreach (var items in dtView)
            {
                DataRow dtRow = ((DataRowView)items).Row;
                lnId = Convert.ToInt32(dtRow["id"]);
                lcNombre = Convert.ToString(dtRow["nombre"]).Trim();
                ldModificacion = Convert.ToDateTime(dtRow["modified"]);
                lcExtension = Convert.ToString(dtRow["extension"]).Trim();
                ldCreacion = Convert.ToDateTime(dtRow["created"]);

                // Este metodo también puede cambiar el nombre de la extension por un tema de color en el icono de edición
                IconStateEdition(ref lcExtension, ref loIconSmall, ref loIconLarge, dtRow); 

                // Mostraremos el icono del documento obtenido en el tipoIcono y prepararemos los datos del InfoTip
                if (loIconLarge != null && loIconSmall != null)
                {
                    // Only documents with both icons get an image index; the first new key goes to
                    // index 1 when the folder images already hold index 0.
                    lnIconKey = imgLstListViewDocsSmall.Images.IndexOfKey(lcExtension);

                    if (lnIconKey < 0)
                    {
                        imgLstListViewDocsSmall.Images.Add(lcExtension, loIconSmall);
                        imgLstListViewDocsLarge.Images.Add(lcExtension, loIconLarge);
                        lnIconKey = imgLstListViewDocsSmall.Images.Count - 1;
                    }

                    item = new ListViewItem(lcNombre, lnIconKey);
                }
                else
                {
                    item = new ListViewItem(lcNombre);
                }

                // El tag del item es el código del documento en la tabla doc y si es un documento dejamos espacio en blanco después del caracter delimitador,
                // ya que creamos un mismo tipo de objeto para carpetas y documentos para poder ordenar también por esta columna oculta
                item.Tag = "D" + "|" + lnId.ToString();

                subItems = new ListViewItem.ListViewSubItem[]
                {
                    new ListViewItem.ListViewSubItem(item, ldModificacion.ToString(EW_GLOBAL._CustomFormatDate)),
                    new ListViewItem.ListViewSubItem(item, lcExtension),
                    new ListViewItem.ListViewSubItem(item, ldCreacion.ToString(EW_GLOBAL._CustomFormatDate))
                };

                item.SubItems.AddRange(subItems);


                // Añadimos el item al array
                itemArray[n] = item;
                n++;
            }


            // Añadimos el array de ListViewItems a ewListViewGestDoc
            ewListViewGestDoc.Items.AddRange(itemArray);
        }



    }
}
