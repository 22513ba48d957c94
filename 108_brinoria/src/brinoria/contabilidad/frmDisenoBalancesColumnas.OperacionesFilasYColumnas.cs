/*
 * Wires the row commands (a tree of headings) and column commands (a grid) of a balance design
 * form to the in-memory model `_CodigoDisenoBalance`, and keeps the views in step with it. Row
 * commands act on `TreeViewAnuales.SelectedNode`, whose `Tag` is expected to hold a
 * `DisenoBalances_Anuales`. Column commands act on the grid's current row's `DataBoundItem`. After
 * a structural change, the tree or grid is rebuilt from `_Filas` or `_Columnas` and the selection
 * is found again by `_Clau`. `SetReadOnlyControlesArbolTo` switches editability and hides controls
 * by `_Pb`, and the handlers at the end sync IS and DC codes between text boxes and the selected
 * node, using `llupdateCurrent` to stop one handler's write from re-running the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class frmDisenoBalancesColumnas : brinoria.formul.Forms.FormMante
    {
        #region Row Grid Methods

        /// <summary>
        /// Fills the three image lists under keys, builds the row context menu, and hooks the
        /// toolbar buttons to the same operations as the menu. Every handler is added with +=, so
        /// each call adds one more subscription to every toolbar button.
        /// </summary>
        private void CrearMenusFilas()
        {
            // The "collapse" image is later read back by key for `menuItemExpandir` and
            // `toolStripButtonExpandir`, so these images must be added before those items are
            // built.
            _oListaImgsExpandCollapse.Images.Add("expand", brinoria.images.Properties.Resources.expand_16);
            _oListaImgsExpandCollapse.Images.Add("collapse", brinoria.images.Properties.Resources.collapse_16);

            _oListaImgsObservaciones.Images.Add("lleno", brinoria.images.Properties.Resources.observa_con_datos_16x16);
            _oListaImgsObservaciones.Images.Add("vacio", brinoria.images.Properties.Resources.observa_datos_16x16);

            _oListaImgsSigno.Images.Add("lleno", brinoria.images.Properties.Resources.doc_observa_1);
            _oListaImgsSigno.Images.Add("vacio", brinoria.images.Properties.Resources.doc_observa_2);

            // Most menu items are locals; only `menuItemExpandir` and `menuItemHerencia` are kept
            // in fields, because `SetReadOnlyControlesArbolTo` enables those two by a different
            // rule than the rest.
            ToolStripMenuItem menuItemRenombrar = new ToolStripMenuItem
            {
                Name = "RenombrarNodo",
                Text = "Renombrar epígrafe",
                Tag = "RenombrarNodo",
                ToolTipText = "Renombrar epígrafe",
                Image = brinoria.images.Properties.Resources.textbox_16
            };
            menuItemRenombrar.Click += (EventHandler)((sender, e) =>
            {
                Operacion_Filas_RenombrarNodo();
            });

            menuItemExpandir = new ToolStripMenuItem()
            {
                Name = "Expandir",
                Text = "Expandir / contraer epígrafes",
                Tag = "Expandir",
                ToolTipText = "Expandir / contraer todos los epígrafes del árbol",
                Image = _oListaImgsExpandCollapse.Images["collapse"]
            };
            menuItemExpandir.Click += (EventHandler)((sender, e) =>
            {
                TreeViewAnuales_ExpandirContraer();
            });

            menuItemHerencia = new ToolStripMenuItem
            {
                Name = "Herencia",
                Text = "Ver descendencia",
                Tag = "Herencia",
                ToolTipText = "Ver descendencia del epígrafe",
                Image = brinoria.images.Properties.Resources.subcategories
            };
            menuItemHerencia.Click += (EventHandler)((sender, e) =>
            {
                TreeViewAnuales_VerHerencia();
            });

            ToolStripMenuItem menuItemNuevoNodo = new ToolStripMenuItem
            {
                Name = "NuevoNodo",
                Text = "Añadir epígrafe",
                Tag = "NuevoNodo",
                ToolTipText = "Añadir epígrafe",
                Image = brinoria.images.Properties.Resources.mant_new_16
            };
            menuItemNuevoNodo.Click += (EventHandler)((sender, e) =>
            {
                Operacion_Filas_CrearNodo();
            });

            ToolStripMenuItem menuItemNuevoSubnivel = new ToolStripMenuItem
            {
                Name = "NuevoSubnivel",
                Text = "Añadir epígrafe como subnivel",
                Tag = "NuevoSubnivel",
                ToolTipText = "Añadir epígrafe como subnivel",
                Image = brinoria.images.Properties.Resources.subfamilias_24x24
            };
            menuItemNuevoSubnivel.Click += (EventHandler)((sender, e) =>
            {
                Operacion_Filas_CrearNivel();
            });

            ToolStripMenuItem menuItemBorrar = new ToolStripMenuItem
            {
                Name = "BorrarNodo",
                Text = "Eliminar epígrafe",
                Tag = "BorrarNodo",
                ToolTipText = "Eliminar epígrafe",
                Image = brinoria.images.Properties.Resources.mant_delete_16
            };
            menuItemBorrar.Click += (EventHandler)((sender, e) =>
            {
                Operacion_Filas_BorrarNodo();
            });

            ToolStripMenuItem menuItemSubir = new ToolStripMenuItem
            {
                Name = "SubirNodo",
                Text = "Subir epígrafe dentro del mismo nivel",
                Tag = "Subir nodo",
                ToolTipText = "Subir epígrafe dentro del mismo nivel",
                Image = brinoria.images.Properties.Resources.move_up_16
            };
            menuItemSubir.Click += (EventHandler)((sender, e) =>
            {
                Operacion_Filas_SubirNodo();
            });

            ToolStripMenuItem menuItemBajar = new ToolStripMenuItem
            {
                Name = "BajarNodo",
                Text = "Bajar epígrafe dentro del mismo nivel",
                Tag = "Bajar nodo",
                ToolTipText = "Bajar epígrafe dentro del mismo nivel",
                Image = brinoria.images.Properties.Resources.move_down_16
            };
            menuItemBajar.Click += (EventHandler)((sender, e) =>
            {
                Operacion_Filas_BajarNodo();
            });

            // Clearing first leaves the menu with exactly these entries in this order. Separators
            // split view commands, creation commands, and delete/move commands.
            MenuParaFilas.Items.Clear();
            MenuParaFilas.Items.Add(menuItemRenombrar);
            MenuParaFilas.Items.Add(menuItemExpandir);
            MenuParaFilas.Items.Add(menuItemHerencia);
            MenuParaFilas.Items.Add(new ToolStripSeparator());
            MenuParaFilas.Items.Add(menuItemNuevoNodo);
            MenuParaFilas.Items.Add(menuItemNuevoSubnivel);
            MenuParaFilas.Items.Add(new ToolStripSeparator());
            MenuParaFilas.Items.Add(menuItemBorrar);
            MenuParaFilas.Items.Add(menuItemSubir);
            MenuParaFilas.Items.Add(menuItemBajar);

            // Toolbar buttons
            toolStripButtonNodo.Image = brinoria.images.Properties.Resources.mant_new_16;
            // Toolbar buttons call the same methods as the context menu, so both paths go through
            // the same selection checks inside each `Operacion_` method.
            toolStripButtonNodo.Click += (EventHandler)((sender, e) =>
            {
                Operacion_Filas_CrearNodo();
            });

            toolStripButtonNivel.Image = brinoria.images.Properties.Resources.subfamilias_24x24;
            toolStripButtonNivel.Click += (EventHandler)((sender, e) =>
            {
                Operacion_Filas_CrearNivel();
            });

            toolStripButtonBorrar.Image = brinoria.images.Properties.Resources.mant_delete_16;
            toolStripButtonBorrar.Click += (EventHandler)((sender, e) =>
            {
                Operacion_Filas_BorrarNodo();
            });

            toolStripButtonHerencia.Image = brinoria.images.Properties.Resources.table_grey_16;
            toolStripButtonHerencia.Click += (EventHandler)((sender, e) =>
            {
                TreeViewAnuales_VerHerencia();
            });

            toolStripButtonExpandir.Image = _oListaImgsExpandCollapse.Images["collapse"];
            // The Tag is set to the same key, "collapse", as the starting image.
            toolStripButtonExpandir.Tag = "collapse";
            toolStripButtonExpandir.Click += (EventHandler)((sender, e) =>
            {
                TreeViewAnuales_ExpandirContraer();
            });
            
            toolStripButtonSubir.Image = brinoria.images.Properties.Resources.move_up_16;
            toolStripButtonSubir.Click += (EventHandler)((sender, e) =>
            {
                Operacion_Filas_SubirNodo();
            });
            toolStripButtonBajar.Image = brinoria.images.Properties.Resources.move_down_16;
            toolStripButtonBajar.Click += (EventHandler)((sender, e) =>
            {
                Operacion_Filas_BajarNodo();
            });
        }

        #endregion Row Grid Methods

        #region Column Grid Methods

        /// <summary>
        /// A node counts as selected only when it is not being label-edited, so move, create,
        /// delete and rename requests are ignored while a heading is being renamed.
        /// </summary>
        private bool TreeViewAnuales_TengoNodoSeleccionado()
        {
            return TreeViewAnuales != null && TreeViewAnuales.SelectedNode != null && !TreeViewAnuales.SelectedNode.IsEditing;
        }

        /// <summary>
        /// It checks only that the grid exists and has at least one row and one column; it does not
        /// look at `CurrentCell`. Callers that pass this test then read `CurrentCell.RowIndex`.
        /// </summary>
        private bool GridColumnas_TengoNodoSeleccionado()
        {
            return ewgridColumnas != null && ewgridColumnas.Rows.Count > 0 && ewgridColumnas.Columns.Count > 0;
        }

        /// <summary>
        /// Clears the grid's ReadOnly flag and begins editing the current cell; `BeginEdit(true)`
        /// selects the cell's whole text so typing replaces it.
        /// </summary>
        private void Operacion_Columnas_Renombrar()
        {
            if (GridColumnas_TengoNodoSeleccionado())
            {
                ewgridColumnas.ReadOnly = false;
                ewgridColumnas.BeginEdit(true);
            }
        }

        /// <summary>
        /// Both branches run the same steps: add a column to the model, rebuild the grid, select
        /// the last column, and start renaming it. The second branch lets the first column be added
        /// to an empty grid. A grid with rows but no columns matches neither branch, so nothing is
        /// added.
        /// </summary>
        private void Operacion_Columnas_Anadir()
        {
            if (GridColumnas_TengoNodoSeleccionado())
            {
                _CodigoDisenoBalance.CrearColumna();
                GridColumnas_Crear(_CodigoDisenoBalance._Columnas);

                String lccodigo = String.Empty;
                // The loop leaves `lccodigo` holding the `_Clau` of the last element of
                // `_Columnas`, so the column at the end of the list is selected. With an empty
                // list it stays empty, and `SeleccionarColumna` finds nothing.
                foreach (DisenoBalances_Anuales nodo in _CodigoDisenoBalance._Columnas) lccodigo = nodo._Clau;

                // Selecting before renaming makes `BeginEdit` act on the first cell of that
                // column's row.
                SeleccionarColumna(lccodigo);

                Operacion_Columnas_Renombrar();
            }
            else if (ewgridColumnas.Rows.Count == 0)
            {
                _CodigoDisenoBalance.CrearColumna();
                GridColumnas_Crear(_CodigoDisenoBalance._Columnas);

                String lccodigo = String.Empty;
                foreach (DisenoBalances_Anuales nodo in _CodigoDisenoBalance._Columnas) lccodigo = nodo._Clau;

                SeleccionarColumna(lccodigo);

                Operacion_Columnas_Renombrar();
            }
        }

        private void Operacion_Columnas_Borrar()
        {
            if (GridColumnas_TengoNodoSeleccionado())
            {
                // `MessageBoxDefaultButton.Button2` makes No the default; only a No result
                // returns, and any other result deletes.
                if (_MessageBox("¿Desea eliminar la columna seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
                {
                    return;
                }

                // The current row's bound item is removed from the model and the grid is rebuilt.
                // Unlike up/down, no selection is restored afterwards.
                _CodigoDisenoBalance.BorrarColumna(ewgridColumnas.Rows[ewgridColumnas.CurrentCell.RowIndex].DataBoundItem as DisenoBalances_Anuales);
                GridColumnas_Crear(_CodigoDisenoBalance._Columnas);
            }
        }

        private void Operacion_Columnas_Subir()
        {
            if (GridColumnas_TengoNodoSeleccionado())
            {
                // The key is read before the move because `GridColumnas_Crear` rebuilds the rows;
                // `SeleccionarColumna` then finds the moved column again by that key.
                String lccodigoseleccionado = ((DisenoBalances_Anuales)ewgridColumnas.Rows[ewgridColumnas.CurrentCell.RowIndex].DataBoundItem)._Clau;

                _CodigoDisenoBalance.SubirColumna(ewgridColumnas.Rows[ewgridColumnas.CurrentCell.RowIndex].DataBoundItem as DisenoBalances_Anuales);
                GridColumnas_Crear(_CodigoDisenoBalance._Columnas);
                SeleccionarColumna(lccodigoseleccionado);
            }
        }

        private void Operacion_Columnas_Bajar()
        {
            if (GridColumnas_TengoNodoSeleccionado())
            {
                // Same order as in `Operacion_Columnas_Subir`: remember the key, move the item in
                // the model, rebuild, reselect.
                String lccodigoseleccionado = ((DisenoBalances_Anuales)ewgridColumnas.Rows[ewgridColumnas.CurrentCell.RowIndex].DataBoundItem)._Clau;

                _CodigoDisenoBalance.BajarColumna(ewgridColumnas.Rows[ewgridColumnas.CurrentCell.RowIndex].DataBoundItem as DisenoBalances_Anuales);
                GridColumnas_Crear(_CodigoDisenoBalance._Columnas);
                SeleccionarColumna(lccodigoseleccionado);
            }
        }

        /// <summary>
        /// Relies on grid row order matching the order of `_Columnas`: the position of the matching
        /// key in the list is used as the row index. For example, a key found on the third item
        /// makes `Rows[2].Cells[0]` current. If no key matches, the current cell is left unchanged.
        /// </summary>
        private void SeleccionarColumna(String lcCodigo)
        {
            int lnContador = 0;
            foreach (DisenoBalances_Anuales columna in _CodigoDisenoBalance._Columnas)
            {
                if (columna._Clau == lcCodigo)
                {
                    ewgridColumnas.CurrentCell = ewgridColumnas.Rows[lnContador].Cells[0];
                    return;
                }
                lnContador += 1;
            }
        }

        #endregion Column Grid Methods

        #region Row Grid Methods

        /// <summary>
        /// Remembers the key, moves the item within its level in the model, rebuilds the whole tree
        /// from `_Filas`, then selects the node again by key.
        /// </summary>
        private void Operacion_Filas_SubirNodo()
        {
            if (TreeViewAnuales_TengoNodoSeleccionado())
            {
                // The selected node's Tag must hold a `DisenoBalances_Anuales`, because `_Clau` is
                // read from it on the next line.
                DisenoBalances_Anuales negocio = TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales;
                String lccodigoseleccionado = negocio._Clau;
                _CodigoDisenoBalance.SubirNodo(negocio);
                TreeViewAnuales_CrearArbol(_CodigoDisenoBalance._Filas);
                SeleccionarNodo(lccodigoseleccionado);
            }
        }

        /// <summary>
        /// Mirror of `Operacion_Filas_SubirNodo`, with `BajarNodo` moving the item the other way.
        /// </summary>
        private void Operacion_Filas_BajarNodo()
        {
            if (TreeViewAnuales_TengoNodoSeleccionado())
            {
                DisenoBalances_Anuales negocio = TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales;
                String lccodigoseleccionado = negocio._Clau;
                _CodigoDisenoBalance.BajarNodo(negocio);
                TreeViewAnuales_CrearArbol(_CodigoDisenoBalance._Filas);
                SeleccionarNodo(lccodigoseleccionado);
            }
        }

        private void Operacion_Filas_RenombrarNodo()
        {
            if (TreeViewAnuales_TengoNodoSeleccionado())
            {
                // Label editing depends on `TreeViewAnuales.LabelEdit`, which
                // `SetReadOnlyControlesArbolTo` sets to the opposite of `readOnly`.
                TreeViewAnuales.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// Adds a sibling of the selected node. Under a parent, the new node is inserted right
        /// after the selected one; for example, selected index 2 puts the new node at index 3. For
        /// a root-level selection, `Nodes.Add` appends it after all roots. An empty tree gets a
        /// first root built from a fresh `DisenoBalances_Anuales` on `_anuales`. A non-empty tree
        /// with no usable selection gets nothing.
        /// </summary>
        private void Operacion_Filas_CrearNodo()
        {
            TreeNode nodo = new TreeNode();

            if (TreeViewAnuales_TengoNodoSeleccionado())
            {
                DisenoBalances_Anuales negocio = _CodigoDisenoBalance.CrearNuevoNodo(TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales);
                int lnPos = TreeViewAnuales.SelectedNode.Index;
                if (TreeViewAnuales.SelectedNode.Parent != null)
                {
                    // The node key is set to the model's `_Clau`, which is what `SeleccionarNodo`
                    // later searches for with `Nodes.Find`.
                    nodo = TreeViewAnuales.SelectedNode.Parent.Nodes.Insert(lnPos + 1, negocio._Clau, negocio._Definicio);
                    ActivarNuevoNodo(nodo, negocio);
                }
                else
                {
                    nodo = TreeViewAnuales.Nodes.Add(negocio._Clau, negocio._Definicio);
                    ActivarNuevoNodo(nodo, negocio);
                }
            }
            else if (TreeViewAnuales.Nodes.Count == 0)
            {
                DisenoBalances_Anuales negocio = _CodigoDisenoBalance.CrearNuevoNodo(new DisenoBalances_Anuales(_CodigoDisenoBalance._anuales));
                nodo = TreeViewAnuales.Nodes.Add(negocio._Clau, negocio._Definicio);
                ActivarNuevoNodo(nodo, negocio);
            }
        }

        /// <summary>
        /// Appends a child at the end of the selected node's children. With nothing selected it
        /// does nothing, so an empty tree needs `Operacion_Filas_CrearNodo` first.
        /// </summary>
        private void Operacion_Filas_CrearNivel()
        {
            if (TreeViewAnuales_TengoNodoSeleccionado())
            {
                DisenoBalances_Anuales negocio = _CodigoDisenoBalance.CrearNuevoNivel(TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales);
                TreeNode nodo = TreeViewAnuales.SelectedNode.Nodes.Add(negocio._Clau, negocio._Definicio);
                ActivarNuevoNodo(nodo, negocio);
            }
        }

        private void Operacion_Filas_BorrarNodo()
        {
            if (TreeViewAnuales_TengoNodoSeleccionado())
            {
                // Button2 (No) is the default; only a No result returns, and any other result
                // deletes.
                if (_MessageBox("¿Desea eliminar el epígrafe seleccionado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
                {
                    return;
                }
                // The list starts with the selected node, and `TreeViewAnuales_GetChildren` adds
                // its descendants, so the whole branch is removed from both the model and the
                // tree.
                List<TreeNode> listaNodos = new List<TreeNode>() { TreeViewAnuales.SelectedNode };
                TreeViewAnuales_GetChildren(listaNodos, TreeViewAnuales.SelectedNode);
                // The previous sibling is read before anything is removed, because the selected
                // node is gone afterwards. It is null when the selected node was first among its
                // siblings, which leaves no selection.
                TreeNode nodo = TreeViewAnuales.SelectedNode.PrevNode;
                // `BeginUpdate`/`EndUpdate` stop the tree repainting once per removed node.
                TreeViewAnuales.BeginUpdate();
                listaNodos.ForEach(n =>
                {
                    _CodigoDisenoBalance.BorrarNodo(n.Tag as DisenoBalances_Anuales);
                    TreeViewAnuales.Nodes.Remove(n);
                });
                TreeViewAnuales.SelectedNode = nodo;
                TreeViewAnuales.EndUpdate();

                // `TreeViewAnuales_ResetCurrentItem` is called only when the tree ends up empty.
                if (TreeViewAnuales.Nodes.Count == 0)
                {
                    TreeViewAnuales_ResetCurrentItem();
                }
            }
        }

        /// <summary>
        /// Links the view node to its model item through Tag, gives it the row context menu,
        /// selects it, expands it, and opens label editing so the new heading can be named at once.
        /// Selection comes before `BeginEdit`, so edits act on the node just added.
        /// </summary>
        private void ActivarNuevoNodo(TreeNode nodo, DisenoBalances_Anuales negocio)
        {
            nodo.Tag = negocio;
            nodo.ContextMenuStrip = MenuParaFilas;
            TreeViewAnuales.SelectedNode = nodo;
            nodo.Expand();
            nodo.BeginEdit();
        }

        /// <summary>
        /// First checks that the key exists in `_Filas`, then searches all levels of the tree
        /// (second argument `true`) for a node with that key and uses the first match. If the key
        /// is not in `_Filas` or no node has it, the selection is left as it was; `break` just
        /// leaves the loop.
        /// </summary>
        private void SeleccionarNodo(String lcCodigo)
        {
            foreach (DisenoBalances_Anuales negocio in _CodigoDisenoBalance._Filas)
            {
                if (negocio._Clau == lcCodigo)
                {
                    TreeNode[] nodoEncontrado = TreeViewAnuales.Nodes.Find(negocio._Clau, true);
                    if (!nodoEncontrado.Any()) break;

                    TreeNode nodo = nodoEncontrado[0];
                    // Gives the found node the row context menu, as `ActivarNuevoNodo` does for
                    // new nodes.
                    nodo.ContextMenuStrip = MenuParaFilas;
                    TreeViewAnuales.SelectedNode = nodo;
                    nodo.Expand();
                    return;
                }
            }
        }

        /// <summary>
        /// Switches every editing control, toolbar button and menu item between editable and
        /// read-only. The IS code controls are shown only when `_Pb` is "T" and the SOCIEDAD module
        /// is active, whatever `readOnly` is. Changes made by the `_Pb` switch are never undone
        /// here, so they last across calls.
        /// </summary>
        private void SetReadOnlyControlesArbolTo(bool readOnly)
        {
            TreeViewAnuales.LabelEdit = !readOnly;

            ewcheckboxTitulo.Enabled = !readOnly;
            ewcheckboxApertura.Enabled = !readOnly;
            ewcheckboxCierre.Enabled = !readOnly;
            ewcheckboxSaldo.Enabled = !readOnly;
            ewcheckboxNoImprimible.Enabled = !readOnly;
            ewcheckboxAjuste.Enabled = !readOnly;
            ewcheckboxDebe.Enabled = !readOnly;
            ewcheckboxHaber.Enabled = !readOnly;
            ewcheckboxSoloAjuste.Enabled = !readOnly;

            ewtxtCodigo.ReadOnly = readOnly;

            // The same condition is computed four times; it decides whether the IS code boxes and
            // their labels can be seen at all. `TxtCodigoDC__Codigo_Cambiado` reads
            // `txtCodigoIS.Visible` to choose how to derive the IS code.
            txtCodigoIS.Visible = _CodigoDisenoBalance._Pb == "T" && brinoria.@global.EW_GLOBAL._ModuloActivo("SOCIEDAD");
            lblCodigoIS.Visible = _CodigoDisenoBalance._Pb == "T" && brinoria.@global.EW_GLOBAL._ModuloActivo("SOCIEDAD");
            txtColumnaCodigoIS.Visible = _CodigoDisenoBalance._Pb == "T" && brinoria.@global.EW_GLOBAL._ModuloActivo("SOCIEDAD");
            lblColumnaCodigoIS.Visible = _CodigoDisenoBalance._Pb == "T" && brinoria.@global.EW_GLOBAL._ModuloActivo("SOCIEDAD");

            txtCodigoIS.Enabled = !readOnly;
            txtCodigoDC.Enabled = !readOnly;
            ewtextboxNodoDescripcion.ReadOnly = readOnly;
            ewtextboxNodoNotas.ReadOnly = readOnly;
            ewcomboboxNodoEjercicio.Enabled = !readOnly;
            ewcomboboxNodoTipo.Enabled = !readOnly;

            ewcomboboxTipoColumna.Enabled = !readOnly;
            ewtxtCodigoColumna.ReadOnly = readOnly;
            ewtextboxColumnaDescripcion.ReadOnly = readOnly;
            txtColumnaCodigoIS.Enabled = !readOnly;
            ewchkAperturaColumna.Enabled = !readOnly;
            ewchkDebeColumna.Enabled = !readOnly;
            ewchkHaberColumna.Enabled = !readOnly;
            ewchkAjusteColumna.Enabled = !readOnly;
            ewchkNoImprimibleColumna.Enabled = !readOnly;

            // For "T", the column characteristics title and panel are hidden, and the formula
            // title and panel move up to rows 2 and 3 of the table layout. Several row checkboxes
            // and the sign and notes buttons are hidden as well. For "F", the year selector and
            // two checkboxes are hidden. Any other value leaves the layout alone.
            switch (_CodigoDisenoBalance._Pb)
            {
                case "T":
                    TituloCaracteristicasColumna.Visible = false;
                    ewPanelTituloCaracteristicasColumna.Visible = false;
                    ewtablelayoutColumnas.SetRow(TituloFormulaColumna, 2);
                    ewtablelayoutColumnas.SetRow(ewpanelTituloFormulaColumna, 3);
                    ewtablelayoutColumnas.SetRow(TituloCaracteristicasColumna, 4);
                    ewtablelayoutColumnas.SetRow(ewPanelTituloCaracteristicasColumna, 5);
                    ewcheckboxAjuste.Visible = false;
                    ewcheckboxDebe.Visible = false;
                    ewcheckboxHaber.Visible = false;
                    ewcheckboxSoloAjuste.Visible = false;
                    ewbuttonSigno.Visible = false;
                    ewbuttonObservaciones.Visible = false;
                    break;
                case "F":
                    ewlblEjercicio.Visible = false;
                    ewcomboboxNodoEjercicio.Visible = false;
                    ewcheckboxCierre.Visible = false;
                    ewcheckboxSaldo.Visible = false;
                    // `ewcheckboxDebe` and `ewcheckboxHaber` take the Left positions of the
                    // now-hidden `ewcheckboxCierre` and `ewcheckboxSaldo`, so no gap is left.
                    ewcheckboxDebe.Left = ewcheckboxCierre.Left;
                    ewcheckboxHaber.Left = ewcheckboxSaldo.Left;
                    break;
                default:
                    break;
            }

            toolStripButtonNodo.Enabled = !readOnly;
            toolStripButtonNivel.Enabled = !readOnly;
            toolStripButtonBorrar.Enabled = !readOnly;
            toolStripButtonSubir.Enabled = !readOnly;
            toolStripButtonBajar.Enabled = !readOnly;

            toolStripButtonColumnaAnadir.Enabled = !readOnly;
            toolStripButtonColumnaBorrar.Enabled = !readOnly;
            toolStripButtonColumnaSubir.Enabled = !readOnly;
            toolStripButtonColumnaBajar.Enabled = !readOnly;

            // The type test skips separators, so only menu items are enabled or disabled.
            foreach (Object item in MenuParaFilas.Items)
                if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Enabled = !readOnly;

            foreach (Object item in MenuParaColumnas.Items)
                if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Enabled = !readOnly;

            // Must run after the loops above, which also set `menuItemExpandir` and
            // `menuItemHerencia` from `readOnly`. These lines override that, so those two view
            // commands, and the matching toolbar buttons, depend only on whether `_ewMante` has a
            // non-blank code, even in read-only mode.
            bool tieneCodigo = _ewMante != null && !string.IsNullOrWhiteSpace(_ewMante._Codigo);
            menuItemExpandir.Enabled = tieneCodigo;
            menuItemHerencia.Enabled = tieneCodigo;

            toolStripButtonHerencia.Enabled = tieneCodigo;
            toolStripButtonExpandir.Enabled = tieneCodigo;
        }

        /// <summary>
        /// True only while a record is being edited or entered new. The code handlers below check
        /// it so that values set while only browsing do not write into the model.
        /// </summary>
        private bool MantenimientoEnEdicion()
        {
            return _ewMante != null && (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo);
        }

        #endregion Row Grid Methods

        #region Events

        /// <summary>
        /// Each call adds one more subscription of every handler listed.
        /// </summary>
        private void _SuscripcionEventos()
        {
            ewcomboboxNodoTipo.SelectedIndexChanged += new System.EventHandler(this.EwcomboboxNodoTipo_SelectedIndexChanged);
            ewcomboboxTipoBalance.SelectedIndexChanged += new System.EventHandler(this.EwcomboboxTipoBalance_SelectedIndexChanged);
            txtCodigoDC._Browser_Click_After += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_After(this.TxtCodigoDC__Browser_Click_After);
            txtCodigoDC._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtCodigoDC__Codigo_Cambiado);
            txtCodigoIS._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtCodigoIS__Codigo_Cambiado);
            txtColumnaCodigoIS._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtColumnaCodigoIS__Codigo_Cambiado);
            ewcheckboxAjuste.CheckedChanged += new System.EventHandler(this.EwcheckboxAjuste_CheckedChanged);
        }

        /// <summary>
        /// When the browser closes with acceptance and its selection dictionary has a CODIGODC
        /// entry, that value, with trailing spaces trimmed, is put into the DC box.
        /// </summary>
        void TxtCodigoDC__Browser_Click_After(bool tlAceptar)
        {
            if (tlAceptar && txtCodigoDC._CodigosDiccionario != null && txtCodigoDC._CodigosDiccionario.ContainsKey("CODIGODC"))
            {
                txtCodigoDC._Codigo = txtCodigoDC._CodigosDiccionario["CODIGODC"].ToString().TrimEnd();
            }
        }

        /// <summary>
        /// Runs only in edit mode, with a tree node selected, and not during a programmatic update
        /// guarded by `llupdateCurrent`. A non-blank code is first checked against the row code
        /// (`ewtxtCodigo`) and column code (`ewtxtCodigoColumna`), and the box is cleared if the
        /// check fails. Both branches then store the box's current value in the matching
        /// `_Sociedades` entry, so a blank or rejected code is stored as well.
        /// </summary>
        private void TxtColumnaCodigoIS__Codigo_Cambiado()
        {
            if (MantenimientoEnEdicion() && TreeViewAnuales_TengoNodoSeleccionado() && !llupdateCurrent)
            {
                if (!string.IsNullOrWhiteSpace(txtColumnaCodigoIS._Codigo))
                {
                    DisenoBalances_Anuales negocio = TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales;
                    if (!_CodigoDisenoBalance.CheckColumnaCodigoIS(txtColumnaCodigoIS._Codigo, ewtxtCodigo.Text, ewtxtCodigoColumna.Text))
                    {
                        txtColumnaCodigoIS._Codigo = string.Empty;
                    }

                    // The filter matches both column and row codes. For example, row "A1" and
                    // column "C2" select the entry whose `_Columna` is "C2" and whose `_Clau` is
                    // "A1". Only the first match is updated, and if nothing matches nothing is
                    // stored.
                    List<DisenoBalances_Anuales_IS> queryS = _CodigoDisenoBalance._Sociedades
                        .Where(r => r._Columna == ewtxtCodigoColumna.Text)
                        .Where(s => s._Clau == ewtxtCodigo.Text)
                        .ToList();

                    if (queryS.Any())
                    {
                        queryS[0]._CodigoIS = txtColumnaCodigoIS._Codigo;
                    }
                }
                else
                {
                    List<DisenoBalances_Anuales_IS> queryS = _CodigoDisenoBalance._Sociedades
                        .Where(r => r._Columna == ewtxtCodigoColumna.Text)
                        .Where(s => s._Clau == ewtxtCodigo.Text)
                        .ToList();

                    if (queryS.Any())
                    {
                        queryS[0]._CodigoIS = txtColumnaCodigoIS._Codigo;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on a non-blank IS code in edit mode with a selected node; clearing the box
        /// changes nothing in the model. A code that fails the check is removed from both the node
        /// and the box. Otherwise the IS code is stored on the node and the DC code is derived from
        /// it. With an empty DC box, `GetCodigoDC` supplies the DC code from the IS code. With a
        /// filled DC box, `CambiarCodigoDC` combines the current DC code with the new IS code.
        /// </summary>
        private void TxtCodigoIS__Codigo_Cambiado()
        {
            if (MantenimientoEnEdicion() && TreeViewAnuales_TengoNodoSeleccionado() && !llupdateCurrent && !string.IsNullOrWhiteSpace(txtCodigoIS._Codigo))
            {
                DisenoBalances_Anuales negocio = TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales;
                if (!_CodigoDisenoBalance.CheckColumnaCodigoIS(txtCodigoIS._Codigo, ewtxtCodigo.Text, ewtxtCodigoColumna.Text))
                {
                    negocio._CodigoIS = String.Empty;
                    txtCodigoIS._Codigo = String.Empty;
                    return;
                }

                negocio._CodigoIS = txtCodigoIS._Codigo;

                if (string.IsNullOrWhiteSpace(txtCodigoDC._Codigo))
                {
                    negocio._CodigoDC = _CodigoDisenoBalance.GetCodigoDC(txtCodigoIS._Codigo);
                }
                else
                {
                    negocio._CodigoDC = _CodigoDisenoBalance.CambiarCodigoDC(txtCodigoDC._Codigo, txtCodigoIS._Codigo);
                }

                // While `llupdateCurrent` is true, `TxtCodigoDC__Codigo_Cambiado` fails its guard,
                // so writing the DC box here does not go back and change the IS code. The flag is
                // reset straight after the write.
                this.llupdateCurrent = true;
                txtCodigoDC._Codigo = negocio._CodigoDC;
                this.llupdateCurrent = false;
            }
        }

        /// <summary>
        /// Syncs the node's DC code, and from it the IS code. A non-blank code that fails
        /// `CheckCodigoDC` is cleared from the node and the box. Otherwise it is stored, and the IS
        /// code comes from the browser dictionary's CODIGOIS entry if present, or from the model. A
        /// node that already has an IS code, while the IS box is visible, gets it adjusted by
        /// `CambiarCodigoIS_Especial` or `CambiarCodigoIS` rather than replaced. Either way, the
        /// result is written back to the IS box under the `llupdateCurrent` guard.
        /// </summary>
        private void TxtCodigoDC__Codigo_Cambiado()
        {
            if (MantenimientoEnEdicion() && TreeViewAnuales_TengoNodoSeleccionado() && !llupdateCurrent)
            {
                DisenoBalances_Anuales negocio = TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales;

                if (!string.IsNullOrWhiteSpace(txtCodigoDC._Codigo))
                {
                    if (!_CodigoDisenoBalance.CheckCodigoDC(txtCodigoDC._Codigo, ewtxtCodigo.Text))
                    {
                        negocio._CodigoDC = String.Empty;
                        txtCodigoDC._Codigo = String.Empty;
                        return;
                    }

                    string codigos = string.Empty;
                    negocio._CodigoDC = txtCodigoDC._Codigo;

                    // The dictionary holds values from the last browser selection; its CODIGOIS
                    // entry, trimmed of trailing spaces, is preferred over looking the IS code up
                    // from the DC code.
                    if (txtCodigoDC._CodigosDiccionario != null && txtCodigoDC._CodigosDiccionario.ContainsKey("CODIGOIS"))
                    {
                        codigos = txtCodigoDC._CodigosDiccionario["CODIGOIS"].ToString().TrimEnd();
                    }

                    if (string.IsNullOrWhiteSpace(negocio._CodigoIS))
                    {
                        if (!string.IsNullOrWhiteSpace(txtCodigoDC._Codigo))
                        {
                            if (!string.IsNullOrWhiteSpace(codigos))
                            {
                                negocio._CodigoIS = codigos;
                            }
                            else
                            {
                                negocio._CodigoIS = _CodigoDisenoBalance.GetCodigoIS(txtCodigoDC._Codigo);
                            }
                        }
                    }
                    else if (txtCodigoIS.Visible)
                    {
                        if (!string.IsNullOrWhiteSpace(txtCodigoDC._Codigo))
                        {
                            if (!string.IsNullOrWhiteSpace(codigos))
                            {
                                negocio._CodigoIS = _CodigoDisenoBalance.CambiarCodigoIS_Especial(negocio._CodigoIS, codigos);
                            }
                            else
                            {
                                negocio._CodigoIS = _CodigoDisenoBalance.CambiarCodigoIS(negocio._CodigoIS, txtCodigoDC._Codigo);
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(txtCodigoDC._Codigo))
                        {
                            if (!string.IsNullOrWhiteSpace(codigos))
                            {
                                negocio._CodigoIS = codigos;
                            }
                            else
                            {
                                negocio._CodigoIS = _CodigoDisenoBalance.GetCodigoIS(txtCodigoDC._Codigo);
                            }
                        }
                    }

                    // The guard keeps `TxtCodigoIS__Codigo_Cambiado` from acting on this
                    // programmatic write to the IS box.
                    this.llupdateCurrent = true;
                    txtCodigoIS._Codigo = negocio._CodigoIS;
                    this.llupdateCurrent = false;

                }
                else
                {
                    // A blank DC code still recomputes the IS code: when the IS box is visible,
                    // from the box's current value through `CambiarCodigoIS`; otherwise through
                    // `GetCodigoIS` with the blank DC code.
                    if (txtCodigoIS.Visible)
                    {
                        negocio._CodigoIS = _CodigoDisenoBalance.CambiarCodigoIS(txtCodigoIS._Codigo, txtCodigoDC._Codigo);
                    }
                    else
                    {
                        negocio._CodigoIS = _CodigoDisenoBalance.GetCodigoIS(txtCodigoDC._Codigo);
                    }

                    // Same guard as above, so pushing the recomputed IS code into its box does not
                    // trigger the IS handler's logic.
                    this.llupdateCurrent = true;
                    txtCodigoIS._Codigo = negocio._CodigoIS;
                    this.llupdateCurrent = false;
                }
            }
        }

        #endregion
    }
}
