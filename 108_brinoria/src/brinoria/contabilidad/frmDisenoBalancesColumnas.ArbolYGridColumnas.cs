/*
 * Keeps a tree of balance rows (TreeViewAnuales) and a grid of columns (ewgridColumnas) in step
 * with detail controls that are data-bound to the selected DisenoBalances_Anuales item. Selecting
 * a node or entering a grid cell rebinds the matching controls and switches ewtcFilasColumnas
 * between the rows and columns tabs. The report kind in _CodigoDisenoBalance._Pb ("T" or "F") and
 * the node-type combo index decide which flag checkboxes are enabled, and dependent flags are
 * cleared on both the checkbox and the bound item. previousSelectedNode carries the selection and
 * its manual highlight across focus loss and tree rebuilds. Toolbar actions first pass through
 * Formulario_ComprobacionSoloLectura and then rebind with _Binding.
 */
using brinoria.functions;
using brinoria.ewbase;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
	public partial class frmDisenoBalancesColumnas : formul.Forms.FormMante
	{
		/// <summary>
		/// Reacts to a new report type: in edit mode it may veto the change, then remembers the
		/// index, stores the type and reloads both code pickers.
		/// </summary>
		private void EwcomboboxTipoBalance_SelectedIndexChanged(object sender, EventArgs e)
		{
            // RevisarCodigoDCIS can set SelectedIndex back to the old value; if that raises this
            // handler again, the index then equals lnTipoBalanceSelected and the check passes
            // straight through.
            if (MantenimientoEnEdicion())
            {
                RevisarCodigoDCIS();
            }
            // Read after the possible revert, so a vetoed change leaves lnTipoBalanceSelected and
            // _Tipo_Informe at the old type.
            lnTipoBalanceSelected = ewcomboboxTipoBalance.SelectedIndex;
            // The cast assumes SelectedValue holds a boxed Int32; a null or non-integer value
            // throws here.
            _CodigoDisenoBalance._Tipo_Informe = (Int32)ewcomboboxTipoBalance.SelectedValue;

            // Both pickers get the current _Pb and the new report type, so their lookup data
            // matches the selected type.
            txtCodigoDC._CargarDatos(_CodigoDisenoBalance._Pb, _CodigoDisenoBalance._Tipo_Informe);
            txtCodigoIS._CargarDatos(_CodigoDisenoBalance._Pb, _CodigoDisenoBalance._Tipo_Informe);
        }

        /// <summary>
        /// Si el diseño de balances tiene registros para el código DC o el IS y se quiere cambiar el tipo de informe se ejecuta este método para resetear el cambio del combobox del tipo de informe
        /// </summary>
        private void RevisarCodigoDCIS()
        {
            // Only acts when the index differs from the remembered one, which also makes the
            // re-entry caused by the reset below a no-op.
            if (lnTipoBalanceSelected != ewcomboboxTipoBalance.SelectedIndex)
            {
                //Buscamos en los códigos de dc de todos los registros alguno que no esté en blanco
                foreach (DisenoBalances_Anuales actual in _CodigoDisenoBalance._Filas)
                {
                    // A single row with a non-blank DC code blocks the change; for rows with codes
                    // "" and "A1", the second row triggers the veto.
                    if (!string.IsNullOrWhiteSpace(actual._CodigoDC))
                    {
                        ((DisenoBalances)_ewMante)._Error_Message = "No se puede cambiar el tipo de informe existen códigos de depósito dados de alta.";
                        // Restores the previous index; the return stops the IS check, so at most
                        // one error message is set.
                        ewcomboboxTipoBalance.SelectedIndex = lnTipoBalanceSelected;
                        return;
                    }
                }
                //Si el control de IS está visible hay que comprobar también los códigos IS, sinó no tiene porqué buscarlos
                if (txtCodigoIS.Visible)
                {
                    //Buscamos en los códigos de is de todos los registros alguno que no esté en blanco
                    foreach (DisenoBalances_Anuales actual in _CodigoDisenoBalance._Filas)
                    {
                        // IS codes are only checked while the IS picker is visible; the first
                        // non-blank one vetoes the change the same way.
                        if (!string.IsNullOrWhiteSpace(actual._CodigoIS))
                        {
                            ((DisenoBalances)_ewMante)._Error_Message = "No se puede cambiar el tipo de informe existen códigos IS dados de alta.";
                            ewcomboboxTipoBalance.SelectedIndex = lnTipoBalanceSelected;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Outside edit mode nothing happens, so checkbox changes made while loading or browsing a
        /// record don't clear or disable the adjustment flags.
        /// </summary>
        private void EwcheckboxAjuste_CheckedChanged(object sender, EventArgs e)
        {
            if (MantenimientoEnEdicion())
            {
                RevisarNodoAjuste();
            }
        }

        /// <summary>
        /// Outside edit mode the enable rules are not applied, so rebinding the combo while
        /// browsing leaves the flags alone.
        /// </summary>
        private void EwcomboboxNodoTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MantenimientoEnEdicion())
            {
                RevisarNodoSigno();
            }
        }

        /// <summary>
        /// Resetea todos los flags de los ajustes
        /// </summary>
        private void RevisarNodoAjuste()
        {
            // Unchecking Ajuste clears the four dependent flags on the selected row; checking it
            // clears nothing.
            if (!ewcheckboxAjuste.Checked)
            {
                if (TreeViewAnuales_TengoNodoSeleccionado())
                {
                    // Each flag is cleared on the checkbox and on the item, so the item changes at
                    // once rather than when the default OnValidation binding writes the control
                    // value back.
                    ewcheckboxApertura.Checked = false;
                    (TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales)._AperturaFila = false;
                    ewcheckboxDebe.Checked = false;
                    (TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales)._DebeFila = false;
                    ewcheckboxHaber.Checked = false;
                    (TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales)._HaberFila = false;
                    ewcheckboxSoloAjuste.Checked = false;
                    (TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales)._SoloAjusteFila = false;
                }
            }
            // Enable state follows Ajuste even when no node is selected, so the dependent boxes
            // are only editable while Ajuste is checked.
            ewcheckboxApertura.Enabled = ewcheckboxAjuste.Checked;
            ewcheckboxDebe.Enabled = ewcheckboxAjuste.Checked;
            ewcheckboxHaber.Enabled = ewcheckboxAjuste.Checked;
            ewcheckboxSoloAjuste.Enabled = ewcheckboxAjuste.Checked;
        }

        /// <summary>
        /// Dependiendo del tipo de informe se ejecuta la revisión del nodo si en tipo notas existes Normal,Subtotal,Ajuste dependiendo del tipo de informe tiene que seguir un proceso diferente
        /// </summary>
        private void RevisarNodoSigno()
        {
            // Only "T" and "F" have rules here; any other _Pb leaves every control as it is.
            string tipoInforme = _CodigoDisenoBalance._Pb;
            if(tipoInforme == "T")
            {
                // For "T", the exercise combo is editable only when the node type is at index 1.
                ewcomboboxNodoEjercicio.Enabled = ewcomboboxNodoTipo.SelectedIndex == 1;
                if (!ewcomboboxNodoEjercicio.Enabled)
                {
                    // When disabled, the exercise combo is forced back to its first entry so a
                    // stale choice isn't kept.
                    ewcomboboxNodoEjercicio.SelectedIndex = 0;
                    ewcomboboxNodoEjercicio.Refresh();
                }
                // Any node type other than index 1 clears apertura, cierre and saldo on both the
                // checkboxes and the selected item.
                if (ewcomboboxNodoTipo.SelectedIndex != 1)
                {
                    if (TreeViewAnuales_TengoNodoSeleccionado())
                    {
                        ewcheckboxApertura.Checked = false;
                        (TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales)._AperturaFila = false;
                        ewcheckboxCierre.Checked = false;
                        (TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales)._Cierre = false;
                        ewcheckboxSaldo.Checked = false;
                        (TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales)._Saldo = false;
                    }
                }
                // The same index-1 condition decides whether the three checkboxes can be edited.
                ewcheckboxApertura.Enabled = ewcomboboxNodoTipo.SelectedIndex == 1;
                ewcheckboxCierre.Enabled = ewcomboboxNodoTipo.SelectedIndex == 1;
                ewcheckboxSaldo.Enabled = ewcomboboxNodoTipo.SelectedIndex == 1;
            }
            else if(tipoInforme == "F")
            {
                // For "F", Ajuste is allowed for node types at index 1 or 2; at index 0 it is
                // disabled and, with a node selected, unchecked on the item.
                ewcheckboxAjuste.Enabled = ewcomboboxNodoTipo.SelectedIndex == 1 || ewcomboboxNodoTipo.SelectedIndex == 2;
                if (!ewcheckboxAjuste.Enabled && TreeViewAnuales_TengoNodoSeleccionado())
                {
                    ewcheckboxAjuste.Checked = false;
                    (TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales)._ApFila = false;
                }
                ewcheckboxAjuste.Refresh();
                // Cascades the Ajuste state, so turning Ajuste off here also clears and disables
                // apertura, debe, haber and solo-ajuste.
                RevisarNodoAjuste();
            }
        }

        /// <summary>
        /// Rellena y monta el grid de columnas a partir del array de DisenoBalances_Anuales
        /// </summary>
        /// <param name="items">Array de DisenoBalances_Anuales</param>
        private void GridColumnas_Crear(IEnumerable<DisenoBalances_Anuales> items)
        {
            // The column is configured before DataSource is set because AutoGenerateColumns is off
            // and only the definition column should be bound.
            ConfigurarGrid();
            ewgridColumnas.DataSource = items;

            // Focus is only moved when the data produced at least one row.
            if (ewgridColumnas.Rows.Count > 0)
            {
                ewgridColumnas.Focus();
            }
        }

        /// <summary>
        /// Configura las propiedades del grid
        /// </summary>
        private void ConfigurarGrid()
        {
            #region Configura columnas
            // The grid's only column, bound to _Definicio by property name and left-aligned;
            // without a header it shows just the column names.
            ewDataGridViewTextBoxColumn colgridColumnasDefinicion = new ewDataGridViewTextBoxColumn()
            {
                Name = ColumnasDescendencia.Definicion.ToString(),
                DataPropertyName = nameof(DisenoBalances_Anuales._Definicio),
                HeaderText = "Definición",
                Visible = true,
                ReadOnly = false,
                _NoParar = true,
                ValueType = typeof(string),
                DefaultCellStyle =
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft
                },
            };
            #endregion

            #region Habilita el menu contextual del grid de columnas
            // Context menu items are enabled only in edit mode; the type check skips separators
            // and other non-menu-item entries.
            foreach (object item in MenuParaColumnas.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    ((ToolStripMenuItem)item).Enabled = MantenimientoEnEdicion();
                }
            }
            #endregion

            #region Configura el grid
            // With auto-generation off, no columns are created from the item properties, so the
            // grid shows only the one added below.
            ewgridColumnas.AutoGenerateColumns = false;
            ewgridColumnas.ColumnHeadersVisible = false;
            ewgridColumnas.AutoGenerateColumns = false;
            ewgridColumnas.AllowUserToAddRows = false;
            ewgridColumnas.AllowUserToDeleteRows = false;
            ewgridColumnas.AllowUserToOrderColumns = false;
            ewgridColumnas.AllowUserToResizeRows = false;
            ewgridColumnas.AllowUserToResizeColumns = false;
            ewgridColumnas.ScrollBars = ScrollBars.Vertical;
            ewgridColumnas.CellBorderStyle = DataGridViewCellBorderStyle.None;
            ewgridColumnas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgridColumnas.ContextMenuStrip = MenuParaColumnas;
            // Clearing first keeps repeated calls from stacking duplicate definition columns.
            ewgridColumnas.Columns.Clear();
            ewgridColumnas.Columns.Add(colgridColumnasDefinicion);
            // Grid-level ReadOnly overrides the column's ReadOnly = false, so cells can't be
            // edited in place; detail controls are used instead.
            ewgridColumnas.ReadOnly = true;
            #endregion
        }

        #region Eventos del árbol
        /// <summary>
        /// Attaches the four tree handlers; pair each call with
        /// TreeViewAnuales_CancelarSuscripcionEventos to avoid running a handler twice.
        /// </summary>
        private void TreeViewAnuales_SuscripcionEventos()
        {
            TreeViewAnuales.AfterSelect += new TreeViewEventHandler(Evento_TreeViewAnuales_AfterSelect);
            TreeViewAnuales.AfterLabelEdit += new NodeLabelEditEventHandler(Evento_TreeViewAnuales_AfterLabelEdit);
            TreeViewAnuales.NodeMouseClick += new TreeNodeMouseClickEventHandler(Evento_TreeViewAnuales_NodeMouseClick);
            TreeViewAnuales.Validating += new CancelEventHandler(Evento_TreeViewAnuales_Validating);
        }

        /// <summary>
        /// Removing with a freshly created delegate works because delegate equality compares target
        /// and method, not the delegate instance.
        /// </summary>
        private void TreeViewAnuales_CancelarSuscripcionEventos()
        {
            TreeViewAnuales.AfterSelect -= new TreeViewEventHandler(Evento_TreeViewAnuales_AfterSelect);
            TreeViewAnuales.AfterLabelEdit -= new NodeLabelEditEventHandler(Evento_TreeViewAnuales_AfterLabelEdit);
            TreeViewAnuales.NodeMouseClick -= new TreeNodeMouseClickEventHandler(Evento_TreeViewAnuales_NodeMouseClick);
            TreeViewAnuales.Validating -= new CancelEventHandler(Evento_TreeViewAnuales_Validating);
        }
        #endregion

        /// <summary>
        /// Rellena controles de filas con eventos.
        /// </summary>
        /// <param name="anualesItem">Fila seleccionada actual.</param>
        private void TreeViewAnuales_UpdateCurrentItem(DisenoBalances_Anuales anualesItem)
        {
            // A null item (a node with no DisenoBalances_Anuales in its Tag) blanks the row
            // controls instead.
            if (anualesItem != null)
            {
                // llupdateCurrent stays true for the whole rebinding, including the Refrescar
                // calls in the switch.
                llupdateCurrent = true;

                // Each binding is cleared before it is added, because adding a second binding for
                // the same control property raises an ArgumentException.
                ewtxtCodigo.DataBindings.Clear();
                ewtxtCodigo.DataBindings.Add("Text", anualesItem, nameof(anualesItem._Clau));

                txtCodigoDC.DataBindings.Clear();
                txtCodigoDC.DataBindings.Add("_Codigo", anualesItem, nameof(anualesItem._CodigoDC));
                txtCodigoIS.DataBindings.Clear();
                txtCodigoIS.DataBindings.Add("_Codigo", anualesItem, nameof(anualesItem._CodigoIS));
                txtColumnaCodigoIS.DataBindings.Clear();
                // The row's IS code is bound to both IS controls, so both show and edit the same
                // _CodigoIS.
                txtColumnaCodigoIS.DataBindings.Add("_Codigo", anualesItem, nameof(anualesItem._CodigoIS));

                ewtextboxNodoDescripcion.DataBindings.Clear();
                ewtextboxNodoDescripcion.DataBindings.Add("Text", anualesItem, nameof(anualesItem._Descripcion));

                ewcomboboxNodoTipo.DataBindings.Clear();
                // Binding SelectedValue can change the index and raise
                // EwcomboboxNodoTipo_SelectedIndexChanged, which applies the enable rules when in
                // edit mode.
                ewcomboboxNodoTipo.DataBindings.Add("SelectedValue", anualesItem, nameof(anualesItem._Fc));

                ewcomboboxNodoEjercicio.DataBindings.Clear();
                ewcomboboxNodoEjercicio.DataBindings.Add("SelectedValue", anualesItem, nameof(anualesItem._Ap));

                ewcheckboxTitulo.DataBindings.Clear();
                ewcheckboxTitulo.DataBindings.Add("Checked", anualesItem, nameof(anualesItem._Fet));

                ewcheckboxAjuste.DataBindings.Clear();
                ewcheckboxAjuste.DataBindings.Add("Checked", anualesItem, nameof(anualesItem._ApFila));

                ewcheckboxApertura.DataBindings.Clear();
                ewcheckboxApertura.DataBindings.Add("Checked", anualesItem, nameof(anualesItem._AperturaFila));

                ewcheckboxCierre.DataBindings.Clear();
                ewcheckboxCierre.DataBindings.Add("Checked", anualesItem, nameof(anualesItem._Cierre));

                ewcheckboxSaldo.DataBindings.Clear();
                ewcheckboxSaldo.DataBindings.Add("Checked", anualesItem, nameof(anualesItem._Saldo));

                ewcheckboxNoImprimible.DataBindings.Clear();
                ewcheckboxNoImprimible.DataBindings.Add("Checked", anualesItem, nameof(anualesItem._NoImprimibleFila));

                ewcheckboxDebe.DataBindings.Clear();
                ewcheckboxDebe.DataBindings.Add("Checked", anualesItem, nameof(anualesItem._DebeFila));

                ewcheckboxHaber.DataBindings.Clear();
                ewcheckboxHaber.DataBindings.Add("Checked", anualesItem, nameof(anualesItem._HaberFila));
                
                ewcheckboxSoloAjuste.DataBindings.Clear();
                ewcheckboxSoloAjuste.DataBindings.Add("Checked", anualesItem, nameof(anualesItem._SoloAjusteFila));

                ewtextboxNodoNotas.DataBindings.Clear();
                ewtextboxNodoNotas.DataBindings.Add("Text", anualesItem, nameof(anualesItem._Notas));

                // Extra refreshes depend on the report kind: "T" refreshes the IS code, "F" the
                // sign and observations; other values skip both.
                switch (_CodigoDisenoBalance._Pb)
                {
                    case "T":
                        RefrescarCodigoIS();
                        break;
                    case "F":
                        RefrescarSigno();
                        RefrescarObservaciones();
                        break;
                }

                llupdateCurrent = false;
            }
            else
            {
                // Without an item every row control is unbound and blanked.
                TreeViewAnuales_ResetCurrentItem();
            }
        }

        /// <summary>
        /// Resetea el item seleccionado para las filas.
        /// </summary>
        private void TreeViewAnuales_ResetCurrentItem()
        {
            // Bindings are removed before blanking each control, so the empty values are not
            // written into the previously bound item.
            ewtxtCodigo.DataBindings.Clear();
            ewtxtCodigo.Text = "";

            txtCodigoDC.DataBindings.Clear();
            txtCodigoDC._Codigo = "";
            txtCodigoIS.DataBindings.Clear();
            txtCodigoIS._Codigo = "";

            ewtextboxNodoDescripcion.DataBindings.Clear();
            ewtextboxNodoDescripcion.Text = "";

            ewcomboboxNodoTipo.DataBindings.Clear();
            ewcomboboxNodoTipo.SelectedValue = "";

            ewcomboboxNodoEjercicio.DataBindings.Clear();
            ewcomboboxNodoEjercicio.SelectedValue = "";

            ewcheckboxTitulo.DataBindings.Clear();
            ewcheckboxTitulo.Checked = false;

            ewcheckboxAjuste.DataBindings.Clear();
            ewcheckboxAjuste.Checked = false;

            ewcheckboxApertura.DataBindings.Clear();
            ewcheckboxApertura.Checked = false;

            ewcheckboxCierre.DataBindings.Clear();
            ewcheckboxCierre.Checked = false;

            ewcheckboxSaldo.DataBindings.Clear();
            ewcheckboxSaldo.Checked = false;

            ewcheckboxNoImprimible.DataBindings.Clear();
            ewcheckboxNoImprimible.Checked = false;

            ewcheckboxDebe.DataBindings.Clear();
            ewcheckboxDebe.Checked = false;

            ewcheckboxHaber.DataBindings.Clear();
            ewcheckboxHaber.Checked = false;

            ewcheckboxSoloAjuste.DataBindings.Clear();
            ewcheckboxSoloAjuste.Checked = false;

            ewtextboxNodoNotas.DataBindings.Clear();
            ewtextboxNodoNotas.Text = "";
        }

        /// <summary>
        /// Rellena la estructura del arbol a partir del enumerador de DisenoBalances_Anuales
        /// </summary>
        /// <param name="items">Enumerador de DisenoBalances_Anuales</param>
        private void TreeViewAnuales_CrearArbol(IEnumerable<DisenoBalances_Anuales> items)
        {
            // BeginUpdate suppresses repainting while all nodes are rebuilt.
            TreeViewAnuales.BeginUpdate();
            TreeViewAnuales.Nodes.Clear();
            // Holds the node created for the current item, which is the one that gets the Tag and
            // menu below.
            TreeNode parent = null;
            foreach (DisenoBalances_Anuales dbActual in items)
            {
                // A blank _Pare marks a root row.
                if (string.IsNullOrWhiteSpace(dbActual._Pare))
                {
                    parent = TreeViewAnuales.Nodes.Add(dbActual._Clau, dbActual._Definicio);
                }
                else
                {
                    // Finds the parent by key at any depth (node keys are _Clau), so items must
                    // list every parent before its children.
                    TreeNode[] encuetan = TreeViewAnuales.Nodes.Find(dbActual._Pare, true);
                    if (encuetan.Any())
                    {
                        // With duplicate keys the first match found becomes the parent.
                        parent = encuetan.First().Nodes.Add(dbActual._Clau, dbActual._Definicio);
                    }
                    else
                    {
                        // A row whose parent hasn't been added aborts the build with
                        // NotSupportedException.
                        throw new NotSupportedException();
                    }
                }

                // The item is kept in Tag; the other handlers read it back from the node.
                parent.Tag = dbActual;
                parent.ContextMenuStrip = MenuParaFilas;

                // Nodes are new objects, so the previous selection is restored by matching its key
                // against _Clau.
                if (previousSelectedNode != null)
                {
                    if (previousSelectedNode.Name == dbActual._Clau)
                    {
                        TreeViewAnuales.SelectedNode = parent;
                    }
                }
            }
            // A non-empty tree is fully expanded and the expand/collapse toggle state is synced to
            // it.
            if (TreeViewAnuales.Nodes.Count > 0)
            {
                TreeViewAnuales.ExpandAll();
                arbolExpandido = true;
            }
            else
            {
                // An empty tree leaves nothing selected and blanks the row controls.
                TreeViewAnuales.SelectedNode = null;
                TreeViewAnuales_ResetCurrentItem();
            }

            TreeViewAnuales.EndUpdate();

            // After EndUpdate, the first root is selected when no previous key matched, so a
            // non-empty tree always ends with a selection.
            if (TreeViewAnuales.Nodes.Count > 0)
            {
                if (TreeViewAnuales.SelectedNode == null)
                {
                    TreeViewAnuales.SelectedNode = TreeViewAnuales.Nodes[0];
                }
                TreeViewAnuales.SelectedNode.EnsureVisible();

                // In edit mode the enable rules are reapplied for the node that ends up selected.
                if (MantenimientoEnEdicion())
                {
                    RevisarNodoSigno();
                }

                TreeViewAnuales.Focus();
            }
            // Rebuilding always brings the rows tab to the front if the columns tab was showing.
            if(ewtcFilasColumnas.SelectedTab.Name == nameof(tabPageColumnas))
            {
                seleccionarPagina(nameof(tabPageFilas));
            }
        }

        /// <summary>
        /// Expandir / Contraer todo el arbol.
        /// </summary>
        private void TreeViewAnuales_ExpandirContraer()
        {
            // Does nothing on an empty tree; otherwise flips between fully collapsed and fully
            // expanded.
            if (TreeViewAnuales.Nodes.Count > 0)
            {
                TreeViewAnuales.BeginUpdate();
                if (arbolExpandido)
                {
                    TreeViewAnuales.CollapseAll();
                    // Tag names the image for the next action: after collapsing, the button shows
                    // "expand".
                    toolStripButtonExpandir.Tag = "expand";
                }
                else
                {
                    TreeViewAnuales.ExpandAll();
                    toolStripButtonExpandir.Tag = "collapse";
                }

                // The Tag string is the key into the image list for both the toolbar button and
                // the menu item.
                toolStripButtonExpandir.Image = _oListaImgsExpandCollapse.Images[toolStripButtonExpandir.Tag.ToString()];
                menuItemExpandir.Image = _oListaImgsExpandCollapse.Images[toolStripButtonExpandir.Tag.ToString()];
                // The flag is flipped only after the tree and images have been switched.
                arbolExpandido = !arbolExpandido;
                // Selection moves to the first root so it stays visible after a collapse.
                TreeViewAnuales.SelectedNode = TreeViewAnuales.Nodes[0];
                TreeViewAnuales.SelectedNode.EnsureVisible();
                TreeViewAnuales.EndUpdate();
            }
        }

        /// <summary>
        /// Ver la descendencia del nodo seleccionado.
        /// </summary>
        private void TreeViewAnuales_VerHerencia()
        {
            // Assumes a node is selected; the recursion reads its Tag.
            if (TreeViewAnuales.Nodes.Count > 0)
            {
                List<DisenoBalances_ItemNiveles> lDisenoBalances_ItemConNiveles = new List<DisenoBalances_ItemNiveles>();
                // Starts the walk at level 0 from the selected node, which is included in the
                // list.
                TreeViewAnuales_HerenciaRecursiva(TreeViewAnuales.SelectedNode, lDisenoBalances_ItemConNiveles, 0);
                // The dialog is read-only unless the maintenance is in the EditandoRegistro state.
                frmDisenoBalancesDescendencia frmDisenoBalanceDescendencia = new frmDisenoBalancesDescendencia()
                {
                    _CodigoDisenoBalance = _CodigoDisenoBalance,
                    disenoBalances_ItemConNiveles = lDisenoBalances_ItemConNiveles,
                    _ReadOnly = !(_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                };
                frmDisenoBalanceDescendencia._ShowDialog();
            }
        }

        #region Genera DisenoBalances_ItemNiveles de forma recursiva
        /// <summary>
        /// Crea un enumerador de itemsAnuales a partir de las filas seleccionadas 
        /// </summary>
        /// <param name="parent">treenode raiz</param>
        /// <param name="items">array con las filas de la descendencia</param>
        /// <param name="nivel">nivel en que estamos dentro de la descendencia</param>
        private void TreeViewAnuales_HerenciaRecursiva(TreeNode parent, List<DisenoBalances_ItemNiveles> items, int nivel)
        {
            // Pre-order depth-first walk: root A with child B (which has child C) and child D
            // gives (0,A), (1,B), (2,C), (1,D).
            items.Add(new DisenoBalances_ItemNiveles(nivel, parent.Tag as DisenoBalances_Anuales));
            // nivel is passed by value, so the increment applies only to this node's children;
            // siblings keep the same level.
            nivel++;
            foreach (TreeNode child in parent.Nodes)
            {
                TreeViewAnuales_HerenciaRecursiva(child, items, nivel);
            }
        }

        /// <summary>
        /// Appends every descendant of parentNode in pre-order to the caller's list; parentNode
        /// itself is not added.
        /// </summary>
        public void TreeViewAnuales_GetChildren(List<TreeNode> Nodes, TreeNode parentNode)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                Nodes.Add(childNode);

                this.TreeViewAnuales_GetChildren(Nodes, childNode);
            }
        }
        #endregion

        #region Eventos del árbol
        /// <summary>
        /// Al terminar de editar el nombre del nodo lo guarda; si está en blanco cancela la edición y vuelve a editarlo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_TreeViewAnuales_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            
            // e.Label is null when the edit was cancelled, so nothing is stored then.
            if (sender != null)
            {
                if (e.Label != null)
                {
                    // A label of only spaces is rejected; any other label is stored as typed,
                    // including trailing spaces.
                    if (e.Label.TrimEnd().Length > 0)
                    {
                        ((DisenoBalances_Anuales)e.Node.Tag)._Definicio = e.Label;
                    }
                    else
                    {
                        // Cancelling keeps the old node text; BeginEdit reopens the editor so the
                        // user must supply a name.
                        e.CancelEdit = true;
                        _MessageBox("El nombre no puede estar en blanco", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                        e.Node.BeginEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Al perder el foco del árbol se mantiene resaltado el nodo seleccionado y se guarda como nodo anterior
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_TreeViewAnuales_Validating(object sender, CancelEventArgs e)
        {
            // A null sender is ignored and the remembered node is left unchanged.
            if (sender == null)
            {
                return;
            }

            if (TreeViewAnuales.SelectedNode != null)
            {
                // The selected node is painted in highlight colors by hand so it still stands out
                // after the tree loses focus.
                TreeViewAnuales.SelectedNode.BackColor = SystemColors.Highlight;
                TreeViewAnuales.SelectedNode.ForeColor = Color.White;
            }
            // Remembered for AfterSelect, which clears this highlight, and for
            // TreeViewAnuales_CrearArbol, which reselects it by key.
            previousSelectedNode = TreeViewAnuales.SelectedNode;
        }

        /// <summary>
        /// Cada vez que se clica sobre un nodo diferente, se selecciona en el árbol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_TreeViewAnuales_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (sender != null)
            {
                // Clicking a row node brings the rows tab back if the columns tab was in front.
                if (ewtcFilasColumnas.SelectedTab.Name == nameof(tabPageColumnas))
                {
                    seleccionarPagina(nameof(tabPageFilas));
                }

                // Selecting the node here raises AfterSelect, which rebinds the row controls.
                TreeViewAnuales.SelectedNode = e.Node;
            }
        }

        /// <summary>
        /// Después de seleccionar el nodo actualiza los controles de la fila y quita el resaltado del nodo anterior
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_TreeViewAnuales_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (sender != null)
            {
                // Assumes SelectedNode is set when AfterSelect fires; the item comes from its Tag.
                TreeViewAnuales_UpdateCurrentItem(TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales);

                if (previousSelectedNode != null)
                {
                    // The old node's manual highlight is replaced by the tree's own colors.
                    previousSelectedNode.BackColor = TreeViewAnuales.BackColor;
                    previousSelectedNode.ForeColor = TreeViewAnuales.ForeColor;
                }
            }
        }
        #endregion

        #region Eventos del grid
        /// <summary>
        /// Attaches CellEnter; pair with GridColumnas_CancelarSuscripcionEventos.
        /// </summary>
        private void GridColumnas_SuscripcionEventos()
        {
            ewgridColumnas.CellEnter += new DataGridViewCellEventHandler(EwgridColumnas_CellEnter);
        }

        private void GridColumnas_CancelarSuscripcionEventos()
        {
            ewgridColumnas.CellEnter -= new DataGridViewCellEventHandler(EwgridColumnas_CellEnter);
        }
        #endregion

        /// <summary>
        /// Entering any cell rebinds the column controls to that row's item and, from the rows tab,
        /// switches to the columns tab.
        /// </summary>
        private void EwgridColumnas_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (sender != null)
            {
                // Uses the current cell's row; DataBoundItem is the DisenoBalances_Anuales from
                // the DataSource.
                GridColumnas_UpdateCurrentItem(ewgridColumnas.Rows[ewgridColumnas.CurrentCell.RowIndex].DataBoundItem as DisenoBalances_Anuales);
                if (ewtcFilasColumnas.SelectedTab.Name == nameof(tabPageFilas))
                {
                    // CellEnter is detached during the tab switch and focus change so those cell
                    // events don't rebind and switch again.
                    GridColumnas_CancelarSuscripcionEventos();
                    seleccionarPagina(nameof(tabPageColumnas));
                    GridColumnas_SuscripcionEventos();
                    ewgridColumnas.Focus();
                }
            }
        }

        /// <summary>
        /// Rellena controles de la columna.
        /// </summary>
        /// <param name="anualesColumnas">Columna seleccionada actual.</param>
        private void GridColumnas_UpdateCurrentItem(DisenoBalances_Anuales anualesColumnas)
        {
            // A null item blanks the column controls instead.
            if (anualesColumnas != null)
            {
                llupdateCurrent = true;
                ewtxtCodigoColumna.DataBindings.Clear();
                ewtxtCodigoColumna.DataBindings.Add("Text", anualesColumnas, nameof(anualesColumnas._Clau));

                ewtextboxColumnaDescripcion.DataBindings.Clear();
                ewtextboxColumnaDescripcion.DataBindings.Add("Text", anualesColumnas, nameof(anualesColumnas._Descripcion));

                // Only "F" binds the column type and column flags; "T" refreshes the IS code, and
                // the flag checkboxes keep their earlier bindings.
                switch (_CodigoDisenoBalance._Pb)
                {
                    case "F":
                        ewcomboboxTipoColumna.DataBindings.Clear();
                        ewcomboboxTipoColumna.DataBindings.Add("SelectedValue", anualesColumnas, nameof(anualesColumnas._Fc));

                        ewchkAperturaColumna.DataBindings.Clear();
                        ewchkAperturaColumna.DataBindings.Add("Checked", anualesColumnas, nameof(anualesColumnas._AperturaColumna));
                        ewchkDebeColumna.DataBindings.Clear();
                        ewchkDebeColumna.DataBindings.Add("Checked", anualesColumnas, nameof(anualesColumnas._DebeColumna));
                        ewchkHaberColumna.DataBindings.Clear();
                        ewchkHaberColumna.DataBindings.Add("Checked", anualesColumnas, nameof(anualesColumnas._HaberColumna));
                        ewchkAjusteColumna.DataBindings.Clear();
                        ewchkAjusteColumna.DataBindings.Add("Checked", anualesColumnas, nameof(anualesColumnas._ApColumna));
                        ewchkNoImprimibleColumna.DataBindings.Clear();
                        ewchkNoImprimibleColumna.DataBindings.Add("Checked", anualesColumnas, nameof(anualesColumnas._NoImprimibleColumna));
                        break;
                    case "T":
                        RefrescarCodigoIS();
                        break;
                }
                llupdateCurrent = false;
            }
            else
            {
                GridColumnas_ResetCurrentItem();
            }
            // Read-only is reapplied on every call, so in-place cell editing stays off.
            ewgridColumnas.ReadOnly = true;
        }

        /// <summary>
        /// Resetea los controles de la columna.
        /// </summary>
        private void GridColumnas_ResetCurrentItem()
        {
            // As with rows, bindings are removed before blanking so the blanks don't reach the
            // previous item.
            ewtxtCodigoColumna.DataBindings.Clear();
            ewtxtCodigoColumna.Text = "";

            ewtextboxColumnaDescripcion.DataBindings.Clear();
            ewtextboxColumnaDescripcion.Text = "";

            ewchkAperturaColumna.DataBindings.Clear();
            ewchkAperturaColumna.Checked = false;

            ewchkDebeColumna.DataBindings.Clear();
            ewchkDebeColumna.Checked = false;

            ewchkHaberColumna.DataBindings.Clear();
            ewchkHaberColumna.Checked = false;

            ewchkAjusteColumna.DataBindings.Clear();
            ewchkAjusteColumna.Checked = false;

            ewchkNoImprimibleColumna.DataBindings.Clear();
            ewchkNoImprimibleColumna.Checked = false;
        }

        /// <summary>
        /// Selecciona el tabControl que le pasamos.
        /// </summary>
        /// <param name="tcTabSeleccionado">Nombre del tabControl que quieres seleccionar.</param>
        private void seleccionarPagina(string tcTabSeleccionado)
        {
            // A blank name leaves the tab unchanged.
            if (!string.IsNullOrWhiteSpace(tcTabSeleccionado))
            {
                TabPage lTabPage;
                // Searches every nested control for that Name; a missing control or one that isn't
                // a TabPage leaves the tab unchanged.
                lTabPage = Controls.Find(tcTabSeleccionado, true).FirstOrDefault() as TabPage;
                if (lTabPage != null)
                {
                    ewtcFilasColumnas.SelectedTab = lTabPage;
                }
            }
        }

        /// <summary>
        /// Info messages are shown only when non-blank and outside edit mode.
        /// </summary>
        private void Evento_Mante_Info_Message_After(object sender, MessageEventArgs e)
        {
            if (sender != null)
            {
                if (!string.IsNullOrWhiteSpace(e._Mensaje) && !MantenimientoEnEdicion())
                {
                    _MessageBox(e._Mensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }
        }

        /// <summary>
        /// Exports the design for the exercise after the read-only check; from the preview list it
        /// only reports that exporting isn't allowed there.
        /// </summary>
        private void Evento_Anuales_ExportarDisenyoEjercicio_Click(object sender, EventArgs e)
        {
            if (Formulario_ComprobacionSoloLectura())
            {
                // lFormularioCargado false means the form came from the preview list, so no export
                // is attempted.
                if(!lFormularioCargado)
                {
                    _CodigoDisenoBalance._Error_Message = "Este mantenimiento no permite generar desde su 'Lista Previa'." + Environment.NewLine + Environment.NewLine + "Entre y ejecute la acción de generar desde el mantenimiento asociado al registro.";
                }
                else
                {
                    ((DisenoBalances)_ewMante).EsUnRegistroNormal(true);
                    // EsUnRegistroNormal reports its result through _Error_Message on the
                    // maintenance object; a blank message means the export may run.
                    if (string.IsNullOrWhiteSpace(((DisenoBalances)_ewMante)._Error_Message))
                    {
                        _CodigoDisenoBalance.ExportarEjercicio();
                        // Rebinding shows whatever the export changed.
                        _Binding();
                    }
                    else
                    {
                        ((DisenoBalances)_ewMante)._Error_Message = string.Empty;
                    }
                }
                
                // Shows, then clears, any error on _CodigoDisenoBalance, covering the preview-list
                // message and any message set by the export.
                if (!string.IsNullOrWhiteSpace(_CodigoDisenoBalance._Error_Message))
                {
                    FUNCTIONS._MessageBox(_CodigoDisenoBalance._Error_Message, _CodigoDisenoBalance._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                    _CodigoDisenoBalance._Error_Message = string.Empty;
                }
            }
        }

        /// <summary>
        /// Same flow as the exercise export, but calls ExportarGrupo.
        /// </summary>
        private void Evento_Anuales_ExportarDisenyoGrupo_Click(object sender, EventArgs e)
        {
            if (Formulario_ComprobacionSoloLectura())
            {
                if (!lFormularioCargado)
                {
                    _CodigoDisenoBalance._Error_Message = "Este mantenimiento no permite generar desde su 'Lista Previa'." + Environment.NewLine + Environment.NewLine + "Entre y ejecute la acción de generar desde el mantenimiento asociado al registro.";
                }
                else
                {
                    ((DisenoBalances)_ewMante).EsUnRegistroNormal(true);
                    // A non-blank message from EsUnRegistroNormal cancels the export, and that
                    // message is then cleared.
                    if (string.IsNullOrWhiteSpace(((DisenoBalances)_ewMante)._Error_Message))
                    {
                        _CodigoDisenoBalance.ExportarGrupo();
                        _Binding();
                    }
                    else
                    {
                        ((DisenoBalances)_ewMante)._Error_Message = string.Empty;
                    }
                }

                // Shows and clears any error left on _CodigoDisenoBalance.
                if (!string.IsNullOrWhiteSpace(_CodigoDisenoBalance._Error_Message))
                {
                    FUNCTIONS._MessageBox(_CodigoDisenoBalance._Error_Message, _CodigoDisenoBalance._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                    _CodigoDisenoBalance._Error_Message = string.Empty;
                }
            }
        }

        /// <summary>
        /// Prints the current rows and columns, then rebinds.
        /// </summary>
        private void Evento_Anuales_ImprimirDisenyo_Click(object sender, EventArgs e)
        {
            if (Formulario_ComprobacionSoloLectura())
            {
                _CodigoDisenoBalance.Imprimir(_CodigoDisenoBalance._Filas, _CodigoDisenoBalance._Columnas);
                _Binding();
            }
        }

        /// <summary>
        /// Deletes the design through _CodigoDisenoBalance and rebinds so the tree and grid reflect
        /// it.
        /// </summary>
        private void Evento_Anuales_BorrarDisenyo_Click(object sender, EventArgs e)
        {
            if (Formulario_ComprobacionSoloLectura())
            {
                _CodigoDisenoBalance.BorrarDiseno();
                _Binding();
            }
        }

        /// <summary>
        /// Deletes the notes and rebinds the controls.
        /// </summary>
        private void Evento_Anuales_BorrarNotas_Click(object sender, EventArgs e)
        {
            if (Formulario_ComprobacionSoloLectura())
            {
                _CodigoDisenoBalance.BorrarNotas();
                _Binding();
            }
        }

        /// <summary>
        /// Opens the design check dialog; on OK with a chosen row, the tree jumps to that row.
        /// </summary>
        private void Evento_Anuales_ComprobarDisenyo_Click(object sender, EventArgs e)
        {
            if (Formulario_ComprobacionSoloLectura())
            {
                frmDisenoBalancesComprobar nuevaComprobacion = new frmDisenoBalancesComprobar();
                nuevaComprobacion._CodigoDisenoBalance = _CodigoDisenoBalance;
                nuevaComprobacion._ShowDialog();
                if (nuevaComprobacion.DialogResult == DialogResult.OK)
                {
                    if (nuevaComprobacion._DataRowSelect != null)
                    {
                        // Finds the node whose key equals the _Clau of the item in the chosen
                        // row's "item" column; First throws if no node has that key.
                        TreeViewAnuales.SelectedNode = TreeViewAnuales.Nodes.Find(((DisenoBalances_Anuales)nuevaComprobacion._DataRowSelect["item"])._Clau, true).First();
                        TreeViewAnuales.SelectedNode.EnsureVisible();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the duplicate dialog with the current code, report type and _Pb; no rebinding
        /// follows.
        /// </summary>
        private void Evento_Anuales_DuplicarDisenyo_Click(object sender, EventArgs e)
        {
            if (Formulario_ComprobacionSoloLectura())
            {
                frmDisenoBalancesDuplicar frmDuplicarDisenoBalances = new frmDisenoBalancesDuplicar()
                {
                    _Codigo = _ewMante._Codigo,
                    _Tipo_Informe = ((DisenoBalances)_ewMante)._Tipo_Informe,
                    _Pb = ((DisenoBalances)_ewMante)._Pb
                };
                frmDuplicarDisenoBalances._ShowDialog();
            }
        }

        /// <summary>
        /// Comprueba si el formulario está para consultar y si está en modo solo lectura no permite ejecutar algunos métodos.
        /// </summary>
        /// <returns>Devuelve true en el caso que el formulario se pueda ejecutar una acción true, sino false.</returns>
        private bool Formulario_ComprobacionSoloLectura()
        {
            // Returns false after telling the user when the maintenance is read-only; callers run
            // their action only on true.
            if (_ReadOnly)
            {
                _MessageBox("No se puede ejecutar la acción ya que el mantenimiento es de \"Solo lectura\".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }
    }
}
